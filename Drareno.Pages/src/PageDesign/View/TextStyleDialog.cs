/*
 * Lets the user edit a TextStyle flag set through eight check boxes, one per style, plus a Select
 * All box. The TextStyle setter stores the flags and pushes them into the boxes. Toggling a single
 * box adds or removes its flag and then sets Select All to checked, unchecked or indeterminate.
 * Toggling Select All replaces the whole set with All or None and updates every box. The _changed
 * field keeps these handlers from reacting to the Checked changes they make themselves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Drareno.Controls;
using Drareno.Drawing;
using Drareno.Drawing3D;
using Drareno.PageDesign;

namespace Drareno.PageDesign.View
{
    /// <summary>
    /// Property dialog for text style flags.
    /// </summary>
	public class TextStyleDialog: Form
	{
        /// <summary>
        /// Flags being edited. They change live as boxes are toggled, so the getter returns the
        /// edited value even after Cancel; the caller tells the two apart by DialogResult.
        /// </summary>
        private TextStyle _style;
		private CheckBox checkSolid;
		private CheckBox checkHollow;
		private CheckBox checkOutlined;
		private CheckBox checkShadow;
		private CheckBox checkEngrave;
		private CheckBox checkEmboss;
		private CheckBox checkHatch;
		private CheckBox checkBlock;
		private CheckBox checkAll;
		/// <summary>
		/// Re-entry guard. While true, CheckedChanged events raised by handler code return at once
		/// instead of modifying _style again.
		/// </summary>
		private bool _changed;

        /// <summary>
        /// Constructs a new dialog.
        /// </summary>
        public TextStyleDialog()
        {
            // The dialog starts with no flags set until a caller assigns TextStyle.
            _style = TextStyle.None;
            _changed = false;

            Button ok =  new FlatButton();
            Button cancel =  new FlatButton();
            checkSolid =  new FlatCheckBox();
            checkHollow =  new FlatCheckBox();
            checkShadow =  new FlatCheckBox();
            checkOutlined =  new FlatCheckBox();
            checkEmboss =  new FlatCheckBox();
            checkEngrave =  new FlatCheckBox();
            checkBlock =  new FlatCheckBox();
            checkHatch =  new FlatCheckBox();
            checkAll=  new FlatCheckBox();
            GroupBox group  = new GroupBox();
            this.SuspendLayout();

            checkSolid.Location = new Point(8, 8);
            checkSolid.Name = "checkSolid";
            checkSolid.Size = new Size(136, 24);
            checkSolid.Text = "Solid";
            checkSolid.AutoCheck = true;
            checkSolid.CheckedChanged += new EventHandler(OnCheckedChanged);
            this.Controls.Add(checkSolid);

            // line 2 items
            checkEmboss.Location = new Point(152, 8);
            checkEmboss.Name = "checkEmboss";
            checkEmboss.Size = new Size(136, 24);
            checkEmboss.Text = "Emboss";
            checkEmboss.AutoCheck = true;
            checkEmboss.CheckedChanged += new EventHandler(OnCheckedChanged);
            this.Controls.Add(checkEmboss);

            checkHollow.Location = new Point(8, 40);
            checkHollow.Name = "checkHollow";
            checkHollow.Size = new Size(136, 24);
            checkHollow.Text = "Hollow";
            checkHollow.AutoCheck = true;
            checkHollow.CheckedChanged += new EventHandler(OnCheckedChanged);
            this.Controls.Add(checkHollow);

            checkEngrave.Location = new Point(152, 40);
            checkEngrave.Name = "checkEngrave";
            checkEngrave.Size = new Size(136, 24);
            checkEngrave.Text = "Engrave";
            checkEngrave.AutoCheck = true;
            checkEngrave.CheckedChanged += new EventHandler(OnCheckedChanged);
            this.Controls.Add(checkEngrave);

            checkOutlined.Location = new Point(8, 72);
            checkOutlined.Name = "checkOutlined";
            checkOutlined.Size = new Size(136, 24);
            checkOutlined.Text = "Outlined";
            checkOutlined.AutoCheck = true;
            checkOutlined.CheckedChanged += new EventHandler(OnCheckedChanged);
            this.Controls.Add(checkOutlined);

            checkBlock.Location = new Point(152, 72);
            checkBlock.Name = "checkBlock";
            checkBlock.Size = new Size(136, 24);
            checkBlock.Text = "Block";
            checkBlock.AutoCheck = true;
            checkBlock.CheckedChanged += new EventHandler(OnCheckedChanged);
            this.Controls.Add(checkBlock);

            checkShadow.Location = new Point(8, 104);
            checkShadow.Name = "checkShadow";
            checkShadow.Size = new Size(136, 24);
            checkShadow.Text = "Shadow";
            checkShadow.AutoCheck = true;
            checkShadow.CheckedChanged += new EventHandler(OnCheckedChanged);
            this.Controls.Add(checkShadow);

            checkHatch.Location = new Point(152, 104);
            checkHatch.Name = "checkHatch";
            checkHatch.Size = new Size(136, 24);
            checkHatch.Text = "Hatch";
            checkHatch.AutoCheck = true;
            checkHatch.CheckedChanged += new EventHandler(OnCheckedChanged);
            this.Controls.Add(checkHatch);

            checkAll.Location = new Point(8, 144);
            checkAll.Name = "checkAll";
            checkAll.Size = new Size(136, 24);
            checkAll.Text = "Select All";
            checkAll.AutoCheck = true;
            // This is set before the handler is attached, so OnCheckAllChanged does not run for
            // this initial value.
            checkAll.Checked = true;
            checkAll.CheckedChanged += new EventHandler(OnCheckAllChanged);
            this.Controls.Add(checkAll);

            // line
            group.Location = new Point(-16, 132);
            // A two-pixel-high group box is drawn as a horizontal separator line. It starts at x =
            // -16 and is 336 pixels wide, so it spans the whole 290-pixel client width.
            group.Size = new Size(336, 2);
            group.Name = "group";
            group.TabStop = false;
            this.Controls.Add(group);

            // Ok
            ok.DialogResult = DialogResult.OK;
            // The DialogResult on each button closes a modal dialog with that result, and no click
            // handler is needed.
            ok.Location = new Point(32, 184);
            ok.Size = new Size(96, 28);
            ok.Name = "ok";
            ok.Text = "OK";
            this.Controls.Add(ok);

            // Cancel
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(160, 184);
            cancel.Size = new Size(96 ,28);
            cancel.Name = "cancel";
            cancel.Text = "cancel";
            this.Controls.Add(cancel);

            // form
            this.AcceptButton = ok;
            // Enter triggers OK and Escape triggers Cancel.
            this.CancelButton = cancel;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar  = false;
            this.ClientSize = new Size(290, 222);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition= FormStartPosition.CenterParent;
            this.Name = "TextStyleDialog";
            this.Text = "Text Style...";
            this.ResumeLayout(false);
        }

        //-------------------

        /// <summary>
        /// Gets/sets associated text style flags.
        /// </summary>
        public TextStyle TextStyle
        {
            get {return _style; }
            // UpdateStyle must run after the field is stored, because it reads _style to set each
            // box.
            set { _style = value; UpdateStyle(); }
        }
        
        private void UpdateStyle()
        {
            // Each changed box raises OnCheckedChanged. That handler writes back the same bit that
            // HasTextStyle just read, so _style is left as assigned.
            checkSolid.Checked = HasTextStyle(TextStyle.Solid);
            checkHollow.Checked = HasTextStyle(TextStyle.Hollow);
            checkOutlined.Checked = HasTextStyle(TextStyle.Outlined);
            checkShadow.Checked =    HasTextStyle(TextStyle.Shadow);
            checkEmboss.Checked = HasTextStyle(TextStyle.Emboss);
            checkEngrave.Checked = HasTextStyle(TextStyle.Engrave);
            checkBlock.Checked =    HasTextStyle(TextStyle.Block);
            checkHatch.Checked = HasTextStyle(TextStyle.Hatch);
            // None maps to Unchecked, All to Checked, and any other mix to Indeterminate. Any
            // OnCheckAllChanged run this causes writes back the same None or All already in
            // _style.
            checkAll.CheckState = _style == TextStyle.None? CheckState.Unchecked:_style == TextStyle.All? CheckState.Checked: CheckState.Indeterminate;

        }
        private bool HasTextStyle(TextStyle flag)
        {
            // For a flag with several bits this is true if any of them is set. For example, with
            // _style = Solid and flag = Solid|Hatch it returns true.
            return (_style & flag) != TextStyle.None;
        }

        private void OnCheckedChanged(object sender, EventArgs e)
        {
            // When a Select All change sets the boxes, this guard is already true, so the boxes do
            // not alter _style one by one.
            if (!_changed)
            {
                _changed = true;

                // Only the eight style boxes are subscribed to this handler, so the cast does not
                // yield null for them.
                CheckBox check = sender as CheckBox;
                bool state = check.Checked;
                if  (check == checkSolid)
                {
                    SetTextStyle(TextStyle.Solid, state);
                }
                else if  (check == checkHollow)
                {
                    SetTextStyle(TextStyle.Hollow, state);
                }
                else if  (check == checkOutlined)
                {
                    SetTextStyle(TextStyle.Outlined, state);
                }
                else if  (check == checkShadow)
                {
                    SetTextStyle(TextStyle.Shadow, state);
                }
                else if  (check == checkEmboss)
                {
                    SetTextStyle(TextStyle.Emboss, state);
                }
                else if  (check == checkEngrave)
                {
                    SetTextStyle(TextStyle.Engrave, state);
                }
                else if  (check == checkBlock)
                {
                    SetTextStyle(TextStyle.Block, state);
                }
                else if  (check == checkHatch)
                {
                     SetTextStyle(TextStyle.Hatch, state);
                }

                // For example, after Solid and Shadow are the only flags set, this becomes
                // Indeterminate. This assignment cannot re-enter OnCheckAllChanged, because the
                // guard is still true.
                checkAll.CheckState = _style == TextStyle.None? CheckState.Unchecked:_style == TextStyle.All? CheckState.Checked: CheckState.Indeterminate;
               // Clearing the guard is the last step, so the next user click is handled normally.
               _changed = false;
           }
        }

        private void SetTextStyle(TextStyle flag, bool state)
        {
            if (state)
            {
                // For example, Solid OR Hatch adds Hatch and keeps every other flag unchanged.
                _style |= flag;
            }
            else
            {
                // For example, with _style = Solid|Hatch and flag = Hatch, masking with ~Hatch
                // leaves Solid.
                _style &= ~flag;
            }
        }

        private void OnCheckAllChanged(object sender, EventArgs e)
        {
            if (!_changed)
            {
                _changed = true;
                // Only Checked and Unchecked are handled. In the Indeterminate state neither
                // branch runs and _style is left as it is.
                if (checkAll.CheckState == CheckState.Checked)
                {
                    // _style is assigned directly; the guard blocks the box handlers that the
                    // following assignments trigger.
                    this._style =TextStyle.All;
                    checkSolid.Checked =
                        checkOutlined.Checked =
                        checkShadow.Checked =
                        checkHollow.Checked =
                        checkEmboss.Checked =
                        checkEngrave.Checked =
                        checkBlock.Checked =
                        checkHatch.Checked = true;
                }
                else if (checkAll.CheckState == CheckState.Unchecked)
                {
                    // Clearing works like selecting all: the value is set once and the boxes
                    // follow without each one updating _style.
                    this._style = TextStyle.None;
                    checkSolid.Checked =
                        checkOutlined.Checked =
                        checkShadow.Checked =
                        checkHollow.Checked =
                        checkEmboss.Checked =
                        checkEngrave.Checked =
                        checkBlock.Checked =
                        checkHatch.Checked = false;
                }
                _changed = false;
           }
        }
   }
}
