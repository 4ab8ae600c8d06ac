/*
 * Shows an about box whose five label lines are filled at Load from the Gear.strings resources,
 * the parent form's product and version, the assembly file's last write time, and the assembly's
 * name and version. The caller must set the two module flags before the form loads, because Load
 * reads them once to choose the module text.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace RalraNor.Gear
{
    /// <summary>
    /// About box: product name, version, build date, assembly and the licensed gear modules.
    /// The captions come from Gear.strings, so the form needs no resources of its own.
    /// </summary>
    public class FormAbout : Form
    {
        /// <summary>
        /// The main form that supplies Product and Version; it is read at Load, so it must be set
        /// by then.
        /// </summary>
        private FormMain parent;

        /// <summary>
        /// Licensed modules, set by the caller from FormMain's isModGearOK / isModBevelGearOK.
        /// </summary>
        public bool isGearHXOK;
        public bool isGearBVOK;

        private Label lblProduct;
        private Label lblVersion;
        private Label lblBuildDate;
        private Label lblAssembly;
        private Label lblModule;
        private Button btnOK;

        public FormAbout(FormMain main)
        {
            InitializeComponent();
            parent = main;
        }

        private void InitializeComponent()
        {
            this.lblProduct = new Label();
            this.lblVersion = new Label();
            this.lblBuildDate = new Label();
            this.lblAssembly = new Label();
            this.lblModule = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            Label[] labels = { lblProduct, lblVersion, lblBuildDate, lblAssembly, lblModule };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Location = new Point(16, 16 + i * 26);
                labels[i].Size = new Size(392, 22);
                labels[i].Name = "lblLine" + i;
                this.Controls.Add(labels[i]);
            }
            this.lblProduct.Font = new Font(this.Font, FontStyle.Bold);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(316, 152);
            this.btnOK.Size = new Size(92, 26);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            // 
            // FormAbout
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(424, 192);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.FormAbout_Load);
            this.ResumeLayout(false);
        }

        private void FormAbout_Load(object sender, EventArgs e)
        {
            // GetString returns null for a missing key, and null concatenates as an empty string,
            // so the caption then starts with ": ".
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            Assembly asm = Assembly.GetExecutingAssembly();

            this.Text = parent.Product;
            lblProduct.Text = rm.GetString("ProductName") + ": " + parent.Product;
            lblVersion.Text = rm.GetString("Version") + ": " + parent.Version;
            // The build date shown is the last write time of the assembly file, in short date
            // format.
            lblBuildDate.Text = rm.GetString("BuildDate") + ": " + File.GetLastWriteTime(asm.Location).ToShortDateString();
            lblAssembly.Text = rm.GetString("Assembly") + ": " + asm.GetName().Name + " " + asm.GetName().Version;

            // With neither module licensed, the module line ends right after the colon.
            string module = string.Empty;
            if (isGearHXOK && isGearBVOK)
                module = rm.GetString("BothModules");
            else if (isGearHXOK)
                module = rm.GetString("OnlyHxGearModule");
            else if (isGearBVOK)
                module = rm.GetString("OnlyBvGearModule");
            lblModule.Text = rm.GetString("Module") + ": " + module;
        }
    }
}
