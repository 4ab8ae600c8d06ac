/*
 * Dialog that collects a page size, an orientation and four margins, and keeps the choices in
 * public combo boxes and text boxes; OK and Cancel close it through their DialogResult values.
 * Picking a preset size, or changing orientation while a preset is selected, writes that size's
 * width and height in millimetres into the size boxes, and swaps them for any orientation index
 * other than 0. Every write or edit in the six size and margin boxes passes through one
 * TextChanged handler. That handler trims the text, colours an empty box yellow, records in the
 * box's Tag whether it has text, and then recomputes from all six Tags whether OK is enabled. The
 * width and height boxes can be edited only while the last page size entry, the user-defined one,
 * is selected.
 */
using System;
using System.Windows.Forms;

namespace RalraNor.Gear
{
    /// <summary>
    /// Summary description for FormPageInfo.
    /// </summary>
    public class FormPageInfo : System.Windows.Forms.Form
    {
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null unless other code sets it, and
        /// Dispose then skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public, like the orientation combo and the six text boxes, so code outside the form can
        /// read or set the selections and values directly.
        /// </summary>
        public System.Windows.Forms.ComboBox cboPageSize;
        private System.Windows.Forms.Label lblPageFormat;
        private System.Windows.Forms.Label lblOrientation;
        private System.Windows.Forms.Label lblHeight;
        /// <summary>
        /// Holds the width and height boxes; cboPageSize_SelectedIndexChanged enables it only for
        /// the user-defined entry at index 12, and disables it for every other index, including -1.
        /// </summary>
        private System.Windows.Forms.GroupBox grpUserDefinedSize;
        private System.Windows.Forms.Label lblWidth;
        /// <summary>
        /// The designer gives this button DialogResult.OK, so a click closes a modal dialog with
        /// that result. Whether it can be clicked is set only by ValidateAll.
        /// </summary>
        private System.Windows.Forms.Button btnOK;
        /// <summary>
        /// With the control box hidden, this button and OK are the form's own ways to close;
        /// CancelButton also ties Escape to this button.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.ComboBox cboPageOrientation;
        /// <summary>
        /// Nothing in this form disables this group, so the margins stay editable whatever page
        /// size is chosen.
        /// </summary>
        private System.Windows.Forms.GroupBox grpMargin;
        private System.Windows.Forms.Label lblBottom;
        private System.Windows.Forms.Label lblRight;
        private System.Windows.Forms.Label lblTop;
        private System.Windows.Forms.Label lblLeft;
        /// <summary>
        /// The six InputTextBox fields share txtControl_TextChanged, and each keeps a bool in Tag
        /// that says whether it holds text.
        /// </summary>
        public RalraNor.TalroTor.InputTextBox txtWidth;
        public RalraNor.TalroTor.InputTextBox txtHeight;
        public RalraNor.TalroTor.InputTextBox txtMarginBottom;
        public RalraNor.TalroTor.InputTextBox txtMarginRight;
        public RalraNor.TalroTor.InputTextBox txtMarginTop;
        public RalraNor.TalroTor.InputTextBox txtMarginLeft;

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is created only when the designer adds components that need it, so it may
            // be null here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs whether or not components existed, so the form's own resources are released in
            // every case.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPageInfo));
            this.cboPageSize = new System.Windows.Forms.ComboBox();
            this.lblPageFormat = new System.Windows.Forms.Label();
            this.lblOrientation = new System.Windows.Forms.Label();
            this.cboPageOrientation = new System.Windows.Forms.ComboBox();
            this.lblHeight = new System.Windows.Forms.Label();
            this.grpUserDefinedSize = new System.Windows.Forms.GroupBox();
            this.txtWidth = new RalraNor.TalroTor.InputTextBox();
            this.lblWidth = new System.Windows.Forms.Label();
            this.txtHeight = new RalraNor.TalroTor.InputTextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpMargin = new System.Windows.Forms.GroupBox();
            this.txtMarginBottom = new RalraNor.TalroTor.InputTextBox();
            this.lblBottom = new System.Windows.Forms.Label();
            this.txtMarginRight = new RalraNor.TalroTor.InputTextBox();
            this.lblRight = new System.Windows.Forms.Label();
            this.txtMarginTop = new RalraNor.TalroTor.InputTextBox();
            this.lblTop = new System.Windows.Forms.Label();
            this.txtMarginLeft = new RalraNor.TalroTor.InputTextBox();
            this.lblLeft = new System.Windows.Forms.Label();
            this.grpUserDefinedSize.SuspendLayout();
            this.grpMargin.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboPageSize
            // 
            resources.ApplyResources(this.cboPageSize, "cboPageSize");
            this.cboPageSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPageSize.FormattingEnabled = true;
            this.cboPageSize.Items.AddRange(new object[] {
            resources.GetString("cboPageSize.Items"),
            resources.GetString("cboPageSize.Items1"),
            resources.GetString("cboPageSize.Items2"),
            resources.GetString("cboPageSize.Items3"),
            resources.GetString("cboPageSize.Items4"),
            resources.GetString("cboPageSize.Items5"),
            resources.GetString("cboPageSize.Items6"),
            resources.GetString("cboPageSize.Items7"),
            resources.GetString("cboPageSize.Items8"),
            resources.GetString("cboPageSize.Items9"),
            resources.GetString("cboPageSize.Items10"),
            resources.GetString("cboPageSize.Items11"),
            resources.GetString("cboPageSize.Items12")});
            this.cboPageSize.Name = "cboPageSize";
            this.cboPageSize.SelectedIndexChanged += new System.EventHandler(this.cboPageSize_SelectedIndexChanged);
            // 
            // lblPageFormat
            // 
            resources.ApplyResources(this.lblPageFormat, "lblPageFormat");
            this.lblPageFormat.Name = "lblPageFormat";
            // 
            // lblOrientation
            // 
            resources.ApplyResources(this.lblOrientation, "lblOrientation");
            this.lblOrientation.Name = "lblOrientation";
            // 
            // cboPageOrientation
            // 
            resources.ApplyResources(this.cboPageOrientation, "cboPageOrientation");
            this.cboPageOrientation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPageOrientation.FormattingEnabled = true;
            this.cboPageOrientation.Items.AddRange(new object[] {
            resources.GetString("cboPageOrientation.Items"),
            resources.GetString("cboPageOrientation.Items1")});
            this.cboPageOrientation.Name = "cboPageOrientation";
            this.cboPageOrientation.SelectedIndexChanged += new System.EventHandler(this.cboPageOrientation_SelectedIndexChanged);
            // 
            // lblHeight
            // 
            resources.ApplyResources(this.lblHeight, "lblHeight");
            this.lblHeight.Name = "lblHeight";
            // 
            // grpUserDefinedSize
            // 
            resources.ApplyResources(this.grpUserDefinedSize, "grpUserDefinedSize");
            this.grpUserDefinedSize.Controls.Add(this.txtWidth);
            this.grpUserDefinedSize.Controls.Add(this.lblWidth);
            this.grpUserDefinedSize.Controls.Add(this.txtHeight);
            this.grpUserDefinedSize.Controls.Add(this.lblHeight);
            this.grpUserDefinedSize.Name = "grpUserDefinedSize";
            this.grpUserDefinedSize.TabStop = false;
            // 
            // txtWidth
            // 
            resources.ApplyResources(this.txtWidth, "txtWidth");
            this.txtWidth.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Tag = false;
            this.txtWidth.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblWidth
            // 
            resources.ApplyResources(this.lblWidth, "lblWidth");
            this.lblWidth.Name = "lblWidth";
            // 
            // txtHeight
            // 
            resources.ApplyResources(this.txtHeight, "txtHeight");
            this.txtHeight.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Tag = false;
            this.txtHeight.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // grpMargin
            // 
            resources.ApplyResources(this.grpMargin, "grpMargin");
            this.grpMargin.Controls.Add(this.txtMarginBottom);
            this.grpMargin.Controls.Add(this.lblBottom);
            this.grpMargin.Controls.Add(this.txtMarginRight);
            this.grpMargin.Controls.Add(this.lblRight);
            this.grpMargin.Controls.Add(this.txtMarginTop);
            this.grpMargin.Controls.Add(this.lblTop);
            this.grpMargin.Controls.Add(this.txtMarginLeft);
            this.grpMargin.Controls.Add(this.lblLeft);
            this.grpMargin.Name = "grpMargin";
            this.grpMargin.TabStop = false;
            // 
            // txtMarginBottom
            // 
            resources.ApplyResources(this.txtMarginBottom, "txtMarginBottom");
            this.txtMarginBottom.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtMarginBottom.Name = "txtMarginBottom";
            this.txtMarginBottom.Tag = false;
            this.txtMarginBottom.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblBottom
            // 
            resources.ApplyResources(this.lblBottom, "lblBottom");
            this.lblBottom.Name = "lblBottom";
            // 
            // txtMarginRight
            // 
            resources.ApplyResources(this.txtMarginRight, "txtMarginRight");
            this.txtMarginRight.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtMarginRight.Name = "txtMarginRight";
            this.txtMarginRight.Tag = false;
            this.txtMarginRight.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblRight
            // 
            resources.ApplyResources(this.lblRight, "lblRight");
            this.lblRight.Name = "lblRight";
            // 
            // txtMarginTop
            // 
            resources.ApplyResources(this.txtMarginTop, "txtMarginTop");
            this.txtMarginTop.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtMarginTop.Name = "txtMarginTop";
            this.txtMarginTop.Tag = false;
            this.txtMarginTop.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblTop
            // 
            resources.ApplyResources(this.lblTop, "lblTop");
            this.lblTop.Name = "lblTop";
            // 
            // txtMarginLeft
            // 
            resources.ApplyResources(this.txtMarginLeft, "txtMarginLeft");
            this.txtMarginLeft.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtMarginLeft.Name = "txtMarginLeft";
            this.txtMarginLeft.Tag = false;
            this.txtMarginLeft.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblLeft
            // 
            resources.ApplyResources(this.lblLeft, "lblLeft");
            this.lblLeft.Name = "lblLeft";
            // 
            // FormPageInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.grpMargin);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpUserDefinedSize);
            this.Controls.Add(this.cboPageOrientation);
            this.Controls.Add(this.lblOrientation);
            this.Controls.Add(this.cboPageSize);
            this.Controls.Add(this.lblPageFormat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormPageInfo";
            this.Load += new System.EventHandler(this.FormPageInfo_Load);
            this.grpUserDefinedSize.ResumeLayout(false);
            this.grpUserDefinedSize.PerformLayout();
            this.grpMargin.ResumeLayout(false);
            this.grpMargin.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Constructor

        /// <summary>
        /// The constructor selects no page size or orientation itself, so neither handler runs
        /// until a selection is made by the user or by other code.
        /// </summary>
        public FormPageInfo()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Hooked to Load in InitializeComponent but empty, so showing the form leaves the fields,
        /// the selections and OK's state as they were before it opened.
        /// </summary>
        private void FormPageInfo_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Fires on each page size change. It writes the preset pair for the current orientation
        /// and then sets whether the size group is enabled. An index of -1 matches no case, so the
        /// fields are left alone and the group is disabled.
        /// </summary>
        private void cboPageSize_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The index follows the order of the cboPageSize items in the resources, and index 12
            // is the user-defined size. If the list is reordered, every case must be renumbered,
            // along with the check for 12 below and the switch in the orientation handler.
            switch(cboPageSize.SelectedIndex)
            {
                // Writing a text box here raises txtControl_TextChanged, which updates that box's
                // Tag and the OK button, so a preset size counts as filled in.
                case 0:// A0
                    // Orientation index 0 is portrait, so width is less than height. Any other
                    // index, including -1 when nothing is selected, gives the landscape pair.
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        //specified in millimeters
                        txtWidth.Text = "840.8964";
                        // After the width is written, ValidateAll has already run once with the
                        // height's old Tag. OK's state is settled only after this second write has
                        // also gone through the handler.
                        txtHeight.Text = "1189.20715";
                    }
                    else
                    {
                        txtWidth.Text = "1189.20715";
                        txtHeight.Text = "840.8964";
                    }
                    break;
                // Each A size halves the longer side of the one before. For example, A0's
                // 1189.20715 / 2 ≈ 594.6036, the long side of A1 is A0's short side, 840.8964, and
                // A6's 105.112053 is A5's 210.2241 / 2.
                case 1: // A1
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        txtWidth.Text = "594.6036";
                        txtHeight.Text = "840.8964";
                    }
                    else
                    {
                        txtWidth.Text = "840.8964";
                        txtHeight.Text = "594.6036";
                    }
                    break;
                case 2: // A2
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        txtWidth.Text = "420.4482";
                        txtHeight.Text = "594.6036";
                    }
                    else
                    {
                        txtWidth.Text = "594.6036";
                        txtHeight.Text = "420.4482";
                    }
                    break;
                case 3: // A3
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        txtWidth.Text = "297.3018";
                        txtHeight.Text = "420.4482";
                    }
                    else
                    {
                        txtWidth.Text = "420.4482";
                        txtHeight.Text = "297.3018";
                    }
                    break;
                case 4: // A4
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        txtWidth.Text = "210.2241";
                        txtHeight.Text = "297.3018";
                    }
                    else
                    {
                        txtWidth.Text = "297.3018";
                        txtHeight.Text = "210.2241";
                    }
                    break;
                case 5: // A5
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        txtWidth.Text = "148.6509";
                        txtHeight.Text = "210.2241";
                    }
                    else
                    {
                        txtWidth.Text = "210.2241";
                        txtHeight.Text = "148.6509";
                    }
                    break;
                case 6: // A6
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        txtWidth.Text = "105.112053";
                        txtHeight.Text = "148.6509";
                    }
                    else
                    {
                        txtWidth.Text = "148.6509";
                        txtHeight.Text = "105.112053";
                    }
                    break;
                // US sizes are inch sizes times 25.4. For example, Letter is 8.5 in × 25.4 = 215.9
                // mm and 11 in × 25.4 = 279.4 mm.
                case 7: // Letter
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        txtWidth.Text = "215.9";
                        txtHeight.Text = "279.4";
                    }
                    else
                    {
                        txtWidth.Text = "279.4";
                        txtHeight.Text = "215.9";
                    }
                    break;
                // From Ledger on, each size doubles the shorter side of the one before. Ledger is
                // 11 × 17 in, Tabloid 17 × 22 in, Super B 22 × 34 in and Super B/A3 34 × 44 in.
                case 8: // Ledger
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        // Ledger in millimetres: 11 in × 25.4 = 279.4 and 17 in × 25.4 = 431.8.
                        txtWidth.Text = "279.4";
                        txtHeight.Text = "431.8";
                    }
                    else
                    {
                        txtWidth.Text = "431.8";
                        txtHeight.Text = "279.4";
                    }
                    break;
                case 9: // Tabloid
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        // Tabloid in millimetres: 17 in × 25.4 = 431.8 and 22 in × 25.4 = 558.8.
                        txtWidth.Text = "431.8";
                        txtHeight.Text = "558.8";
                    }
                    else
                    {
                        txtWidth.Text = "558.8";
                        txtHeight.Text = "431.8";
                    }
                    break;
                case 10: // Super B
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        // Super B in millimetres: 22 in × 25.4 = 558.8 and 34 in × 25.4 = 863.6.
                        txtWidth.Text = "558.8";
                        txtHeight.Text = "863.6";
                    }
                    else
                    {
                        txtWidth.Text = "863.6";
                        txtHeight.Text = "558.8";
                    }
                    break;
                case 11: // Super B/A3
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        // The leading space does not stay, because txtControl_TextChanged trims
                        // the text as soon as it is set.
                        txtWidth.Text = " 863.6";
                        // 44 in × 25.4 = 1117.6, and the width is 34 in × 25.4 = 863.6 once the
                        // space is trimmed.
                        txtHeight.Text = "1117.6";
                    }
                    else
                    {
                        txtWidth.Text = "1117.6";
                        txtHeight.Text = " 863.6";
                    }
                    break;
                // Nothing is written here, so the width and height of the previously chosen size
                // stay in the fields as a starting point.
                case 12: // User defined   
                    break;
            }
            // Only the user-defined size lets the width and height be edited. Preset sizes are
            // filled in by the cases above.
            if (cboPageSize.SelectedIndex == 12)
                grpUserDefinedSize.Enabled = true;
            else
                grpUserDefinedSize.Enabled = false;
        }

        /// <summary>
        /// Shared TextChanged handler for every size and margin box. It runs for a user's typing
        /// and for each text written by the two selection handlers, and it keeps the box's colour,
        /// its Tag and OK's enabled state in line with whether the box is empty.
        /// </summary>
        private void txtControl_TextChanged(object sender, System.EventArgs e)
        {
            // The cast gives null when the form has no MDI parent, and throws InvalidCastException
            // when the parent is not a FormMain.
            FormMain theMainForm = (FormMain)this.MdiParent;

            // This handler is shared by all six size and margin boxes, so every sender must be a
            // TextBox.
            TextBox textbox = (TextBox)sender;

            // When trimming changes the text, setting Text raises TextChanged once more. The
            // second pass finds nothing to trim, and setting an equal Text raises no further
            // event, so the handler does not recurse without end.
            textbox.Text = textbox.Text.Trim();

            // Because the text was trimmed just above, a box that holds only spaces counts as
            // empty here and takes the else branch.
            if (textbox.Text.Length > 0 && textbox.Text != "")
            {
                // White marks a box that has a value. It also clears the yellow from an earlier
                // empty state.
                textbox.BackColor = System.Drawing.Color.White;
                // Tag holds whether this box has a value. ValidateAll reads it, and the designer
                // starts every box at false.
                textbox.Tag = true;
                // ValidateAll runs in both branches, so OK follows each change in either
                // direction. Filling the last empty box enables it, and clearing any box disables
                // it.
                ValidateAll();
            }
            else
            {
                // Yellow marks a box that still needs a value. With Tag set to false, ValidateAll
                // keeps OK disabled until this box has text again.
                textbox.BackColor = System.Drawing.Color.Yellow;
                textbox.Tag = false;
                ValidateAll();
            }
        }
        /// <summary>
        /// This function will validate the textboxes and button
        /// </summary>
        private void ValidateAll()
        {
            // Each Tag is unboxed as bool, so any box whose Tag is not a bool would make this cast
            // throw. OK is enabled only when all six boxes have text.
            btnOK.Enabled = ((bool)txtHeight.Tag && (bool)txtWidth.Tag
                && (bool)txtMarginRight.Tag && (bool)txtMarginLeft.Tag
                && (bool)txtMarginTop.Tag && (bool)txtMarginBottom.Tag);
        }
        #endregion

        /// <summary>
        /// This uses the same size table as cboPageSize_SelectedIndexChanged, and both must be kept
        /// in step. Unlike that handler, it does not change whether grpUserDefinedSize is enabled.
        /// </summary>
        private void cboPageOrientation_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The switch is on the page size, not the orientation. A change of orientation
            // rewrites the pair for the current preset, and under the user-defined size it leaves
            // the fields as they are.
            switch (cboPageSize.SelectedIndex)
            {
                // Same size pairs as the page-size handler. For example, with A4 selected,
                // switching to orientation index 1 writes 297.3018 into width and 210.2241 into
                // height, and each write passes through txtControl_TextChanged.
                case 0:// A0
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        //specified in millimeters
                        txtWidth.Text = "840.8964";
                        txtHeight.Text = "1189.20715";
                    }
                    else
                    {
                        txtWidth.Text = "1189.20715";
                        txtHeight.Text = "840.8964";
                    }
                    break;
                case 1: // A1
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        txtWidth.Text = "594.6036";
                        txtHeight.Text = "840.8964";
                    }
                    else
                    {
                        txtWidth.Text = "840.8964";
                        txtHeight.Text = "594.6036";
                    }
                    break;
                case 2: // A2
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        txtWidth.Text = "420.4482";
                        txtHeight.Text = "594.6036";
                    }
                    else
                    {
                        txtWidth.Text = "594.6036";
                        txtHeight.Text = "420.4482";
                    }
                    break;
                case 3: // A3
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        txtWidth.Text = "297.3018";
                        txtHeight.Text = "420.4482";
                    }
                    else
                    {
                        txtWidth.Text = "420.4482";
                        txtHeight.Text = "297.3018";
                    }
                    break;
                case 4: // A4
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        txtWidth.Text = "210.2241";
                        txtHeight.Text = "297.3018";
                    }
                    else
                    {
                        txtWidth.Text = "297.3018";
                        txtHeight.Text = "210.2241";
                    }
                    break;
                case 5: // A5
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        txtWidth.Text = "148.6509";
                        txtHeight.Text = "210.2241";
                    }
                    else
                    {
                        txtWidth.Text = "210.2241";
                        txtHeight.Text = "148.6509";
                    }
                    break;
                case 6: // A6
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        txtWidth.Text = "105.112053";
                        txtHeight.Text = "148.6509";
                    }
                    else
                    {
                        txtWidth.Text = "148.6509";
                        txtHeight.Text = "105.112053";
                    }
                    break;
                case 7: // Letter
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        txtWidth.Text = "215.9";
                        txtHeight.Text = "279.4";
                    }
                    else
                    {
                        txtWidth.Text = "279.4";
                        txtHeight.Text = "215.9";
                    }
                    break;
                case 8: // Ledger
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        txtWidth.Text = "279.4";
                        txtHeight.Text = "431.8";
                    }
                    else
                    {
                        txtWidth.Text = "431.8";
                        txtHeight.Text = "279.4";
                    }
                    break;
                case 9: // Tabloid
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        txtWidth.Text = "431.8";
                        txtHeight.Text = "558.8";
                    }
                    else
                    {
                        txtWidth.Text = "558.8";
                        txtHeight.Text = "431.8";
                    }
                    break;
                case 10: // Super B
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        txtWidth.Text = "558.8";
                        txtHeight.Text = "863.6";
                    }
                    else
                    {
                        txtWidth.Text = "863.6";
                        txtHeight.Text = "558.8";
                    }
                    break;
                case 11: // Super B/A3
                    if (cboPageOrientation.SelectedIndex == 0)
                    {
                        // Switching Super B/A3 from landscape to portrait changes the width from
                        // 1117.6 to " 863.6". The first TextChanged pass trims it to 863.6, and
                        // the second pass finds nothing to change.
                        txtWidth.Text = " 863.6";
                        txtHeight.Text = "1117.6";
                    }
                    else
                    {
                        txtWidth.Text = "1117.6";
                        txtHeight.Text = " 863.6";
                    }
                    break;
                // A user-defined size such as 100 × 200 therefore stays 100 × 200 when orientation
                // changes. Its width and height are not swapped.
                case 12: // User defined   
                    break;
            }
        }

    }

}
