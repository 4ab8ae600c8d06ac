/*
 * Provides a save dialog that lets the user save either as a page or as a diagram. Two radio
 * buttons inside a group box, built lazily by TypeBox, hold that choice. SaveFilterIndex,
 * FileExtension and CheckFileValid all follow the page button's checked state, and switching
 * buttons calls ChangeExtension. TypeBox must be read before SaveAsPage, FileExtension or
 * CheckFileValid, because those use the buttons it creates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Drareno.Drawing;
using Drareno.Serial;
using Drareno.Util;

namespace Drareno.Controls
{
    public class DiagramSaveDialog : PageSaveDialog
    {
        /// <summary>
        /// ctor
        /// </summary>
        public DiagramSaveDialog(Form owner) : base(owner)
        {
        }

        protected override MessageBoxInfo SaveToFileBox
        {
            get
            {
                // Filter entries are label and pattern pairs separated by '|', giving three
                // choices: xml, xdg and all files.
                string filter = "Xml File (*.xml)|*.xml|Diagram (*.xdg)|*.xdg|All Files (*.*)|*.*";
                return new MessageBoxInfo(Owner, "SaveFileDialog", filter, "Save Page(s) to File System...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        protected override Control TypeBox
        {
            get
            {
                // The box is built once and then reused; the control fields stay null until this
                // getter first runs.
                if (_extBox == null)
                {
                    _extBox = new GroupBox();
                    Label extLabel = new Label();
                    _asDiagram = new FlatRadioButton();
                    _asPage = new FlatRadioButton();

                    _extBox.Location = new Point(56, 35);
                    _extBox.Size = new Size(402, 36);
                    _extBox.Name = "extBox";
                    _extBox.Controls.Add(extLabel);
                    _extBox.Controls.Add(_asPage);
                    _extBox.Controls.Add(_asDiagram);

                    extLabel.Location = new Point(8, 9);
                    extLabel.Size = new Size(128, 24);
                    extLabel.Name = "extLabel";
                    extLabel.Text = "File Format:";
                    extLabel.TextAlign = ContentAlignment.MiddleLeft;

                    _asPage.Location = new Point(140, 9);
                    _asPage.Size = new Size(120, 24);
                    _asPage.Name = "_asPage";
                    _asPage.Text = "Page";
                    // Page is checked before its handler is attached on the next line, so building
                    // the box does not trigger ChangeExtension.
                    _asPage.Checked = true;
                    _asPage.CheckedChanged += new EventHandler(OnFileFormatChanged);

                    _asDiagram.Location = new Point(276, 9);
                    _asDiagram.Size = new Size(120, 24);
                    _asDiagram.Name = "_asDiagram";
                    _asDiagram.Text = "Diagram";
                    // Both buttons share one handler. A format change that flips both buttons can
                    // therefore call ChangeExtension once per button.
                    _asDiagram.CheckedChanged += new EventHandler(OnFileFormatChanged);
                }
                return _extBox;
            }
        }

        protected override int SaveFilterIndex
        {
            get
            {
                // Page maps to 0 and diagram to 1. The setter treats 0 as page and any other value
                // as diagram.
                return SaveAsPage ? 0 : 1;
            }
            set
            {
                SaveAsPage = value == 0;
            }
        }

        public bool SaveAsPage
        {
            get
            {
                return _asPage.Checked;
            }
            set
            {
                // Both buttons are set so that exactly one stays checked.
                _asPage.Checked = value;
                _asDiagram.Checked = !value;
            }
        }

        public override string FileExtension
        {
            get
            {
                // The extension and the validity check both follow the page button, so they agree
                // with SaveFilterIndex.
                return _asPage.Checked ? FileUtil.PAGE_EXT : FileUtil.DIAG_EXT;
            }
        }

        private void OnFileFormatChanged(object sender, EventArgs e)
        {
            ChangeExtension();
        }

        protected override bool CheckFileValid(string text)
        {
            return _asPage.Checked ? FileUtil.HasPageExt(text) : FileUtil.HasDiagramExt(text);
        }

        private GroupBox _extBox;
        private RadioButton _asDiagram;
        private RadioButton _asPage;
    }
}
