/*
 * Handlers that react to edits on the gear definition form. Most of them set the shared isDirty
 * flag, and several also show or hide a group or button to match a check box. Changing the tooth
 * count or the complete-gear choice rebuilds the four tooth-count combo boxes for the profile,
 * lead, tip and root pages. Switching to parameter page 1 limits the K value control to a range
 * derived from the tooth count. Two buttons open windows: a modal dialog that edits the
 * comma-separated tooth ranges, and a profile K-chart window held by the MDI parent and filled
 * from KChartSettingProfile.
 */
using System;
using System.Windows.Forms;

namespace RalraNor.Gear
{
    public partial class FormCYGDefine : Form
    {
        #region EVENT HANDLER
        /// <summary>
        /// Reads the tooth count, sets up the interval dialog with it and with the current range
        /// list, and writes the edited list back only if the dialog returns OK.
        /// </summary>
        private void btnEditIntervals_Click(object sender, EventArgs e)
        {
            FormSegInterval frmSegInterval = new FormSegInterval();
            // The resource manager supplies the localized text for the zero-teeth message below.
            System.Resources.ResourceManager mgr = new System.Resources.ResourceManager("Gear.strings",
                                                  System.Reflection.Assembly.GetExecutingAssembly());
            int totalTeeth = 0;

            if (txtCYGTeethNumber.Text != "")
            {
                // Text that is not an integer makes Convert.ToInt32 throw a FormatException out of
                // this handler.
                totalTeeth = Convert.ToInt32(txtCYGTeethNumber.Text);
            }

            // Empty text leaves totalTeeth at 0, so an empty box and a typed "0" both show the
            // message and return before any dialog control is configured.
            if (totalTeeth == 0)
            {
                MessageBox.Show(mgr.GetString("ZeroTeethNum"), "PC-DMIS GEAR");
                return;
            }

            // All three numeric controls get the range 1..totalTeeth; with 24 teeth each accepts 1
            // through 24.
            frmSegInterval.numStartToothNo.Minimum = 1;
            frmSegInterval.numStartToothNo.Maximum = totalTeeth;

            frmSegInterval.numEndToothNo.Minimum = 1;
            frmSegInterval.numEndToothNo.Maximum = totalTeeth;

            frmSegInterval.numSegmentNum.Minimum = 1;
            frmSegInterval.numSegmentNum.Maximum = totalTeeth;

            // The dialog receives the raw range text through SegmentToothRange, and also receives
            // the same text split into list items below.
            frmSegInterval.SegmentToothRange = txtPartialTeethRange.Text;

            string strRanges = this.txtPartialTeethRange.Text; // 3,4,5,6

            char[] MyChar = { ',' };
            strRanges = strRanges.Trim();
            if (strRanges != "")
            {
                // Each comma-separated entry is trimmed and added as its own list item, so " 3, 4
                // ,5" becomes the items "3", "4" and "5".
                string[] Arr = strRanges.Split(MyChar);
                string newString = "";
                for (int i = 0; i < Arr.Length; i++)
                {
                    newString = Arr[i];
                    newString = newString.Trim();
                    frmSegInterval.lstToothRange.Items.Add(newString);
                }
            }

            // Cancelling leaves txtPartialTeethRange unchanged. OK replaces its text with the
            // dialog's list as it stands when the dialog closes.
            if (frmSegInterval.ShowDialog() == DialogResult.OK)
            {
                string strTeethRange = "";
                // Joins the items with a comma between neighbours and none at the end, so items
                // "3","4","5" give "3,4,5" and an empty list gives "".
                for (int i = 0; i < frmSegInterval.lstToothRange.Items.Count; i++)
                {
                    strTeethRange += frmSegInterval.lstToothRange.Items[i];
                    if (i != frmSegInterval.lstToothRange.Items.Count - 1)
                    {
                        strTeethRange += ",";
                    }
                }
                txtPartialTeethRange.Text = strTeethRange;
            }
        }
        /// <summary>
        /// When the text box loses focus, reads txtCYGTipDiam. If that value is below 0.01, or the
        /// box is blank, it copies the sender's text into txtCYGTipDiam.
        /// </summary>
        private void txtTipCircleDiam_Leave(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            double value = 0;
            string strVal;
            strVal = this.txtCYGTipDiam.Text;
            strVal = strVal.Trim();
            if (strVal != "")
            {
                value = Convert.ToDouble(strVal);
            }
            // An empty box counts as 0 and is replaced. For example, "0.005" is replaced and
            // "0.01" is kept.
            if (value < 0.01)
            {
                this.txtCYGTipDiam.Text = txt.Text;
            }
        }
        /// <summary>
        /// Works the same way as the tip handler above, but checks and overwrites txtCYGRootDiam.
        /// </summary>
        private void txtRootCircleDiam_Leave(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            double value = 0;
            string strVal;
            strVal = this.txtCYGRootDiam.Text;
            strVal = strVal.Trim();
            if (strVal != "")
            {
                value = Convert.ToDouble(strVal);
            }
            if (value < 0.01)
            {
                this.txtCYGRootDiam.Text = txt.Text;
            }
        }
        /// <summary>
        /// Keeps the tooth-count box trimmed and marked as filled or empty, revalidates the form,
        /// and refreshes the tooth-count lists of every page.
        /// </summary>
        private void txtCYGTeethNumber_TextChanged(object sender, EventArgs e)
        {
            FormMain frmMain = (FormMain)this.MdiParent;
            TextBox tBox = (TextBox)sender;
            // Trimming changes Text when the box holds surrounding whitespace, and that change
            // raises TextChanged again. On the second pass the text is already trimmed.
            tBox.Text = tBox.Text.Trim();
            // Both conditions test the same thing: the text is empty after trimming.
            if (tBox.Text.Length == 0 || tBox.Text == "")
            {
                // Yellow together with Tag false marks the field as empty, and white with Tag true
                // marks it as filled. ValidateAll runs after each change.
                tBox.BackColor = System.Drawing.Color.Yellow;
                tBox.Tag = (Boolean)false;
                ValidateAll();
            }
            else
            {
                tBox.BackColor = System.Drawing.Color.White;
                tBox.Tag = (Boolean)true;
                ValidateAll();
                // Apply is enabled only when the box has text. In the empty branch its state is
                // left as ValidateAll set it.
                btnApply.Enabled = true;
            }

            // Runs in both branches, so the lists are recalculated even when the tooth count has
            // just been cleared.
            CalcAndFillTeethNumberForEachPage();
            isDirty = true;
        }

        /// <summary>
        /// Refreshes the tooth-count lists of the profile, lead, tip circle and root circle pages,
        /// in that order.
        /// </summary>
        private void CalcAndFillTeethNumberForEachPage()
        {
            CalcAndFillTeethNumberListForProfile();
            CalcAndFillTeethNumberListForLead();

            CalcAndFillTeethNumberListForTipCircle();
            CalcAndFillTeethNumberListForRootCircle();
        }
        /// <summary>
        /// Sets the shared InvalidInput flag for the key just pressed. The flag is cleared on
        /// entry, so it reflects only the most recent key.
        /// </summary>
        private void txtIntervalNo_KeyDown(object sender, KeyEventArgs e)
        {
            InvalidInput = false;
            // Top-row digits, keypad digits, Backspace, Subtract, OemMinus and Oemcomma are
            // allowed. Any other key sets the flag, including Delete and the arrow keys. For
            // example, 'A' sets it and '7' does not.
            if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
            {
                if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                {
                    if (e.KeyCode != Keys.Back && e.KeyCode != Keys.Subtract && e.KeyCode != Keys.OemMinus && e.KeyCode != Keys.Oemcomma)
                    {
                        InvalidInput = true;
                    }
                }
            }

            // X, C and V fall outside the allowed keys, so the block above flags them. These
            // checks clear the flag again when Control is held, which lets cut, copy and paste
            // through.
            if (e.Control && (e.KeyCode == Keys.X))
            {
                InvalidInput = false;
            }
            if (e.Control && (e.KeyCode == Keys.C))
            {
                InvalidInput = false;
            }
            if (e.Control && (e.KeyCode == Keys.V))
            {
                InvalidInput = false;
            }
        }
        /// <summary>
        /// Shows the profile K-chart button only while this box is checked, and marks the form
        /// changed.
        /// </summary>
        private void chkProfileDrawKChart_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkSender = (CheckBox)sender;

            this.btnKChartProfile.Visible = chkSender.Checked;
            isDirty = true;
        }

        private void chkHelixDrawKChart_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkSender = (CheckBox)sender;

            this.btnKChartLead.Visible = chkSender.Checked;
            isDirty = true;
        }
        /// <summary>
        /// The evaluation check boxes work the same way: each one's group is visible exactly while
        /// it is checked.
        /// </summary>
        private void chkEvalDimOverBalls_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkSender = (CheckBox)sender;

            grpDimOverBalls.Visible = chkSender.Checked;
            isDirty = true;
        }
        private void chkEvalThichmessWidth_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkSender = (CheckBox)sender;

            grpThicknessSpaceWidth.Visible = chkSender.Checked;
            isDirty = true;
        }

        private void chkEvalSpanOverTeeth_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkSender = (CheckBox)sender;

            grpSpanOverTeeth.Visible = chkSender.Checked;
            isDirty = true;
        }

        /// <summary>
        /// Fills the profile and lead combos and then both circle combos with their default items.
        /// None of these methods sets a selection.
        /// </summary>
        public void InitializeTeethNumberListForEachPage()
        {
            InitializeTeethNumberListForProfilePage();
            InitializeTeethNumberListForLeadPage();
            InitializeTeethNumberListForTipRootCirclePage();
        }
        /// <summary>
        /// The combo holds the two localized entries at indices 0 and 1, then the fixed counts 1,
        /// 2, 4 and 8 at indices 2 to 5.
        /// </summary>
        public void InitializeTeethNumberListForProfilePage()
        {
            System.Resources.ResourceManager mgr = new System.Resources.ResourceManager("Gear.strings",
                System.Reflection.Assembly.GetExecutingAssembly());

            cboCYGProfileTeethNumber.Items.Clear();
            cboCYGProfileTeethNumber.Items.Add(mgr.GetString("TeethListItemAll"));
            cboCYGProfileTeethNumber.Items.Add(mgr.GetString("TeethListItemCustom"));
            cboCYGProfileTeethNumber.Items.Add("1");
            cboCYGProfileTeethNumber.Items.Add("2");
            cboCYGProfileTeethNumber.Items.Add("4");
            cboCYGProfileTeethNumber.Items.Add("8");
        }
        public void InitializeTeethNumberListForLeadPage()
        {
            System.Resources.ResourceManager mgr = new System.Resources.ResourceManager("Gear.strings",
                System.Reflection.Assembly.GetExecutingAssembly());

            cboCYGHelixTeethNumber.Items.Clear();
            cboCYGHelixTeethNumber.Items.Add(mgr.GetString("TeethListItemAll"));
            cboCYGHelixTeethNumber.Items.Add(mgr.GetString("TeethListItemCustom"));
            cboCYGHelixTeethNumber.Items.Add("1");
            cboCYGHelixTeethNumber.Items.Add("2");
            cboCYGHelixTeethNumber.Items.Add("4");
            cboCYGHelixTeethNumber.Items.Add("8");
        }
        /// <summary>
        /// The tip and root combos share the same layout as the profile combo but list the counts
        /// 3, 4, 6 and 8.
        /// </summary>
        public void InitializeTeethNumberListForTipRootCirclePage()
        {
            System.Resources.ResourceManager mgr = new System.Resources.ResourceManager("Gear.strings",
                System.Reflection.Assembly.GetExecutingAssembly());

            // 팁
            cboCYGTipTeethNumber.Items.Clear();
            cboCYGTipTeethNumber.Items.Add(mgr.GetString("TeethListItemAll"));
            cboCYGTipTeethNumber.Items.Add(mgr.GetString("TeethListItemCustom"));
            cboCYGTipTeethNumber.Items.Add("3");
            cboCYGTipTeethNumber.Items.Add("4");
            cboCYGTipTeethNumber.Items.Add("6");
            cboCYGTipTeethNumber.Items.Add("8");

            // 루트 
            cboCYGRootTeethNumber.Items.Clear();
            cboCYGRootTeethNumber.Items.Add(mgr.GetString("TeethListItemAll"));
            cboCYGRootTeethNumber.Items.Add(mgr.GetString("TeethListItemCustom"));
            cboCYGRootTeethNumber.Items.Add("3");
            cboCYGRootTeethNumber.Items.Add("4");
            cboCYGRootTeethNumber.Items.Add("6");
            cboCYGRootTeethNumber.Items.Add("8");
        }
        /// <summary>
        /// Runs whenever this radio button's checked state changes. The else branch handles the
        /// button becoming unchecked.
        /// </summary>
        private void rdoCompleteGearYes_CheckedChanged(object sender, EventArgs e)
        {
            System.Resources.ResourceManager mgr = new System.Resources.ResourceManager("Gear.strings",
                System.Reflection.Assembly.GetExecutingAssembly());

            RadioButton btnRadio = (RadioButton)sender;

            // All four combos are cleared before either branch refills them, so no items from the
            // previous state remain.
            cboCYGProfileTeethNumber.Items.Clear();
            cboCYGHelixTeethNumber.Items.Clear();
            cboCYGTipTeethNumber.Items.Clear();
            cboCYGRootTeethNumber.Items.Clear();

            if (btnRadio.Checked)
            {
                // 프로파일 이의 검색 콤보박스 초기화
                cboCYGProfileTeethNumber.Items.Add(mgr.GetString("TeethListItemAll"));
                cboCYGProfileTeethNumber.Items.Add(mgr.GetString("TeethListItemCustom"));
                cboCYGProfileTeethNumber.Items.Add("1");
                cboCYGProfileTeethNumber.Items.Add("2");
                cboCYGProfileTeethNumber.Items.Add("4");
                cboCYGProfileTeethNumber.Items.Add("8");
                // Index 4 in the list All, Custom, 1, 2, 4, 8 selects "4".
                cboCYGProfileTeethNumber.SelectedIndex = 4;


                // 헬리스 이의 검색 콤보박스 초기화
                cboCYGHelixTeethNumber.Items.Add(mgr.GetString("TeethListItemAll"));
                cboCYGHelixTeethNumber.Items.Add(mgr.GetString("TeethListItemCustom"));
                cboCYGHelixTeethNumber.Items.Add("1");
                cboCYGHelixTeethNumber.Items.Add("2");
                cboCYGHelixTeethNumber.Items.Add("4");
                cboCYGHelixTeethNumber.Items.Add("8");
                cboCYGHelixTeethNumber.SelectedIndex = 4;

                // 팁 원 체크에 대한 검색 콤보박스 초기화
                cboCYGTipTeethNumber.Items.Add(mgr.GetString("TeethListItemAll"));
                cboCYGTipTeethNumber.Items.Add(mgr.GetString("TeethListItemCustom"));
                cboCYGTipTeethNumber.Items.Add("3");
                cboCYGTipTeethNumber.Items.Add("4");
                cboCYGTipTeethNumber.Items.Add("6");
                cboCYGTipTeethNumber.Items.Add("8");
                // Index 3 in the list All, Custom, 3, 4, 6, 8 also selects "4", so every page
                // defaults to four teeth.
                cboCYGTipTeethNumber.SelectedIndex = 3;

                // 루트 원 체크에 대한 검색 콤보박스 초기화
                cboCYGRootTeethNumber.Items.Add(mgr.GetString("TeethListItemAll"));
                cboCYGRootTeethNumber.Items.Add(mgr.GetString("TeethListItemCustom"));
                cboCYGRootTeethNumber.Items.Add("3");
                cboCYGRootTeethNumber.Items.Add("4");
                cboCYGRootTeethNumber.Items.Add("6");
                cboCYGRootTeethNumber.Items.Add("8");
                cboCYGRootTeethNumber.SelectedIndex = 3;

                chkCYGPitchEvalDimOverBalls.Visible = true;
            }
            else
            {
                // 프로파일 이의 검색 콤보박스 초기화
                cboCYGProfileTeethNumber.Items.Add(mgr.GetString("TeethListItemAll"));
                cboCYGProfileTeethNumber.Items.Add(mgr.GetString("TeethListItemCustom"));
                // When unchecked, only the All and Custom entries remain, and All is selected.
                cboCYGProfileTeethNumber.SelectedIndex = 0;

                // 헬리스 이의 검색 콤보박스 초기화
                cboCYGHelixTeethNumber.Items.Add(mgr.GetString("TeethListItemAll"));
                cboCYGHelixTeethNumber.Items.Add(mgr.GetString("TeethListItemCustom"));
                cboCYGHelixTeethNumber.SelectedIndex = 0;

                // 팁 원 체크에 대한 검색 콤보박스 초기화
                cboCYGTipTeethNumber.Items.Add(mgr.GetString("TeethListItemAll"));
                cboCYGTipTeethNumber.Items.Add(mgr.GetString("TeethListItemCustom"));
                cboCYGTipTeethNumber.SelectedIndex = 0;

                // 루트 원 체크에 대한 검색 콤보박스 초기화
                cboCYGRootTeethNumber.Items.Add(mgr.GetString("TeethListItemAll"));
                cboCYGRootTeethNumber.Items.Add(mgr.GetString("TeethListItemCustom"));
                cboCYGRootTeethNumber.SelectedIndex = 0;

                // The dimension-over-balls check box is hidden and also unchecked, so no hidden
                // check stays active.
                chkCYGPitchEvalDimOverBalls.Visible = false;
                chkCYGPitchEvalDimOverBalls.Checked = false;
            }

            // The segment settings group is visible only while this button is unchecked.
            this.grpSegSetting.Visible = !btnRadio.Checked;
            btnApply.Enabled = true;

            ValidateAll();
            isDirty = true;
        }

        /// <summary>
        /// These handlers only record that the form has unsaved changes.
        /// </summary>
        private void rdoMM_CheckedChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }

        private void rdoIntGear_CheckedChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }

        /// <summary>
        /// Each of the four standard radio handlers calls UpdateSign and then marks the form
        /// changed.
        /// </summary>
        private void rdoAGMA_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSign();
            isDirty = true;
        }

        private void rdoDIN_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSign();
            isDirty = true;
        }

        private void rdoISO_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSign();
            isDirty = true;
        }

        private void rdoJIS_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSign();
            isDirty = true;
        }
        private void rdoCompleteGearNo_CheckedChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }

        #region PITCH EVALUATION EVENT HANDLER
        private void chkPitchDrawGridLine_CheckedChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }
        #endregion
        private void numCYGPitchEvalKValue_ValueChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }
        #region PITCH FLANK EVENT HANDLER
        private void numCYGPitchEvalNumberSpanOverTeeth_ValueChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }
        #endregion
        private void chkProfDrawGridLine_CheckedChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }

        private void chkHelixDrawGridLine_CheckedChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }
        private void txtTipTeethNo_TextChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }
        private void txtRootTeethNo_TextChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Every edit to the part and inspection fields marks the form as changed.
        /// </summary>
        private void txtPartNumber_TextChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }

        private void txtSerialNumber_TextChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }

        private void txtInspector_TextChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }

        private void txtMachineID_TextChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }

        private void txtDateTime_TextChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }

        private void txtDrawingNo_TextChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }
        private void txtPartMachineNo_TextChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }

        private void txtNotation_TextChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }
        #endregion

        /// <summary>
        /// Limits the K value on parameter page 1 to a range based on the tooth count. The selected
        /// page is read from tabCtrlParams.
        /// </summary>
        private void tabCtrlGearDef_SelectedIndexChanged(object sender, EventArgs e)
        {
            FormMain frmMain = (FormMain)this.MdiParent;

            int iSelectedPage = tabCtrlParams.SelectedIndex;

            int totalTeeth = 0;
            int midTooth = 0;

            if (this.txtCYGTeethNumber.Text.Trim() != "")
            {
                totalTeeth = Convert.ToInt32(this.txtCYGTeethNumber.Text);
            }

            // midTooth is one eighth of the tooth count, using integer division, with a floor of
            // 2. For example, 24 teeth give 3, 12 teeth give 1 and then 2, and 80 teeth give 10.
            // With no tooth count it stays 0.
            if (totalTeeth > 0)
            {
                midTooth = totalTeeth / 8;

                if (midTooth < 2) midTooth = 2;
            }

            if (iSelectedPage == 1)
            {
                // The current value is read before the limits change. Setting the range to
                // 0..totalTeeth first lets midTooth be assigned without leaving the range.
                int curValue = (int)this.numCYGPitchEvalKValue.Value;
                this.numCYGPitchEvalKValue.Minimum = 0;
                this.numCYGPitchEvalKValue.Maximum = totalTeeth;
                // With 24 teeth a current value of 5 exceeds midTooth 3, so it is reset to 3. A
                // value of 2 or 3 is kept.
                if (curValue < 2 || curValue > midTooth)
                {
                    this.numCYGPitchEvalKValue.Value = midTooth;
                }

                // With DIN selected, the control is locked at midTooth.
                if (rdoDIN.Checked == true)
                {
                    this.numCYGPitchEvalKValue.Enabled = false;
                    this.numCYGPitchEvalKValue.Value = midTooth;
                }
                else
                {
                    this.numCYGPitchEvalKValue.Enabled = true;
                    // With any other standard, the range narrows to the span between 2 and
                    // midTooth. For 24 teeth that is 2..3, and with no tooth count it is 0..2.
                    this.numCYGPitchEvalKValue.Minimum = Math.Min(2, midTooth);
                    this.numCYGPitchEvalKValue.Maximum = Math.Max(2, midTooth);
                }
            }
        }

        /// <summary>
        /// Opens the profile K-chart window from the MDI parent. It creates the window on first
        /// use, fills it from KChartSettingProfile, and hides this form.
        /// </summary>
        private void btnKChartProfile_Click(object sender, EventArgs e)
        {
            FormMain frmMain = (FormMain)this.MdiParent;

            System.Resources.ResourceManager mgr = new System.Resources.ResourceManager("Gear.strings",
                System.Reflection.Assembly.GetExecutingAssembly());

            // While the main form is executing or loading, the click does nothing.
            if (frmMain.isExecuting || frmMain.isPcdmisLoading)
                return;

            // A minimized window matches neither branch and leaves isSubWindowMaximized as it was.
            if (this.WindowState == FormWindowState.Maximized)
            {
                frmMain.isSubWindowMaximized = true;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                frmMain.isSubWindowMaximized = false;
            }

            // The defaults below run only when the parent has no K-chart window yet. Later clicks
            // reuse the existing window and KChartSettingProfile as they stand.
            if (frmMain.frmKChartProfile == null)
            {
                frmMain.frmKChartProfile = new FormKChartProfile(frmMain);

                if (KChartSettingProfile == null)
                {
                    KChartSettingProfile = new CylinderGear.Lib.CYGKChartProfile();
                }

                // An InputType of -1 is replaced with the involute definition type from the main
                // form's basic parameters.
                if (KChartSettingProfile.InputType == -1)
                {
                    KChartSettingProfile.InputType = (int)frmMain.cylinderGear.BasicParams.InvoluteDefineType;
                }

                // Both reduced-pitch chart types take their defaults from the evaluation range
                // when D1, D2 and D3 are all 0. D2 is the midpoint, so a range of 40 to 50 gives
                // D1 40, D2 45 and D3 50.
                if (KChartSettingProfile.D1 == 0 && KChartSettingProfile.D2 == 0 && KChartSettingProfile.D3 == 0)
                {
                    if (KChartSettingProfile.Type == CylinderGear.Lib.ProfileKChartType.StandardKChartReducedPitchDiam || KChartSettingProfile.Type == CylinderGear.Lib.ProfileKChartType.ModifiedKChartReducedPitchDiam)
                    {
                        KChartSettingProfile.D1 = Convert.ToDouble(this.txtCYGProfileEvalStartRange.Text);
                        KChartSettingProfile.D3 = Convert.ToDouble(this.txtCYGProfileEvalEndRange.Text);
                        KChartSettingProfile.D2 = (KChartSettingProfile.D1 + KChartSettingProfile.D3) / 2;
                    }
                }

                if (KChartSettingProfile.T1 == 0)
                {
                    if (KChartSettingProfile.Type == CylinderGear.Lib.ProfileKChartType.StandardKChartReducedPitchDiam || KChartSettingProfile.Type == CylinderGear.Lib.ProfileKChartType.ModifiedKChartReducedPitchDiam)
                    {
                        // A zero T1 on the reduced-pitch types is taken from the total deviation
                        // tolerance field.
                        KChartSettingProfile.T1 = Convert.ToDouble(this.txtCYGProfileEvalTolTotalDev.Text);
                    }
                }

                frmMain.frmKChartProfile.KChartSetting = KChartSettingProfile;
            }

            // The definition form is hidden even when the block below is skipped because the
            // K-chart window is already marked as open.
            frmMain.frmCYGDefine.Hide();

            // The flag is set before the window is filled, so a second click while it is open does
            // not refill or reshow it.
            if (frmMain.isKChartProfDlgOpened == false && frmMain.frmKChartProfile != null)
            {
                frmMain.isKChartProfDlgOpened = true;

                // Maps the five chart types in order to combo indices 0 to 4. Any other value
                // leaves the selection unchanged.
                switch (KChartSettingProfile.Type)
                {
                    case CylinderGear.Lib.ProfileKChartType.StandardKChartReducedPitchDiam:
                        frmMain.frmKChartProfile.cboKChartType.SelectedIndex = 0;
                        break;
                    case CylinderGear.Lib.ProfileKChartType.ModifiedKChartReducedPitchDiam:
                        frmMain.frmKChartProfile.cboKChartType.SelectedIndex = 1;
                        break;
                    case CylinderGear.Lib.ProfileKChartType.ModifiedKChartWithTipRootRelief:
                        frmMain.frmKChartProfile.cboKChartType.SelectedIndex = 2;
                        break;
                    case CylinderGear.Lib.ProfileKChartType.CustomKChart1:
                        frmMain.frmKChartProfile.cboKChartType.SelectedIndex = 3;
                        break;
                    case CylinderGear.Lib.ProfileKChartType.CustomKChart2:
                        frmMain.frmKChartProfile.cboKChartType.SelectedIndex = 4;
                        break;
                }

                // Each chart type fills its own set of boxes. The standard type fills D1 to D3 and
                // T1, the modified reduced-pitch type adds T2, the tip/root relief type and custom
                // type 2 fill D1 to D5 and T1 to T5, and custom type 1 fills D1 to D7 and T1 to
                // T7.
                if (KChartSettingProfile.Type == CylinderGear.Lib.ProfileKChartType.StandardKChartReducedPitchDiam)
                {
                    frmMain.frmKChartProfile.txtStandardTypeVal1.Text = KChartSettingProfile.D1.ToString();
                    frmMain.frmKChartProfile.txtStandardTypeVal2.Text = KChartSettingProfile.D2.ToString();
                    frmMain.frmKChartProfile.txtStandardTypeVal3.Text = KChartSettingProfile.D3.ToString();

                    frmMain.frmKChartProfile.txtStandardTypeT1.Text = KChartSettingProfile.T1.ToString();


                    // At most one input radio is checked, the one whose mode matches InputType.
                    // The DEG/RAD combo is shown only for roll angle, with index 0 for degrees and
                    // 1 for radians.
                    frmMain.frmKChartProfile.rdoStandardTypeDiam.Checked = KChartSettingProfile.InputType == (int)CylinderGear.Lib.InvoluteInputType.Diameter;
                    frmMain.frmKChartProfile.rdoStandardTypeRollLength.Checked = KChartSettingProfile.InputType == (int)CylinderGear.Lib.InvoluteInputType.RollLength;
                    frmMain.frmKChartProfile.rdoStandardTypeRollAng.Checked = KChartSettingProfile.InputType == (int)CylinderGear.Lib.InvoluteInputType.RollAngle;
                    frmMain.frmKChartProfile.cboStandardTypeDEGRAD.Visible = KChartSettingProfile.InputType == (int)CylinderGear.Lib.InvoluteInputType.RollAngle;
                    frmMain.frmKChartProfile.cboStandardTypeDEGRAD.SelectedIndex = (KChartSettingProfile.IsAngleWithDEG == true) ? 0 : 1;
                }
                else if (KChartSettingProfile.Type == CylinderGear.Lib.ProfileKChartType.ModifiedKChartReducedPitchDiam)
                {
                    frmMain.frmKChartProfile.txtModifiedReducedPitchVal1.Text = KChartSettingProfile.D1.ToString();
                    frmMain.frmKChartProfile.txtModifiedReducedPitchVal2.Text = KChartSettingProfile.D2.ToString();
                    frmMain.frmKChartProfile.txtModifiedReducedPitchVal3.Text = KChartSettingProfile.D3.ToString();
                    frmMain.frmKChartProfile.txtModifiedReducedPitchT1.Text = KChartSettingProfile.T1.ToString();
                    frmMain.frmKChartProfile.txtModifiedReducedPitchT2.Text = KChartSettingProfile.T2.ToString();

                    frmMain.frmKChartProfile.rdoModifiedReducedPitchDiam.Checked = KChartSettingProfile.InputType == (int)CylinderGear.Lib.InvoluteInputType.Diameter;
                    frmMain.frmKChartProfile.rdoModifiedReducedPitchRollLength.Checked = KChartSettingProfile.InputType == (int)CylinderGear.Lib.InvoluteInputType.RollLength;
                    frmMain.frmKChartProfile.rdoModifiedReducedPitchRollAng.Checked = KChartSettingProfile.InputType == (int)CylinderGear.Lib.InvoluteInputType.RollAngle;
                    frmMain.frmKChartProfile.cboModifiedTypeReducedPitchDEGRAD.Visible = KChartSettingProfile.InputType == (int)CylinderGear.Lib.InvoluteInputType.RollAngle;
                    frmMain.frmKChartProfile.cboModifiedTypeReducedPitchDEGRAD.SelectedIndex = (KChartSettingProfile.IsAngleWithDEG == true) ? 0 : 1;
                }
                else if (KChartSettingProfile.Type == CylinderGear.Lib.ProfileKChartType.ModifiedKChartWithTipRootRelief)
                {
                    frmMain.frmKChartProfile.txtModifiedWithTipRootRelief1.Text = KChartSettingProfile.D1.ToString();
                    frmMain.frmKChartProfile.txtModifiedWithTipRootRelief2.Text = KChartSettingProfile.D2.ToString();
                    frmMain.frmKChartProfile.txtModifiedWithTipRootRelief3.Text = KChartSettingProfile.D3.ToString();
                    frmMain.frmKChartProfile.txtModifiedWithTipRootRelief4.Text = KChartSettingProfile.D4.ToString();
                    frmMain.frmKChartProfile.txtModifiedWithTipRootRelief5.Text = KChartSettingProfile.D5.ToString();

                    frmMain.frmKChartProfile.txtModifiedWithTipRootReliefT1.Text = KChartSettingProfile.T1.ToString();
                    frmMain.frmKChartProfile.txtModifiedWithTipRootReliefT2.Text = KChartSettingProfile.T2.ToString();
                    frmMain.frmKChartProfile.txtModifiedWithTipRootReliefT3.Text = KChartSettingProfile.T3.ToString();
                    frmMain.frmKChartProfile.txtModifiedWithTipRootReliefT4.Text = KChartSettingProfile.T4.ToString();
                    frmMain.frmKChartProfile.txtModifiedWithTipRootReliefT5.Text = KChartSettingProfile.T5.ToString();

                    frmMain.frmKChartProfile.rdoModifiedTipRootReliefDiam.Checked = KChartSettingProfile.InputType == (int)CylinderGear.Lib.InvoluteInputType.Diameter;
                    frmMain.frmKChartProfile.rdoModifiedTipRootReliefRollLength.Checked = KChartSettingProfile.InputType == (int)CylinderGear.Lib.InvoluteInputType.RollLength;
                    frmMain.frmKChartProfile.rdoModifiedTipRootReliefRollAng.Checked = KChartSettingProfile.InputType == (int)CylinderGear.Lib.InvoluteInputType.RollAngle;
                    frmMain.frmKChartProfile.cboModifiedTipRootReliefDEGRAD.Visible = KChartSettingProfile.InputType == (int)CylinderGear.Lib.InvoluteInputType.RollAngle;
                    frmMain.frmKChartProfile.cboModifiedTipRootReliefDEGRAD.SelectedIndex = (KChartSettingProfile.IsAngleWithDEG == true) ? 0 : 1;
                }
                else if (KChartSettingProfile.Type == CylinderGear.Lib.ProfileKChartType.CustomKChart1)
                {
                    frmMain.frmKChartProfile.txtCustomType1D1.Text = KChartSettingProfile.D1.ToString();
                    frmMain.frmKChartProfile.txtCustomType1D2.Text = KChartSettingProfile.D2.ToString();
                    frmMain.frmKChartProfile.txtCustomType1D3.Text = KChartSettingProfile.D3.ToString();
                    frmMain.frmKChartProfile.txtCustomType1D4.Text = KChartSettingProfile.D4.ToString();
                    frmMain.frmKChartProfile.txtCustomType1D5.Text = KChartSettingProfile.D5.ToString();
                    frmMain.frmKChartProfile.txtCustomType1D6.Text = KChartSettingProfile.D6.ToString();
                    frmMain.frmKChartProfile.txtCustomType1D7.Text = KChartSettingProfile.D7.ToString();

                    frmMain.frmKChartProfile.txtCustomType1T1.Text = KChartSettingProfile.T1.ToString();
                    frmMain.frmKChartProfile.txtCustomType1T2.Text = KChartSettingProfile.T2.ToString();
                    frmMain.frmKChartProfile.txtCustomType1T3.Text = KChartSettingProfile.T3.ToString();
                    frmMain.frmKChartProfile.txtCustomType1T4.Text = KChartSettingProfile.T4.ToString();
                    frmMain.frmKChartProfile.txtCustomType1T5.Text = KChartSettingProfile.T5.ToString();
                    frmMain.frmKChartProfile.txtCustomType1T6.Text = KChartSettingProfile.T6.ToString();
                    frmMain.frmKChartProfile.txtCustomType1T7.Text = KChartSettingProfile.T7.ToString();

                    frmMain.frmKChartProfile.rdoCustomTypeDiam.Checked = KChartSettingProfile.InputType == (int)CylinderGear.Lib.InvoluteInputType.Diameter;
                    frmMain.frmKChartProfile.rdoCustomTypeRollLength.Checked = KChartSettingProfile.InputType == (int)CylinderGear.Lib.InvoluteInputType.RollLength;
                    frmMain.frmKChartProfile.rdoCustomTypeRollAng.Checked = KChartSettingProfile.InputType == (int)CylinderGear.Lib.InvoluteInputType.RollAngle;
                    frmMain.frmKChartProfile.cboCustomType1DEGRAD.Visible = KChartSettingProfile.InputType == (int)CylinderGear.Lib.InvoluteInputType.RollAngle;
                    frmMain.frmKChartProfile.cboCustomType1DEGRAD.SelectedIndex = (KChartSettingProfile.IsAngleWithDEG == true) ? 0 : 1;
                }
                else if (KChartSettingProfile.Type == CylinderGear.Lib.ProfileKChartType.CustomKChart2)
                {
                    frmMain.frmKChartProfile.txtCustomType2D1.Text = KChartSettingProfile.D1.ToString();
                    frmMain.frmKChartProfile.txtCustomType2D2.Text = KChartSettingProfile.D2.ToString();
                    frmMain.frmKChartProfile.txtCustomType2D3.Text = KChartSettingProfile.D3.ToString();
                    frmMain.frmKChartProfile.txtCustomType2D4.Text = KChartSettingProfile.D4.ToString();
                    frmMain.frmKChartProfile.txtCustomType2D5.Text = KChartSettingProfile.D5.ToString();

                    frmMain.frmKChartProfile.txtCustomType2T1.Text = KChartSettingProfile.T1.ToString();
                    frmMain.frmKChartProfile.txtCustomType2T2.Text = KChartSettingProfile.T2.ToString();
                    frmMain.frmKChartProfile.txtCustomType2T3.Text = KChartSettingProfile.T3.ToString();
                    frmMain.frmKChartProfile.txtCustomType2T4.Text = KChartSettingProfile.T4.ToString();
                    frmMain.frmKChartProfile.txtCustomType2T5.Text = KChartSettingProfile.T5.ToString();

                    frmMain.frmKChartProfile.rdoCustomType2Diam.Checked = KChartSettingProfile.InputType == (int)CylinderGear.Lib.InvoluteInputType.Diameter;
                    frmMain.frmKChartProfile.rdoCustomType2RollLength.Checked = KChartSettingProfile.InputType == (int)CylinderGear.Lib.InvoluteInputType.RollLength;
                    frmMain.frmKChartProfile.rdoCustomType2RollAng.Checked = KChartSettingProfile.InputType == (int)CylinderGear.Lib.InvoluteInputType.RollAngle;
                    frmMain.frmKChartProfile.cboCustomType2DEGRAD.Visible = KChartSettingProfile.InputType == (int)CylinderGear.Lib.InvoluteInputType.RollAngle;
                    frmMain.frmKChartProfile.cboCustomType2DEGRAD.SelectedIndex = (KChartSettingProfile.IsAngleWithDEG == true) ? 0 : 1;
                }
                // Setting SelectedIndex to its current value raises no SelectedIndexChanged, so
                // the handler is called directly to make sure it runs for the chosen type.
                frmMain.frmKChartProfile.cboKChartType_SelectedIndexChanged(frmMain.frmKChartProfile.cboKChartType, e);

                // The dirty flag is cleared after all the fields are filled, so the values loaded
                // here do not count as user edits.
                frmMain.frmKChartProfile.IsDirty = false;

                // The K-chart window opens in the same maximized or normal state that was recorded
                // from this form above.
                if (frmMain.isSubWindowMaximized)
                {
                    frmMain.frmKChartProfile.WindowState = FormWindowState.Maximized;
                }
                else
                {
                    frmMain.frmKChartProfile.WindowState = FormWindowState.Normal;
                }
                frmMain.frmKChartProfile.Show();
            }
        }
    }
}
