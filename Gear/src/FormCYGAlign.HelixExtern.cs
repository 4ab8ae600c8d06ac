/*
 * Appends to a PC-DMIS part program, through prtWrapper, a DCC alignment for an external helical
 * gear built from two corrected hits. Each hit is rotated back along the helix to the Z of the
 * measured pitch feature, then moved along the involute onto the pitch circle. The midpoint of the
 * two corrected points sets the rotation of the new alignment. The pitch-circle diameter in these
 * expressions comes from CalcPitchCircleDiameter, which reads the pitch feature's value according
 * to how the involute is defined. Unless Keyway is set, a second pair of hits goes through the
 * same corrections and the alignment is built again from them.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using RalraNor.Gear.CylinderGear.Lib;

namespace RalraNor.Gear
{
	public partial class FormCYGAlign : System.Windows.Forms.Form
	{
		#region Public Methods

		/// <summary>
		/// Inserts the command sequence in program order: DCC mode and clearance plane, an optional
		/// tip, the first corrected pair and alignment, then the optional second pass and a final
		/// clearance move. Out and WShft are only handed on to CreateFeatures. The method returns
		/// true on every path, including when CreateFeatures returns false and nothing after the
		/// tip command is inserted.
		/// </summary>
		public bool AddDCCFeaturesAndAlignHelixExtern(bool Out, bool WShft)
		{
			// The explicit cast throws if MdiParent is another form type, and a null parent fails
			// on the next line, so this form must be an MDI child of FormMain.
			FormMain frmMain	= (FormMain)this.MdiParent;
			CylGear		cylGear	= frmMain.cylinderGear;
			CYGBasicParam cygBasicParams = cylGear.BasicParams;
			CYGMeasParams cygMeasParams = frmMain.mesCylGear.measParams;

			double[] AxisVector = new double[3];
			string sTmp;
			PCDLRN.ENUM_FIELD_TYPES eField1 = PCDLRN.ENUM_FIELD_TYPES.E1A_MV_COMP1;
			PCDLRN.ENUM_FIELD_TYPES eField2 = PCDLRN.ENUM_FIELD_TYPES.E1A_MV_COMP2;
			PCDLRN.ENUM_FIELD_TYPES eField3 = PCDLRN.ENUM_FIELD_TYPES.E1A_MV_COMP3;
			PCDLRN.ENUM_FIELD_TYPES eField5 = PCDLRN.ENUM_FIELD_TYPES.E1A_MV_AIM1;
			PCDLRN.ENUM_FIELD_TYPES eField6 = PCDLRN.ENUM_FIELD_TYPES.E1A_MV_AIM2;
			PCDLRN.ENUM_FIELD_TYPES eField7 = PCDLRN.ENUM_FIELD_TYPES.E1A_MV_AIM3;

			PCDLRN.Command cmd = null;

			PCDLRN.Commands Commands = prtWrapper.partProgram.Commands;
			double	txrCircleHeight		= cygMeasParams.AlignClearanceHeight;

			// centerDist holds the diameter returned by CalcPitchCircleDiameter. The expressions
			// below halve it for the pitch radius and use it as the reference diameter when
			// scaling the helix angle.
			double centerDist = CalcPitchCircleDiameter();
			double aHelix1 = frmMain.mesCylGear.measFeatures.featPitch.MeasZCoord;
			double HelixAngel = cylGear.BasicParams.HelixAngle;
			// ZCoord is the Z of the pitch feature. Every corrected point is placed at this
			// height, and each hit is rotated along the helix by its Z distance from it.
			double ZCoord = frmMain.mesCylGear.measFeatures.featPitch.MeasZCoord;

			// Insert Probe Hole locations
			prtWrapper.SetInsertionAtEnd();
			prtWrapper.InsertManDCCMode(RalraNor.Gear.SpiralBevelGear.Lib.ManualDCCMode.DCC);

			prtWrapper.InsertClearPlane(0, "CLEARHEIGHT", 0, "CLEARHEIGHT", true, true);
			AxisVector[0]		= 0;
			AxisVector[1]		= 0;
			AxisVector[2]		= 1;
			// This first tip command always uses the fixed vector (0,0,1) and the measurement
			// parameters. The second pass instead takes its vector and flags from the form's
			// controls.
			if (cygMeasParams.AlignUseMultipleTips)
			{
				prtWrapper.InsertTipCommand(AxisVector, cygMeasParams.AlignProbeHasWrist, false);
				prtWrapper.InsertClearPlaneMove();
			}

			// Everything inserted from here depends on CreateFeatures returning true. The
			// expressions refer to INITPNT1 and INITPNT2, which must exist under those names
			// earlier in the part program.
			if (this.CreateFeatures(1, Out, WShft))
			{
				//TF_R (TFR0_CH)
				prtWrapper.InsertVariableCommand("TFR0_U", "SQRT(INITPNT1.X^2+INITPNT1.Y^2)");
				// TFR0_U and TFR0_V are the polar radius and angle of the first hit in the current
				// XY frame, the starting point of both corrections.
				prtWrapper.InsertVariableCommand("TFR0_V", "ATAN(INITPNT1.Y/INITPNT1.X)");

				// This is the helix angle at the hit's radius, scaled from the helix angle at the
				// pitch diameter by tan(b_r) = (2r/D)·tan(b). Example: helix 20°, D = 100, r = 45
				// gives 0.9 × 0.3640 = 0.3276, so H1_RAD ≈ 0.3165 rad. The angle is converted to
				// radians in C# and written with four decimals.
				sTmp = string.Format(CultureInfo.InvariantCulture, "ATAN(2*TFR0_U/{0:F4} * TAN({1:F4}))", centerDist, HelixAngel * DEG2RAD);
				prtWrapper.InsertVariableCommand("H1_RAD", sTmp);
				// This angular shift carries the hit along the helix from its own Z to ZCoord: the
				// axial offset times tan of the local helix angle gives an arc length, and
				// dividing by the radius gives an angle. With Z − ZCoord = 5, tan(H1_RAD) = 0.3276
				// and r = 45, ANG_1 ≈ 0.0364 rad.
				sTmp = string.Format(CultureInfo.InvariantCulture, "(INITPNT1.Z - {0:F4}) * TAN(H1_RAD)/TFR0_U", ZCoord);
				prtWrapper.InsertVariableCommand("ANG_1", sTmp);
				// NEWV is reassigned several times in this method. Each generic feature reads the
				// value set just before it, so these variable commands must stay directly ahead of
				// the feature they feed.
				prtWrapper.InsertVariableCommand("NEWV", "TFR0_V - ANG_1");

				sTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}", ZCoord);
				// TFR0_CH keeps the hit's radius but takes the rotated angle NEWV and the fixed
				// height ZCoord, placing the hit in the pitch feature's plane. The same
				// expressions go into both the COMP and AIM coordinate fields.
				cmd = prtWrapper.InsertGenericFeat("TFR0_CH");
				cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.E1A_MISSING, 0);
				cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.E1A_uVALUE, 0);
				cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.EXTRA_PARM2, 0);
				cmd.SetExpression("TFR0_U*COS(NEWV)", eField1, 0);
				cmd.SetExpression("TFR0_U*COS(NEWV)", eField5, 0);
				cmd.SetExpression("TFR0_U*SIN(NEWV)", eField2, 0);
				cmd.SetExpression("TFR0_U*SIN(NEWV)", eField6, 0);
				cmd.PutText(sTmp, eField3, 0);
				cmd.PutText(sTmp, eField7, 0);
				// The vector fields are copied from the hit's TI, TJ and TK, so the correction
				// changes the position but leaves the direction as measured.
				cmd.SetExpression("INITPNT1.TI", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV1, 0);
				cmd.SetExpression("INITPNT1.TI", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA1, 0);
				cmd.SetExpression("INITPNT1.TJ", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV2, 0);
				cmd.SetExpression("INITPNT1.TJ", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA2, 0);
				cmd.SetExpression("INITPNT1.TK", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV3, 0);
				cmd.SetExpression("INITPNT1.TK", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA3, 0);

				// INVPHI is the involute function tan(a) − a of the transverse pressure angle. It
				// is computed in C# and written as a literal with four decimals; for 20°, 0.36397
				// − 0.34907 gives 0.0149.
				sTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}", Math.Tan(cygBasicParams.TransvPressureAngle * DEG2RAD) - (cygBasicParams.TransvPressureAngle * DEG2RAD));
				prtWrapper.InsertVariableCommand("INVPHI", sTmp);
				prtWrapper.InsertVariableCommand("TFR0_CH_U", "SQRT(TFR0_CH.X^2+TFR0_CH.Y^2)");
				prtWrapper.InsertVariableCommand("TFR0_CH_V", "ATAN(TFR0_CH.Y/TFR0_CH.X)");
				// PHIR is the pressure angle at the radius of TFR0_CH, from cos(a_r) = base
				// diameter / (2r). If that radius is below half the base-circle diameter, the
				// ratio exceeds 1 and ACOS has no real result.
				sTmp = string.Format(CultureInfo.InvariantCulture, "ACOS({0:F4}/(2*TFR0_CH_U))", cygBasicParams.BaseCircleDiam);
				prtWrapper.InsertVariableCommand("PHIR", sTmp);
				// DANGR is the involute angle at the measured radius minus the involute angle at
				// the transverse pressure angle. It is the angular distance along the flank
				// between the hit's radius and the pitch circle.
				prtWrapper.InsertVariableCommand("DANGR", "TAN(PHIR) - PHIR - INVPHI");
				// This point subtracts DANGR while the second point adds DANGL, turning the two in
				// opposite directions. INITPNT1 and INITPNT2 are therefore expected on flanks
				// whose involutes unwind in opposite senses.
				prtWrapper.InsertVariableCommand("NEWV", "TFR0_CH_V - DANGR");

				// TF_R sits on the pitch circle (radius centerDist/2) at angle NEWV and height
				// ZCoord. Both corrected points thus share one radius and one height and differ
				// only in angle.
				cmd = prtWrapper.InsertGenericFeat("TF_R");
				cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.E1A_MISSING, 0);
				cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.E1A_uVALUE, 0);
				cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.EXTRA_PARM2, 0);

				sTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}/2*COS(NEWV)", centerDist);
				cmd.SetExpression(sTmp, eField1, 0);
				cmd.SetExpression(sTmp, eField5, 0);
				sTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}/2*SIN(NEWV)", centerDist);
				cmd.SetExpression(sTmp, eField2, 0);
				cmd.SetExpression(sTmp, eField6, 0);
				sTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}", ZCoord);
				cmd.PutText(sTmp, PCDLRN.ENUM_FIELD_TYPES.E1A_MV_COMP3, 0);
				cmd.PutText(sTmp, PCDLRN.ENUM_FIELD_TYPES.E1A_MV_AIM3, 0);
				cmd.SetExpression("INITPNT1.TI", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV1, 0);
				cmd.SetExpression("INITPNT1.TI", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA1, 0);
				cmd.SetExpression("INITPNT1.TJ", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV2, 0);
				cmd.SetExpression("INITPNT1.TJ", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA2, 0);
				cmd.SetExpression("INITPNT1.TK", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV3, 0);
				cmd.SetExpression("INITPNT1.TK", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA3, 0);

				// TF_L (TFL0_CH)
				prtWrapper.InsertVariableCommand("TFL0_U", "SQRT(INITPNT2.X^2+INITPNT2.Y^2)");
				// The second hit goes through the same two corrections under TFL0 names. H1_RAD,
				// ANG_1, NEWV and INVPHI are shared names and are overwritten here, so the TF_R
				// block must come first.
				prtWrapper.InsertVariableCommand("TFL0_V", "ATAN(INITPNT2.Y/INITPNT2.X)");

				sTmp = string.Format(CultureInfo.InvariantCulture, "ATAN(2*TFL0_U/{0:F4} * TAN({1:F4}))", centerDist, HelixAngel * DEG2RAD);
				prtWrapper.InsertVariableCommand("H1_RAD", sTmp);
				sTmp = string.Format(CultureInfo.InvariantCulture, "(INITPNT2.Z - {0:F4}) * TAN(H1_RAD)/TFL0_U", ZCoord);
				prtWrapper.InsertVariableCommand("ANG_1", sTmp);
				prtWrapper.InsertVariableCommand("NEWV", "TFL0_V - ANG_1");

				sTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}", ZCoord);
				cmd = prtWrapper.InsertGenericFeat("TFL0_CH");
				cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.E1A_MISSING, 0);
				cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.E1A_uVALUE, 0);
				cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.EXTRA_PARM2, 0);
				cmd.SetExpression("TFL0_U*COS(NEWV)", eField1, 0);
				cmd.SetExpression("TFL0_U*COS(NEWV)", eField5, 0);
				cmd.SetExpression("TFL0_U*SIN(NEWV)", eField2, 0);
				cmd.SetExpression("TFL0_U*SIN(NEWV)", eField6, 0);
				cmd.PutText(sTmp, eField3, 0);
				cmd.PutText(sTmp, eField7, 0);
				cmd.SetExpression("INITPNT2.TI", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV1, 0);
				cmd.SetExpression("INITPNT2.TI", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA1, 0);
				cmd.SetExpression("INITPNT2.TJ", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV2, 0);
				cmd.SetExpression("INITPNT2.TJ", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA2, 0);
				cmd.SetExpression("INITPNT2.TK", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV3, 0);
				cmd.SetExpression("INITPNT2.TK", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA3, 0);

				sTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}", Math.Tan(cygBasicParams.TransvPressureAngle * DEG2RAD) - (cygBasicParams.TransvPressureAngle * DEG2RAD));
				prtWrapper.InsertVariableCommand("INVPHI", sTmp);
				prtWrapper.InsertVariableCommand("TFL0_CH_U", "SQRT(TFL0_CH.X^2+TFL0_CH.Y^2)");
				prtWrapper.InsertVariableCommand("TFL0_CH_V", "ATAN(TFL0_CH.Y/TFL0_CH.X)");
				sTmp = string.Format(CultureInfo.InvariantCulture, "ACOS({0:F4}/(2*TFL0_CH_U))", cygBasicParams.BaseCircleDiam);
				prtWrapper.InsertVariableCommand("PHIL", sTmp);
				prtWrapper.InsertVariableCommand("DANGL", "TAN(PHIL) - PHIL - INVPHI");
				prtWrapper.InsertVariableCommand("NEWV", "TFL0_CH_V + DANGL");

				cmd = prtWrapper.InsertGenericFeat("TF_L");
				cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.E1A_MISSING, 0);
				cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.E1A_uVALUE, 0);
				cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.EXTRA_PARM2, 0);

				sTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}/2*COS(NEWV)", centerDist);
				cmd.SetExpression(sTmp, eField1, 0);
				cmd.SetExpression(sTmp, eField5, 0);
				sTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}/2*SIN(NEWV)", centerDist);
				cmd.SetExpression(sTmp, eField2, 0);
				cmd.SetExpression(sTmp, eField6, 0);
				sTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}", ZCoord);
				cmd.PutText(sTmp, PCDLRN.ENUM_FIELD_TYPES.E1A_MV_COMP3, 0);
				cmd.PutText(sTmp, PCDLRN.ENUM_FIELD_TYPES.E1A_MV_AIM3, 0);
				cmd.SetExpression("INITPNT2.TI", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV1, 0);
				cmd.SetExpression("INITPNT2.TI", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA1, 0);
				cmd.SetExpression("INITPNT2.TJ", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV2, 0);
				cmd.SetExpression("INITPNT2.TJ", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA2, 0);
				cmd.SetExpression("INITPNT2.TK", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV3, 0);
				cmd.SetExpression("INITPNT2.TK", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA3, 0);

				// Both corrected points lie on the pitch circle at ZCoord, so their midpoint lies
				// on the bisector of their angles about the current origin. The rotate step below
				// aligns to that bisector.
				prtWrapper.InsertConstMidPnt("DCCMIDP", "TF_R", "TF_L");

				prtWrapper.SetInsertionAtEnd();
				// The level, rotate and translate steps must stay between this start and
				// InsertEndAlign.
				prtWrapper.InsertStartAlign("DCCALIGN", string.Empty);

				// Create Align to Features
				prtWrapper.InsertLevelAlign("DCCPLN", PCDLRN.ENUM_AXIS_TYPE.X_AXIS);
				// The rotation is taken toward the corrected midpoint rather than either raw hit,
				// so the helix and involute corrections decide the angular orientation.
				prtWrapper.InsertRotateCircleAlign("DCCCIR", "DCCMIDP", PCDLRN.ENUM_AXIS_TYPE.Y_AXIS, PCDLRN.ENUM_AXIS_TYPE.X_AXIS);
				// The origin takes X from DCCPLN and Y and Z from DCCCIR. Both features must
				// already exist, since level, rotate and translate all refer to them.
				prtWrapper.InsertTransAlign("DCCPLN", PCDLRN.ENUM_AXIS_TYPE.X_AXIS);
				prtWrapper.InsertTransAlign("DCCCIR", PCDLRN.ENUM_AXIS_TYPE.Y_AXIS);
				prtWrapper.InsertTransAlign("DCCCIR", PCDLRN.ENUM_AXIS_TYPE.Z_AXIS);
				prtWrapper.InsertEndAlign();

				// Insert Gear Features
				prtWrapper.SetInsertionAtEnd();
				// The second pass runs only when Keyway is false. With Keyway set, the program
				// ends after the first alignment with a clearance move.
				if (!Keyway)
				{
					// This tip selection reads the form's checkboxes and GetProbeVector rather
					// than the measurement parameters used before the first pass, so the two
					// settings can differ.
					if (this.chkUseMultipleTips.Checked)
					{
						this.GetProbeVector(ref AxisVector);
						prtWrapper.InsertTipCommand(AxisVector, this.chkProbeHasWrist.Checked, false);
					}

					// Point 1
					CreateAlignPnts("DCCPNT", false);
					//TF_R (TFR0_CH)
					prtWrapper.InsertVariableCommand("TFR0_U", "SQRT(DCCPNT1.X^2+DCCPNT1.Y^2)");
					// This block repeats the first pass with DCCPNT1 and DCCPNT2 from
					// CreateAlignPnts in place of INITPNT1 and INITPNT2. Because it is inserted
					// after DCCALIGN, these hits are read in the frame that alignment sets up.
					prtWrapper.InsertVariableCommand("TFR0_V", "ATAN(DCCPNT1.Y/DCCPNT1.X)");

					sTmp = string.Format(CultureInfo.InvariantCulture, "ATAN(2*TFR0_U/{0:F4} * TAN({1:F4}))", centerDist, HelixAngel * DEG2RAD);
					prtWrapper.InsertVariableCommand("H1_RAD", sTmp);
					sTmp = string.Format(CultureInfo.InvariantCulture, "(DCCPNT1.Z - {0:F4}) * TAN(H1_RAD)/TFR0_U", ZCoord);
					prtWrapper.InsertVariableCommand("ANG_1", sTmp);
					prtWrapper.InsertVariableCommand("NEWV", "TFR0_V - ANG_1");

					sTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}", ZCoord);
					cmd = prtWrapper.InsertGenericFeat("TFR0_CH");
					cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.E1A_MISSING, 0);
					cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.E1A_uVALUE, 0);
					cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.EXTRA_PARM2, 0);
					cmd.SetExpression("TFR0_U*COS(NEWV)", eField1, 0);
					cmd.SetExpression("TFR0_U*COS(NEWV)", eField5, 0);
					cmd.SetExpression("TFR0_U*SIN(NEWV)", eField2, 0);
					cmd.SetExpression("TFR0_U*SIN(NEWV)", eField6, 0);
					cmd.PutText(sTmp, eField3, 0);
					cmd.PutText(sTmp, eField7, 0);
					cmd.SetExpression("DCCPNT1.TI", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV1, 0);
					cmd.SetExpression("DCCPNT1.TI", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA1, 0);
					cmd.SetExpression("DCCPNT1.TJ", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV2, 0);
					cmd.SetExpression("DCCPNT1.TJ", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA2, 0);
					cmd.SetExpression("DCCPNT1.TK", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV3, 0);
					cmd.SetExpression("DCCPNT1.TK", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA3, 0);

					sTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}", Math.Tan(cygBasicParams.TransvPressureAngle * DEG2RAD) - (cygBasicParams.TransvPressureAngle * DEG2RAD));
					prtWrapper.InsertVariableCommand("INVPHI", sTmp);
					prtWrapper.InsertVariableCommand("TFR0_CH_U", "SQRT(TFR0_CH.X^2+TFR0_CH.Y^2)");
					prtWrapper.InsertVariableCommand("TFR0_CH_V", "ATAN(TFR0_CH.Y/TFR0_CH.X)");
					sTmp = string.Format(CultureInfo.InvariantCulture, "ACOS({0:F4}/(2*TFR0_CH_U))", cygBasicParams.BaseCircleDiam);
					prtWrapper.InsertVariableCommand("PHIR", sTmp);
					prtWrapper.InsertVariableCommand("DANGR", "TAN(PHIR) - PHIR - INVPHI");
					prtWrapper.InsertVariableCommand("NEWV", "TFR0_CH_V - DANGR");

					cmd = prtWrapper.InsertGenericFeat("TF_R");
					cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.E1A_MISSING, 0);
					cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.E1A_uVALUE, 0);
					cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.EXTRA_PARM2, 0);

					sTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}/2*COS(NEWV)", centerDist);
					cmd.SetExpression(sTmp, eField1, 0);
					cmd.SetExpression(sTmp, eField5, 0);
					sTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}/2*SIN(NEWV)", centerDist);
					cmd.SetExpression(sTmp, eField2, 0);
					cmd.SetExpression(sTmp, eField6, 0);
					sTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}", ZCoord);
					cmd.PutText(sTmp, PCDLRN.ENUM_FIELD_TYPES.E1A_MV_COMP3, 0);
					cmd.PutText(sTmp, PCDLRN.ENUM_FIELD_TYPES.E1A_MV_AIM3, 0);
					cmd.SetExpression("DCCPNT1.TI", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV1, 0);
					cmd.SetExpression("DCCPNT1.TI", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA1, 0);
					cmd.SetExpression("DCCPNT1.TJ", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV2, 0);
					cmd.SetExpression("DCCPNT1.TJ", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA2, 0);
					cmd.SetExpression("DCCPNT1.TK", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV3, 0);
					cmd.SetExpression("DCCPNT1.TK", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA3, 0);                

					// Point 2
					prtWrapper.InsertVariableCommand("TFL0_U", "SQRT(DCCPNT2.X^2+DCCPNT2.Y^2)");
					prtWrapper.InsertVariableCommand("TFL0_V", "ATAN(DCCPNT2.Y/DCCPNT2.X)");

					sTmp = string.Format(CultureInfo.InvariantCulture, "ATAN(2*TFL0_U/{0:F4} * TAN({1:F4}))", centerDist, HelixAngel * DEG2RAD);
					prtWrapper.InsertVariableCommand("H1_RAD", sTmp);
					sTmp = string.Format(CultureInfo.InvariantCulture, "(DCCPNT2.Z - {0:F4}) * TAN(H1_RAD)/TFL0_U", ZCoord);
					prtWrapper.InsertVariableCommand("ANG_1", sTmp);
					prtWrapper.InsertVariableCommand("NEWV", "TFL0_V - ANG_1");

					sTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}", ZCoord);
					cmd = prtWrapper.InsertGenericFeat("TFL0_CH");
					cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.E1A_MISSING, 0);
					cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.E1A_uVALUE, 0);
					cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.EXTRA_PARM2, 0);
					cmd.SetExpression("TFL0_U*COS(NEWV)", eField1, 0);
					cmd.SetExpression("TFL0_U*COS(NEWV)", eField5, 0);
					cmd.SetExpression("TFL0_U*SIN(NEWV)", eField2, 0);
					cmd.SetExpression("TFL0_U*SIN(NEWV)", eField6, 0);
					cmd.PutText(sTmp, eField3, 0);
					cmd.PutText(sTmp, eField7, 0);
					cmd.SetExpression("DCCPNT2.TI", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV1, 0);
					cmd.SetExpression("DCCPNT2.TI", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA1, 0);
					cmd.SetExpression("DCCPNT2.TJ", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV2, 0);
					cmd.SetExpression("DCCPNT2.TJ", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA2, 0);
					cmd.SetExpression("DCCPNT2.TK", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV3, 0);
					cmd.SetExpression("DCCPNT2.TK", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA3, 0);

					sTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}", Math.Tan(cygBasicParams.TransvPressureAngle * DEG2RAD) - (cygBasicParams.TransvPressureAngle * DEG2RAD));
					prtWrapper.InsertVariableCommand("INVPHI", sTmp);
					prtWrapper.InsertVariableCommand("TFL0_CH_U", "SQRT(TFL0_CH.X^2+TFL0_CH.Y^2)");
					prtWrapper.InsertVariableCommand("TFL0_CH_V", "ATAN(TFL0_CH.Y/TFL0_CH.X)");
					sTmp = string.Format(CultureInfo.InvariantCulture, "ACOS({0:F4}/(2*TFL0_CH_U))", cygBasicParams.BaseCircleDiam);
					prtWrapper.InsertVariableCommand("PHIL", sTmp);
					prtWrapper.InsertVariableCommand("DANGL", "TAN(PHIL) - PHIL - INVPHI");
					prtWrapper.InsertVariableCommand("NEWV", "TFL0_CH_V + DANGL");

					cmd = prtWrapper.InsertGenericFeat("TF_L");
					cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.E1A_MISSING, 0);
					cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.E1A_uVALUE, 0);
					cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.EXTRA_PARM2, 0);

					sTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}/2*COS(NEWV)", centerDist);
					cmd.SetExpression(sTmp, eField1, 0);
					cmd.SetExpression(sTmp, eField5, 0);
					sTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}/2*SIN(NEWV)", centerDist);
					cmd.SetExpression(sTmp, eField2, 0);
					cmd.SetExpression(sTmp, eField6, 0);
					sTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}", ZCoord);
					cmd.PutText(sTmp, PCDLRN.ENUM_FIELD_TYPES.E1A_MV_COMP3, 0);
					cmd.PutText(sTmp, PCDLRN.ENUM_FIELD_TYPES.E1A_MV_AIM3, 0);
					cmd.SetExpression("DCCPNT2.TI", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV1, 0);
					cmd.SetExpression("DCCPNT2.TI", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA1, 0);
					cmd.SetExpression("DCCPNT2.TJ", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV2, 0);
					cmd.SetExpression("DCCPNT2.TJ", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA2, 0);
					cmd.SetExpression("DCCPNT2.TK", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UV3, 0);
					cmd.SetExpression("DCCPNT2.TK", PCDLRN.ENUM_FIELD_TYPES.E1A_MV_UA3, 0);

					// This midpoint is built from the corrected TF_R and TF_L features, not from
					// the raw DCCPNT hits.
					prtWrapper.InsertConstMidPnt("DCCMIDP2", "TF_R", "TF_L");

					// The second alignment reuses the name DCCALIGN and the features DCCPLN and
					// DCCCIR. Only the rotation target changes, to DCCMIDP2.
					prtWrapper.InsertStartAlign("DCCALIGN", string.Empty);
					// Create Align to Features
					prtWrapper.InsertLevelAlign("DCCPLN", PCDLRN.ENUM_AXIS_TYPE.X_AXIS);
					prtWrapper.InsertRotateCircleAlign("DCCCIR", "DCCMIDP2", PCDLRN.ENUM_AXIS_TYPE.Y_AXIS, PCDLRN.ENUM_AXIS_TYPE.X_AXIS);
					prtWrapper.InsertTransAlign("DCCPLN", PCDLRN.ENUM_AXIS_TYPE.X_AXIS);
					prtWrapper.InsertTransAlign("DCCCIR", PCDLRN.ENUM_AXIS_TYPE.Y_AXIS);
					prtWrapper.InsertTransAlign("DCCCIR", PCDLRN.ENUM_AXIS_TYPE.Z_AXIS);
					prtWrapper.InsertEndAlign();
				}
				// This move is inserted whether or not the second pass ran, so the probe returns
				// to the clearance plane in both cases.
				prtWrapper.InsertClearPlaneMove();
			}

			return true;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Returns the pitch-circle diameter from the pitch feature's MeasDiameter, read according
		/// to InvoluteDefineType. The value is used directly for Diameter and converted with the
		/// base-circle diameter for RollLength and RollAngle.
		/// </summary>
		private double CalcPitchCircleDiameter()
		{
			FormMain frmMain			= (FormMain)this.MdiParent;
			CYGMeasure		mesCylGear	= frmMain.mesCylGear;
			CYGBasicParam basicParams	= frmMain.cylinderGear.BasicParams;
			// This starting value is also the result for any InvoluteDefineType other than the
			// three checked below.
			double pitchSpan			= frmMain.mesCylGear.measFeatures.featPitch.MeasDiameter;

			if (basicParams.InvoluteDefineType == InvoluteInputType.Diameter)
			{
				pitchSpan = mesCylGear.measFeatures.featPitch.MeasDiameter;
			}
			else if (basicParams.InvoluteDefineType == InvoluteInputType.RollLength)
			{
				// For this type and the next, MeasDiameter is passed to GearMath as the roll
				// length or roll angle, and GearMath returns a diameter using the base-circle
				// diameter.
				pitchSpan = GearMath.ConvertFromRollLengthToDiam(mesCylGear.measFeatures.featPitch.MeasDiameter, basicParams.BaseCircleDiam);
			}
			else if (basicParams.InvoluteDefineType == InvoluteInputType.RollAngle)
			{
				pitchSpan = GearMath.ConvertFromRollAngleToDiam(mesCylGear.measFeatures.featPitch.MeasDiameter, basicParams.BaseCircleDiam);
			}
			return pitchSpan;
		}
		#endregion
	}
}
