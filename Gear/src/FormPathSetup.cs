/*
 * Lets the user pick three text data file paths, for pitch, profile and helix data, each shown in
 * a read-only text box and changed only through its browse button. The text boxes are public, so
 * the caller presets them and reads them back after the dialog closes. OK and Cancel set the
 * dialog result through their DialogResult properties. A constructor flag decides whether every
 * browse button shows an open or a save dialog. Each handler seeds that dialog from the current
 * path and writes back only on OK.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RalraNor.Gear
{
    public partial class FormPathSetup : Form
    {
        /// <summary>
        /// True selects OpenFileDialog and false selects SaveFileDialog in all three handlers; the
        /// constructor always overwrites this initial value.
        /// </summary>
        private bool OpenFile = true;
        public FormPathSetup(bool OpenFile)
        {
            InitializeComponent();
            // Setting the flag after InitializeComponent is fine, since only the click handlers
            // read it.
            this.OpenFile = OpenFile;
        }

        private void btnBrowsePitchDataPath_Click(object sender, EventArgs e)
        {
            if (this.OpenFile)
            {
                var dlgSelData = new OpenFileDialog();
                dlgSelData.Filter = "Data File (*.txt)|*.txt";
                // The current path seeds the dialog, so C:\data\pitch.txt opens in C:\data with
                // pitch.txt preselected.
                var fi = new FileInfo(this.txtPitchDataFile.Text);
                dlgSelData.InitialDirectory = fi.DirectoryName;
                dlgSelData.FileName = fi.Name;
                // If the user cancels, the text box keeps its previous path.
                if (dlgSelData.ShowDialog() == DialogResult.OK)
                {
                    this.txtPitchDataFile.Text = dlgSelData.FileName;
                }
            }
            else
            {
                // Save mode lets the user type the name of a file that does not exist yet.
                var dlgSaveData = new SaveFileDialog();
                dlgSaveData.Filter = "Data File (*.txt)|*.txt";
                var fi = new FileInfo(this.txtPitchDataFile.Text);
                dlgSaveData.InitialDirectory = fi.DirectoryName;
                dlgSaveData.FileName = fi.Name;
                if (dlgSaveData.ShowDialog() == DialogResult.OK)
                {
                    this.txtPitchDataFile.Text = dlgSaveData.FileName;
                }
            }
        }

        /// <summary>
        /// Same flow as the pitch handler, applied to the profile path box.
        /// </summary>
        private void btnBrowseProfileDataPath_Click(object sender, EventArgs e)
        {
            if (this.OpenFile)
            {
                var dlgSelData = new OpenFileDialog();
                dlgSelData.Filter = "Data File (*.txt)|*.txt";
                var fi = new FileInfo(this.txtProfileDataFile.Text);
                dlgSelData.InitialDirectory = fi.DirectoryName;
                dlgSelData.FileName = fi.Name;
                if (dlgSelData.ShowDialog() == DialogResult.OK)
                {
                    this.txtProfileDataFile.Text = dlgSelData.FileName;
                }
            }
            else
            {
                var dlgSaveData = new SaveFileDialog();
                dlgSaveData.Filter = "Data File (*.txt)|*.txt";
                var fi = new FileInfo(this.txtProfileDataFile.Text);
                dlgSaveData.InitialDirectory = fi.DirectoryName;
                dlgSaveData.FileName = fi.Name;
                if (dlgSaveData.ShowDialog() == DialogResult.OK)
                {
                    this.txtProfileDataFile.Text = dlgSaveData.FileName;
                }
            }
        }

        /// <summary>
        /// Same flow again, applied to the helix path box.
        /// </summary>
        private void btnBrowseHelixDataPath_Click(object sender, EventArgs e)
        {
            if (this.OpenFile)
            {
                var dlgSelData = new OpenFileDialog();
                dlgSelData.Filter = "Data File (*.txt)|*.txt";
                var fi = new FileInfo(this.txtHelixDataFile.Text);
                dlgSelData.InitialDirectory = fi.DirectoryName;
                dlgSelData.FileName = fi.Name;
                if (dlgSelData.ShowDialog() == DialogResult.OK)
                {
                    this.txtHelixDataFile.Text = dlgSelData.FileName;
                }
            }
            else
            {
                var dlgSaveData = new SaveFileDialog();
                dlgSaveData.Filter = "Data File (*.txt)|*.txt";
                var fi = new FileInfo(this.txtHelixDataFile.Text);
                dlgSaveData.InitialDirectory = fi.DirectoryName;
                dlgSaveData.FileName = fi.Name;
                if (dlgSaveData.ShowDialog() == DialogResult.OK)
                {
                    this.txtHelixDataFile.Text = dlgSaveData.FileName;
                }
            }
        }
    }
}
