/*
 * Tab page that hosts a DiagramTreeView built from the main view's tool bar, with the main menu's
 * select menu as its context menu. Set rebuilds the tree from a SelectionNode or clears it on
 * null, but only when called on the control's own thread; from any other thread it logs and leaves
 * the tree content as it is.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Drareno.Services;
using Drareno.PageDesign.Services;


namespace Drareno.PageDesign.View {
    internal class DiagramViewPage: TabPage, IDiagramViewer {
        private DiagramTreeView     _treeView;
        
        internal DiagramViewPage(DsgMainView view) {
            _treeView = new DiagramTreeView(view.ToolBar);
            this.SuspendLayout();

            _treeView.ContextMenu = view.MainMenu.SelectMenu;

            this.Controls.Add(_treeView);

            this.Location = new Point(4, 22);
            this.Size = new Size(174, 337);
            this.Name = "diagramViewPage";
            this.Text = "Diagram";
            
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing) {
            // The null check lets a repeated Dispose skip detaching the menu.
            if(_treeView != null) {
                _treeView.ContextMenu = null;
                _treeView = null;
            }
            base.Dispose(disposing);
        }

        public bool Entered {
            get { return this.ContainsFocus; }
        }

        // Nur von PageDesigner threads aus aufrufen!!!
        public void Set(SelectionNode node, bool invalid) {
            if(node != null) {
                // The selection is cleared even when called from another thread, although the
                // rebuild below is then skipped.
                if(invalid)
                    _treeView.ClearSelection();
                // InvokeRequired is true off the thread that created the control; the tree is not
                // marshalled there, only a debug line is written.
                if(this.InvokeRequired)
                    Logger.LogDebug(this, "Set", "Ignore Critical Area");
                else
                    _treeView.Init(node);
            }
            else {
                if(this.InvokeRequired)
                    Logger.LogDebug(this, "Set", "Ignore Critical Area");
                else
                    _treeView.Clear();
            }
        }

        public void UpdateNames() {
            _treeView.UpdateNames();
        }

        protected override void OnVisibleChanged(EventArgs e) {
            // Each time the page becomes visible, for example when its tab is selected, focus
            // moves into the tree, which can make Entered true.
            if(Visible)
                _treeView.Focus();
            
            base.OnVisibleChanged (e);
        }

        private delegate void EmptyDelegate();
        private delegate void NodeDelegate(SelectionNode node);
    }
}
