/*
 * Event handlers and helpers for the cylindrical-gear definition form. Three tolerance buttons
 * each read the tooth count, normal module or diametral pitch, helix angle, grade and face width
 * from text boxes. They convert these to millimetres and call GearMath.GearTols once per tolerance
 * key of the chosen standard, writing each result into a read-only box. Close, OK and Apply push
 * state back to the MDI parent FormMain: its isDirty flag is merged by OR, its title is rebuilt,
 * and its window flags and frmCYGDefine reference are reset. Teeth-list helpers convert between
 * range notation such as "3-5,8" and plain comma lists. The checkbox, radio and key handlers
 * toggle visibility, set isDirty, and share the InvalidInput flag between KeyDown and KeyPress.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalraNor.Gear;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Reflection;
using System.Resources;


namespace RalraNor.Gear
{
    public partial class FormCYGDefine : System.Windows.Forms.Form
    {
     


        private void btnPitchCalcTol_Click(object sender, System.EventArgs e)
        {
            FormMain parentWnd = (FormMain)this.MdiParent;

            int igr;
            // MSRUNITS scales lengths into millimetres for GearTols: 1 for metric and 25.4 for
            // inch. MSDECPLS divides each raw dtol before display: 1000 for metric and 10000 for
            // inch.
            double dtol=0,MSRUNITS,MSDECPLS;
            MSRUNITS = 1.0;
            MSDECPLS = 1000.0;
            int Z,MQAGM = 0;
            double MN;
            double MBETA;
            int MGR;
            double MB;
            int MUNIT;
            int kveval = 2;
            double RBD;

            Z = Convert.ToInt32(txtCYGTeethNumber.Text);
            MN = Convert.ToDouble(this.txtCYGNormModule.Text);
            MBETA = Convert.ToDouble(this.txtHelixAngle.Text);
            MGR = Convert.ToInt32(txtGrade.Text);
            MB = Convert.ToDouble(txtCYGFaceWidth.Text);
            // MUNIT is passed to every GearTols call: 0 for inch mode, 1 for metric.
            MUNIT = (rdoInch.Checked == true) ? 0 : 1;
            // The k value comes from the pitch numeric control and is passed to GearTols as a
            // double in the last argument.
            kveval = Convert.ToInt32(this.numCYGPitchEvalKValue.Value);
            if (rdoInch.Checked)
            {
                MSRUNITS = 25.4;
                MSDECPLS = 10000.0;
            }
            // For example, 20 teeth at module 3 and 15° give 20 * 3 / cos 15° ≈ 62.12. In inch
            // mode the value in txtCYGNormModule is a diametral pitch, so the diameter is teeth
            // over pitch, given to GearTols in millimetres as the face width is.
            RBD = (rdoInch.Checked ? Z / MN : Z * MN) * MSRUNITS / Math.Cos(MBETA * GearMath.DEG2RAD);
            // igr is passed by reference, so whatever a GearTols call leaves in it is used by the
            // next call in the same branch. It is set from txtGrade only once per click.
            igr = MGR;
            // If no standard radio is checked, MQAGM keeps its initial 0 and the AGMA branch runs.
            if (rdoAGMA.Checked == true) MQAGM = 0;
            else if (rdoDIN.Checked == true) MQAGM = 1;
            else if (rdoISO.Checked == true) MQAGM = 2;
            else if (rdoJIS.Checked == true) MQAGM = 3;
            // Only AGMA's English branch takes the diametral pitch; DIN, ISO and JIS take a module in mm.
            if (rdoInch.Checked && MQAGM != 0) MN = 25.4 / MN;

            switch (MQAGM)
            {
                // AGMA fills only the individual-pitch and runout boxes. The cumulative, adjacent
                // and k-teeth boxes keep whatever they held before.
                case 0:     //AGMA
                    //R0.5.7x - R0.6.0
                    GearMath.GearTols(0, "S", "fp", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                    // The raw tolerance is scaled and shown with five decimals. For example, dtol
                    // 12.5 shows 0.01250 in metric mode and 0.00125 in inch mode.
                    txtCYGPitchEvalTolIndError.Text = string.Format("{0:F5}", dtol / MSDECPLS); // Pt2P
                    GearMath.GearTols(0, "S", "Fr", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                    txtCYGPitchEvalTolRunout.Text = string.Format("{0:F5}", dtol / MSDECPLS); // PtRnuout
                    break;
                // DIN is the only branch that also fills the adjacent-pitch box from the "fu" key,
                // so it writes five boxes.
                case 1:     //DIN
                    //R0.5.7x - R0.6.0
                    GearMath.GearTols(1, "S", "fp", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                    txtCYGPitchEvalTolIndError.Text = string.Format("{0:F5}", dtol / MSDECPLS);//Pt2P
                    GearMath.GearTols(1, "S", "Fp", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                    txtCYGPitchEvalTolCumError.Text = string.Format("{0:F5}", dtol / MSDECPLS);//PtCuml
                    GearMath.GearTols(1, "S", "fu", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                    txtCYGPitchEvalTolAdjError.Text = string.Format("{0:F5}", dtol / MSDECPLS);
                    //R0.5.7x - R0.6.0
                    GearMath.GearTols(1, "S", "Fr", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                    txtCYGPitchEvalTolRunout.Text = string.Format("{0:F5}", dtol / MSDECPLS);//PtRnuout
                    GearMath.GearTols(1, "S", "Fpk", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                    txtCYGPitchEvalTolCumKTeethPitchError.Text = string.Format("{0:F5}", dtol / MSDECPLS);
                    break;
                // ISO writes four boxes (fp, Fp, Fr, Fpk) and leaves the adjacent-pitch box
                // untouched.
                case 2:     //ISO
                    GearMath.GearTols(2, "S", "fp", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                    txtCYGPitchEvalTolIndError.Text = string.Format("{0:F5}", dtol / MSDECPLS);//Pt2P
                    GearMath.GearTols(2, "S", "Fp", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                    txtCYGPitchEvalTolCumError.Text = string.Format("{0:F5}", dtol / MSDECPLS);//PtCuml

                    //R0.5.7x - R0.6.0
                    GearMath.GearTols(2, "S", "Fr", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                    txtCYGPitchEvalTolRunout.Text = string.Format("{0:F5}", dtol / MSDECPLS);//PtRnuout
                    GearMath.GearTols(2, "S", "Fpk", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                    txtCYGPitchEvalTolCumKTeethPitchError.Text = string.Format("{0:F5}", dtol / MSDECPLS);

                    break;
                // JIS uses the same four keys as ISO, with standard index 3.
                case 3:     //JIS
                    GearMath.GearTols(3, "S", "fp", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                    txtCYGPitchEvalTolIndError.Text = string.Format("{0:F5}", dtol / MSDECPLS);//Pt2P
                    GearMath.GearTols(3, "S", "Fp", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                    txtCYGPitchEvalTolCumError.Text = string.Format("{0:F5}", dtol / MSDECPLS);//PtCuml


                    //R0.5.7x - R0.6.0
                    GearMath.GearTols(3, "S", "Fr", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                    txtCYGPitchEvalTolRunout.Text = string.Format("{0:F5}", dtol / MSDECPLS);//PtRnuout
                    GearMath.GearTols(3, "S", "Fpk", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                    txtCYGPitchEvalTolCumKTeethPitchError.Text = string.Format("{0:F5}", dtol / MSDECPLS);
                    break;
            }
        }

        /// <summary>
        /// Same input reading, unit scaling and standard selection as the pitch button. It then
        /// asks GearTols for the profile keys and fills the profile boxes, and invalid numeric text
        /// throws in the same way.
        /// </summary>
        private void btnProfileCalcTol_Click(object sender, System.EventArgs e)
        {
            FormMain parentWnd = (FormMain)this.MdiParent;

            int igr;
            double dtol = 0, MSRUNITS, MSDECPLS;
            MSRUNITS = 1.0;
            MSDECPLS = 1000.0;
            int Z, MQAGM = 0;
            double MN;
            double MBETA;
            int MGR;
            double MB;
            int MUNIT;
            double RBD;
            // The k value is read from the pitch control here too and passed through unchanged, so
            // profile results use the same k as pitch.
            int kveval = 2;

            Z = Convert.ToInt32(txtCYGTeethNumber.Text);
            MN = Convert.ToDouble(this.txtCYGNormModule.Text);
            MBETA = Convert.ToDouble(this.txtHelixAngle.Text);
            MGR = Convert.ToInt32(txtGrade.Text);
            MB = Convert.ToDouble(txtCYGFaceWidth.Text);
            MUNIT = (rdoInch.Checked == true) ? 0 : 1;
            kveval = Convert.ToInt32(this.numCYGPitchEvalKValue.Value);
            if (rdoInch.Checked)
            {
                MSRUNITS = 25.4;
                MSDECPLS = 10000.0;
            }
            // The reference diameter is derived exactly as in the pitch handler, so all three
            // tolerance buttons give GearTols the same geometry for the same inputs.
            RBD = (rdoInch.Checked ? Z / MN : Z * MN) * MSRUNITS / Math.Cos(MBETA * GearMath.DEG2RAD);
            igr = MGR;
            if (rdoAGMA.Checked == true) MQAGM = 0;
            else if (rdoDIN.Checked == true) MQAGM = 1;
            else if (rdoISO.Checked == true) MQAGM = 2;
            else if (rdoJIS.Checked == true) MQAGM = 3;
            // Only AGMA's English branch takes the diametral pitch; DIN, ISO and JIS take a module in mm.
            if (rdoInch.Checked && MQAGM != 0) MN = 25.4 / MN;

            // Each branch reuses dtol and igr across its calls. The box written after each call
            // reflects only that call's key.
            switch (MQAGM)
            {
                // AGMA yields only the total profile value under the "Vphi" key. The angle and
                // form boxes are left as they were.
                case 0:     //AGMA
                    {
                        GearMath.GearTols(0, "S", "Vphi", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                        txtCYGProfileEvalTolTotalDev.Text = string.Format("{0:F5}", dtol / MSDECPLS);   // ProfTot
                    }
                    break;
                // DIN, ISO and JIS each fill the angle, total and form boxes from the keys fHA, FA
                // and ffA, differing only in the standard index.
                case 1:     //DIN
                    {
                        GearMath.GearTols(1, "S", "fHA", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                        txtCYGProfileEvalTolAngDev.Text = string.Format("{0:F5}", dtol / MSDECPLS);     // ProfAngl
                        GearMath.GearTols(1, "S", "FA", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                        txtCYGProfileEvalTolTotalDev.Text = string.Format("{0:F5}", dtol / MSDECPLS);   // ProfTot
                        //R0.5.7x - R0.6.0
                        GearMath.GearTols(1, "S", "ffA", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                        txtCYGProfileEvalTolFormDev.Text = string.Format("{0:F5}", dtol / MSDECPLS);    // ProfForm
                    }
                    break;
                case 2:     //ISO
                    {
                        GearMath.GearTols(2, "S", "fHA", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                        txtCYGProfileEvalTolAngDev.Text = string.Format("{0:F5}", dtol / MSDECPLS);     // ProfAngl
                        GearMath.GearTols(2, "S", "FA", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                        txtCYGProfileEvalTolTotalDev.Text = string.Format("{0:F5}", dtol / MSDECPLS);   // ProfTot
                        //R0.5.7x - R0.6.0
                        GearMath.GearTols(2, "S", "ffA", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                        txtCYGProfileEvalTolFormDev.Text = string.Format("{0:F5}", dtol / MSDECPLS);    // ProfForm
                    }
                    break;
                case 3:     //JIS
                    {
                        GearMath.GearTols(3, "S", "fHA", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                        txtCYGProfileEvalTolAngDev.Text = string.Format("{0:F5}", dtol / MSDECPLS);     // ProfAngl
                        GearMath.GearTols(3, "S", "FA", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                        txtCYGProfileEvalTolTotalDev.Text = string.Format("{0:F5}", dtol / MSDECPLS);   // ProfTot
                        //R0.5.7x - R0.6.0
                        GearMath.GearTols(3, "S", "ffA", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                        txtCYGProfileEvalTolFormDev.Text = string.Format("{0:F5}", dtol / MSDECPLS);    // ProfForm
                    }
                    break;
            }
        }

        /// <summary>
        /// Helix counterpart of the profile button. It uses identical input handling and unit
        /// conversion, then requests the helix keys and fills the helix boxes.
        /// </summary>
        private void btnHelixCalcTol_Click(object sender, System.EventArgs e)
        {
            FormMain parentWnd = (FormMain)this.MdiParent;

            int igr;
            double dtol = 0, MSRUNITS, MSDECPLS;
            MSRUNITS = 1.0;
            MSDECPLS = 1000.0;
            int Z, MQAGM = 0;
            double MN;
            double MBETA;
            int MGR;
            double MB;
            int MUNIT;
            double RBD;
            int kveval = 2;
            Z = Convert.ToInt32(txtCYGTeethNumber.Text);
            MN = Convert.ToDouble(this.txtCYGNormModule.Text);
            MBETA = Convert.ToDouble(this.txtHelixAngle.Text);
            MGR = Convert.ToInt32(txtGrade.Text);
            MB = Convert.ToDouble(txtCYGFaceWidth.Text);
            MUNIT = (rdoInch.Checked == true) ? 0 : 1;
            kveval = Convert.ToInt32(this.numCYGPitchEvalKValue.Value);
            if (rdoInch.Checked)
            {
                MSRUNITS = 25.4;
                MSDECPLS = 10000.0;
            }
            // With a spur gear the helix angle text is "0.0", so the cosine is 1 and the diameter
            // reduces to teeth times module.
            RBD = (rdoInch.Checked ? Z / MN : Z * MN) * MSRUNITS / Math.Cos(MBETA * GearMath.DEG2RAD);
            igr = MGR;
            if (rdoAGMA.Checked == true) MQAGM = 0;
            else if (rdoDIN.Checked == true) MQAGM = 1;
            else if (rdoISO.Checked == true) MQAGM = 2;
            else if (rdoJIS.Checked == true) MQAGM = 3;
            // Only AGMA's English branch takes the diametral pitch; DIN, ISO and JIS take a module in mm.
            if (rdoInch.Checked && MQAGM != 0) MN = 25.4 / MN;

            switch (MQAGM)
            {
                // AGMA yields only the total helix value under the "Vpsi" key. The helix angle and
                // form boxes are not written.
                case 0:     //AGMA
                    {
                        GearMath.GearTols(0, "S", "Vpsi", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                        txtCYGHelixEvalTolTotalDev.Text = string.Format("{0:F5}", dtol / MSDECPLS);     // HelTot
                    }
                    break;
                // DIN, ISO and JIS request fHB, FB and ffB in that order, filling the angle, total
                // and form boxes.
                case 1:     //DIN
                    {
                        GearMath.GearTols(1, "S", "fHB", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                        txtCYGHelixEvalTolAngDev.Text = string.Format("{0:F5}", dtol / MSDECPLS);  // HelAngl

                        GearMath.GearTols(1, "S", "FB", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                        txtCYGHelixEvalTolTotalDev.Text = string.Format("{0:F5}", dtol / MSDECPLS);   // HelTot

                        GearMath.GearTols(1, "S", "ffB", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                        txtCYGHelixEvalTolFormDev.Text = string.Format("{0:F5}", dtol / MSDECPLS);    // HelForm
                    }
                    break;
                case 2:    //ISO
                    {
                        GearMath.GearTols(2, "S", "fHB", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                        txtCYGHelixEvalTolAngDev.Text = string.Format("{0:F5}", dtol / MSDECPLS);  // HelAngl

                        GearMath.GearTols(2, "S", "FB", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                        txtCYGHelixEvalTolTotalDev.Text = string.Format("{0:F5}", dtol / MSDECPLS);   // HelTot

                        GearMath.GearTols(2, "S", "ffB", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                        txtCYGHelixEvalTolFormDev.Text = string.Format("{0:F5}", dtol / MSDECPLS);    // HelForm
                    }
                    break;
                case 3:     //JIS
                    {
                        GearMath.GearTols(3, "S", "fHB", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                        txtCYGHelixEvalTolAngDev.Text = string.Format("{0:F5}", dtol / MSDECPLS);  // HelAngl

                        GearMath.GearTols(3, "S", "FB", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                        txtCYGHelixEvalTolTotalDev.Text = string.Format("{0:F5}", dtol / MSDECPLS);   // HelTot

                        GearMath.GearTols(3, "S", "ffB", ref igr, ref dtol, 1.0, MN, MBETA, RBD, MB * MSRUNITS, (double)Z, MUNIT, 0, 0, 0, (double)kveval);
                        txtCYGHelixEvalTolFormDev.Text = string.Format("{0:F5}", dtol / MSDECPLS);    // HelForm
                    }
                    break;
            }
        }

        /// <summary>
        /// Closes the form without applying. It records the window state in the parent and clears
        /// the parent's record of this form.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // The parent reference is captured before Close, and the parent's flags are updated
            // through it afterwards.
            FormMain parentWnd = (FormMain)this.MdiParent;
            Form OpenSubject = null;
            parentWnd.lblMessage.Text = "";

            // A minimized window matches neither branch, so isSubWindowMaximized keeps its
            // previous value.
            if (this.WindowState == FormWindowState.Maximized)
            {
                parentWnd.isSubWindowMaximized = true;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                parentWnd.isSubWindowMaximized = false;
            }

            this.Close();

            if (OpenSubject != null)
            {
                OpenSubject.Show();
            }

            // Clearing frmCYGDefine and isDefineWindowOpened marks the define window as gone, and
            // the toolbar check state is then reset.
            parentWnd.isDefineWindowOpened = false;
            parentWnd.frmCYGDefine = null;
            //R0.5.8 Added
            parentWnd.ResetToolbarCheckedState();
        }

        /// <summary>
        /// Applies the edits, warns if no measurement is selected, updates the parent's tree and
        /// title, and closes.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            ResourceManager rs = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            // If OnApply reports failure, the method returns at once and the form stays open with
            // nothing pushed to the parent.
            if (this.OnApply() == false) return;

            // Only the pitch, profile and helix checkboxes count here. Tip and root circle
            // measurement alone still triggers the warning.
            if (chkCYGPitchMeasureNow.Checked == false &&
                chkCYGProfileMeasureNow.Checked == false && chkCYGHelixMeasureNow.Checked == false)
            {
                // Answering No keeps the form open after the apply has already happened. Answering
                // Yes continues to close.
                if (MessageBox.Show(rs.GetString("WarningNoFeaturesSelected"),
                    rs.GetString("Warning"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;
            }

            FormMain parentWnd = (FormMain)this.MdiParent;
            //R0.5.6a - R0.5.7
            parentWnd.UpdateItemsTree();
            // The flags are OR-ed, so this form can set the parent's dirty flag but never clear
            // it.
            parentWnd.isDirty = parentWnd.isDirty | this.isDirty;
            if (parentWnd.isDirty == true)
            {
                // A dirty document gets an asterisk after the file name. For example, file "a.gdf"
                // shows as "[a.gdf*]" and, once clean, as "[a.gdf]".
                parentWnd.Text = parentWnd.Product + " v" + parentWnd.Version + " - [" + parentWnd.ActiveFileName + "*]";
            }
            else
            {
                parentWnd.Text = parentWnd.Product + " v" + parentWnd.Version + " - [" + parentWnd.ActiveFileName + "]";
            }

            // The window state is recorded before Close, the same way the Close button does it.
            if (this.WindowState == FormWindowState.Maximized)
            {
                parentWnd.isSubWindowMaximized = true;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                parentWnd.isSubWindowMaximized = false;
            }

            this.Close();
            parentWnd.lblMessage.Text = "";

            parentWnd.isDefineWindowOpened = false;
            parentWnd.frmCYGDefine = null;
            //R0.5.8 Added
            parentWnd.ResetToolbarCheckedState();
        }

        /// <summary>
        /// Applies the edits and refreshes the parent's dirty flag, item tree and title, but keeps
        /// the form open.
        /// </summary>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            if (!OnApply()) return;

            FormMain parentWnd = (FormMain)this.MdiParent;
            // Here the dirty flag is merged before UpdateItemsTree, while the OK handler merges it
            // after.
            parentWnd.isDirty = parentWnd.isDirty | this.isDirty;
            parentWnd.UpdateItemsTree();
            if (parentWnd.isDirty == true)
            {
                parentWnd.Text = parentWnd.Product + " v" + parentWnd.Version + " - [" + parentWnd.ActiveFileName + "*]";
            }
            else
            {
                parentWnd.Text = parentWnd.Product + " v" + parentWnd.Version + " - [" + parentWnd.ActiveFileName + "]";
            }
        }

        /// <summary>
        /// Parses a teeth list into integers, expanding ranges first. For example, "3-5,8" becomes
        /// [3,4,5,8]. A blank or whitespace-only string returns null.
        /// </summary>
        private int[] GetTeethList(string strTeethList)
        {
            if (strTeethList.Trim() == string.Empty) return null;

            char[] delimiterChar = { ',' };
            string[] token;

            // Ranges are expanded first, so every token after the split is a single number.
            strTeethList = LengthenTeethListString(strTeethList);
            token = strTeethList.Split(delimiterChar);
            int[] teethList = new int[token.Length];

            for (int i = 0; i < token.Length; ++i)
            {
                // An empty token, as in "3,,5", makes Convert.ToInt32 throw FormatException.
                teethList[i] = System.Convert.ToInt32(token[i]);
            }

            return teethList;
        }

        /// <summary>
        /// Scans for the smallest entry. Because the comparison is strict, the first of several
        /// equal minimums wins.
        /// </summary>
        private void GetMinValue(int[] TeethList, ref int MinVal, ref int MinIdx)
        {
            // The start value acts as a ceiling. Entries of 99999 or more are never picked, and an
            // empty array leaves MinVal at 99999 and MinIdx at 0.
            MinVal = 99999;
            MinIdx = 0;
            for (int i = 0; i < TeethList.Length; i++)
            {
                if (TeethList[i] < MinVal)
                {
                    MinVal = TeethList[i];
                    MinIdx = i;
                }
            }
        }
        /// <summary>
        /// Returns the teeth list in ascending order as a plain comma list with duplicates dropped.
        /// Ranges are expanded and not folded back.
        /// </summary>
        private string SortTeethListString(string strTeethList)
        {
            if (strTeethList.Trim() == string.Empty) return string.Empty;

            string strReadyTeethList = string.Empty;
            // The blank check above means GetTeethList receives non-empty text here.
            int[] InTeethList = GetTeethList(strTeethList);
            int[] SrtTeethList = new int[InTeethList.Length];
            int iVal = 0, iIdx = 0;
            for (int i = 0; i < SrtTeethList.Length; i++)
            {
                // Selection sort: each pass takes the current minimum and overwrites its slot so
                // the next pass finds the next one.
                GetMinValue(InTeethList, ref iVal, ref iIdx);
                InTeethList[iIdx] = 9999;
                SrtTeethList[i] = iVal;
            }


            // The loop is one-based, so i - 1 is the current value and i - 2 the previous one. A
            // value is appended only if it exceeds the previous one. For example, "5,3-4,3"
            // expands to 5,3,4,3, sorts to 3,3,4,5 and returns "3,4,5".
            for (int i = 1; i <= SrtTeethList.Length; i++)
            {
                if (i == 1)
                {
                    strReadyTeethList = strReadyTeethList + SrtTeethList[i - 1].ToString();
                }
                else if (SrtTeethList[i - 1] > SrtTeethList[i - 2])
                {
                    strReadyTeethList = strReadyTeethList + ",";
                    strReadyTeethList = strReadyTeethList + SrtTeethList[i - 1].ToString();
                }
            }

            return strReadyTeethList;
        }
        /// <summary>
        /// Expands each "a-b" token into every integer from a to b. Other tokens are copied
        /// trimmed, and commas are kept between entries.
        /// </summary>
        public string LengthenTeethListString(string strTeethList)
        {
            if (strTeethList.Trim() == string.Empty) return string.Empty;

            string str = string.Empty;
            char[] delimiterChar = { ',' };
            string[] token;

            token = strTeethList.Split(delimiterChar);
            for (int i = 0; i < token.Length; ++i)
            {
                if (i > 0) str = str + ",";
                // Any token containing a hyphen is treated as a range. Only the parts before and
                // after the first hyphen are read.
                if (token[i].Contains("-"))
                {
                    char[] delimiterChar2 = { '-' };
                    string[] token2 = token[i].Split(delimiterChar2);
                    //R4.4
                    int StartIndex = Math.Min(Convert.ToInt32(token2[0]), Convert.ToInt32(token2[1]));
                    int EndIndex = Math.Max(Convert.ToInt32(token2[0]), Convert.ToInt32(token2[1]));
                    for (int j = StartIndex; j <= EndIndex; ++j)
                    {
                        // The comma is only placed between numbers of the same range, because the
                        // outer loop already wrote one before the token.
                        if (j > StartIndex) str = str + ",";
                        str = str + Convert.ToString(j);
                    }
                }
                else
                {
                    str = str + token[i].Trim();
                }
            }

            return str;
        }

        /// <summary>
        /// Inverse of LengthenTeethListString. It collapses each run of consecutive ascending
        /// numbers into "first-last". For example, [3,4,5,8] becomes "3-5,8", and [3,4] becomes
        /// "3-4".
        /// </summary>
        public string ShortenTeethListString(string strTeethList)
        {
            if (strTeethList.Trim() == string.Empty) return string.Empty;

            string str = string.Empty;
            // Ranges in the input are expanded first, so "8-5" ends up as "5-8". Unsorted numbers
            // only form runs where neighbours increase by exactly one.
            int[] teethList = GetTeethList(strTeethList);
            if (teethList == null) return string.Empty;


            for (int i = 0; i < teethList.Length; ++i)
            {
                if (i > 0) str = str + ",";

                string str2 = teethList[i].ToString();
                // k marks the last index of the run that starts at i. It advances while the next
                // element is one greater.
                int k = i;
                for (int j = i; j < teethList.Length; ++j)
                {
                    // At the last element, the run either ends here or, if k never moved, the
                    // number stands alone.
                    if (j == (teethList.Length - 1))
                    {
                        if (k == i) break;
                        str2 = str2 + "-";
                        str2 = str2 + teethList[k];
                        break;
                    }
                    else if (teethList[j + 1] == (teethList[j] + 1))
                    {
                        ++k;
                    }
                    else
                    {
                        // The run breaks at a gap. A single number gets no "-last" suffix.
                        if (k == i) break;
                        str2 = str2 + "-";
                        str2 = str2 + teethList[k];
                        break;
                    }
                }
                str = str + str2;
                // Jumping i to k, plus the loop's ++i, makes the next iteration start right after
                // the run.
                i = k;
            }
            return str;
        }

        /// <summary>
        /// Choosing spur hides the helix angle group. Any other choice shows it again.
        /// </summary>
        private void rdoSpur_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton rBtn = (RadioButton)sender;

            if (rBtn.Checked == true)
            {
                this.grpHelixAng.Visible = false;
                // The angle is reset to "0.0" so that the tolerance handlers parse a zero helix
                // angle while the box is hidden.
                this.txtHelixAngle.Text = "0.0";
            }
            else
            {
                this.grpHelixAng.Visible = true;
            }
            this.isDirty = true;
        }

        /// <summary>
        /// The helix angle label and box are enabled only while this radio is checked. The
        /// right-hand handler applies the same rule, so whichever hand is selected enables them.
        /// </summary>
        private void rdoLeftHelix_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton rBtn = (RadioButton)sender;

            if (rBtn.Checked)
            {
                this.lblHelixAng.Enabled = true;
                this.txtHelixAngle.Enabled = true;
            }
            else
            {
                this.lblHelixAng.Enabled = false;
                this.txtHelixAngle.Enabled = false;
            }
            this.isDirty = true;
        }

        /// <summary>
        /// Mirrors the left-hand handler for the right-hand radio.
        /// </summary>
        private void rdoRightHelix_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton rBtn = (RadioButton)sender;

            if (rBtn.Checked)
            {
                this.lblHelixAng.Enabled = true;
                this.txtHelixAngle.Enabled = true;
            }
            else
            {
                this.lblHelixAng.Enabled = false;
                this.txtHelixAngle.Enabled = false;
            }
            this.isDirty = true;
        }

        /// <summary>
        /// Shows or hides every pitch group, the report setting group and the default-parameter
        /// button together with the checkbox.
        /// </summary>
        private void chkCYGPitchMeasureNow_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox chkBox = (CheckBox)sender;

            this.grpCYGPitchMeas.Visible = chkBox.Checked;
            this.grpCYGPitchEval.Visible = chkBox.Checked;
            this.grpPitchReportSetting.Visible = chkBox.Checked;
            this.btnDefParamsPitch.Visible = chkBox.Checked;
            // The external or internal picture is chosen from rdoExtGear.
            // rdoExtGear_CheckedChanged applies the same rule from the other side, so the right
            // picture shows whichever control changes.
            this.picCYGPitch.Visible = (chkBox.Checked == true && rdoExtGear.Checked == true) ? true : false;
            this.picCYGPitchInner.Visible = (chkBox.Checked == true && rdoExtGear.Checked != true) ? true : false;
            this.isDirty = true;
        }

        /// <summary>
        /// Profile counterpart of the pitch checkbox, using the same visibility rule for its groups
        /// and pictures.
        /// </summary>
        private void chkCYGProfileMeasureNow_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox chkBox = (CheckBox)sender;
            this.grpCYGProfileMeas.Visible = chkBox.Checked;
            this.grpCYGProfileEval.Visible = chkBox.Checked;
            this.grpProfReportSettingg.Visible = chkBox.Checked;
            this.btnDefParamsProfile.Visible = chkBox.Checked;
            this.picCYGProfile.Visible = (chkBox.Checked == true && rdoExtGear.Checked == true) ? true : false;
            this.picCYGProfileInner.Visible = (chkBox.Checked == true && rdoExtGear.Checked != true) ? true : false;
            isDirty = true;
        }

        /// <summary>
        /// Helix counterpart of the pitch checkbox. The pictures for this feature are the lead
        /// ones.
        /// </summary>
        private void chkCYGHelixMeasureNow_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox chkBox = (CheckBox)sender;
            this.grpCYGHelixMeas.Visible = chkBox.Checked;
            this.grpCYGHelixEval.Visible = chkBox.Checked;
            this.grpHelixReportSetting.Visible = chkBox.Checked;
            this.btnDefParamsHelix.Visible = chkBox.Checked;
            this.picCYGLead.Visible = (chkBox.Checked == true && rdoExtGear.Checked == true) ? true : false;
            this.picCYGLeadInner.Visible = (chkBox.Checked == true && rdoExtGear.Checked != true) ? true : false;
            isDirty = true;
        }

        /// <summary>
        /// Tip and root circle measurement has no evaluation group, so only the two parameter
        /// groups, the button and a picture follow the checkbox.
        /// </summary>
        private void chkCYGTipRootMeasureNow_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox chkBox = (CheckBox)sender;
            this.grpCYGTipCircleMeasParams.Visible = chkBox.Checked;
            this.grpCYGRootCircleMeasParams.Visible = chkBox.Checked;
            this.btnDefParamsTipRootCir.Visible = chkBox.Checked;
            this.picCYGTipRootCircle.Visible = (chkBox.Checked == true && rdoExtGear.Checked == true) ? true : false;
            this.picCYGTipRootCircleInner.Visible = (chkBox.Checked == true && rdoExtGear.Checked != true) ? true : false;
            this.isDirty = true;
        }

        /// <summary>
        /// The min and max crown fields and their labels are visible only while profile crowning is
        /// checked.
        /// </summary>
        private void chkCYGProfileEvalCrown_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox chkBox = (CheckBox)sender;
            this.lblCYGProfileEvalMaxCrown.Visible = chkBox.Checked;
            this.lblCYGProfileEvalMinCrown.Visible = chkBox.Checked;
            this.txtCYGProfileEvalMaxCrown.Visible = chkBox.Checked;
            this.txtCYGProfileEvalMinCrown.Visible = chkBox.Checked;
            isDirty = true;
        }

        /// <summary>
        /// Same crown field toggle for the helix evaluation.
        /// </summary>
        private void chkCYGHelixEvalCrown_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox chkBox = (CheckBox)sender;
            this.lblCYGHelixEvalMaxCrown.Visible = chkBox.Checked;
            this.lblCYGHelixEvalMinCrown.Visible = chkBox.Checked;
            this.txtCYGHelixEvalMaxCrown.Visible = chkBox.Checked;
            this.txtCYGHelixEvalMinCrown.Visible = chkBox.Checked;
            isDirty = true;
        }

        /// <summary>
        /// Editing the helix tooth-number box only marks the form dirty.
        /// </summary>
        private void txtCYGHelixMeasEditToothNo_TextChanged(object sender, System.EventArgs e)
        {
            isDirty = true;
        }

        /// <summary>
        /// Editing the profile tooth-number box only marks the form dirty.
        /// </summary>
        private void txtCYGProfileMeasEditToothNo_TextChanged(object sender, System.EventArgs e)
        {
            isDirty = true;
        }

        /// <summary>
        /// Shared TextChanged handler for input boxes. It trims the text, marks empty boxes yellow
        /// and stores validity in Tag, then calls ValidateAll to re-check the form.
        /// </summary>
        private void txtControl_TextChanged(object sender, System.EventArgs e)
        {
            FormMain parentWnd = (FormMain)this.MdiParent;
            TextBox txtBox = (TextBox)sender;

            // Assigning a trimmed, different text raises TextChanged again. The second pass finds
            // nothing to trim and does not repeat.
            txtBox.Text = txtBox.Text.Trim();

            // Whitespace-only input is already empty after the trim, so it takes the yellow
            // branch.
            if (txtBox.Text.Length > 0 && txtBox.Text != "")
            {
                txtBox.BackColor = Color.White;
                txtBox.Tag = true;
                this.ValidateAll();
                this.btnApply.Enabled = true;
            }
            else
            {
                // Only the non-empty branch enables Apply. An empty box leaves the Apply button's
                // state to ValidateAll and earlier handlers.
                txtBox.BackColor = Color.Yellow;
                txtBox.Tag = false;
                this.ValidateAll();
            }
            isDirty = true;
        }

        /// <summary>
        /// Decides before KeyPress whether the key for the teeth-list box should be suppressed. It
        /// allows digits, Backspace, minus, comma and Ctrl+X, Ctrl+C and Ctrl+V.
        /// </summary>
        private void txtTeethList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            InvalidInput = false;
            // Key codes 48–57 are Keys.D0–D9 on the main row, and 96–105 are Keys.NumPad0–NumPad9.
            if (((int)e.KeyCode < 48 || (int)e.KeyCode > 57) && ((int)e.KeyCode < 96 || (int)e.KeyCode > 105) && e.KeyCode != Keys.Back && e.KeyCode != Keys.OemMinus && e.KeyCode != Keys.Subtract)
                InvalidInput = true;

            // Clipboard shortcuts are let through so that cut, copy and paste still work in the
            // box.
            if (e.Control && e.KeyCode == Keys.X) InvalidInput = false;
            if (e.Control && e.KeyCode == Keys.C) InvalidInput = false;
            if (e.Control && e.KeyCode == Keys.V) InvalidInput = false;
            // The comma check comes last, so a comma is always accepted as the list separator.
            if (e.KeyCode == Keys.Oemcomma) InvalidInput = false;
        }

        /// <summary>
        /// Same digit filter for integer-only boxes, but without minus or comma, so ranges cannot
        /// be typed.
        /// </summary>
        private void txtCYGIntegerNumber_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            InvalidInput = false;
            if (((int)e.KeyCode < 48 || (int)e.KeyCode > 57) && ((int)e.KeyCode < 96 || (int)e.KeyCode > 105) && e.KeyCode != Keys.Back)
                InvalidInput = true;

            if (e.Control && e.KeyCode == Keys.X) InvalidInput = false;
            if (e.Control && e.KeyCode == Keys.C) InvalidInput = false;
            if (e.Control && e.KeyCode == Keys.V) InvalidInput = false;
        }

        /// <summary>
        /// KeyPress follows KeyDown for the same key, so the InvalidInput flag set there decides
        /// whether the character is swallowed here.
        /// </summary>
        private void txtValidInput_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (this.InvalidInput) e.Handled = true;
        }

        /// <summary>
        /// Switching between external and internal gear swaps each picture for its counterpart.
        /// Feature pictures stay shown only for features whose checkbox is ticked.
        /// </summary>
        private void rdoExtGear_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.rdoExtGear.Checked == true)
            {
                this.picCYGParams.Visible = true;
                this.picCYGParamsIn.Visible = false;
                this.picCYGPitch.Visible = (chkCYGPitchMeasureNow.Checked == true) ? true : false;
                this.picCYGPitchInner.Visible = false;
                this.picCYGProfile.Visible = (chkCYGProfileMeasureNow.Checked == true) ? true : false;
                this.picCYGProfileInner.Visible = false;
                this.picCYGLead.Visible = (chkCYGHelixMeasureNow.Checked == true) ? true : false;
                this.picCYGLeadInner.Visible = false;
                this.picCYGTipRootCircle.Visible = (chkCYGTipRootMeasureNow.Checked == true) ? true : false;
                this.picCYGTipRootCircleInner.Visible = false;
                this.grpHelixDirection.Enabled = true;
                this.grpHelixAng.Visible = (this.rdoSpur.Checked == false) ? true : false;
            }
            else
            {
                this.picCYGParams.Visible = false;
                this.picCYGParamsIn.Visible = true;
                this.picCYGPitch.Visible = false;
                this.picCYGPitchInner.Visible = (chkCYGPitchMeasureNow.Checked == true) ? true : false;
                this.picCYGProfile.Visible = false;
                this.picCYGProfileInner.Visible = (chkCYGProfileMeasureNow.Checked == true) ? true : false;
                this.picCYGLead.Visible = false;
                this.picCYGLeadInner.Visible = (chkCYGHelixMeasureNow.Checked == true) ? true : false;
                this.picCYGTipRootCircle.Visible = false;
                this.picCYGTipRootCircleInner.Visible = (chkCYGTipRootMeasureNow.Checked == true) ? true : false;
                this.grpHelixDirection.Enabled = false;
                // An internal gear is forced to spur with the direction group disabled, and the
                // angle group is hidden. Checking spur also sets the angle text to "0.0".
                this.rdoSpur.Checked = true;
                this.grpHelixAng.Visible = false;
            }
            this.btnApply.Enabled = true;
            this.ValidateAll();
            this.isDirty = true;
        }

        /// <summary>
        /// Relabels the module box. In inch mode its value is read as a diametral pitch by the
        /// tolerance handlers, and in metric mode as a normal module.
        /// </summary>
        private void rdoInch_CheckedChanged(object sender, System.EventArgs e)
        {
            ResourceManager rs = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            RadioButton rBtn = (RadioButton)sender;
            if (rBtn.Checked == true)
            {
                // The label texts come from the "Gear.strings" resources in this assembly, so they
                // follow the current UI culture.
                this.lblCYGNormModule.Text = rs.GetString("DiametralPitch");
            }
            else
            {
                this.lblCYGNormModule.Text = rs.GetString("NormalModule");
            }
            this.btnApply.Enabled = true;
            this.ValidateAll();
            this.isDirty = true;
        }
    }
}
