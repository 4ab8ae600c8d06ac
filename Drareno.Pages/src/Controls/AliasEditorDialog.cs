/*
 * A resizable tool-window dialog with two tab pages, an alias browser and an alias editor, above a
 * single OK button. Setting Page gives the same page to both tabs, while Dir and Filters pass
 * straight through to the editor. Whenever the dialog becomes visible or the selected tab changes,
 * the tab now showing is refreshed. Closing while the editor is dirty asks through the
 * discard-changes box and cancels the close if the answer is not Yes.
 */
namespace Drareno.Controls {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Drareno.Drawing;
    using Drareno.Serial;

    public class AliasEditorDialog
        : Form,
          IMessageBoxContainer {

        /// <summary>
        /// The browser is the first tab added, so it sits at index 0; UpdateTabPage treats every
        /// other index as the editor.
        /// </summary>
        private const int browserIndex = 0;

        private System.Windows.Forms.TabControl tab;
        private AliasBrowserTab browser;
        private AliasEditorTab editor;
        private Button ok;

        private MessageBoxInfo discardChangesBox;

        public AliasEditorDialog(Form owner) {
            this.Owner = owner;

            this.tab = new TabControl();
            this.browser = new AliasBrowserTab(this);
            this.editor = new AliasEditorTab(this);
            this.ok = new FlatButton();
            System.Windows.Forms.Panel panel = new Panel();

            // Layout is suspended on every container during setup and resumed at the end, so
            // docking and sizes are worked out once rather than after each property change.
            this.tab.SuspendLayout();
            this.editor.SuspendLayout();
            this.browser.SuspendLayout();
            panel.SuspendLayout();
            SuspendLayout();

            // The order of adding fixes the tab indices: browser becomes 0, which browserIndex
            // relies on, and editor becomes 1.
            this.tab.Controls.Add(browser);
            this.tab.Controls.Add(editor);
            this.tab.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            this.tab.Dock = DockStyle.Fill;
            this.tab.Location = new Point(8, 8);
            this.tab.Padding = new Point(12, 3);
            this.tab.Size = new System.Drawing.Size(504, 368);
            this.tab.SelectedIndex = 0;
            this.tab.Name = "tabControl";
            this.tab.SelectedIndexChanged += new EventHandler(this.OnSelectedTabPageChanged);

            panel.Controls.Add(ok);
            panel.Dock = DockStyle.Bottom;
            panel.Location = new Point(0, 408);
            panel.Size = new System.Drawing.Size(552, 36);
            panel.Name = "panel";

            this.ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ok.DialogResult = DialogResult.OK;
            this.ok.Location = new Point(424, 8);
            this.ok.Size = new System.Drawing.Size(96, 28);
            this.ok.Name = "okButton";
            this.ok.Text = "OK";

            // The box is parented to the owner form passed in, not to this dialog.
            this.discardChangesBox = new MessageBoxInfo(
                owner,
                "DiscardChangesBox",
                "Really discard all changes?",
                "Confirmation",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Exclamation);

            this.Controls.Add(tab);
            this.Controls.Add(panel);

            // OK is both the accept and the cancel button, so Enter and Escape both act as OK.
            this.AcceptButton = this.ok;
            this.CancelButton = this.ok;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new System.Drawing.Size(760, 600);
            this.MinimumSize = new System.Drawing.Size(512, 320);
            this.DockPadding.All = 8;
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            // With Manual, the form opens at its Location value instead of being centred.
            this.StartPosition = FormStartPosition.Manual;
            this.Name = "AliasEditorDialog";
            this.Text = "Edit Aliases...";

            this.tab.ResumeLayout(false);
            this.browser.ResumeLayout(false);
            this.editor.ResumeLayout(false);
            panel.ResumeLayout(false);
            ResumeLayout(false);
        }

        public Drareno.Drawing.IPage Page {
            set {
                this.browser.Page = value;
                this.editor.Page = value;
            }
        }

        public string Dir {
            get {
                return this.editor.Dir;
            }
            set {
                this.editor.Dir = value;
            }
        }

        public string[] Filters {
            get {
                return this.editor.Filters;
            }
            set {
                this.editor.Filters = value;
            }
        }

        /// <summary>
        /// The setter is internal, so only code in this assembly can enable or disable OK.
        /// </summary>
        internal bool EnableOk {
            set {
                this.ok.Enabled = value;
            }
        }

        /// <summary>
        /// A new one-element array is built on each call, so a caller that replaces its entry does
        /// not change the stored box.
        /// </summary>
        public MessageBoxInfo[] MessageBoxes {
            get {
                MessageBoxInfo[] t = new MessageBoxInfo[1];
                t[0] = this.discardChangesBox;
                return t;
            }
        }

        /// <summary>
        /// Only a Yes answer counts as discarding; No keeps the changes.
        /// </summary>
        internal bool DiscardChanges() {
            DialogResult t = this.discardChangesBox.Show();
            return t == DialogResult.Yes;
        }

        protected override void OnClosing(CancelEventArgs e) {
            if (this.editor.Dirty) {
                if (this.DiscardChanges()) {
                    // Dirty is cleared after a confirmed discard, so a later close does not ask
                    // again.
                    this.editor.Dirty = false;
                }
                else {
                    // Cancelling here keeps the dialog open with the editor's changes intact.
                    e.Cancel = true;
                }
            }

            base.OnClosing(e);
        }

        protected override void OnVisibleChanged(EventArgs e) {
            // The refresh runs only when the dialog is shown, not when it is hidden.
            if (this.Visible) {
                this.UpdateTabPage();
            }

            base.OnVisibleChanged(e);
        }

        private void OnSelectedTabPageChanged(object sender, EventArgs e) {
            this.UpdateTabPage();
        }

        /// <summary>
        /// For example, index 0 updates the browser's selection, while index 1 reloads the editor's
        /// entries with false.
        /// </summary>
        private void UpdateTabPage() {
            if (this.tab.SelectedIndex != AliasEditorDialog.browserIndex) {
                this.editor.UpdateEntries(false);
            }
            else {
                this.browser.UpdateSelection();
            }
        }
    }
}
