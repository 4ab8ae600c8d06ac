/*
 * Settings tab for the page and diagram directories and the maximum lengths of the file explorer
 * history and the MRU list. The Settings setter fills the boxes from PageDesignerProperties; after
 * that, each text change revalidates its field, greys out invalid text and enables or disables the
 * parent dialog's OK button. Values are read back through the public getters, and ValueChanged
 * tells whether anything was edited since the last Settings call. The _changed flag keeps the
 * setter's own text changes from counting as edits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Drareno.Util;
using Drareno.Controls;
using Drareno.PageDesign.Services;


namespace Drareno.PageDesign.View {
    internal class GeneralSettingsTab: TabPage {
        /// <summary>
        /// The two hidden labels are never added to Controls; their text only feeds the folder
        /// browser's Description.
        /// </summary>
        private Label       textPageDir;
        private TextBox     pageDirBox;
        private Label       textDiagDir;
        private TextBox     diagDirBox;
        private TextBox     mruBox;
        private TextBox     historyBox;
        
        /// <summary>
        /// True only while the Settings setter runs, so the TextChanged handlers it triggers do not
        /// set _valueChanged.
        /// </summary>
        private bool        _changed;
        private bool        _valueChanged;
        private ISettingsDialog       _parent;

        /// <summary>
        /// Hold the last text that parsed as an integer; these start equal to the initial box texts
        /// 25 and 5.
        /// </summary>
        private int         _mruLength      = 5;
        private int         _histLength     = 25;

        /// <summary>
        /// All fields start valid; the directory flags are only rechecked when their box text
        /// changes.
        /// </summary>
        private bool        _mruValid       = true;
        private bool        _histValid      = true;
        private bool        _pageDirValid   = true;
        private bool        _diagDirValid   = true;
        
        public GeneralSettingsTab(ISettingsDialog parent) {
            _parent     = parent;

            textPageDir = new Label();
            Label pageDirLabel  = new Label();
            pageDirBox  = new FlatTextBox();
            Button pageDirSelect = new FlatButton();
            textDiagDir = new Label();
            Label diagDirLabel  = new Label();
            diagDirBox = new FlatTextBox();
            Button diagDirSelect = new FlatButton();
            Label mruLabel = new Label();
            mruBox = new FlatTextBox();
            Label historyLabel = new Label();
            Label historyUnitLabel = new Label();
            historyBox = new FlatTextBox();
            Label mruUnitLabel = new Label();

            SuspendLayout();

            textPageDir.Name = "textPageDir";
            textPageDir.Text = "Please select the Page Directory...";
            textPageDir.Visible = false;
            
            pageDirLabel.Location = new Point(8, 8);
            pageDirLabel.Size = new Size(368, 24);
            pageDirLabel.Name = "pageDirLabel";
            pageDirLabel.Text = "Page Directory:";
            pageDirLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            pageDirBox.Location = new Point(8, 40);
            pageDirBox.Size = new Size(368, 22);
            pageDirBox.Text = "";
            // Each handler is attached after its box gets its start text, so building the tab
            // fires none of them.
            pageDirBox.TextChanged += new EventHandler(OnPageDirChanged);

            pageDirSelect.Location = new Point(392, 40);
            pageDirSelect.Size = new Size(40, 24);
            pageDirSelect.Text = "...";
            pageDirSelect.Click += new EventHandler(OnPageDirSelect);

            textDiagDir.Name = "textDiagDir";
            textDiagDir.Text = "Please select the Diagram Directory...";
            textDiagDir.Visible = false;
            
            diagDirLabel.Location = new Point(8, 80);
            diagDirLabel.Size = new Size(368, 24);
            diagDirLabel.Name = "diagDirLabel";
            diagDirLabel.Text = "Diagram Directory:";
            diagDirLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            diagDirBox.Location = new Point(8, 112);
            diagDirBox.Size = new Size(368, 22);
            diagDirBox.Text = "";
            diagDirBox.TextChanged += new EventHandler(OnDiagDirChanged);

            diagDirSelect.Location = new Point(392, 112);
            diagDirSelect.Size = new Size(40, 24);
            diagDirSelect.Text = "...";
            diagDirSelect.Click += new EventHandler(OnDiagDirSelect);

            historyLabel.Location = new Point(8, 160);
            historyLabel.Size = new Size(280, 24);
            historyLabel.Name = "historyLabel";
            historyLabel.Text = "Max. Length of File Explorer History:";
            historyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            historyBox.Location = new Point(296, 160);
            historyBox.Size = new Size(64, 22);
            historyBox.Text = "25";
            historyBox.TextAlign = HorizontalAlignment.Right;
            historyBox.TextChanged += new EventHandler(OnHistoryLengthChanged);

            historyUnitLabel.Location = new Point(368, 160);
            historyUnitLabel.Size = new Size(64, 24);
            historyUnitLabel.Name = "historyUnitLabel";
            historyUnitLabel.Text = "Entries";
            historyUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            mruLabel.Location = new Point(8, 200);
            mruLabel.Size = new Size(280, 24);
            mruLabel.Name = "mruLabel";
            mruLabel.Text = "Max. Length of MRU List in Main Menu:";
            mruLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            mruBox.Location = new Point(296, 200);
            mruBox.Size = new Size(64, 22);
            mruBox.Text = "5";
            mruBox.TextAlign = HorizontalAlignment.Right;
            mruBox.TextChanged += new EventHandler(OnMruLengthChanged);

            mruUnitLabel.Location = new Point(368, 200);
            mruUnitLabel.Size = new Size(64, 24);
            mruUnitLabel.Name = "mruUnitLabel";
            mruUnitLabel.Text = "Entries";
            mruUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.Controls.Add(pageDirLabel);
            this.Controls.Add(pageDirBox);
            this.Controls.Add(pageDirSelect);
            this.Controls.Add(diagDirLabel);
            this.Controls.Add(diagDirBox);
            this.Controls.Add(diagDirSelect);
            this.Controls.Add(historyLabel);
            this.Controls.Add(historyBox);
            this.Controls.Add(historyUnitLabel);
            this.Controls.Add(mruLabel);
            this.Controls.Add(mruBox);
            this.Controls.Add(mruUnitLabel);

            this.Location = new Point(4, 25);
            this.Size = new Size(440, 251);
            this.Name = "generalTab";
            this.Text = "General";

            ResumeLayout(false);
        }
        
        /// <summary>
        /// Assigning the box texts fires the TextChanged handlers, which revalidate each field and
        /// update OK; _changed stops them from marking an edit. Example: with MruLength 8 the mru
        /// box changes from 5 to 8, OnMruLengthChanged parses 8 and _valueChanged stays false.
        /// </summary>
        public PageDesignerProperties Settings {
            set {
                _valueChanged   = false;
                _changed        = true;

                pageDirBox.Text = value.PageDir;
                diagDirBox.Text = value.DiagramDir;
                _mruLength      = value.MruLength;
                mruBox.Text     = _mruLength.ToString();
                _histLength     = value.HistoryLength;
                historyBox.Text = _histLength.ToString();

                _changed        = false;
            }
        }

        public string PageDir {
            get { return pageDirBox.Text; }
        }

        public string DiagramDir {
            get { return diagDirBox.Text; }
        }

        /// <summary>
        /// Last successfully parsed value, which can differ from the box text while that field is
        /// invalid.
        /// </summary>
        public int MruLength {
            get { return _mruLength; }
        }

         public int HistoryLength {
            get { return _histLength; }
        }

        /// <summary>
        /// True after any text change outside the Settings setter, even if the text was edited back
        /// to its original value.
        /// </summary>
        public bool ValueChanged {
            get { return _valueChanged; }
        }
        
        /// <summary>
        /// Stati setzen
        /// </summary>
        private void UpdateStatus() {
            // Invalid fields are only drawn in GrayText; the text is kept so the user can correct
            // it.
            mruBox.ForeColor        = (_mruValid)
                                      ? SystemColors.WindowText
                                      : SystemColors.GrayText;
            historyBox.ForeColor    = (_histValid)
                                      ? SystemColors.WindowText
                                      : SystemColors.GrayText;
            pageDirBox.ForeColor    = (_pageDirValid)
                                      ? SystemColors.WindowText
                                      : SystemColors.GrayText;
            diagDirBox.ForeColor    = (_diagDirValid)
                                      ? SystemColors.WindowText
                                      : SystemColors.GrayText;

            // OK is enabled only while all four fields are valid, so one bad field disables the OK
            // button.
            _parent.EnableOk        = _mruValid && _histValid &&
                                      _pageDirValid && _diagDirValid;
        }

        private void OnPageDirChanged(object sender, EventArgs e) {
            // Valid only if the directory exists at the moment of the change; an empty box or a
            // missing path is invalid.
            _pageDirValid   = System.IO.Directory.Exists(pageDirBox.Text);

            UpdateStatus();

            // Only changes made outside the Settings setter mark the tab as edited.
            if(!_changed)
                _valueChanged = true;
        }

        private void OnPageDirSelect(object sender, EventArgs e) {
            FolderBrowserDialog fd = new FolderBrowserDialog();

            // The browser opens at the typed folder; accepting sets the box text, which runs
            // OnPageDirChanged and validates the chosen path, while cancelling leaves the box
            // unchanged.
            fd.SelectedPath = pageDirBox.Text;
            fd.RootFolder = System.Environment.SpecialFolder.MyComputer;
            fd.ShowNewFolderButton = true;
            fd.Description = textPageDir.Text;

            if(DialogResult.OK == fd.ShowDialog()) {
                pageDirBox.Text = fd.SelectedPath;
            }
            fd.Dispose();
        }

        private void OnDiagDirChanged(object sender, EventArgs e) {
            _diagDirValid   = System.IO.Directory.Exists(diagDirBox.Text);

            UpdateStatus();

            if(!_changed)
                _valueChanged = true;
        }

        private void OnDiagDirSelect(object sender, EventArgs e) {
            FolderBrowserDialog fd = new FolderBrowserDialog();

            // Same flow as the page directory: an accepted folder goes through OnDiagDirChanged
            // for validation.
            fd.SelectedPath = diagDirBox.Text;
            fd.RootFolder = System.Environment.SpecialFolder.MyComputer;
            fd.ShowNewFolderButton = true;
            fd.Description = textDiagDir.Text;

            if(DialogResult.OK == fd.ShowDialog()) {
                diagDirBox.Text = fd.SelectedPath;
            }
            fd.Dispose();
        }

        private void OnHistoryLengthChanged(object sender, EventArgs e) {
            try {
                // Accepts what int.Parse reads in the current culture, including a sign and
                // surrounding white space; empty text, letters or overflow throw, which marks the
                // field invalid while _histLength keeps its last good value. Example: typing 3
                // then 3a leaves 3, with the box grey.
                _histLength     = int.Parse(historyBox.Text);
                _histValid      = true;
            }
            catch(Exception) {
                _histValid      = false;
            }

            UpdateStatus();

            if(!_changed)
                _valueChanged   = true;
        }

        private void OnMruLengthChanged(object sender, EventArgs e) {
            try {
                // Same parsing rules as the history length: typing 12 then 12x keeps 12 and greys
                // the box until it parses again.
                _mruLength      = int.Parse(mruBox.Text);
                _mruValid       = true;
            }
            catch(Exception) {
                _mruValid       = false;
            }

            UpdateStatus();

            if(!_changed)
                _valueChanged   = true;
        }
    }
}
