/*
 * Modal dialog for choosing a report template and, when built with showName, typing a report name.
 * Each time the form becomes visible, it refills the template combo box from the template service
 * and from its search path. Every edit of the name or template text re-resolves the template
 * through TemplateContainer. This includes a path set by the "..." file browser. OK is enabled
 * only when that lookup returns an object and, in name mode, the name is not empty. Callers read
 * the outcome through Template, TemplateFile and TextEntry.
 */
namespace Drareno.PrintViewer.View
{
    using System;
    using System.IO;
    using System.Drawing;
    using System.Windows.Forms;

    using Drareno.Controls;
    using Drareno.Drawing;
    using Drareno.Printing;
    using Drareno.Services;
    using Drareno.Services.Printing;
    using Drareno.Services.Drawing;
    using Drareno.Util;

    internal class CreateReportBox : Form
    {
        #region Protected Members

        /// <summary>
        /// Template found by the latest UpdateOk run for the combo box text. It becomes null when a
        /// lookup returns nothing and keeps its old value when the lookup throws.
        /// </summary>
        private IReportTemplate _template;

        private TextBox nameBox;
        private ComboBox tempBox;
        private Button ok;
        private Label dialogTitle;
        private Label dialogFilter;
        /// <summary>
        /// Starting folder for the file browser; it is replaced by the folder of each file the
        /// browser returns.
        /// </summary>
        private string _tempDir;
        /// <summary>
        /// When false, the name row is neither laid out nor added to the form, and the OK state no
        /// longer depends on the name.
        /// </summary>
        private bool _showName;
        /// <summary>
        /// Set while InitTemplates rebuilds the item list, so that UpdateOk ignores any TextChanged
        /// events raised during the rebuild.
        /// </summary>
        private bool _changing = false;
        #endregion

        #region Instance Methods

        public CreateReportBox(bool showName)
        {
            _showName = showName;
            _tempDir = "";
            _template = null;
            
            Label l1 = new Label();
            // nameBox is created in both modes, so TextEntry, Clear and UpdateOk can touch it even
            // when the name row is never shown.
            nameBox = new FlatTextBox();
            Label l2 = new Label();
            tempBox = new FlatComboBox();
            Button s = new FlatButton();
            ok = new FlatButton();
            Button c = new FlatButton();
            dialogTitle = new Label();
            dialogFilter = new Label();
            
            SuspendLayout();
            
            // Vertical offset for every row below the name row: 0 without it and 32 with it. With
            // the name row, the template row moves from y=8 to y=40 and the buttons from y=44 to
            // y=76.
            int addY = 0;
            if (showName)
            {
                l1.Location  = new Point(8, 8);
                l1.Size      = new Size(80,24);
                l1.Text      = "Name:";
                l1.Name      = "nameLabel";
                l1.TextAlign = ContentAlignment.MiddleLeft;
                nameBox.Location   = new Point(88, 8);
                nameBox.Size       = new Size(248,20);
                nameBox.Anchor     = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                nameBox.TextChanged += new EventHandler(OnTextChanged);
                
                addY = 32;
            }
            
            l2.Location  = new Point(8, 8+addY);
            l2.Size      = new Size(80,24);
            l2.Text      = "Template:";
            l2.Name      = "tempLabel";
            l2.TextAlign = ContentAlignment.MiddleLeft;
            tempBox.Location   = new Point(88, 8+addY);
            tempBox.Size       = new Size(248,20);
            tempBox.Anchor     = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tempBox.Text       = "";
            tempBox.TextChanged += new EventHandler(OnTextChanged);
            tempBox.Validating += new System.ComponentModel.CancelEventHandler(OnTemplateValidating);

            // The "..." button is anchored right, so widening the form stretches the combo box
            // while the button follows the right edge.
            s.Location   = new Point(348, 8+addY);
            s.Size       = new Size(32,22);
            s.Anchor     = AnchorStyles.Top | AnchorStyles.Right;
            s.Text       = "...";
            s.Click     += new EventHandler(OnClickSelect);
            
            ok.DialogResult = DialogResult.OK;
            ok.Location   = new Point(102, 44+addY);
            ok.Size       = new Size(80,28);
            ok.Anchor     = AnchorStyles.Top;
            ok.Name       = "ok";
            ok.Text       = "OK";
            // OK starts disabled; only UpdateOk turns it on.
            ok.Enabled    = false;
            
            c.DialogResult = DialogResult.Cancel;
            c.Location   = new Point(214, 44+addY);
            c.Size       = new Size(80,28);
            c.Anchor     = AnchorStyles.Top;
            c.Name       = "cancel";
            c.Text       = "cancel";
            
            // These two labels are never shown; they only carry the title and filter text that
            // OnClickSelect copies into the file dialog.
            dialogTitle.Text = "Select Report Template...";
            dialogTitle.Name = "dialogTitle";
            dialogTitle.Visible = false;
            Controls.Add(dialogTitle);

            dialogFilter.Text = "Xml File (*.xml)|*.xml|All Files (*.*)|*.*";
            dialogFilter.Name = "dialogFilter";
            dialogFilter.Visible = false;
            Controls.Add(dialogFilter);

            if (showName)
            {
                Controls.Add(l1);
                Controls.Add(nameBox);
            }
            Controls.Add(l2);
            Controls.Add(tempBox);
            Controls.Add(s);
            Controls.Add(ok);
            Controls.Add(c);
            
            // Enter presses OK and Escape presses cancel; their DialogResult values close the form
            // with that result.
            AcceptButton = ok;
            CancelButton = c;
            
            // Equal minimum and maximum heights pin the height at 108, or 140 with the name row,
            // while the width may range from 396 to 720.
            Size = new Size(396, 108+addY);
            MinimumSize = new Size(396, 108+addY);
            MaximumSize = new Size(720, 108+addY);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition   = FormStartPosition.CenterParent;
            MaximizeBox     = false;
            MinimizeBox     = false;
            ShowInTaskbar   = false;
            
            Name = showName ? "CreateReportBox" : "SelectTemplateBox";
            Text = showName ? "New Report..."   : "Select Template...";
            ResumeLayout(false);
        }
        #endregion
        #region Form Properties
        
        /// <summary>
        /// Name typed by the user; it is only meaningful when the dialog was built with showName.
        /// </summary>
        public string TextEntry
        {
            get { return nameBox.Text; }
        }
        
        /// <summary>
        /// May be null if no lookup has succeeded yet.
        /// </summary>
        public IReportTemplate Template
        {
            get { return _template; }
        }
        
        /// <summary>
        /// Setting a different value raises TextChanged, so the template lookup and OK state are
        /// recomputed at once.
        /// </summary>
        public string TemplateFile
        {
            get { return tempBox.Text; }
            set { tempBox.Text = value; }
        }

        public string TemplateDir
        {
            get { return _tempDir; }
            set { _tempDir = value; }
        }
        #endregion
        #region Form Operations
        
        /// <summary>
        /// In name mode this also raises TextChanged, which disables OK until a name is typed
        /// again.
        /// </summary>
        public void Clear()
        {
            nameBox.Text = "";
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// On OK, the chosen folder becomes the next starting folder, and the path goes into the
        /// combo box, whose TextChanged runs the template lookup.
        /// </summary>
        private void OnClickSelect(object sender, EventArgs e)
        {
            OpenFileDialog f = new OpenFileDialog();
            
            f.InitialDirectory    = _tempDir;
            f.FileName            = tempBox.Text;
            f.DefaultExt          = FileUtil.PAGE_EXT;
            f.Multiselect         = false;
            f.Title               = dialogTitle.Text;
            f.Filter              = dialogFilter.Text;
            f.FilterIndex         = 0;
            f.CheckFileExists     = true;
            f.RestoreDirectory    = false;
            DialogResult r = f.ShowDialog();
            if(r == DialogResult.OK)
            { 
                _tempDir = Path.GetDirectoryName(f.FileName);
                tempBox.Text = f.FileName;
            }
            f.Dispose();
        }
        
        private void OnTextChanged(object sender, EventArgs e)
        {
            UpdateOk();
        }
        #endregion
        #region Form Overrides
        /// <summary>
        /// Each showing rebuilds the list. SelectNextControl then starts from the form itself and
        /// moves forward over tab stops, including nested ones, with wrap-around, which focuses the
        /// first tab stop.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                InitTemplates();
                this.SelectNextControl(this, true, true, true, true);
            }
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Fills the combo box from two sources, each in its own try block, so that a failure in
        /// one still lets the other add its entries.
        /// </summary>
        private void InitTemplates()
        {
            _changing = true;
            tempBox.Items.Clear();
            ITemplateService svc = TemplateContainer.Instance;

            SearchPath path = svc.SearchPath;

            try
            {
                foreach (string key in svc.GetKeyList())
                {
                    tempBox.Items.Add(key);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(this, "InitTemplates", "(1)", ex);
            }

            try
            {
                foreach (string key in path.GetFullList())
                {
                    // A path entry is listed only when svc.GetValue has nothing for it. Entries
                    // the service already holds, which the first loop may have listed by key, are
                    // therefore not added again.
                    if (svc.GetValue(key) == null)
                    {
                        tempBox.Items.Add(key);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(this, "InitTemplates", "(2)", ex);
            }
            _changing = false;

        }

        private void OnTemplateValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Returns true when the current combo box text resolves to a template. During a rebuild it
        /// skips all work and returns false.
        /// </summary>
        private bool UpdateOk()
        {
            bool ret = false;
            if (!_changing)
            {

                string temp = tempBox.Text;

                try
                {
                    _template = TemplateContainer.Instance.Get(temp);
                    ret = _template != null;
                }
                catch (Exception e)
                {
                    Logger.LogError(this, "OnClickSelect", "Unable to load ReportTemplate '" + temp + "'", e);
                }
                // An unresolved name is greyed out, and the caret is placed after the last
                // character with nothing selected.
                tempBox.ForeColor = ret ? SystemColors.WindowText : SystemColors.GrayText;
                tempBox.SelectionStart = tempBox.Text.Length;
                tempBox.SelectionLength = 0;
                // In name mode, an empty name disables OK even with a valid template. For example,
                // name "" gives disabled; name "Q1" with a resolved template gives enabled.
                ok.Enabled = (_showName && nameBox.Text.Length == 0) ? false : ret;
            }
            return ret;
        }
        #endregion
    }
}
