/*
 * Settings dialog with six tabs that edit a diagram's page info, file data, paper format and
 * scale, format options, draw context and grid. Setting Diagram must come first: it fills the tabs
 * and stores the diagram that Apply and the draw-context tab's Apply event later use. Apply writes
 * the edited values back to that diagram and, when "Store as Default" is checked, also into the
 * given PageDesignerProperties. Four tabs get the dialog as their ISettingsDialog parent, the
 * interface through which a tab such as GeneralSettingsTab switches the OK button via EnableOk.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Drareno.Util;
using Drareno.Services;
using Drareno.Drawing;
using Drareno.Controls;
using Drareno.Controls.Tab;
using Drareno.PageDesign.Services;


namespace Drareno.PageDesign.View {

    internal class DiagramPropsBox : Form, ISettingsDialog {
        /// <summary>
        /// Set only through the Diagram property; Apply skips the diagram part while it is null.
        /// </summary>
        private IDiagram    _diagram;

        private CheckBox    _asDefault;
        private Button      _ok;

        private PageInfoTab     _infoPage;
        private FileInfoTab     _filePage;
        private FormatOptionsTab    _formatPage;
        private DrawContextTab  _dcTab;
        private PageFormatTab   _paperPage;
        private GridTab     _gridPage;

        public DiagramPropsBox(Form owner) {
            Owner           = owner;

            this._asDefault = new FlatCheckBox();
            Panel bPanel    = new Panel();
            this._ok        = new FlatButton();
            Button cancel   = new FlatButton();
            TabControl tab  = new TabControl();
            this._infoPage  = new PageInfoTab(this);
            this._filePage  = new FileInfoTab(this);
            this._formatPage = new FormatOptionsTab();
            this._dcTab     = new DrawContextTab();
		    this._paperPage = new PageFormatTab(this);
            this._gridPage  = new GridTab(this);

            // Layout is suspended on the tab control, every tab page, the button panel and the
            // form while they are filled, then resumed with false at the end so no layout pass
            // runs after each property change.
            tab.SuspendLayout();
            this._infoPage.SuspendLayout();
            this._filePage.SuspendLayout();
            this._formatPage.SuspendLayout();
            this._dcTab.SuspendLayout();
            this._paperPage.SuspendLayout();
            this._gridPage.SuspendLayout();
            bPanel.SuspendLayout();
            SuspendLayout();
            
            this._asDefault.Location    = new System.Drawing.Point(8, 8);
            this._asDefault.Size        = new Size(160, 24);
            this._asDefault.Name        = "asDefault";
            this._asDefault.Text        = "Store as Default";

            // The handler calls Page.Sync on the stored diagram, so Diagram must be set before
            // this tab can raise Apply.
            this._dcTab.Apply += new EventHandler(OnClickApply);

            // Tabs appear in this adding order: info, file, paper, format, draw context, grid.
            tab.Controls.Add(_infoPage);
            tab.Controls.Add(_filePage);
            tab.Controls.Add(_paperPage);
            tab.Controls.Add(_formatPage);
            tab.Controls.Add(_dcTab);
            tab.Controls.Add(_gridPage);
            
            // The tab is added before bPanel, so bPanel is docked to the bottom first and the
            // filling tab takes the rest; the Location and Size below are replaced by docking.
            tab.Dock        = DockStyle.Fill;
            tab.Location    = new Point(8, 48);
            tab.Size        = new Size(448, 278);
            tab.Padding     = new Point(10, 3);
            tab.Name        = "tab";
     
            tab.SelectedIndex    = 0;
            tab.TabIndex         = 1;
            
            bPanel.Controls.Add(_asDefault);
            bPanel.Controls.Add(_ok);
            bPanel.Controls.Add(cancel);
            
            bPanel.Dock      = DockStyle.Bottom;
            bPanel.Location  = new Point(8, 326);
            bPanel.Size      = new Size(448, 40);
            bPanel.Name      = "bPanel";
            bPanel.TabIndex  = 2;

            // Neither button calls Apply; they only set DialogResult, so committing the edits is
            // left to the code that shows the dialog.
            this._ok.DialogResult   = DialogResult.OK;
            this._ok.Anchor         = AnchorStyles.Right;
            this._ok.Location       = new System.Drawing.Point(208, 8);
            this._ok.Size           = new Size(96, 28);
            this._ok.Name           = "ok";
            this._ok.Text           = "OK";
            
            cancel.DialogResult     = DialogResult.Cancel;
            cancel.Anchor           = AnchorStyles.Right;
            cancel.Location         = new System.Drawing.Point(336, 8);
            cancel.Size             = new Size(96, 28);
            cancel.Name             = "cancel";
            cancel.Text             = "cancel";
            
            Controls.Add(tab);
            Controls.Add(bPanel);
            
            this.AcceptButton   = this._ok;
            this.CancelButton   = cancel;
            this.ClientSize     = new System.Drawing.Size(472, 334);
            // Taken after ClientSize is set, so the window cannot be shrunk below its initial
            // layout.
            this.MinimumSize    = this.Size;
            this.DockPadding.All = 8;
            this.MaximizeBox    = false;
            this.MinimizeBox    = false;
            this.ShowInTaskbar  = false;
            this.Name           = "DiagramPropsBox";
            this.Text           = "Diagram Properties";
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            // With Manual, the form opens at its Location value; nothing here centers it on the
            // owner.
            this.StartPosition  = FormStartPosition.Manual;

            tab.ResumeLayout(false);
            this._infoPage.ResumeLayout(false);
            this._filePage.ResumeLayout(false);
            this._formatPage.ResumeLayout(false);
            this._dcTab.ResumeLayout(false);
            this._paperPage.ResumeLayout(false);
            this._gridPage.ResumeLayout(false);
            bPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Only drops references to the diagram and child controls; disposing the child controls is
        /// left to base Form disposal through its Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing) {
            _diagram    = null;
            _asDefault  = null;
            _ok         = null;
            _infoPage   = null;
            _filePage   = null;
            _formatPage = null;
            _dcTab      = null;
            _paperPage  = null;
            _gridPage   = null;

            base.Dispose (disposing);
        }

        public bool EnableOk {
            get { return _ok.Enabled; }
            set { _ok.Enabled = value; }
        }

        /// <summary>
        /// Write-only; value must not be null. Each tab gets the matching part of the diagram, with
        /// both paper info and scale factor going to the paper tab.
        /// </summary>
        internal IDiagram Diagram {
            set {
                _diagram            = value;

                _infoPage.PageInfo  = value.Page.PageInfo;
                _filePage.Storable  = value.Page;
                _paperPage.PaperInfo = value.Page.PaperInfo;
                _paperPage.ScaleFactor = value.ScaleFactor;
                _formatPage.Options = value.FormatOptions;
                _dcTab.DrawContext  = value.Page.DrawContext;
                _gridPage.GridInfo  = value.GridInfo;
            }
        }

        /// <summary>
        /// Objects the diagram owns (page info, paper info, draw context, grid) are updated in
        /// place with Set, while format options and scale factor are assigned. File data is not
        /// written back here.
        /// </summary>
        internal void Apply(PageDesignerProperties settings) {
            if(_diagram != null) {
                _diagram.Page.PageInfo.Set(_infoPage.PageInfo);
                _diagram.Page.PaperInfo.Set(_paperPage.PaperInfo);
                _diagram.Page.DrawContext.Set(_dcTab.DrawContext);
                _diagram.GridInfo.Set(_gridPage.GridInfo);
                _diagram.FormatOptions  = _formatPage.Options;
                _diagram.ScaleFactor    = _paperPage.ScaleFactor;
            }
            // Checked independently of the diagram, so defaults are stored even when no diagram
            // was set; page info is never stored as a default.
            if(_asDefault.Checked) {
                settings.PaperInfo.Set(_paperPage.PaperInfo);
                settings.DrawContext.Set(_dcTab.DrawContext);
                settings.GridInfo.Set(_gridPage.GridInfo);
                settings.ScaleFactor    = _paperPage.ScaleFactor;
                settings.FormatOptions  = _formatPage.Options;
            }
        }

        /// <summary>
        /// Requires Diagram to have been set.
        /// </summary>
        private void OnClickApply(object sender, EventArgs e) {
            _diagram.Page.Sync();
        }
		
		/// <summary>
		/// Explicit implementation that returns the owner form set in the constructor, unless Owner
		/// is changed later.
		/// </summary>
		Form ISettingsDialog.Owner {
			get { return this.Owner; }
		}
    }
}
