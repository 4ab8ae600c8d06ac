/*
 * Builds a PC-DMIS measurement part program for a cylindrical gear and copies the dialog's values
 * into the shared measurement parameters. CreateGearProgram creates a new program file and stores
 * its wrapper in prtWrapper and actPartProgram. It sets a probe approach vector, calls
 * GenerateInitProgram, then runs GeneratePartProgram on a worker thread while it polls
 * parent.isBusyNow and mirrors nProgValue into a progress bar. The worker reports back only
 * through parent.isSuccessful and parent.isBusyNow. The three Do...Calculations methods append tip
 * and root best-fit circles with location dimensions, so prtWrapper must already be assigned when
 * they run.
 */
using PCDLRN;
using RalraNor.Gear.CylinderGear.Lib;
using System;
using System.Globalization;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
namespace RalraNor.Gear
{
	public partial class FormCYGMeasure : Form
	{
        /// <summary>
        /// When tip and root measurement is requested, appends a MAJOR_D circle and a MINOR_D
        /// circle, each followed by its location dimension, at the wrapper's current insertion
        /// point; it returns true in every case. Each circle is skipped on its own if
        /// InsertBestFitCircle returns null, so the root circle can still be added without the tip
        /// circle.
        /// </summary>
        private bool DoExternalCalculations()
        {
            FormMain parent = (FormMain)MdiParent;
            CylGear theGear = parent.cylinderGear;
            CYGBasicParam theBP = theGear.BasicParams;
            CYGMeasure theMeas = parent.mesCylGear;
            CYGMeasParams theMeasParam = theMeas.measParams;
            PCDLRN.Application pcdLrnApp = parent.pcdApplication;
            PartPrograms ppPartPrograms = pcdLrnApp.PartPrograms;
            Commands prtCommands = prtWrapper.partProgram.Commands;
            Command cmd1000 = null;
            Command cmd2000 = null;
            FeatCmd fcmd;

            string strMember;
            string cmdMajorDiameterName, cmdMinorDiameterName;
            string cmdDimMajorDiameterName, cmdDimMinorDiameterName;
            string unitStr = "IN";
            if (theGear.BasicParams.Unit == CYGearUnit.mm) unitStr = "MM";

            cmdMajorDiameterName = "MAJOR_D";
            cmdMinorDiameterName = "MINOR_D";
            cmdDimMajorDiameterName = "DIMMAJ";
            cmdDimMinorDiameterName = "DIMMIN";

            if (theMeas.measFeatures.featTipRoot.MeasureNow)
            {
                cmd1000 = prtWrapper.InsertBestFitCircle();
                if (cmd1000 != null)
                {
                    // Writes a zero DIMX vector and the point (0, 0, 1) into the circle's
                    // dimension fields.
                    cmd1000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_VECX, 0);
                    cmd1000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_VECY, 0);
                    cmd1000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_VECZ, 0);
                    cmd1000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_PTX, 0);
                    cmd1000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_PTY, 0);
                    cmd1000.PutText("1", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_PTZ, 0);
                    // The concatenation formats the diameter with the current culture, while the
                    // nominal passed to the dimension below uses the invariant culture; for 45.5
                    // under a comma-decimal culture these give "45,5" and "45.5".
                    cmd1000.PutText("" + theMeas.measFeatures.featTipRoot.TipDiamCircle, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_GEN_MEAS_TXT_TARGET_DIMEN1, 0);
                    cmd1000.PutText(cmdMajorDiameterName, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_MISC_CHAR_NAME, 0);
                    // Sets the toggles for the calibration, least-squares and MISC_TEXT_2 field
                    // types to 1; DoInternalCalculations uses 2 for the least-squares toggle.
                    cmd1000.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_SC_CAL_TOG, 0);
                    cmd1000.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_SC_LSQ_TOG, 0);
                    cmd1000.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_MISC_TEXT_2, 0);
                    int nLoopCount = theMeas.measFeatures.featTipRoot.TipTeethNumber;
                    fcmd = cmd1000.FeatureCommand;

                    //rod point
                    strMember = string.Format("RODPNT[1.." + theMeas.measFeatures.featTipRoot.TipTeethNumber.ToString() + "]");
                    // This circle gets its input range through the feature command's AddInputFeat,
                    // whereas the root circle below writes its range into the DIMEN2 field.
                    fcmd.AddInputFeat(strMember);

                    // Inserted right after the circle, the DIMMAJ dimension refers to MAJOR_D by
                    // name, with the gear's unit text and the tip diameter as its nominal.
                    prtWrapper.InsertLocationDDim(cmdDimMajorDiameterName, cmdMajorDiameterName, unitStr, theMeas.measFeatures.featTipRoot.TipDiamCircle.ToString(CultureInfo.InvariantCulture));

                }
                // Inserted even when the tip circle was not created, because only that circle's
                // body depends on its null check.
                cmd2000 = prtWrapper.InsertBestFitCircle();
                if (cmd2000 != null)
                {
                    cmd2000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_VECX, 0);
                    cmd2000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_VECY, 0);
                    cmd2000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_VECZ, 0);
                    cmd2000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_PTX, 0);
                    cmd2000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_PTY, 0);
                    cmd2000.PutText("1", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_PTZ, 0);
                    cmd2000.PutText("" + theMeas.measFeatures.featTipRoot.RootDiamCircle, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_GEN_MEAS_TXT_TARGET_DIMEN1, 0);
                    cmd2000.PutText(cmdMinorDiameterName, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_MISC_CHAR_NAME, 0);
                    cmd2000.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_SC_CAL_TOG, 0);
                    cmd2000.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_SC_LSQ_TOG, 0);
                    cmd2000.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_MISC_TEXT_2, 0);
                    int nLoopCount = theMeas.measFeatures.featTipRoot.RootTeethNumber;
                    strMember = string.Format("RRRPNT[1.." + theMeas.measFeatures.featTipRoot.RootTeethNumber.ToString() + "]");
                    // Writes the root point range, for example "RRRPNT[1..28]" for 28 root teeth,
                    // into the DIMEN2 field at index 1.
                    cmd2000.PutText(strMember, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_GEN_MEAS_TXT_TARGET_DIMEN2, 1);
                    prtWrapper.InsertLocationDDim(cmdDimMinorDiameterName, cmdMinorDiameterName, unitStr, theMeas.measFeatures.featTipRoot.RootDiamCircle.ToString(CultureInfo.InvariantCulture));

                }


            }




            return true;
        }

        /// <summary>
        /// Produces the same pair of circles and dimensions as DoExternalCalculations and always
        /// returns true. The difference is that both circles take their point range through the
        /// DIMEN2 field at index 1 instead of the feature command.
        /// </summary>
        private bool DoHelixCalculations()
        {

            FormMain parent = (FormMain)MdiParent;
            CylGear theGear = parent.cylinderGear;
            CYGBasicParam theBP = theGear.BasicParams;
            CYGMeasure theMeas = parent.mesCylGear;
            CYGMeasParams theMeasParam = theMeas.measParams;
            PCDLRN.Application pcdLrnApp = parent.pcdApplication;
            PartPrograms ppPartPrograms = pcdLrnApp.PartPrograms;
            Commands prtCommands = prtWrapper.partProgram.Commands;
            Command cmd1000 = null;
            Command cmd2000 = null;

            string strMember = null;
            string cmdMajorDiameterName, cmdMinorDiameterName;
            string cmdDimMajorDiameterName, cmdDimMinorDiameterName;
            string unitStr = "IN";
            if (theGear.BasicParams.Unit == CYGearUnit.mm) unitStr = "MM";

            cmdMajorDiameterName = "MAJOR_D";
            cmdMinorDiameterName = "MINOR_D";
            cmdDimMajorDiameterName = "DIMMAJ";
            cmdDimMinorDiameterName = "DIMMIN";

            if (theMeas.measFeatures.featTipRoot.MeasureNow)
            {
                cmd1000 = prtWrapper.InsertBestFitCircle();
                if (cmd1000 != null)
                {
                    cmd1000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_VECX, 0);
                    cmd1000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_VECY, 0);
                    cmd1000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_VECZ, 0);
                    cmd1000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_PTX, 0);
                    cmd1000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_PTY, 0);
                    cmd1000.PutText("1", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_PTZ, 0);
                    cmd1000.PutText("" + theMeas.measFeatures.featTipRoot.TipDiamCircle, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_GEN_MEAS_TXT_TARGET_DIMEN1, 0);
                    cmd1000.PutText(cmdMajorDiameterName, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_MISC_CHAR_NAME, 0);
                    cmd1000.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_SC_CAL_TOG, 0);
                    cmd1000.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_SC_LSQ_TOG, 0);
                    cmd1000.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_MISC_TEXT_2, 0);
                    int nLoopCount = theMeas.measFeatures.featTipRoot.TipTeethNumber;
                    // For 40 tip teeth the tip circle's input becomes "RODPNT[1..40]".
                    strMember = string.Format("RODPNT[1.." + theMeas.measFeatures.featTipRoot.TipTeethNumber.ToString() + "]");
                    cmd1000.PutText(strMember, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_GEN_MEAS_TXT_TARGET_DIMEN2, 1);

                    prtWrapper.InsertLocationDDim(cmdDimMajorDiameterName, cmdMajorDiameterName, unitStr, theMeas.measFeatures.featTipRoot.TipDiamCircle.ToString(CultureInfo.InvariantCulture));

                }
                cmd2000 = prtWrapper.InsertBestFitCircle();
                if (cmd2000 != null)
                {
                    cmd2000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_VECX, 0);
                    cmd2000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_VECY, 0);
                    cmd2000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_VECZ, 0);
                    cmd2000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_PTX, 0);
                    cmd2000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_PTY, 0);
                    cmd2000.PutText("1", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_PTZ, 0);
                    cmd2000.PutText("" + theMeas.measFeatures.featTipRoot.RootDiamCircle, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_GEN_MEAS_TXT_TARGET_DIMEN1, 0);
                    cmd2000.PutText(cmdMinorDiameterName, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_MISC_CHAR_NAME, 0);
                    cmd2000.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_SC_CAL_TOG, 0);
                    cmd2000.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_SC_LSQ_TOG, 0);
                    cmd2000.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_MISC_TEXT_2, 0);
                    int nLoopCount = theMeas.measFeatures.featTipRoot.RootTeethNumber;
                    strMember = string.Format("RRRPNT[1.." + theMeas.measFeatures.featTipRoot.RootTeethNumber.ToString() + "]");

                    cmd2000.PutText(strMember, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_GEN_MEAS_TXT_TARGET_DIMEN2, 1);


                    prtWrapper.InsertLocationDDim(cmdDimMinorDiameterName, cmdMinorDiameterName, unitStr, theMeas.measFeatures.featTipRoot.RootDiamCircle.ToString(CultureInfo.InvariantCulture));





                }


            }




            return true;
        
        }

		/// <summary>
		/// Follows the same tip and root sequence as the other two calculation methods, but it sets
		/// the least-squares toggle to 2 on both circles. It also passes each nominal to
		/// InsertLocationDDim through culture-dependent concatenation instead of an
		/// invariant-culture string. It always returns true.
		/// </summary>
		private bool DoInternalCalculations()
		{
			FormMain parent = (FormMain) this.MdiParent;
			CylGear theGear = parent.cylinderGear;
			CYGBasicParam theBP = theGear.BasicParams;
			CYGMeasure theMeas = parent.mesCylGear;
			CYGMeasParams theMeasParam = theMeas.measParams;
			PCDLRN.Application pcdLrnApp = parent.pcdApplication;
			PartPrograms ppPartPrograms = pcdLrnApp.PartPrograms;
			Commands prtCommands = prtWrapper.partProgram.Commands;
			Command cmd1000 = null;
			Command cmd2000 = null;
			string strMember;
			string cmdMajorDiameterName, cmdMinorDiameterName;
			string cmdDimMajorDiameterName, cmdDimMinorDiameterName;
			string unitStr = "IN";
			if (theGear.BasicParams.Unit == CYGearUnit.mm)
			{
				unitStr = "MM";
			}
			cmdMajorDiameterName = "MAJOR_D";
			cmdMinorDiameterName = "MINOR_D";
			cmdDimMajorDiameterName = "DIMMAJ";
			cmdDimMinorDiameterName = "DIMMIN";
			if (theMeas.measFeatures.featTipRoot.MeasureNow)
			{
				cmd1000 = prtWrapper.InsertBestFitCircle();
				if (cmd1000 != null)
				{
					cmd1000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_VECX, 0);
					cmd1000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_VECY, 0);
					cmd1000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_VECZ, 0);
					cmd1000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_PTX, 0);
					cmd1000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_PTY, 0);
					cmd1000.PutText("1", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_PTZ, 0);
					cmd1000.PutText(string.Empty + theMeas.measFeatures.featTipRoot.TipDiamCircle, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_GEN_MEAS_TXT_TARGET_DIMEN1, 0);
					cmd1000.PutText(cmdMajorDiameterName, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_MISC_CHAR_NAME, 0);
					cmd1000.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_SC_CAL_TOG, 0);
					cmd1000.SetToggleString(2, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_SC_LSQ_TOG, 0);
					cmd1000.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_MISC_TEXT_2, 0);
					int i = theMeas.measFeatures.featTipRoot.TipTeethNumber;
					strMember = string.Format("RODPNT[1.." + theMeas.measFeatures.featTipRoot.TipTeethNumber.ToString() + "]");
					cmd1000.PutText(strMember, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_GEN_MEAS_TXT_TARGET_DIMEN2, 1);
					// The nominal here is formatted with the current culture, unlike the two
					// methods above.
					prtWrapper.InsertLocationDDim(cmdDimMajorDiameterName, cmdMajorDiameterName, unitStr, string.Empty + theMeas.measFeatures.featTipRoot.TipDiamCircle);
				}
				cmd2000 = prtWrapper.InsertBestFitCircle();
				if (cmd2000 != null)
				{
					cmd2000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_VECX, 0);
					cmd2000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_VECY, 0);
					cmd2000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_VECZ, 0);
					cmd2000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_PTX, 0);
					cmd2000.PutText("0", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_PTY, 0);
					cmd2000.PutText("1", ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_DIMX_PTZ, 0);
					cmd2000.PutText(string.Empty + theMeas.measFeatures.featTipRoot.RootDiamCircle, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_GEN_MEAS_TXT_TARGET_DIMEN1, 0);
					cmd2000.PutText(cmdMinorDiameterName, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_MISC_CHAR_NAME, 0);
					cmd2000.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_SC_CAL_TOG, 0);
					cmd2000.SetToggleString(2, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_SC_LSQ_TOG, 0);
					cmd2000.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_MISC_TEXT_2, 0);
					int i = theMeas.measFeatures.featTipRoot.RootTeethNumber;
					strMember = string.Format("RRRPNT[1.." + theMeas.measFeatures.featTipRoot.RootTeethNumber.ToString() + "]");
					cmd2000.PutText(strMember, ENUM_FIELD_TYPES.ENUM_FIELD_TYPE_GEN_MEAS_TXT_TARGET_DIMEN2, 1);
					prtWrapper.InsertLocationDDim(cmdDimMinorDiameterName, cmdMinorDiameterName, unitStr, string.Empty + theMeas.measFeatures.featTipRoot.RootDiamCircle);
				}
			}
			return true;
		}

		/// <summary>
		/// Creates and fills the measurement program, then saves it and returns whether the worker
		/// reported success. It returns false early in two cases: when PartPrograms.Add throws, or
		/// when the user stops the message form at the 10 percent point. Progress and status go to
		/// the wrapper's message form, or to the operator form when OperModeOn is set.
		/// </summary>
		public bool CreateGearProgram()
		{
			FormMain parent = (FormMain) this.MdiParent;
			ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			bool result = true;
			CylGear theGear = parent.cylinderGear;
			CYGBasicParam theBP = theGear.BasicParams;
			CYGMeasure theMeas = parent.mesCylGear;
			CYGMeasParams theParam = theMeas.measParams;
			CYGPitch theMeasPitch = theMeas.measFeatures.featPitch;
			PCDLRN.Application pcdLrnApp = parent.pcdApplication;
			PartPrograms ppPartPrograms = pcdLrnApp.PartPrograms;
			PartProgram ppp = null;
			Commands cmds;
			Command cmd;
			if (parent.bCreateLogFile)
			{
				parent.logWriter.WriteLine("Start to create program to execute at {0}", DateTime.Now.ToString());
			}
			bool isPcdmisInvisible = false;
			// The registry value is lowercased, so "True" and "TRUE" also hide PC-DMIS; any other
			// text leaves the window at its stored visibility.
			object val = parent.regKeys["InvisiblePcdmisWhileCreatingPP"];
			string valStr = val.ToString();
			valStr = valStr.ToLower();
			isPcdmisInvisible = valStr == "true";
			if (isPcdmisInvisible)
			{
				parent.SetPcdVisible(false);
			}
			else
			{
				parent.SetPcdVisible(parent.isPcdmisVisible);
			}
			parent.lblMessage.Text = rm.GetString("CreatingMeasPartProgram");
			parent.tssMessage.Text = rm.GetString("CreatingMeasPartProgram");
			// The path is made absolute and lowercased, and ".prg" is appended when it appears
			// nowhere in the name. For example "Part1" becomes "<full path>\part1.prg", while
			// "part.prg.bak" is left as it is.
			string strPrgName = parent.mesCylGear.measParams.PartProgramFile;
			FileInfo fInfo = new FileInfo(strPrgName);
			strPrgName = fInfo.FullName;
			strPrgName = strPrgName.ToLower();
			if (!strPrgName.Contains(".prg"))
			{
				strPrgName += ".prg";
			}
			// Deletes an existing file at that path first, so Add creates a new program instead of
			// reusing the old one.
			if (File.Exists(strPrgName))
			{
				File.Delete(strPrgName);
			}
			string probFileName = this.txtCYGPrbFile.Text;
			// The alternate probe file is used only when pitch is not measured and the option for
			// a separate profile and lead probe is set.
			if (!theMeasPitch.MeasureNow && theParam.UseDiffPrb4ProfNLead)
			{
				probFileName = this.txtUseDiffPrf4ProfLead.Text;
			}
			try
			{
				 // Units follow the gear's unit setting and the machine name is "CMM1", the same
				 // name GetActiveMachine searches for. On failure the error message is shown
				 // before any busy flag or progress UI is touched.
				 ppp = ppPartPrograms.Add(strPrgName, theBP.Unit == CYGearUnit.mm ? UNITTYPE.MM : UNITTYPE.INCH, "CMM1", probFileName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			// These form fields are what the calculation methods and the generators use to reach
			// the new program.
			prtWrapper = new PartProgramWrapper(ppp, true);
			actPartProgram=ppp;
			if (!parent.OperModeOn)
			{
				prtWrapper.frmMsg.lblMessage.Text = rm.GetString("CreatingMeasPartProgram");
				prtWrapper.frmMsg.progressBarMsg.Maximum = 100;
				prtWrapper.frmMsg.progressBarMsg.Minimum = 0;
				prtWrapper.frmMsg.progressBarMsg.Value = 0;
				prtWrapper.frmMsg.StopNow = false;
				prtWrapper.frmMsg.Show(parent);
			}
			else
			{
				parent.frmOperMain.lblExecMessage.Text = rm.GetString("CreatingMeasPartProgram");
				parent.frmOperMain.toolStripProgressBar1.Value = 0;
				parent.frmOperMain.progressBarMain.Style = ProgressBarStyle.Continuous;
				parent.frmOperMain.progressBarMain.Value = 0;
				parent.frmOperMain.progressBarMain.Visible = true;
				parent.frmOperMain.lblExecMessage.Visible = false;
			}
			// Both flags must be set before the worker starts, because the polling loop below ends
			// as soon as isBusyNow is false and then reads isSuccessful.
			parent.isSuccessful = false;
			parent.isBusyNow = true;
			val = parent.regKeys["WarnLoadProbe"];
			valStr = val.ToString();
			valStr = valStr.ToLower();
			// A registry value of "true" stores 0 and anything else stores 1.
			actPartProgram.PartProgramSettings.WarnLoadProbe = valStr == "true" ? 0 : 1;
			// Hands the tooth count and the feature settings to the wrapper, which the generator
			// methods read from there.
			prtWrapper.cyToothNum = theGear.BasicParams.ToothNum;
			prtWrapper.cyPitch = theMeas.measFeatures.featPitch;
			prtWrapper.cyProfile = theMeas.measFeatures.featProfile;
			prtWrapper.cyHelix = theMeas.measFeatures.featHelix;
			prtWrapper.cyTiproot = theMeas.measFeatures.featTipRoot;
			cmds = ppp.Commands;
			int ix;
			// PC-DMIS collections start at 1. Only the first target-plane construction is removed,
			// and the break stops the loop before the indices shift after Remove.
			for (ix = 1; ix <= cmds.Count; ix++)
			{
				cmd = cmds.Item(ix);
				if (cmd.Type == OBTYPE.OBTYPE_CONST_TARGET_PLANE)
				{
					cmd.Remove();
					break;
				}
			}
			ppp.RefreshPart();
			// Inserting at the end makes every following command append in the order it is
			// generated.
			prtWrapper.SetInsertionAtEnd();

			// nProgValue is shared with the worker thread, which updates it while the loop below
			// copies it into the progress bars.
			nProgValue = 2;
			System.Windows.Forms.Application.DoEvents();
			double[] newVec = new double[3];
			// A single tip approaches along +Z. With AAngle 30 on an external gear the vector is
			// (cos 60°, 0, sin 60°) = (0.5, 0, 0.866), and an internal gear negates the X part.
			// With AAngle at or below 0 the vector is (±1, 0, 0) by orientation.
			if (theParam.UserSingleOneTip)
			{
				newVec[0] = 0;
				newVec[1] = 0;
				newVec[2] = 1;
			}
			else if (theParam.AAngle > 0)
			{
				if (theBP.Orientation == CYGearOrientation.Internal)
				{
					newVec[0] = -Math.Cos((90 - theParam.AAngle) * Math.PI / 180);
				}
				else
				{
					newVec[0] = Math.Cos((90 - theParam.AAngle) * Math.PI / 180);
				}
				newVec[1] = 0;
				newVec[2] = Math.Sin((90 - theParam.AAngle) * Math.PI / 180);
				GearMath.Normalize(ref newVec);
			}
			else
			{
				if (theBP.Orientation == CYGearOrientation.Internal)
				{
					newVec[0] = -1;
				}
				else
				{
					newVec[0] = 1;
				}
				newVec[1] = 0;
				newVec[2] = 0;
				GearMath.Normalize(ref newVec);
			}
			GenerateInitProgram(newVec);
			nProgValue = 10;
			if (!parent.OperModeOn)
			{
				prtWrapper.frmMsg.progressBarMsg.Value = nProgValue;
				// A stop request here returns before the worker thread is started.
				if (prtWrapper.frmMsg.StopNow)
				{
					return false;
				}
			}
			else
			{
				parent.frmOperMain.toolStripProgressBar1.Value = nProgValue;
				parent.frmOperMain.progressBarMain.Value = nProgValue;
			}
			// The generators run on a separate thread while this thread pumps window messages.
			// That keeps the progress bars and the stop button responsive until the worker clears
			// isBusyNow.
			ThreadStart genPPStart = new ThreadStart(GeneratePartProgram);
			Thread genPP = new Thread(genPPStart);
			genPP.Start();
			while (parent.isBusyNow)
			{
				if (!parent.OperModeOn)
				{
					prtWrapper.frmMsg.progressBarMsg.Value = nProgValue;
				}
				else
				{
					parent.frmOperMain.toolStripProgressBar1.Value = nProgValue;
					parent.frmOperMain.progressBarMain.Value = nProgValue;
				}
				System.Windows.Forms.Application.DoEvents();
			}
			if (parent.isSuccessful)
			{
				parent.lblMessage.Text = rm.GetString("SucceedToGeneratePP");
				result = true;
			}
			else
			{
				parent.lblMessage.Text = rm.GetString("FailToGeneratePP");
				result = false;
			}
			// The program is saved whether generation succeeded or not; it is closed only when
			// measuring was not requested, so the run measures it as it is.
			prtWrapper.partProgram.Save();
			if (!theParam.MeasureNow)
			{
				prtWrapper.partProgram.Quit();
			}
			// Resets whichever progress display was used, matching the OperModeOn branch taken at
			// the start.
			if (!parent.OperModeOn)
			{
				prtWrapper.frmMsg.progressBarMsg.Value = 0;
				prtWrapper.frmMsg.Hide();
			}
			else
			{
				parent.frmOperMain.toolStripProgressBar1.Value = 0;
				parent.frmOperMain.progressBarMain.Value = 0;
			}
			if (parent.bCreateLogFile)
			{
				parent.logWriter.WriteLine("Complete to create program to execute at {0}", DateTime.Now.ToString());
			}
			// Restores the window to the stored visibility in every path that reaches here,
			// including when it was hidden during creation.
			parent.SetPcdVisible(parent.isPcdmisVisible);
			if (!parent.OperModeOn)
			{
				parent.tssMessage.Text = rm.GetString("Idle");
			}
			else
			{
				parent.frmOperMain.lblExecMessage.Text = rm.GetString("Ready");
				parent.frmOperMain.progressBarMain.Visible = false;
				parent.frmOperMain.lblExecMessage.Visible = true;
			}
			return result;
		}

		/// <summary>
		/// Runs on the worker thread and picks a generator from the gear's orientation and type.
		/// Any orientation other than External uses GenerateInternSpurProgram, whatever the gear
		/// type. isBusyNow is cleared only after isSuccessful is written, so the polling loop
		/// always reads the final result.
		/// </summary>
		private void GeneratePartProgram()
		{
			FormMain parent = (FormMain) this.MdiParent;
			if (parent.cylinderGear.BasicParams.Orientation == CYGearOrientation.External)
			{
				if (parent.cylinderGear.BasicParams.GearType == CYGearType.Spur)
				{
					parent.isSuccessful = GenerateExternSpurProgram();
				}
				else
				{
					parent.isSuccessful = GenerateExternHelixProgram();
				}
			}
			else
			{
				parent.isSuccessful = GenerateInternSpurProgram();
			}
			parent.isBusyNow = false;
		}

		/// <summary>
		/// Returns the first machine named exactly "CMM1", the name used when the program is
		/// created. It returns null when the application or its machine list is null, when the list
		/// is empty, or when no machine has that name; the comparison is case-sensitive.
		/// </summary>
		private Machine GetActiveMachine(PCDLRN.Application app)
		{
			if (app == null || app.Machines == null || app.Machines.Count <= 0)
			{
				return null;
			}
			Machine result = null;
			int nCount = app.Machines.Count;
			int i;
			for (i = 1; i <= app.Machines.Count; i++)
			{
				result = app.Machines.Item(i);
				if (result.Name == "CMM1")
				{
					return result;
				}
			}
			return null;
		}

		public bool OnApply()
		{
			FormMain parent = (FormMain) this.MdiParent;
			ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			try
			{
				parent.mesCylGear.measParams.PrehitDist = Convert.ToDouble(this.txtCYGPrehitDist.Text);
				parent.mesCylGear.measParams.RetractDist = Convert.ToDouble(this.txtCYGRetractDist.Text);
				parent.mesCylGear.measParams.CheckDist = Convert.ToDouble(this.txtCYGCheckDistance.Text);
				parent.mesCylGear.measParams.TouchSpeed = Convert.ToDouble(this.txtCYGTouchSpeed.Text);
				parent.mesCylGear.measParams.MoveSpeed = Convert.ToDouble(this.txtCYGMoveSpeed.Text);
				parent.mesCylGear.measParams.ClearanceDistance = Convert.ToDouble(this.txtClearDist.Text);
				parent.mesCylGear.measParams.ClearanceHeight = Convert.ToDouble(this.txtClearHeight.Text);
				parent.mesCylGear.measParams.ChangeProbeHeight = Convert.ToDouble(this.txtClearHeight.Text);
				parent.mesCylGear.measParams.FlyMode = this.chkCYGFlyOn.Checked;
				parent.mesCylGear.measParams.FlyRad = Convert.ToDouble(this.txtFlyRad.Text);
				// Scan-type index 1 means analog scan; every other index, including -1 when
				// nothing is selected, means false.
				parent.mesCylGear.measParams.IsAnalogScan = (cboScanType.SelectedIndex == 1) ? true : false;
				parent.mesCylGear.measParams.ProbeFile = this.txtCYGPrbFile.Text;
				// The checkbox asks for multiple tips, so it is inverted to get the single-tip
				// flag.
				parent.mesCylGear.measParams.UserSingleOneTip = !this.chkCYGUseMultipleTips.Checked;
				parent.mesCylGear.measParams.AAngle = Convert.ToDouble(this.txtCYGAAngle.Text);
				parent.mesCylGear.measParams.UseDiffPrb4ProfNLead = this.chkUseAnotherPrbProfNLead.Checked;
				parent.mesCylGear.measParams.ProbeFile4ProfNLead = this.txtUseDiffPrf4ProfLead.Text;
				parent.mesCylGear.measParams.UseAnalogProbe = this.chkCYGAnalogProbe.Checked;
				parent.mesCylGear.measParams.ProbeHasWrist = this.chkCYGProbeHasWrist.Checked;
				parent.mesCylGear.measParams.MoveUpWhenRotatingtip = chkMoveUpRotateProbe.Checked;
				parent.mesCylGear.measParams.AlignmentFile = this.txtCYGAlnFile.Text;
				parent.mesCylGear.measParams.AlignFileName = this.txtCYGAlnFile.Text;
				parent.mesCylGear.measParams.PartProgramFile = this.txtCYGProgramFile.Text;
				parent.mesCylGear.measParams.CreateNewPartProgram = this.chkGenerate.Checked;
				parent.mesCylGear.measParams.AutoEvaluate = this.chkAutoEval.Checked;
				parent.mesCylGear.measParams.MeasureNow = this.chkMeasure.Checked;
				// Scan density, scan speed, execution mode and boundary values come from form
				// fields rather than text boxes.
				parent.mesCylGear.measFeatures.featProfile.ScanDensity = pointDensityProf;
				parent.mesCylGear.measFeatures.featProfile.ScanSpeed = scanSpeedProf;
				parent.mesCylGear.measFeatures.featHelix.ScanDensity = pointDensityHelix;
				parent.mesCylGear.measFeatures.featHelix.ScanSpeed = scanSpeedHelix;
				parent.mesCylGear.measParams.ExecuteMode = execMode;
				parent.mesCylGear.measParams.BoundaryRadius = boundaryRadius;
				parent.mesCylGear.measParams.CrossingNumber = crossingNumber;
				// Maps 0 through 4 to a boundary type; any other value leaves TypeOfBoundary as it
				// was.
				switch (boundaryType)
				{
					case 0:
						parent.mesCylGear.measParams.TypeOfBoundary = BoundaryType.Plane;
						break;
					case 1:
						parent.mesCylGear.measParams.TypeOfBoundary = BoundaryType.Sphere;
						break;
					case 2:
						parent.mesCylGear.measParams.TypeOfBoundary = BoundaryType.Cylinder;
						break;
					case 3:
						parent.mesCylGear.measParams.TypeOfBoundary = BoundaryType.Cone;
						break;
					case 4:
						parent.mesCylGear.measParams.TypeOfBoundary = BoundaryType.OldStype;
						break;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Enables OK from the validity flags kept in each text box's Tag. Each listed Tag must
		/// hold a bool, otherwise the cast throws.
		/// </summary>
		private void ValidateAll()
		{
			FormMain parent = (FormMain) this.MdiParent;
			if (this.chkGenerate.Checked)
			{
				btnOK.Enabled = (bool)this.txtCYGPrbFile.Tag && (bool)this.txtCYGProgramFile.Tag && (bool)this.txtCYGAlnFile.Tag && (bool)this.txtCYGPrehitDist.Tag && (bool)this.txtCYGRetractDist.Tag && (bool)this.txtClearDist.Tag && (bool)this.txtClearHeight.Tag && (bool)this.txtCYGMoveSpeed.Tag && (bool)this.txtCYGTouchSpeed.Tag;
			}
			else
			{
				// When no program is generated, only the program file path has to be valid.
				btnOK.Enabled = (bool)this.txtCYGProgramFile.Tag;
			}
			// OK stays enabled only if generating or measuring is selected; with both unchecked
			// there is nothing to do.
			bool b = chkGenerate.Checked | chkMeasure.Checked;
			btnOK.Enabled = (btnOK.Enabled & b);
		}

		/// <summary>
		/// Enables or disables the dialog's buttons, groups and option checkboxes together, and
		/// greys the title while they are disabled.
		/// </summary>
		private void EnableControls(bool enabled)
		{
			FormMain parent = (FormMain) this.MdiParent;
			this.btnOK.Enabled = enabled;
			this.btnClose.Enabled = enabled;
			this.btnApply.Enabled = enabled;
			this.grpCYGPartProgram.Enabled = enabled;
			this.grpCYGAlnFile.Enabled = enabled;
			this.grpCYGPrbFile.Enabled = enabled;
			this.grpCYGCMMOptions.Enabled = enabled;
			this.chkGenerate.Enabled = enabled;
			this.chkMeasure.Enabled = enabled;
			this.chkAutoEval.Enabled = enabled;
			// Overrides the line above, so auto-evaluate is enabled only when measuring is both
			// enabled and checked.
			this.chkAutoEval.Enabled = chkMeasure.Enabled && chkMeasure.Checked;
			if (enabled)
			{
				this.lblTitle.BackColor = parent.TitleColor;
				return;
			}
			this.lblTitle.BackColor = System.Drawing.Color.DarkGray;
		}
	}
}
