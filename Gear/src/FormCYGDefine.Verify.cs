/*
 * Checks the gear definition form's inputs before they are used, and switches the subscripts of
 * the tolerance labels between two notations. VerifyGearParameters is the entry point. For a
 * partial gear it first checks the partial teeth range, then it checks the profile, helix, tip and
 * root tooth lists against the tooth count and the allowed range. Each check clears the field's
 * earlier error first. On the first failure it sets an errorProvider message from the Gear.strings
 * resources, selects the tab page holding that field and returns false. All the checks share the
 * list helpers LengthenTeethListString, SortTeethListString, GetTeethList and CalcTeethListCount.
 */
using System;
using System.Windows.Forms;
using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear
{
    public partial class FormCYGDefine : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sets the subscript texts of the tolerance labels. The upper texts are the same in both
        /// branches; only the lower texts depend on whether rdoDIN is checked.
        /// </summary>
        private void UpdateSign()
        {
            if (rdoDIN.Checked)
            {
                lblfptUpper.Text = "f";
                lblfptLower.Text = "p";
                lblFaUpper.Text = "F";
                lblFaLower.Text = "f";
                lblffaUpper.Text = "f";
                lblffaLower.Text = "f";
                lblffBUpper.Text = "f";
                lblffBLower.Text = "ßf";
            }
            else
            {
                // Any selection other than rdoDIN uses these longer subscripts, e.g. "pt" rather
                // than "p" and "fß" rather than "ßf".
                lblfptUpper.Text = "f";
                lblfptLower.Text = "pt";
                lblFaUpper.Text = "F";
                lblFaLower.Text = "a";
                lblffaUpper.Text = "f";
                lblffaLower.Text = "fa";
                lblffBUpper.Text = "f";
                lblffBLower.Text = "fß";
            }
        }
       
        /// <summary>
        /// Gives true only when every check passes. The partial range is checked first, so a bad
        /// range is reported on tab 0 before any list is looked at. For a complete gear the range
        /// is not checked here, because VerifyTeethNumberForEveryPages builds it from the tooth
        /// count itself.
        /// </summary>
        private bool VerifyGearParameters()
        {
            if (!this.rdoCompleteGearYes.Checked)
            {
                if (!VerifyPartialTeethRange())
                    return false;              
            }

            if (!VerifyTeethNumberForEveryPages())
                return false;

            return true;
        }

        /// <summary>
        /// Reads the tooth count box; an empty box gives 0. Text that is not a number marks the
        /// field as a format error and gives false.
        /// </summary>
        private bool ReadTeethNumber(System.Resources.ResourceManager rm, out int teethNumber)
        {
            teethNumber = 0;
            // Clears any earlier message first, so a corrected value no longer shows an error.
            errorProvider.SetError(this.txtCYGTeethNumber, String.Empty);
            // An empty box skips parsing and keeps 0; TryParse also leaves 0 when it fails.
            if (this.txtCYGTeethNumber.Text != ""
                && !Int32.TryParse(this.txtCYGTeethNumber.Text, out teethNumber))
            {
                errorProvider.SetError(this.txtCYGTeethNumber, rm.GetString("ErrorWrongFormat"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the list checks page by page, in the order of the tabs. The method returns at the
        /// first failing field, so later lists are not checked until that one is corrected.
        /// </summary>
        private bool VerifyTeethNumberForEveryPages()
        {
            // The form is expected to have a FormMain as MDI parent. It is read only in the helix
            // condition, and only when the helix box is checked.
            FormMain mainForm = (FormMain)this.MdiParent;
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(
                "Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());

            // An empty tooth count counts as 0, so every tooth then falls out of range.
            int teethNumber;
            if (!ReadTeethNumber(rm, out teethNumber))
                return false;
            string partialTeethRangeRawStr = String.Empty;
            // For a complete gear the allowed range is every tooth, written as "1-" plus the
            // count; a count of 30 gives "1-30". For a partial gear the user's range text is used
            // as typed.
            if (this.rdoCompleteGearYes.Checked)
                partialTeethRangeRawStr = "1-" 
                    + this.txtCYGTeethNumber.Text.Trim();
            else
                partialTeethRangeRawStr = this.txtPartialTeethRange.Text.Trim();

            // All list fields are cleared together up front, so after a failure only the field
            // that stopped the check shows a message.
            errorProvider.SetError(this.txtPartialTeethRange, String.Empty);
            errorProvider.SetError(this.txtCYGProfileTeethList, 
                String.Empty);
            errorProvider.SetError(this.txtCYGHelixTeethList, 
                String.Empty);
            errorProvider.SetError(this.txtCYGTipTeethList, 
                String.Empty);
            errorProvider.SetError(this.txtCYGRootTeethList, 
                String.Empty);

            string sProfileTeethList;
            int nCount;
            string sCuttedTeethList;
            // Profile list, shown on tab 2. Each list block runs the same steps in the same order:
            // parse, reject empty, limit the count for custom lists, check the range, and then,
            // for partial gears, check against the partial range.
            if (this.chkCYGProfileMeasureNow.Checked)
            {
                sProfileTeethList = this.txtCYGProfileTeethList.Text.Trim();
                // Lengthening or sorting text they cannot read throws, and that is reported as a
                // format error.
                try
                {
                    sProfileTeethList = LengthenTeethListString(sProfileTeethList);
                    sProfileTeethList = SortTeethListString(sProfileTeethList);
                }
                catch (Exception)
                {
                    errorProvider.SetError(this.txtCYGProfileTeethList, 
                        rm.GetString("ErrorWrongFormat"));
                    tabCtrlParams.SelectedIndex = 2;
                    return false;
                }
                // A list that parses but holds no teeth is rejected.
                if (sProfileTeethList.Trim() == String.Empty)
                {
                    errorProvider.SetError(this.txtCYGProfileTeethList,
                        rm.GetString("ErrorCannnotBeEmpty"));
                    tabCtrlParams.SelectedIndex = 2;
                    return false;
                }
                // The count limit applies only when the combo box shows the custom item; preset
                // choices are not counted. A list naming every tooth passes even above
                // MAX_TEETHNUMBER, because its count then equals the tooth count.
                if (this.cboCYGProfileTeethNumber.Text == rm.GetString("TeethListItemCustom"))
                {
                    nCount = CalcTeethListCount(sProfileTeethList);
                    if (nCount > MAX_TEETHNUMBER && nCount != teethNumber)
                    {
                        errorProvider.SetError(this.txtCYGProfileTeethList, 
                            rm.GetString("ErrorOverMaxTeeth"));
                        tabCtrlParams.SelectedIndex = 2;
                        return false;
                    }
                }               
                // Every listed tooth must lie in the allowed range built above.
                if (!VerifyTeethInRange(sProfileTeethList, 
                    partialTeethRangeRawStr))
                {
                    errorProvider.SetError(this.txtCYGProfileTeethList, 
                        rm.GetString("ErrorOutOfRange"));
                    tabCtrlParams.SelectedIndex = 2;
                    return false;
                }

                // Verify partial gear measurement teeth
                if (!this.rdoCompleteGearYes.Checked)
                {
                    // The filter gets the trimmed partial range text, not a lengthened copy. Any
                    // tooth it drops makes its result differ from the sorted list, and that is
                    // reported as out of range.
                    sCuttedTeethList = FilterNonExistingTeeth(sProfileTeethList,
                        this.txtPartialTeethRange.Text.Trim());
                    if (sProfileTeethList != sCuttedTeethList)
                    {
                        errorProvider.SetError(this.txtCYGProfileTeethList, 
                            rm.GetString("ErrorOutOfRange"));
                        tabCtrlParams.SelectedIndex = 2;
                        return false;
                    }
                }
            }

            string sHelixTeethList;
            int anHelixTeethList;
            string sHelixCuttedTeeth;
            // Helix list, on tab 3. The whole block is skipped for hypoid gears, whatever the
            // check box shows.
            if (chkCYGHelixMeasureNow.Checked &&
                mainForm.gearType != GearType.Hypoid) // Hypoid gear has no helix measurement
            {
                sHelixTeethList = this.txtCYGHelixTeethList.Text.Trim();
                try
                {
                    sHelixTeethList = LengthenTeethListString(sHelixTeethList);
                    sHelixTeethList = SortTeethListString(sHelixTeethList);
                }
                catch (Exception)
                {
                    errorProvider.SetError(this.txtCYGHelixTeethList, 
                        rm.GetString("ErrorWrongFormat"));
                    tabCtrlParams.SelectedIndex = 3;
                    return false;
                }
                if (sHelixTeethList.Trim() == String.Empty)
                {
                    errorProvider.SetError(this.txtCYGHelixTeethList, 
                        rm.GetString("ErrorCannnotBeEmpty"));
                    tabCtrlParams.SelectedIndex = 3;
                    return false;
                }
                if (this.cboCYGHelixTeethNumber.Text == rm.GetString("TeethListItemCustom"))
                {
                    anHelixTeethList = CalcTeethListCount(sHelixTeethList);
                    if (anHelixTeethList > MAX_TEETHNUMBER && anHelixTeethList != teethNumber)
                    {
                        errorProvider.SetError(this.txtCYGHelixTeethList, rm.GetString("ErrorOverMaxTeeth"));
                        tabCtrlParams.SelectedIndex = 3;
                        return false;
                    }
                }
                if (!VerifyTeethInRange(sHelixTeethList, partialTeethRangeRawStr))
                {
                    errorProvider.SetError(this.txtCYGHelixTeethList, rm.GetString("ErrorOutOfRange"));
                    tabCtrlParams.SelectedIndex = 3;
                    return false;
                }

                // Verify partial gear measurement teeth
                if (!this.rdoCompleteGearYes.Checked)
                {
                    sHelixCuttedTeeth = FilterNonExistingTeeth(sHelixTeethList,
                        this.txtPartialTeethRange.Text.Trim());
                    if (sHelixTeethList != sHelixCuttedTeeth)
                    {
                        errorProvider.SetError(this.txtCYGHelixTeethList, rm.GetString("ErrorOutOfRange"));
                        tabCtrlParams.SelectedIndex = 3;
                        return false;
                    }
                }
            }

            string sTipTeethList;
            int nTipCount;
            string sTipCuttedTeeth;
            int anRootTeethList;
            string sRootCuttedTeeth;
            // The tip and root lists share one check box and tab 4. The tip list is checked first,
            // and the root list is not looked at when the tip list fails.
            if (chkCYGTipRootMeasureNow.Checked)
            {
                sTipTeethList = this.txtCYGTipTeethList.Text.Trim();
                try
                {
                    sTipTeethList = LengthenTeethListString(sTipTeethList);
                    sTipTeethList = SortTeethListString(sTipTeethList);
                }
                catch (Exception)
                {
                    errorProvider.SetError(this.txtCYGTipTeethList, rm.GetString("ErrorWrongFormat"));
                    tabCtrlParams.SelectedIndex = 4;
                    return false;
                }
                if (sTipTeethList.Trim() == String.Empty)
                {
                    errorProvider.SetError(this.txtCYGTipTeethList, rm.GetString("ErrorCannnotBeEmpty"));
                    tabCtrlParams.SelectedIndex = 4;
                    return false;
                }
                // The number of tip teeth measured must not exceed 16
                if (this.cboCYGTipTeethNumber.Text == rm.GetString("TeethListItemCustom"))
                {
                    nTipCount = CalcTeethListCount(sTipTeethList);
                    // With a tooth count of 40, a custom tip list of 20 teeth fails, while one
                    // naming all 40 teeth passes.
                    if (nTipCount > 16 && nTipCount != teethNumber)
                    {
                        errorProvider.SetError(this.txtCYGTipTeethList, rm.GetString("ErrorOverMaxTeeth"));
                        tabCtrlParams.SelectedIndex = 4;
                        return false;
                    }
                }
                if (!VerifyTeethInRange(sTipTeethList, partialTeethRangeRawStr))
                {
                    errorProvider.SetError(this.txtCYGTipTeethList, rm.GetString("ErrorOutOfRange"));
                    tabCtrlParams.SelectedIndex = 4;
                    return false;
                }

                // Verify partial gear measurement teeth
                if (!this.rdoCompleteGearYes.Checked)
                {
                    sTipCuttedTeeth = FilterNonExistingTeeth(sTipTeethList,
                        this.txtPartialTeethRange.Text.Trim());
                    if (sTipTeethList != sTipCuttedTeeth)
                    {
                        errorProvider.SetError(this.txtCYGTipTeethList, rm.GetString("ErrorOutOfRange"));
                        tabCtrlParams.SelectedIndex = 4;
                        return false;
                    }
                }
                // root teeth
                sTipTeethList = this.txtCYGRootTeethList.Text.Trim();
                try
                {
                    sTipTeethList = LengthenTeethListString(this.txtCYGRootTeethList.Text);
                    sTipTeethList = SortTeethListString(sTipTeethList);
                }
                catch (Exception)
                {
                    errorProvider.SetError(this.txtCYGRootTeethList, rm.GetString("ErrorWrongFormat"));
                    tabCtrlParams.SelectedIndex = 4;
                    return false;
                }
                if (sTipTeethList.Trim() == String.Empty)
                {
                    errorProvider.SetError(this.txtCYGRootTeethList, rm.GetString("ErrorCannnotBeEmpty"));
                    tabCtrlParams.SelectedIndex = 4;
                    return false;
                }
                // Root lists are limited by MAX_TEETHNUMBER, unlike the fixed 16 applied to tip
                // lists.
                if (this.cboCYGRootTeethNumber.Text == rm.GetString("TeethListItemCustom"))
                {
                    anRootTeethList = CalcTeethListCount(sTipTeethList);
                    if (anRootTeethList > MAX_TEETHNUMBER && anRootTeethList != teethNumber)
                    {
                        errorProvider.SetError(this.txtCYGRootTeethList, 
                            rm.GetString("ErrorOverMaxTeeth"));
                        tabCtrlParams.SelectedIndex = 4;
                        return false;
                    }
                }
                // The root list must lie in the same allowed range as the other lists.
                if (!VerifyTeethInRange(sTipTeethList, partialTeethRangeRawStr))
                {
                    errorProvider.SetError(this.txtCYGRootTeethList, rm.GetString("ErrorOutOfRange"));
                    tabCtrlParams.SelectedIndex = 4;
                    return false;
                }
                // Verify partial gear measurement teeth
                if (!this.rdoCompleteGearYes.Checked)
                {
                    sRootCuttedTeeth = FilterNonExistingTeeth(sTipTeethList,
                        this.txtPartialTeethRange.Text.Trim());
                    if (sTipTeethList != sRootCuttedTeeth)
                    {
                        errorProvider.SetError(this.txtCYGRootTeethList, rm.GetString("ErrorWrongFormat"));
                        tabCtrlParams.SelectedIndex = 4;
                        return false;
                    }
                }
            }

            // Reached only when every checked list passed. Lists whose check box is cleared are
            // not validated at all.
            return true;
        }

        /// <summary>
        /// Checks the partial teeth range text on its own: it must be present and readable, begin
        /// at tooth 1, and hold only teeth from 1 to the tooth count.
        /// </summary>
        private bool VerifyPartialTeethRange()
        {
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(
                "Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
            bool bFlag = true;
            this.errorProvider.SetError(this.txtPartialTeethRange, String.Empty);
            if (txtPartialTeethRange.Text.Trim() == String.Empty)
            {
                bFlag = false; 
                this.errorProvider.SetError(this.txtPartialTeethRange, 
                    rm.GetString("ErrorCannnotBeEmpty"));
                tabCtrlParams.SelectedIndex = 0;
                return bFlag;
            }

            string partialTeethRangeRawStr = this.txtPartialTeethRange.Text.Trim();
            try
            {
                partialTeethRangeRawStr = LengthenTeethListString(partialTeethRangeRawStr);
                partialTeethRangeRawStr = SortTeethListString(partialTeethRangeRawStr);
            }
            catch (Exception)
            {
                // Unreadable range text is reported as out of range here, not as a format error as
                // it is for the lists.
                bFlag = false;
                this.errorProvider.SetError(this.txtPartialTeethRange, 
                    rm.GetString("ErrorOutOfRange"));
                tabCtrlParams.SelectedIndex = 0;
                return bFlag;
            }
            int[] anPartialTeethRange = GetTeethList(partialTeethRangeRawStr);
            int nTeethNumber;
            // When the tooth count cannot be read, this returns false with the error on the count
            // box and does not switch tabs.
            if (!ReadTeethNumber(rm, out nTeethNumber))
                return false;
            // The first entry after sorting must be tooth 1, so a range that starts at tooth 3 is
            // rejected.
            if (anPartialTeethRange[0] != 1)
            {
                bFlag = false;
                this.errorProvider.SetError(this.txtPartialTeethRange,
                    rm.GetString("ErrorStartWithTooth1"));
                tabCtrlParams.SelectedIndex = 0;
                return bFlag;
            }
            // Stops at the first tooth outside 1 to the count. With a count of 6, a range holding
            // tooth 8 fails. An empty count box gives 0, so every tooth fails.
            for (int i = 0; i < anPartialTeethRange.Length; i++)
            {
                bFlag = (anPartialTeethRange[i] > 0 &&
                    anPartialTeethRange[i] <= nTeethNumber);
                if(!bFlag)
                {
                    this.errorProvider.SetError(this.txtPartialTeethRange,
                        rm.GetString("ErrorOutOfRange"));
                    tabCtrlParams.SelectedIndex = 0;
                    break;
                }
            }
            // True only if the loop ran through every tooth without a failure.
            return bFlag;
        }

        /// <summary>
        /// Normalizes both strings with the same helpers, then checks each listed tooth against
        /// every range entry in a nested scan. Exceptions from the helpers are not caught here.
        /// Example: the list {3,5} against the range {1,2,3,4}; 3 is found, 5 is not, so the result
        /// is false.
        /// </summary>
        private bool VerifyTeethInRange(string strTeethList, string strTeethRange)
        {
            strTeethList = LengthenTeethListString(strTeethList);
            strTeethList = SortTeethListString(strTeethList);
            int[] anTeethList = GetTeethList(strTeethList);

            strTeethRange = LengthenTeethListString(strTeethRange);
            strTeethRange = SortTeethListString(strTeethRange);
            int[] anTeethRangeList = GetTeethList(strTeethRange);
            // An empty range accepts no tooth.
            if (anTeethRangeList.Length == 0)
                return false;

            // Starts as false, so an empty tooth list also gives false.
            bool bResult = false;
            for (int i = 0; i < anTeethList.Length; i++)
            {
                bResult = false;
                for (int j = 0; j < anTeethRangeList.Length; j++)
                {
                    if (anTeethList[i] == anTeethRangeList[j])
                    {
                        bResult = true;
                    }
                }
                if (!bResult)
                    return false;
            }
            return bResult;
        }

        /// <summary>
        /// Keeps the teeth of the first list that also appear in the second, in their original
        /// order, joined with commas. For example, {1,2,5} against {1,2,3} gives "1,2". The caller
        /// compares this result with the sorted list text to find dropped teeth.
        /// </summary>
        private string FilterNonExistingTeeth(string strTeethNumber, string strTeethRange)
        {
            int[] anTeethList = GetTeethList(strTeethNumber);
            int[] anTeethRangeList = GetTeethList(strTeethRange);

            string sTeethList = String.Empty;
            for (int i = 0; i < anTeethList.Length; i++)
            {
                int nTeeth = anTeethList[i];
                // check if nTeeth has been in anTeethRangeList
                bool bResult = false;
                for (int j = 0; j < anTeethRangeList.Length; j++)
                {
                    if (nTeeth == anTeethRangeList[j])
                    {
                        bResult = true;
                        // One match is enough, so the rest of the range is not scanned.
                        break;
                    }
                }
                // Add nTeeth to sTeethList
                if (bResult)
                {
                    if (i != 0)
                        sTeethList = sTeethList + ",";
                    sTeethList = sTeethList + nTeeth.ToString();
                }
            }

            return sTeethList;
        }
    }
}
