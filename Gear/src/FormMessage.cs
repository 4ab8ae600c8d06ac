/*
 * Shows a borderless message window with no control box or taskbar entry: a bordered panel holds a
 * picture and the public lblMessage label, with sizes, text and images applied from the form's
 * resources.
 */
using System.Windows.Forms;

namespace RalraNor.Gear
{
    public class FormMessage : Form
    {     
        private FormMain parent;
        private System.ComponentModel.IContainer components = null;
        public Label lblMessage;
        private PictureBox pictureBox1;
        private Panel panelStartPcdmis;

        public FormMessage(FormMain main)
        {          
            InitializeComponent();
            // Stored so GetMainWindow can return it later.
            parent = main;
        }

        public FormMain GetMainWindow()
        {
            return parent;
        }  

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMessage));
            this.lblMessage = new Label();
            this.pictureBox1 = new PictureBox();
            this.panelStartPcdmis = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelStartPcdmis.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // panelStartPcdmis
            // 
            resources.ApplyResources(this.panelStartPcdmis, "panelStartPcdmis");
            this.panelStartPcdmis.BorderStyle = BorderStyle.FixedSingle;
            this.panelStartPcdmis.Controls.Add(this.pictureBox1);
            this.panelStartPcdmis.Controls.Add(this.lblMessage);
            this.panelStartPcdmis.Name = "panelStartPcdmis";
            // 
            // FormMessage
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ControlBox = false;
            this.Controls.Add(this.panelStartPcdmis);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormMessage";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelStartPcdmis.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
