/*
 * Event logic for an MDI child dialog that edits one K-chart profile setting, with five input
 * layouts chosen by the cboKChartType index. KChartSetting is the shared state. Choosing a chart
 * type copies its values into that layout's fields. The data-type radio buttons write InputType
 * into it, and btnOK_Click replaces it with a new object built from the visible layout's text and
 * hands that to main.frmCYGDefine. Leave handlers on the text fields flag unparseable input
 * through errorProvider1 and keep ErrorCount equal to the number of flagged fields, and OK refuses
 * to read any text while that count is above zero. A successful OK, Cancel and closing the window
 * each record the window state on FormMain, clear its reference to this dialog and show
 * frmCYGDefine again in the same state. KChartSetting must be assigned before a chart type is
 * selected or a radio button changes, because those handlers dereference it.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace RalraNor.Gear
{
    public partial class FormKChartProfile : Form
    {
        /// <summary>
        /// Runs whenever the dialog closes, including through the Close calls in btnOK_Click and
        /// btnCancel_Click, and hands the MDI area back to the definition window.
        /// </summary>
        private void FormKChartProfile_FormClosed(object sender, FormClosedEventArgs e)
        {
            // MdiParent is the FormMain passed to the constructor, so this cast recovers it.
            FormMain main = (FormMain)this.MdiParent;
            // A minimized window matches neither branch, so in that case isSubWindowMaximized
            // keeps its previous value.
            if (this.WindowState == FormWindowState.Maximized)
            {
                main.isSubWindowMaximized = true;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                main.isSubWindowMaximized = false;
            }
            // Both fields are reset so that FormMain holds no reference to the closing dialog and
            // its open flag reads false.
            main.frmKChartProfile = null;
            main.isKChartProfDlgOpened = false;
            // When frmCYGDefine is null it is neither resized nor shown.
            if (main.frmCYGDefine != null)
            {
                // The definition window takes the same maximized or normal state this dialog had,
                // as recorded just above.
                if (main.isSubWindowMaximized)
                {
                    main.frmCYGDefine.WindowState = FormWindowState.Maximized;
                }
                else
                {
                    main.frmCYGDefine.WindowState = FormWindowState.Normal;
                }
                main.frmCYGDefine.Show();
            }
        }

        /// <summary>
        /// Builds a new profile object from the fields of the selected chart type, passes it to
        /// frmCYGDefine and closes the dialog.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            FormMain main = (FormMain)this.MdiParent;
            System.Resources.ResourceManager res_man;         // declare Resource manager to access to specific cultureinfo
            // Looks up the "Gear.strings" resources in the executing assembly. Here they are used
            // only for the message shown when errors remain.
            res_man = new System.Resources.ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
            // Any field still flagged by a Leave check stops OK before any text is converted. The
            // method returns and the dialog stays open, so the user can correct the field.
            if (this.ErrorCount > 0)
            {
                MessageBox.Show(res_man.GetString("CorrectAllErrors"), "PC-DMIS GEAR", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }

            // A fresh object replaces KChartSetting. Any property the chosen branch does not
            // assign keeps the value the CYGKChartProfile constructor gives it, not a value from
            // the previous object. For example, D4 is not carried over for the standard type.
            KChartSetting = new CylinderGear.Lib.CYGKChartProfile();
            // Indexes 0 to 4 match the five panels that VisiblePanel shows. With any other index
            // no branch runs, and a constructor-filled object is passed on.
            if (cboKChartType.SelectedIndex == 0)
            {
                KChartSetting.Type = CylinderGear.Lib.ProfileKChartType.StandardKChartReducedPitchDiam;
                KChartSetting.D1 = Convert.ToDouble(txtStandardTypeVal1.Text);
                KChartSetting.D2 = Convert.ToDouble(txtStandardTypeVal2.Text);
                KChartSetting.D3 = Convert.ToDouble(txtStandardTypeVal3.Text);
                KChartSetting.T1 = Convert.ToDouble(txtStandardTypeT1.Text);
                // Index 0 of the DEG/RAD combo means degrees. Index 1, or no selection (-1), gives
                // false.
                KChartSetting.IsAngleWithDEG = cboStandardTypeDEGRAD.SelectedIndex == 0 ? true : false;
                // InputType codes: 0 is diameter, 1 is roll length and 2 is roll angle, the same
                // codes the radio handlers write. If no radio button is checked, InputType keeps
                // its constructor value.
                if (rdoStandardTypeDiam.Checked)
                {
                    KChartSetting.InputType = 0;
                }
                else
                {
                    if (rdoStandardTypeRollLength.Checked)
                    {
                        KChartSetting.InputType = 1;
                    }
                    else if (rdoStandardTypeRollAng.Checked)
                    {
                        KChartSetting.InputType = 2;
                    }
                }
            }
            else if (cboKChartType.SelectedIndex == 1)
            {
                // Same steps as the standard branch, plus a second T value read from
                // txtModifiedReducedPitchT2.
                KChartSetting.Type = CylinderGear.Lib.ProfileKChartType.ModifiedKChartReducedPitchDiam;
                KChartSetting.D1 = Convert.ToDouble(txtModifiedReducedPitchVal1.Text);
                KChartSetting.D2 = Convert.ToDouble(txtModifiedReducedPitchVal2.Text);
                KChartSetting.D3 = Convert.ToDouble(txtModifiedReducedPitchVal3.Text);
                KChartSetting.T1 = Convert.ToDouble(txtModifiedReducedPitchT1.Text);
                KChartSetting.T2 = Convert.ToDouble(txtModifiedReducedPitchT2.Text);
                KChartSetting.IsAngleWithDEG = cboModifiedTypeReducedPitchDEGRAD.SelectedIndex == 0 ? true : false;
                if (rdoModifiedReducedPitchDiam.Checked)
                {
                    KChartSetting.InputType = 0;
                }
                else
                {
                    if (rdoModifiedReducedPitchRollLength.Checked)
                    {
                        KChartSetting.InputType = 1;
                    }
                    else if (rdoModifiedReducedPitchRollAng.Checked)
                    {
                        KChartSetting.InputType = 2;
                    }
                }
            }
            else if (cboKChartType.SelectedIndex == 2)
            {
                // Five value fields and five T fields are read for the tip and root relief layout.
                KChartSetting.Type = CylinderGear.Lib.ProfileKChartType.ModifiedKChartWithTipRootRelief;
                KChartSetting.D1 = Convert.ToDouble(txtModifiedWithTipRootRelief1.Text);
                KChartSetting.D2 = Convert.ToDouble(txtModifiedWithTipRootRelief2.Text);
                KChartSetting.D3 = Convert.ToDouble(txtModifiedWithTipRootRelief3.Text);
                KChartSetting.D4 = Convert.ToDouble(txtModifiedWithTipRootRelief4.Text);
                KChartSetting.D5 = Convert.ToDouble(txtModifiedWithTipRootRelief5.Text);
                KChartSetting.T1 = Convert.ToDouble(txtModifiedWithTipRootReliefT1.Text);
                KChartSetting.T2 = Convert.ToDouble(txtModifiedWithTipRootReliefT2.Text);
                KChartSetting.T3 = Convert.ToDouble(txtModifiedWithTipRootReliefT3.Text);
                KChartSetting.T4 = Convert.ToDouble(txtModifiedWithTipRootReliefT4.Text);
                KChartSetting.T5 = Convert.ToDouble(txtModifiedWithTipRootReliefT5.Text);
                KChartSetting.IsAngleWithDEG = cboModifiedTipRootReliefDEGRAD.SelectedIndex == 0 ? true : false;
                if (rdoModifiedTipRootReliefDiam.Checked)
                {
                    KChartSetting.InputType = 0;
                }
                else
                {
                    if (rdoModifiedTipRootReliefRollLength.Checked)
                    {
                        KChartSetting.InputType = 1;
                    }
                    else if (rdoModifiedTipRootReliefRollAng.Checked)
                    {
                        KChartSetting.InputType = 2;
                    }
                }
            }
            else if (cboKChartType.SelectedIndex == 3)
            {
                // Custom type 1 reads seven value fields and seven T fields, the most of any
                // layout.
                KChartSetting.Type = CylinderGear.Lib.ProfileKChartType.CustomKChart1;
                KChartSetting.D1 = Convert.ToDouble(txtCustomType1D1.Text);
                KChartSetting.D2 = Convert.ToDouble(txtCustomType1D2.Text);
                KChartSetting.D3 = Convert.ToDouble(txtCustomType1D3.Text);
                KChartSetting.D4 = Convert.ToDouble(txtCustomType1D4.Text);
                KChartSetting.D5 = Convert.ToDouble(txtCustomType1D5.Text);
                KChartSetting.D6 = Convert.ToDouble(txtCustomType1D6.Text);
                KChartSetting.D7 = Convert.ToDouble(txtCustomType1D7.Text);
                KChartSetting.T1 = Convert.ToDouble(txtCustomType1T1.Text);
                KChartSetting.T2 = Convert.ToDouble(txtCustomType1T2.Text);
                KChartSetting.T3 = Convert.ToDouble(txtCustomType1T3.Text);
                KChartSetting.T4 = Convert.ToDouble(txtCustomType1T4.Text);
                KChartSetting.T5 = Convert.ToDouble(txtCustomType1T5.Text);
                KChartSetting.T6 = Convert.ToDouble(txtCustomType1T6.Text);
                KChartSetting.T7 = Convert.ToDouble(txtCustomType1T7.Text);
                KChartSetting.IsAngleWithDEG = cboCustomType1DEGRAD.SelectedIndex == 0 ? true : false;
                if (rdoCustomTypeDiam.Checked)
                {
                    KChartSetting.InputType = 0;
                }
                else
                {
                    if (rdoCustomTypeRollLength.Checked)
                    {
                        KChartSetting.InputType = 1;
                    }
                    else if (rdoCustomTypeRollAng.Checked)
                    {
                        KChartSetting.InputType = 2;
                    }
                }
            }
            else if (cboKChartType.SelectedIndex == 4)
            {
                // Custom type 2 reads five value fields and five T fields, like the tip and root
                // relief layout but from its own controls.
                KChartSetting.Type = CylinderGear.Lib.ProfileKChartType.CustomKChart2;
                KChartSetting.D1 = Convert.ToDouble(txtCustomType2D1.Text);
                KChartSetting.D2 = Convert.ToDouble(txtCustomType2D2.Text);
                KChartSetting.D3 = Convert.ToDouble(txtCustomType2D3.Text);
                KChartSetting.D4 = Convert.ToDouble(txtCustomType2D4.Text);
                KChartSetting.D5 = Convert.ToDouble(txtCustomType2D5.Text);
                KChartSetting.T1 = Convert.ToDouble(txtCustomType2T1.Text);
                KChartSetting.T2 = Convert.ToDouble(txtCustomType2T2.Text);
                KChartSetting.T3 = Convert.ToDouble(txtCustomType2T3.Text);
                KChartSetting.T4 = Convert.ToDouble(txtCustomType2T4.Text);
                KChartSetting.T5 = Convert.ToDouble(txtCustomType2T5.Text);
                KChartSetting.IsAngleWithDEG = cboCustomType2DEGRAD.SelectedIndex == 0 ? true : false;
                if (rdoCustomType2Diam.Checked)
                {
                    KChartSetting.InputType = 0;
                }
                else
                {
                    if (rdoCustomType2RollLength.Checked)
                    {
                        KChartSetting.InputType = 1;
                    }
                    else if (rdoCustomType2RollAng.Checked)
                    {
                        KChartSetting.InputType = 2;
                    }
                }
            }
            // The object is passed by reference, so frmCYGDefine and this form's KChartSetting
            // hold the same instance afterwards.
            if (main.frmCYGDefine != null)
                main.frmCYGDefine.KChartSettingProfile = KChartSetting;

            // The state is read before Close, while the window still shows the size the user left
            // it at.
            if (this.WindowState == FormWindowState.Maximized)
            {
                main.isSubWindowMaximized = true;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                main.isSubWindowMaximized = false;
            }
            // Close raises FormClosed, whose handler does the same FormMain bookkeeping. The lines
            // after it set the same fields again and call Show on frmCYGDefine once more.
            this.Close();
            main.frmKChartProfile = null;
            main.isKChartProfDlgOpened = false;
            if (main.frmCYGDefine != null)
            {
                if (main.isSubWindowMaximized)
                {
                    main.frmCYGDefine.WindowState = FormWindowState.Maximized;
                }
                else
                {
                    main.frmCYGDefine.WindowState = FormWindowState.Normal;
                }
                main.frmCYGDefine.Show();
            }
        }

        /// <summary>
        /// Discards the edits: nothing is passed to frmCYGDefine. The window-state and FormMain
        /// bookkeeping matches the closing steps of btnOK_Click.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            FormMain main = (FormMain)this.MdiParent;
            if (this.WindowState == FormWindowState.Maximized)
            {
                main.isSubWindowMaximized = true;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                main.isSubWindowMaximized = false;
            }
            // As in btnOK_Click, Close raises FormClosed, and the following lines repeat its
            // bookkeeping.
            this.Close();
            main.frmKChartProfile = null;
            main.isKChartProfDlgOpened = false;
            if (main.frmCYGDefine != null)
            {
                if (main.isSubWindowMaximized)
                {
                    main.frmCYGDefine.WindowState = FormWindowState.Maximized;
                }
                else
                {
                    main.frmCYGDefine.WindowState = FormWindowState.Normal;
                }
                main.frmCYGDefine.Show();
            }
        }

        /// <summary>
        /// Shows exactly one of the five chart panels for index 0 to 4 and hides the other four.
        /// For example, index 2 leaves only panelModifiedKChartWithTipRootRelief visible. Any other
        /// index, including -1, leaves every panel's visibility unchanged.
        /// </summary>
        public void VisiblePanel(int index)
        {
            switch (index)
            {
                case 0:
                    {
                        panelStandardKChart.Visible = true;
                        panelModifiedKChartReducedAtPitchDiam.Visible = false;
                        panelModifiedKChartWithTipRootRelief.Visible = false;
                        panelCustomKChartType1.Visible = false;
                        panelCustomKChartType2.Visible = false;
                        break;
                    }
                case 1:
                    {
                        panelStandardKChart.Visible = false;
                        panelModifiedKChartReducedAtPitchDiam.Visible = true;
                        panelModifiedKChartWithTipRootRelief.Visible = false;
                        panelCustomKChartType1.Visible = false;
                        panelCustomKChartType2.Visible = false;
                        break;
                    }
                case 2:
                    {
                        panelStandardKChart.Visible = false;
                        panelModifiedKChartReducedAtPitchDiam.Visible = false;
                        panelModifiedKChartWithTipRootRelief.Visible = true;
                        panelCustomKChartType1.Visible = false;
                        panelCustomKChartType2.Visible = false;
                        break;
                    }
                case 3:
                    {
                        panelStandardKChart.Visible = false;
                        panelModifiedKChartReducedAtPitchDiam.Visible = false;
                        panelModifiedKChartWithTipRootRelief.Visible = false;
                        panelCustomKChartType1.Visible = true;
                        panelCustomKChartType2.Visible = false;
                        break;
                    }
                case 4:
                    {
                        panelStandardKChart.Visible = false;
                        panelModifiedKChartReducedAtPitchDiam.Visible = false;
                        panelModifiedKChartWithTipRootRelief.Visible = false;
                        panelCustomKChartType1.Visible = false;
                        panelCustomKChartType2.Visible = true;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Fills the newly chosen panel from KChartSetting and then shows it. KChartSetting must
        /// not be null when the selection changes, or the first property read throws
        /// NullReferenceException.
        /// </summary>
        public void cboKChartType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // InitializeComponent attaches this handler only to cboKChartType, so the sender is
            // that combo.
            ComboBox sendercbo = (ComboBox)sender;

            switch (sendercbo.SelectedIndex)
            {
                // Every panel is filled from the same KChartSetting, so values carry across chart
                // types. D1 = 50 entered under Standard appears as "50" in txtCustomType1D1 after
                // switching to custom type 1. ToString formats with the current culture.
                case 0:     // Standard
                    {
                        this.txtStandardTypeVal1.Text = KChartSetting.D1.ToString();
                        this.txtStandardTypeVal2.Text = KChartSetting.D2.ToString();
                        this.txtStandardTypeVal3.Text = KChartSetting.D3.ToString();
                        this.txtStandardTypeT1.Text = KChartSetting.T1.ToString();
                        // Assigning Checked raises a radio handler only when the state actually
                        // changes. The button set to true rewrites the labels and writes the same
                        // InputType back. If InputType is outside 0 to 2, all three buttons end
                        // unchecked and the labels stay as they were.
                        this.rdoStandardTypeDiam.Checked = KChartSetting.InputType == 0;
                        this.rdoStandardTypeRollLength.Checked = KChartSetting.InputType == 1;
                        this.rdoStandardTypeRollAng.Checked = KChartSetting.InputType == 2;
                        // The DEG/RAD combo is visible only for roll-angle input, the same rule
                        // the roll-angle radio handlers apply.
                        this.cboStandardTypeDEGRAD.Visible = KChartSetting.InputType == 2;
                        // For the standard combo only, this assignment also raises
                        // cboSwitchDEGRAD_SelectedIndexChanged, which writes the same flag back
                        // into KChartSetting.
                        this.cboStandardTypeDEGRAD.SelectedIndex = KChartSetting.IsAngleWithDEG == true ? 0 : 1;
                        break;
                    }
                case 1:     // Modified
                    {
                        this.txtModifiedReducedPitchVal1.Text = KChartSetting.D1.ToString();
                        this.txtModifiedReducedPitchVal2.Text = KChartSetting.D2.ToString();
                        this.txtModifiedReducedPitchVal3.Text = KChartSetting.D3.ToString();
                        this.txtModifiedReducedPitchT1.Text = KChartSetting.T1.ToString();
                        this.txtModifiedReducedPitchT2.Text = KChartSetting.T2.ToString();
                        this.rdoModifiedReducedPitchDiam.Checked = KChartSetting.InputType == 0;
                        this.rdoModifiedReducedPitchRollLength.Checked = KChartSetting.InputType == 1;
                        this.rdoModifiedReducedPitchRollAng.Checked = KChartSetting.InputType == 2;
                        this.cboModifiedTypeReducedPitchDEGRAD.Visible = KChartSetting.InputType == 2;
                        this.cboModifiedTypeReducedPitchDEGRAD.SelectedIndex = KChartSetting.IsAngleWithDEG == true ? 0 : 1;
                        break;
                    }
                case 2:     // Modified with tip and root relief
                    {
                        this.txtModifiedWithTipRootRelief1.Text = KChartSetting.D1.ToString();
                        this.txtModifiedWithTipRootRelief2.Text = KChartSetting.D2.ToString();
                        this.txtModifiedWithTipRootRelief3.Text = KChartSetting.D3.ToString();
                        this.txtModifiedWithTipRootRelief4.Text = KChartSetting.D4.ToString();
                        this.txtModifiedWithTipRootRelief5.Text = KChartSetting.D5.ToString();
                        this.txtModifiedWithTipRootReliefT1.Text = KChartSetting.T1.ToString();
                        this.txtModifiedWithTipRootReliefT2.Text = KChartSetting.T2.ToString();
                        this.txtModifiedWithTipRootReliefT3.Text = KChartSetting.T3.ToString();
                        this.txtModifiedWithTipRootReliefT4.Text = KChartSetting.T4.ToString();
                        this.txtModifiedWithTipRootReliefT5.Text = KChartSetting.T5.ToString();
                        this.rdoModifiedTipRootReliefDiam.Checked = KChartSetting.InputType == 0;
                        this.rdoModifiedTipRootReliefRollLength.Checked = KChartSetting.InputType == 1;
                        this.rdoModifiedTipRootReliefRollAng.Checked = KChartSetting.InputType == 2;
                        this.cboModifiedTipRootReliefDEGRAD.Visible = KChartSetting.InputType == 2;
                        this.cboModifiedTipRootReliefDEGRAD.SelectedIndex = KChartSetting.IsAngleWithDEG == true ? 0 : 1;
                        break;
                    }
                case 3:     // Custom type 1
                    {
                        this.txtCustomType1D1.Text = KChartSetting.D1.ToString();
                        this.txtCustomType1D2.Text = KChartSetting.D2.ToString();
                        this.txtCustomType1D3.Text = KChartSetting.D3.ToString();
                        this.txtCustomType1D4.Text = KChartSetting.D4.ToString();
                        this.txtCustomType1D5.Text = KChartSetting.D5.ToString();
                        this.txtCustomType1D6.Text = KChartSetting.D6.ToString();
                        this.txtCustomType1D7.Text = KChartSetting.D7.ToString();
                        this.txtCustomType1T1.Text = KChartSetting.T1.ToString();
                        this.txtCustomType1T2.Text = KChartSetting.T2.ToString();
                        this.txtCustomType1T3.Text = KChartSetting.T3.ToString();
                        this.txtCustomType1T4.Text = KChartSetting.T4.ToString();
                        this.txtCustomType1T5.Text = KChartSetting.T5.ToString();
                        this.txtCustomType1T6.Text = KChartSetting.T6.ToString();
                        this.txtCustomType1T7.Text = KChartSetting.T7.ToString();
                        this.rdoCustomTypeDiam.Checked = KChartSetting.InputType == 0;
                        this.rdoCustomTypeRollLength.Checked = KChartSetting.InputType == 1;
                        this.rdoCustomTypeRollAng.Checked = KChartSetting.InputType == 2;
                        this.cboCustomType1DEGRAD.Visible = KChartSetting.InputType == 2;
                        this.cboCustomType1DEGRAD.SelectedIndex = KChartSetting.IsAngleWithDEG == true ? 0 : 1;
                        break;
                    }
                case 4:     // Custom type 2
                    {
                        this.txtCustomType2D1.Text = KChartSetting.D1.ToString();
                        this.txtCustomType2D2.Text = KChartSetting.D2.ToString();
                        this.txtCustomType2D3.Text = KChartSetting.D3.ToString();
                        this.txtCustomType2D4.Text = KChartSetting.D4.ToString();
                        this.txtCustomType2D5.Text = KChartSetting.D5.ToString();
                        this.txtCustomType2T1.Text = KChartSetting.T1.ToString();
                        this.txtCustomType2T2.Text = KChartSetting.T2.ToString();
                        this.txtCustomType2T3.Text = KChartSetting.T3.ToString();
                        this.txtCustomType2T4.Text = KChartSetting.T4.ToString();
                        this.txtCustomType2T5.Text = KChartSetting.T5.ToString();
                        this.rdoCustomType2Diam.Checked = KChartSetting.InputType == 0;
                        this.rdoCustomType2RollLength.Checked = KChartSetting.InputType == 1;
                        this.rdoCustomType2RollAng.Checked = KChartSetting.InputType == 2;
                        this.cboCustomType2DEGRAD.Visible = KChartSetting.InputType == 2;
                        this.cboCustomType2DEGRAD.SelectedIndex = KChartSetting.IsAngleWithDEG == true ? 0 : 1;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            // The chosen panel becomes visible only after its fields and radio buttons hold
            // KChartSetting's values.
            VisiblePanel(sendercbo.SelectedIndex);
            // cboCustomKChartType is hidden whichever chart type is chosen.
            cboCustomKChartType.Visible = false;

            // Flags on the previous panel's fields are removed and the count reset. Fields that
            // are now hidden therefore cannot block OK, and the refilled fields start unflagged.
            this.errorProvider1.Clear();
            this.ErrorCount = 0;
        }

        /// <summary>
        /// CheckedChanged fires both for the button being checked and for the one being unchecked,
        /// and only the checked one acts. It relabels the three value fields and records InputType
        /// 0, which txtRollAngle_Leave reads to choose its check.
        /// </summary>
        private void rdoStandardTypeDiam_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton sendercbo = (RadioButton)sender;
            if (sendercbo.Checked)
            {
                this.lblStandardTypeVal1.Text = "Diameter at (1):";
                this.lblStandardTypeVal2.Text = "Diameter at (2):";
                this.lblStandardTypeVal3.Text = "Diameter at (3):";
                this.cboStandardTypeDEGRAD.Visible = false;
                // All five panels write the same InputType, so the most recent radio change on any
                // panel decides which check txtRollAngle_Leave applies.
                this.KChartSetting.InputType = 0;
            }
        }

        /// <summary>
        /// Roll-length input: relabels the fields, hides the angle-unit combo and records InputType
        /// 1.
        /// </summary>
        private void rdoStandardTypeRollLength_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton sendercbo = (RadioButton)sender;
            if (sendercbo.Checked)
            {
                this.lblStandardTypeVal1.Text = "Roll Length at (1):";
                this.lblStandardTypeVal2.Text = "Roll Length at (2):";
                this.lblStandardTypeVal3.Text = "Roll Length at (3):";
                this.cboStandardTypeDEGRAD.Visible = false;
                this.KChartSetting.InputType = 1;
            }
        }

        /// <summary>
        /// Roll-angle input records InputType 2 and shows the DEG/RAD combo. From then on
        /// txtRollAngle_Leave applies its angle rules to the value fields.
        /// </summary>
        private void rdoStandardTypeRollAng_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton sendercbo = (RadioButton)sender;
            if (sendercbo.Checked)
            {
                this.lblStandardTypeVal1.Text = "Roll Angle at (1):";
                this.lblStandardTypeVal2.Text = "Roll Angle at (2):";
                this.lblStandardTypeVal3.Text = "Roll Angle at (3):";
                this.cboStandardTypeDEGRAD.Visible = true;
                this.KChartSetting.InputType = 2;
            }
        }

        /// <summary>
        /// Counterpart of rdoStandardTypeDiam_CheckedChanged for the modified reduced-pitch panel,
        /// with the same labels and InputType 0.
        /// </summary>
        private void rdoModifiedReducedPitchDiam_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton sendercbo = (RadioButton)sender;
            if (sendercbo.Checked)
            {
                this.lblModifiedReducedPitchVal1.Text = "Diameter at (1):";
                this.lblModifiedReducedPitchVal2.Text = "Diameter at (2):";
                this.lblModifiedReducedPitchVal3.Text = "Diameter at (3):";
                this.cboModifiedTypeReducedPitchDEGRAD.Visible = false;
                this.KChartSetting.InputType = 0;
            }
        }

        /// <summary>
        /// Roll-length counterpart for the modified reduced-pitch panel: InputType 1, combo hidden.
        /// </summary>
        private void rdoModifiedReducedPitchRollLength_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton sendercbo = (RadioButton)sender;
            if (sendercbo.Checked)
            {
                this.lblModifiedReducedPitchVal1.Text = "Roll Length at (1):";
                this.lblModifiedReducedPitchVal2.Text = "Roll Length at (2):";
                this.lblModifiedReducedPitchVal3.Text = "Roll Length at (3):";
                this.cboModifiedTypeReducedPitchDEGRAD.Visible = false;
                this.KChartSetting.InputType = 1;
            }
        }

        /// <summary>
        /// Roll-angle counterpart for the modified reduced-pitch panel: InputType 2, combo shown.
        /// </summary>
        private void rdoModifiedReducedPitchRollAng_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton sendercbo = (RadioButton)sender;
            if (sendercbo.Checked)
            {
                this.lblModifiedReducedPitchVal1.Text = "Roll Angle at (1):";
                this.lblModifiedReducedPitchVal2.Text = "Roll Angle at (2):";
                this.lblModifiedReducedPitchVal3.Text = "Roll Angle at (3):";
                this.cboModifiedTypeReducedPitchDEGRAD.Visible = true;
                this.KChartSetting.InputType = 2;
            }
        }

        /// <summary>
        /// Tip and root relief panel, diameter input: relabels five value fields and records
        /// InputType 0.
        /// </summary>
        private void rdoModifiedTipRootReliefDiam_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton sendercbo = (RadioButton)sender;
            if (sendercbo.Checked)
            {
                this.lblModifiedWithTipRootRelief1.Text = "Diameter at (1):";
                this.lblModifiedWithTipRootRelief2.Text = "Diameter at (2):";
                this.lblModifiedWithTipRootRelief3.Text = "Diameter at (3):";
                this.lblModifiedWithTipRootRelief4.Text = "Diameter at (4):";
                this.lblModifiedWithTipRootRelief5.Text = "Diameter at (5):";
                this.cboModifiedTipRootReliefDEGRAD.Visible = false;
                this.KChartSetting.InputType = 0;
            }
        }

        /// <summary>
        /// Tip and root relief panel, roll-length input: five labels, InputType 1, combo hidden.
        /// </summary>
        private void rdoModifiedTipRootReliefRollLength_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton sendercbo = (RadioButton)sender;
            if (sendercbo.Checked)
            {
                this.lblModifiedWithTipRootRelief1.Text = "Roll Length at (1):";
                this.lblModifiedWithTipRootRelief2.Text = "Roll Length at (2):";
                this.lblModifiedWithTipRootRelief3.Text = "Roll Length at (3):";
                this.lblModifiedWithTipRootRelief4.Text = "Roll Length at (4):";
                this.lblModifiedWithTipRootRelief5.Text = "Roll Length at (5):";
                this.cboModifiedTipRootReliefDEGRAD.Visible = false;
                this.KChartSetting.InputType = 1;
            }
        }

        /// <summary>
        /// Tip and root relief panel, roll-angle input: five labels, InputType 2, combo shown.
        /// </summary>
        private void rdoModifiedTipRootReliefRollAng_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton sendercbo = (RadioButton)sender;
            if (sendercbo.Checked)
            {
                this.lblModifiedWithTipRootRelief1.Text = "Roll Angle at (1):";
                this.lblModifiedWithTipRootRelief2.Text = "Roll Angle at (2):";
                this.lblModifiedWithTipRootRelief3.Text = "Roll Angle at (3):";
                this.lblModifiedWithTipRootRelief4.Text = "Roll Angle at (4):";
                this.lblModifiedWithTipRootRelief5.Text = "Roll Angle at (5):";
                this.cboModifiedTipRootReliefDEGRAD.Visible = true;
                this.KChartSetting.InputType = 2;
            }
        }

        /// <summary>
        /// Custom type 1 panel, diameter input: relabels all seven value fields and records
        /// InputType 0.
        /// </summary>
        private void rdoCustomTypeDiam_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton sendercbo = (RadioButton)sender;
            if (sendercbo.Checked)
            {
                this.lblCustomType1D1.Text = "Diameter at (1):";
                this.lblCustomType1D2.Text = "Diameter at (2):";
                this.lblCustomType1D3.Text = "Diameter at (3):";
                this.lblCustomType1D4.Text = "Diameter at (4):";
                this.lblCustomType1D5.Text = "Diameter at (5):";
                this.lblCustomType1D6.Text = "Diameter at (6):";
                this.lblCustomType1D7.Text = "Diameter at (7):";
                this.cboCustomType1DEGRAD.Visible = false;
                this.KChartSetting.InputType = 0;
            }
        }

        /// <summary>
        /// Custom type 1 panel, roll-length input: seven labels, InputType 1, combo hidden.
        /// </summary>
        private void rdoCustomTypeRollLength_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton sendercbo = (RadioButton)sender;
            if (sendercbo.Checked)
            {
                this.lblCustomType1D1.Text = "Roll Length at (1):";
                this.lblCustomType1D2.Text = "Roll Length at (2):";
                this.lblCustomType1D3.Text = "Roll Length at (3):";
                this.lblCustomType1D4.Text = "Roll Length at (4):";
                this.lblCustomType1D5.Text = "Roll Length at (5):";
                this.lblCustomType1D6.Text = "Roll Length at (6):";
                this.lblCustomType1D7.Text = "Roll Length at (7):";
                this.cboCustomType1DEGRAD.Visible = false;
                this.KChartSetting.InputType = 1;
            }
        }

        /// <summary>
        /// Custom type 1 panel, roll-angle input: seven labels, InputType 2, combo shown.
        /// </summary>
        private void rdoCustomTypeRollAng_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton sendercbo = (RadioButton)sender;
            if (sendercbo.Checked)
            {
                this.lblCustomType1D1.Text = "Roll Angle at (1):";
                this.lblCustomType1D2.Text = "Roll Angle at (2):";
                this.lblCustomType1D3.Text = "Roll Angle at (3):";
                this.lblCustomType1D4.Text = "Roll Angle at (4):";
                this.lblCustomType1D5.Text = "Roll Angle at (5):";
                this.lblCustomType1D6.Text = "Roll Angle at (6):";
                this.lblCustomType1D7.Text = "Roll Angle at (7):";
                this.cboCustomType1DEGRAD.Visible = true;
                this.KChartSetting.InputType = 2;
            }
        }

        /// <summary>
        /// Custom type 2 panel, diameter input: relabels five value fields and records InputType 0.
        /// </summary>
        private void rdoCustomType2Diam_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton sendercbo = (RadioButton)sender;
            if (sendercbo.Checked)
            {
                this.lblCustomType2D1.Text = "Diameter at (1):";
                this.lblCustomType2D2.Text = "Diameter at (2):";
                this.lblCustomType2D3.Text = "Diameter at (3):";
                this.lblCustomType2D4.Text = "Diameter at (4):";
                this.lblCustomType2D5.Text = "Diameter at (5):";
                this.cboCustomType2DEGRAD.Visible = false;
                this.KChartSetting.InputType = 0;
            }
        }

        /// <summary>
        /// Custom type 2 panel, roll-length input: five labels, InputType 1, combo hidden.
        /// </summary>
        private void rdoCustomType2RollLength_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton sendercbo = (RadioButton)sender;
            if (sendercbo.Checked)
            {
                this.lblCustomType2D1.Text = "Roll Length at (1):";
                this.lblCustomType2D2.Text = "Roll Length at (2):";
                this.lblCustomType2D3.Text = "Roll Length at (3):";
                this.lblCustomType2D4.Text = "Roll Length at (4):";
                this.lblCustomType2D5.Text = "Roll Length at (5):";
                this.cboCustomType2DEGRAD.Visible = false;
                this.KChartSetting.InputType = 1;
            }
        }

        /// <summary>
        /// Custom type 2 panel, roll-angle input: five labels, InputType 2, combo shown.
        /// </summary>
        private void rdoCustomType2RollAng_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton sendercbo = (RadioButton)sender;
            if (sendercbo.Checked)
            {
                this.lblCustomType2D1.Text = "Roll Angle at (1):";
                this.lblCustomType2D2.Text = "Roll Angle at (2):";
                this.lblCustomType2D3.Text = "Roll Angle at (3):";
                this.lblCustomType2D4.Text = "Roll Angle at (4):";
                this.lblCustomType2D5.Text = "Roll Angle at (5):";
                this.cboCustomType2DEGRAD.Visible = true;
                this.KChartSetting.InputType = 2;
            }
        }

        /// <summary>
        /// Checks a value field (diameter, roll length or roll angle) when focus leaves it. The
        /// check used depends on KChartSetting.InputType and the angle unit of the visible panel.
        /// Those must be up to date before the user leaves a field.
        /// </summary>
        private void txtRollAngle_Leave(object sender, EventArgs e)
        {
            // Every value field of all five panels shares this handler, and the sender identifies
            // which field is being checked.
            TextBox sendertxt = (TextBox)sender;

            // Diameter and roll-length input accept only a plain number. No angle notation
            // applies.
            if (KChartSetting.InputType == 0 || KChartSetting.InputType == 1)
            {
                try
                {
                    // double.Parse uses the current culture and throws on empty text, so an
                    // emptied field is flagged too.
                    double.Parse(sendertxt.Text);

                    // Clear
                    if (this.errorProvider1.GetError(sendertxt).Trim() != "")
                    {
                        // An error is cleared and counted down only if one was set, and the count
                        // never drops below zero. Leaving a valid field again and again changes
                        // nothing.
                        this.errorProvider1.SetError(sendertxt, "");
                        if (this.ErrorCount > 0)
                        {
                            this.ErrorCount--;
                        }
                    }
                }
                catch (Exception)
                {
                    // Set
                    if (this.errorProvider1.GetError(sendertxt).Trim() == "")
                    {
                        // An error is set and counted only when the field had none, so leaving the
                        // same bad field twice counts it once. Two bad fields give ErrorCount 2,
                        // and fixing one brings it back to 1.
                        this.errorProvider1.SetError(sendertxt, "Not a float value.");
                        ErrorCount++;
                        // Focus returns to the bad field with its text selected, ready to be
                        // retyped.
                        sendertxt.Focus();
                        sendertxt.SelectAll();
                    }
                }
            }
            else
            {
                // An InputType outside 0 to 2 leaves the field unchecked and its flag unchanged.
                if (KChartSetting.InputType == 2)
                {
                    // In degree mode a value may be plain decimal degrees or written as
                    // degrees'minutes'seconds.
                    if (IsVisiblePanelAngleWithDEG())
                    {
                        if (!sendertxt.Text.Contains('\''))
                        {
                            try
                            {
                                double.Parse(sendertxt.Text);

                                // Clear
                                if (this.errorProvider1.GetError(sendertxt).Trim() != "")
                                {
                                    this.errorProvider1.SetError(sendertxt, "");
                                    if (this.ErrorCount > 0)
                                    {
                                        this.ErrorCount--;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                // Set
                                if (this.errorProvider1.GetError(sendertxt).Trim() == "")
                                {
                                    this.errorProvider1.SetError(sendertxt, "Not a float value.");
                                    ErrorCount++;
                                    sendertxt.Focus();
                                    sendertxt.SelectAll();
                                }
                            }
                        }
                        else
                        {
                            // Splitting on the apostrophe must give exactly three parts.
                            // "30'15'20" gives {"30","15","20"}, while "30'15" gives two parts and
                            // is rejected here.
                            string[] strCheckFormat = sendertxt.Text.Split(new char[] { '\'' });
                            if(strCheckFormat.Length != 3)
                            {
                                if (this.errorProvider1.GetError(sendertxt).Trim() == "")
                                {
                                    this.errorProvider1.SetError(sendertxt, "Wrong angle format! The correct format is [deg]'[min]'[sec].");
                                    ErrorCount++;
                                    sendertxt.Focus();
                                    sendertxt.SelectAll();
                                }
                                // Returns without touching an existing flag, so an earlier error
                                // stays in place and is not counted twice.
                                return;
                            }
                            try
                            {
                                double deg = Convert.ToDouble(strCheckFormat[0]);
                                double min = Convert.ToDouble(strCheckFormat[1]);
                                double sec = Convert.ToDouble(strCheckFormat[2]);
                                // The converted value replaces the typed text, so a later Leave
                                // check or btnOK_Click sees a plain number instead of the
                                // deg'min'sec form.
                                double val = GearMath.ConvertDegMinSecToDEG(deg, min, sec);
                                sendertxt.Text = val.ToString();
                            }
                            catch (Exception)
                            {
                                // Set
                                if (this.errorProvider1.GetError(sendertxt).Trim() == "")
                                {
                                    this.errorProvider1.SetError(sendertxt, "Wrong angle format! The correct format is [deg]'[min]'[sec].");
                                    ErrorCount++;
                                    sendertxt.Focus();
                                    sendertxt.SelectAll();
                                }
                                return;
                            }

                            // Reached only after a successful conversion. It removes a flag left
                            // by an earlier failed attempt.
                            if (this.errorProvider1.GetError(sendertxt).Trim() != "")
                            {
                                this.errorProvider1.SetError(sendertxt, "");
                                if (this.ErrorCount > 0)
                                {
                                    this.ErrorCount--;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Radian mode accepts only a plain number, so text in the deg'min'sec form
                        // fails to parse and is flagged as not a float.
                        try
                        {
                            double.Parse(sendertxt.Text);

                            // Clear
                            if (this.errorProvider1.GetError(sendertxt).Trim() != "")
                            {
                                this.errorProvider1.SetError(sendertxt, "");
                                if (this.ErrorCount > 0)
                                {
                                    this.ErrorCount--;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Set
                            if (this.errorProvider1.GetError(sendertxt).Trim() == "")
                            {
                                this.errorProvider1.SetError(sendertxt, "Not a float value.");
                                ErrorCount++;
                                sendertxt.Focus();
                                sendertxt.SelectAll();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the angle unit from the DEG/RAD combo of the visible panel. Index 0 means degrees.
        /// </summary>
        private bool IsVisiblePanelAngleWithDEG()
        {
            switch (cboKChartType.SelectedIndex)
            {
                // The combos of these panels are read directly, because nothing writes their
                // changes into KChartSetting.
                case 1: return cboModifiedTypeReducedPitchDEGRAD.SelectedIndex == 0;
                case 2: return cboModifiedTipRootReliefDEGRAD.SelectedIndex == 0;
                case 3: return cboCustomType1DEGRAD.SelectedIndex == 0;
                case 4: return cboCustomType2DEGRAD.SelectedIndex == 0;
                // Index 0 (standard) and no selection fall back to KChartSetting.IsAngleWithDEG.
                // Only cboStandardTypeDEGRAD has cboSwitchDEGRAD_SelectedIndexChanged attached,
                // and that handler keeps this flag in step with the standard combo.
                default: return KChartSetting.IsAngleWithDEG;
            }
        }

        /// <summary>
        /// InitializeComponent attaches this handler only to cboStandardTypeDEGRAD. Index 0 stores
        /// degrees (true); index 1, or -1 when nothing is selected, stores false.
        /// </summary>
        private void cboSwitchDEGRAD_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox sendercbo = (ComboBox)sender;

            KChartSetting.IsAngleWithDEG = sendercbo.SelectedIndex == 0 ? true : false;
        }

        /// <summary>
        /// Leave check for the T fields. A plain number is required whatever InputType or the angle
        /// unit, and flags and ErrorCount follow the same rules as in txtRollAngle_Leave.
        /// </summary>
        private void txtDoubleTypeCheck_Leave(object sender, EventArgs e)
        {
            TextBox sendertxt = (TextBox)sender;

            try
            {
                // For example, "0.02" passes, while "abc" or an empty field throws and is flagged.
                double.Parse(sendertxt.Text);

                // Clear
                if (this.errorProvider1.GetError(sendertxt).Trim() != "")
                {
                    this.errorProvider1.SetError(sendertxt, "");
                    if (this.ErrorCount > 0)
                    {
                        this.ErrorCount--;
                    }
                }
            }
            catch (Exception)
            {
                // Set
                if (this.errorProvider1.GetError(sendertxt).Trim() == "")
                {
                    this.errorProvider1.SetError(sendertxt, "Not a float value.");
                    ErrorCount++;
                    sendertxt.Focus();
                    sendertxt.SelectAll();
                }
            }
        }
    }
}
