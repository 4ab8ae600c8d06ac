/*
 * Collects a shortcut name, a gear file and a description, and the caller reads the public text
 * boxes after an OK result. Both required boxes share one TextChanged handler, which enables OK
 * only when neither is blank. Browse fills in the file and, if the name is still empty, the name
 * as well.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalraNor.Gear
{
    /// <summary>
    /// Operator-mode dialog for a gear shortcut: its name, the gear file (.pdg) and a
    /// description. btnAdd closes with OK and is enabled once a name and a file are given.
    /// </summary>
    public class FormAddNewGear : Form
    {
        public TextBox txtShortcutName;
        public TextBox txtGearFileName;
        public TextBox txtDescription;
        public Button btnAdd;
        private Button btnCancel;
        private Button btnBrowse;
        private Label lblShortcutName;
        private Label lblGearFileName;
        private Label lblDescription;
        private OpenFileDialog openFileDialog;

        public FormAddNewGear()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblShortcutName = new Label();
            this.txtShortcutName = new TextBox();
            this.lblGearFileName = new Label();
            this.txtGearFileName = new TextBox();
            this.btnBrowse = new Button();
            this.lblDescription = new Label();
            this.txtDescription = new TextBox();
            this.btnAdd = new Button();
            this.btnCancel = new Button();
            this.openFileDialog = new OpenFileDialog();
            this.SuspendLayout();
            // 
            // lblShortcutName / txtShortcutName
            // 
            this.lblShortcutName.Location = new Point(12, 15);
            this.lblShortcutName.Size = new Size(100, 20);
            this.lblShortcutName.Name = "lblShortcutName";
            this.lblShortcutName.Text = "Shortcut name:";
            this.txtShortcutName.Location = new Point(118, 12);
            this.txtShortcutName.Size = new Size(300, 20);
            this.txtShortcutName.Name = "txtShortcutName";
            this.txtShortcutName.TextChanged += new EventHandler(this.txtShortcut_TextChanged);
            // 
            // lblGearFileName / txtGearFileName / btnBrowse
            // 
            this.lblGearFileName.Location = new Point(12, 45);
            this.lblGearFileName.Size = new Size(100, 20);
            this.lblGearFileName.Name = "lblGearFileName";
            this.lblGearFileName.Text = "Gear file:";
            this.txtGearFileName.Location = new Point(118, 42);
            this.txtGearFileName.Size = new Size(266, 20);
            this.txtGearFileName.Name = "txtGearFileName";
            this.txtGearFileName.TextChanged += new EventHandler(this.txtShortcut_TextChanged);
            this.btnBrowse.Location = new Point(388, 41);
            this.btnBrowse.Size = new Size(30, 22);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // lblDescription / txtDescription
            // 
            this.lblDescription.Location = new Point(12, 75);
            this.lblDescription.Size = new Size(100, 20);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Text = "Description:";
            this.txtDescription.Location = new Point(118, 72);
            this.txtDescription.Multiline = true;
            this.txtDescription.Size = new Size(300, 60);
            this.txtDescription.Name = "txtDescription";
            // 
            // btnAdd / btnCancel
            // 
            this.btnAdd.DialogResult = DialogResult.OK;
            this.btnAdd.Location = new Point(244, 146);
            this.btnAdd.Size = new Size(84, 26);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "OK";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(334, 146);
            this.btnCancel.Size = new Size(84, 26);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Gear File(*.pdg)|*.pdg";
            this.openFileDialog.RestoreDirectory = true;
            // 
            // FormAddNewGear
            // 
            this.AcceptButton = this.btnAdd;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(432, 186);
            this.Controls.Add(this.lblShortcutName);
            this.Controls.Add(this.txtShortcutName);
            this.Controls.Add(this.lblGearFileName);
            this.Controls.Add(this.txtGearFileName);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddNewGear";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add new shortcut";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void txtShortcut_TextChanged(object sender, EventArgs e)
        {
            // Whitespace counts as empty, so a name of only blanks keeps OK disabled.
            btnAdd.Enabled = txtShortcutName.Text.Trim() != string.Empty && txtGearFileName.Text.Trim() != string.Empty;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The current path is passed to the file dialog so it opens on that file.
            if (txtGearFileName.Text.Trim() != string.Empty)
                openFileDialog.FileName = txtGearFileName.Text.Trim();
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                txtGearFileName.Text = openFileDialog.FileName;
                if (txtShortcutName.Text.Trim() == string.Empty)
                    txtShortcutName.Text = System.IO.Path.GetFileNameWithoutExtension(openFileDialog.FileName);
            }
        }
    }
}
