/*
 * Inserts into the open part program the commands for a DCC alignment of a helical cylindrical
 * gear. It first sets DCC mode and a clearance plane, picks a probe tip, and lets
 * CreateWCylFeatures add its features. It then writes part-program variables and generic points
 * that carry two points along the helix to the pitch-plane Z and along the involute onto the pitch
 * circle. The midpoint of the two corrected points sets the rotation of an alignment that is
 * levelled and centred on DCCCYL and zeroed in X at DCCZPNT. Unless Keyway is set, the chain is
 * repeated with DCCPNT1 and DCCPNT2 to rebuild DCCALIGN. Every step goes through prtWrapper in
 * program order, and later commands find earlier ones by name, so the order of insertion cannot be
 * changed freely.
 */
#region

using System;
using System.Globalization;
using System.Windows.Forms;
using PCDLRN;
using RalraNor.Gear.CylinderGear.Lib;
// ReSharper disable InconsistentNaming

#endregion

namespace RalraNor.Gear
{

	public partial class FormCYGAlign : Form
		{
			/// <summary>
			/// Builds the alignment block and returns true on every path, including when
			/// CreateWCylFeatures returns false; in that case only the mode, clearance-plane, tip
			/// and clearance-move commands are inserted. Out chooses the probe vector and, like
			/// WShft, is passed on to CreateWCylFeatures.
			/// </summary>
			public bool AddDCCFeaturesAndAlignHelixCylExtern(bool Out, bool WShft)
			{
				// The MDI parent must be a FormMain, or this cast throws InvalidCastException
				// before anything is inserted; the gear data and measurement settings are read
				// from that form.
				var f = (FormMain)MdiParent;
				CylGear d = f.cylinderGear;
				CYGBasicParam b = d.BasicParams;
				CYGMeasure m = f.mesCylGear;
				CYGMeasParams p = m.measParams;
				// PD is formatted into the helix and pitch-circle expressions below, so every
				// generated point is built from this one value.
				double PD = CalcPitchCircleDiameter();
				Commands cmds = prtWrapper.partProgram.Commands;
				Command cmd = null;
				var probeVector = new double[3];

				// Insertion is moved to the end before the mode and clearance-plane commands, so
				// the whole block is appended after any existing program content.
				prtWrapper.SetInsertionAtEnd();
				prtWrapper.InsertManDCCMode(SpiralBevelGear.Lib.ManualDCCMode.DCC);
				prtWrapper.InsertClearPlane(0, "CLEARHEIGHT", 0, "CLEARHEIGHT", true, true);

				// When Out is set and multiple tips are enabled, an A angle above 0.01 tilts the
				// vector in the XZ plane: for 30 degrees it becomes (cos 60°, 0, sin 60°) = (0.5,
				// 0, 0.866). Smaller angles give (1, 0, 0). Every other case uses (0, 0, 1).
				if (Out)
				{
					if (m.measParams.AlignUseMultipleTipsDccCyl)
					{
						double angle = m.measParams.AlignAAngleDccCyl;
						if (angle > 0.01)
						{
							probeVector[0] = Math.Cos((90.0 - angle) * DEG2RAD);
							probeVector[1] = 0.0;
							probeVector[2] = Math.Sin((90.0 - angle) * DEG2RAD);
							GearMath.Normalize(ref probeVector);
						}
						else
						{
							probeVector[0] = 1.0;
							probeVector[1] = 0.0;
							probeVector[2] = 0.0;
							GearMath.Normalize(ref probeVector);
						}
					}
					else
					{
						probeVector[0] = 0.0;
						probeVector[1] = 0.0;
						probeVector[2] = 1.0;
					}
				}
				else
				{
					probeVector[0] = 0.0;
					probeVector[1] = 0.0;
					probeVector[2] = 1.0;
				}

				// This vector is kept in probeVector and reused by both safe-position moves below,
				// unless GetProbeVector overwrites it in the Keyway-free branch.
				prtWrapper.InsertTipCommand(probeVector, m.measParams.AlignProbeHasWrist, false);
				prtWrapper.InsertClearPlaneMove();
				// The variable expressions below read INITPNT1, INITPNT2, DCCCYL and DCCZPNT by
				// name, but this method inserts none of them.
				if (CreateWCylFeatures(1.0, Out, WShft))
				{
					// TFR0_U and TFR0_V are the polar radius and angle of INITPNT1 in the XY
					// plane. They are the inputs to the helix correction.
					prtWrapper.InsertVariableCommand("TFR0_U", "SQRT(INITPNT1.X^2+INITPNT1.Y^2)");
					prtWrapper.InsertVariableCommand("TFR0_V", "ATAN(INITPNT1.Y/INITPNT1.X)");
					// Converts the helix angle from the pitch radius PD/2 to the point's own
					// radius, tan β_r = tan β · 2r/PD; the angle is formatted in radians. With PD
					// = 100 and r = 50 this gives back β itself.
					string s = String.Format(CultureInfo.InvariantCulture, "ATAN(2*TFR0_U/{0:F4} * TAN({1:F4}))", PD, b.HelixAngle * DEG2RAD);
					prtWrapper.InsertVariableCommand("H1_RAD", s);
					// ANG_1 is the rotation that follows the helix from the point's Z to the
					// pitch-feature Z: with Z − Zp = 10, tan(H1_RAD) = 0.2679 and r = 50 it is 10
					// · 0.2679 / 50 = 0.0536.
					s = String.Format(CultureInfo.InvariantCulture, "(INITPNT1.Z - {0:F4}) * TAN(H1_RAD)/TFR0_U", m.measFeatures.featPitch.MeasZCoord);
					prtWrapper.InsertVariableCommand("ANG_1", s);
					// H1_RAD, ANG_1 and NEWV are assigned again for each point. Each generic
					// feature reads the values set immediately before it, so these lines must stay
					// in front of their feature.
					prtWrapper.InsertVariableCommand("NEWV", "TFR0_V - ANG_1");

					// TFR0_CH is the point moved along the helix: it keeps radius TFR0_U, turns to
					// angle NEWV, and sits at the pitch-feature Z.
					cmd = prtWrapper.InsertGenericFeat("TFR0_CH");
		
					cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldUVector, 0);
					cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldIJKVector, 0);
					cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldConstruct, 0);

					cmd.SetExpression("TFR0_U*COS(NEWV)", ENUM_FIELD_TYPES.FieldCentX, 0);
					cmd.SetExpression("TFR0_U*COS(NEWV)", ENUM_FIELD_TYPES.FieldUCompX, 0);
					cmd.SetExpression("TFR0_U*SIN(NEWV)", ENUM_FIELD_TYPES.FieldCentY, 0);
					cmd.SetExpression("TFR0_U*SIN(NEWV)", ENUM_FIELD_TYPES.FieldUCompY, 0);
					// Z is written as fixed text formatted to four decimals rather than as an
					// expression, so it is frozen at the MeasZCoord value held when the program is
					// generated.
					s = String.Format(CultureInfo.InvariantCulture, "{0:F4}", m.measFeatures.featPitch.MeasZCoord);
					cmd.PutText(s, ENUM_FIELD_TYPES.FieldCentZ, 0);
					cmd.PutText(s, ENUM_FIELD_TYPES.FieldUCompZ, 0);
					// Both vector fields copy INITPNT1's theoretical vector (TI, TJ, TK), so the
					// corrected point keeps the approach direction of the point it came from.
					cmd.SetExpression("INITPNT1.TI", ENUM_FIELD_TYPES.FieldICompX, 0);
					cmd.SetExpression("INITPNT1.TI", ENUM_FIELD_TYPES.FieldCompX, 0);
					cmd.SetExpression("INITPNT1.TJ", ENUM_FIELD_TYPES.FieldICompY, 0);
					cmd.SetExpression("INITPNT1.TJ", ENUM_FIELD_TYPES.FieldCompY, 0);
					cmd.SetExpression("INITPNT1.TK", ENUM_FIELD_TYPES.FieldICompZ, 0);
					cmd.SetExpression("INITPNT1.TK", ENUM_FIELD_TYPES.FieldCompZ, 0);
					// INVPHI is the involute function of the transverse pressure angle, tan α − α.
					// For 20° that is 0.3640 − 0.3491, stored as "0.0149" because of the F4
					// format.
					s = String.Format(CultureInfo.InvariantCulture, "{0:F4}", Math.Tan(b.TransvPressureAngle * DEG2RAD) - b.TransvPressureAngle * DEG2RAD);
					prtWrapper.InsertVariableCommand("INVPHI", s);
					prtWrapper.InsertVariableCommand("TFR0_CH_U", "SQRT(TFR0_CH.X^2+TFR0_CH.Y^2)");
					prtWrapper.InsertVariableCommand("TFR0_CH_V", "ATAN(TFR0_CH.Y/TFR0_CH.X)");
					// PHIR is the pressure angle at the radius of TFR0_CH, acos(db / 2r). If r is
					// smaller than db/2 the ACOS argument exceeds 1.
					s = String.Format(CultureInfo.InvariantCulture, "ACOS({0:F4}/(2*TFR0_CH_U))", b.BaseCircleDiam);
					prtWrapper.InsertVariableCommand("PHIR", s);
					// DANGR = inv(PHIR) − inv(α) is the angular shift along the involute to the
					// pitch circle. For PD = 100, α = 20° and db = 93.97, a point at r = 50 gives
					// PHIR = 20° and DANGR = 0.
					prtWrapper.InsertVariableCommand("DANGR", "TAN(PHIR) - PHIR - INVPHI");
					prtWrapper.InsertVariableCommand("NEWV", "TFR0_CH_V - DANGR");
					// TF_R is placed on the pitch circle (radius PD/2) at the involute-corrected
					// angle and at the pitch Z. It is one of the two inputs of the midpoint.
					cmd = prtWrapper.InsertGenericFeat("TF_R");
					cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldUVector, 0);
					cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldIJKVector, 0);
					cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldConstruct, 0);
					s = String.Format(CultureInfo.InvariantCulture, "{0:F4}/2*COS(NEWV)", PD);
					cmd.SetExpression(s, ENUM_FIELD_TYPES.FieldCentX, 0);
					cmd.SetExpression(s, ENUM_FIELD_TYPES.FieldUCompX, 0);
					s = String.Format(CultureInfo.InvariantCulture, "{0:F4}/2*SIN(NEWV)", PD);
					cmd.SetExpression(s, ENUM_FIELD_TYPES.FieldCentY, 0);
					cmd.SetExpression(s, ENUM_FIELD_TYPES.FieldUCompY, 0);
					s = String.Format(CultureInfo.InvariantCulture, "{0:F4}", m.measFeatures.featPitch.MeasZCoord);
					cmd.PutText(s, ENUM_FIELD_TYPES.FieldCentZ, 0);
					cmd.PutText(s, ENUM_FIELD_TYPES.FieldUCompZ, 0);
					cmd.SetExpression("INITPNT1.TI", ENUM_FIELD_TYPES.FieldICompX, 0);
					cmd.SetExpression("INITPNT1.TI", ENUM_FIELD_TYPES.FieldCompX, 0);
					cmd.SetExpression("INITPNT1.TJ", ENUM_FIELD_TYPES.FieldICompY, 0);
					cmd.SetExpression("INITPNT1.TJ", ENUM_FIELD_TYPES.FieldCompY, 0);
					cmd.SetExpression("INITPNT1.TK", ENUM_FIELD_TYPES.FieldICompZ, 0);
					cmd.SetExpression("INITPNT1.TK", ENUM_FIELD_TYPES.FieldCompZ, 0);

					// The same helix and involute chain is repeated for INITPNT2, whose results go
					// into TFL0_CH and TF_L.
					prtWrapper.InsertVariableCommand("TFL0_U", "SQRT(INITPNT2.X^2+INITPNT2.Y^2)");
					prtWrapper.InsertVariableCommand("TFL0_V", "ATAN(INITPNT2.Y/INITPNT2.X)");
					s = String.Format(CultureInfo.InvariantCulture, "ATAN(2*TFL0_U/{0:F4} * TAN({1:F4}))", PD, b.HelixAngle * DEG2RAD);
					prtWrapper.InsertVariableCommand("H1_RAD", s);
					s = String.Format(CultureInfo.InvariantCulture, "(INITPNT2.Z - {0:F4}) * TAN(H1_RAD)/TFL0_U", m.measFeatures.featPitch.MeasZCoord);
					prtWrapper.InsertVariableCommand("ANG_1", s);
					prtWrapper.InsertVariableCommand("NEWV", "TFL0_V - ANG_1");

					cmd = prtWrapper.InsertGenericFeat("TFL0_CH");
					cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldUVector, 0);
					cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldIJKVector, 0);
					cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldConstruct, 0);
					cmd.SetExpression("TFL0_U*COS(NEWV)", ENUM_FIELD_TYPES.FieldCentX, 0);
					cmd.SetExpression("TFL0_U*COS(NEWV)", ENUM_FIELD_TYPES.FieldUCompX, 0);
					cmd.SetExpression("TFL0_U*SIN(NEWV)", ENUM_FIELD_TYPES.FieldCentY, 0);
					cmd.SetExpression("TFL0_U*SIN(NEWV)", ENUM_FIELD_TYPES.FieldUCompY, 0);
					s = String.Format(CultureInfo.InvariantCulture, "{0:F4}", m.measFeatures.featPitch.MeasZCoord);
					cmd.PutText(s, ENUM_FIELD_TYPES.FieldCentZ, 0);
					cmd.PutText(s, ENUM_FIELD_TYPES.FieldUCompZ, 0);
					cmd.SetExpression("INITPNT2.TI", ENUM_FIELD_TYPES.FieldICompX, 0);
					cmd.SetExpression("INITPNT2.TI", ENUM_FIELD_TYPES.FieldCompX, 0);
					cmd.SetExpression("INITPNT2.TJ", ENUM_FIELD_TYPES.FieldICompY, 0);
					cmd.SetExpression("INITPNT2.TJ", ENUM_FIELD_TYPES.FieldCompY, 0);
					cmd.SetExpression("INITPNT2.TK", ENUM_FIELD_TYPES.FieldICompZ, 0);
					cmd.SetExpression("INITPNT2.TK", ENUM_FIELD_TYPES.FieldCompZ, 0);
					s = String.Format(CultureInfo.InvariantCulture, "{0:F4}", Math.Tan(b.TransvPressureAngle * DEG2RAD) - b.TransvPressureAngle * DEG2RAD);
					prtWrapper.InsertVariableCommand("INVPHI", s);
					prtWrapper.InsertVariableCommand("TFL0_CH_U", "SQRT(TFL0_CH.X^2+TFL0_CH.Y^2)");
					prtWrapper.InsertVariableCommand("TFL0_CH_V", "ATAN(TFL0_CH.Y/TFL0_CH.X)");
					s = String.Format(CultureInfo.InvariantCulture, "ACOS({0:F4}/(2*TFL0_CH_U))", b.BaseCircleDiam);
					prtWrapper.InsertVariableCommand("PHIL", s);
					prtWrapper.InsertVariableCommand("DANGL", "TAN(PHIL) - PHIL - INVPHI");
					// The involute shift is added here but subtracted for TF_R, because the two
					// points lie on surfaces that curve in opposite directions.
					prtWrapper.InsertVariableCommand("NEWV", "TFL0_CH_V + DANGL");
					cmd = prtWrapper.InsertGenericFeat("TF_L");
					cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldUVector, 0);
					cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldIJKVector, 0);
					cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldConstruct, 0);
					s = String.Format(CultureInfo.InvariantCulture, "{0:F4}/2*COS(NEWV)", PD);
					cmd.SetExpression(s, ENUM_FIELD_TYPES.FieldCentX, 0);
					cmd.SetExpression(s, ENUM_FIELD_TYPES.FieldUCompX, 0);
					s = String.Format(CultureInfo.InvariantCulture, "{0:F4}/2*SIN(NEWV)", PD);
					cmd.SetExpression(s, ENUM_FIELD_TYPES.FieldCentY, 0);
					cmd.SetExpression(s, ENUM_FIELD_TYPES.FieldUCompY, 0);
					s = String.Format(CultureInfo.InvariantCulture, "{0:F4}", m.measFeatures.featPitch.MeasZCoord);
					cmd.PutText(s, ENUM_FIELD_TYPES.FieldCentZ, 0);
					cmd.PutText(s, ENUM_FIELD_TYPES.FieldUCompZ, 0);
					cmd.SetExpression("INITPNT2.TI", ENUM_FIELD_TYPES.FieldICompX, 0);
					cmd.SetExpression("INITPNT2.TI", ENUM_FIELD_TYPES.FieldCompX, 0);
					cmd.SetExpression("INITPNT2.TJ", ENUM_FIELD_TYPES.FieldICompY, 0);
					cmd.SetExpression("INITPNT2.TJ", ENUM_FIELD_TYPES.FieldCompY, 0);
					cmd.SetExpression("INITPNT2.TK", ENUM_FIELD_TYPES.FieldICompZ, 0);
					cmd.SetExpression("INITPNT2.TK", ENUM_FIELD_TYPES.FieldCompZ, 0);

					// The midpoint of the two pitch-circle points lies between them on the angular
					// position used to fix rotation about the cylinder axis.
					prtWrapper.InsertConstMidPnt("DCCMIDP", "TF_R", "TF_L");
					prtWrapper.SetInsertionAtEnd();
					// Inside DCCALIGN the axis of DCCCYL sets the X axis. The Y axis is rotated
					// about X toward DCCMIDP through the circle-rotate call. The origin takes X
					// from DCCZPNT and Y and Z from DCCCYL.
					prtWrapper.InsertStartAlign("DCCALIGN", string.Empty);
					prtWrapper.InsertLevelAlign("DCCCYL", ENUM_AXIS_TYPE.X_AXIS);
					prtWrapper.InsertRotateCircleAlign("DCCCYL", "DCCMIDP", ENUM_AXIS_TYPE.Y_AXIS, ENUM_AXIS_TYPE.X_AXIS);
					prtWrapper.InsertTransAlign("DCCZPNT", ENUM_AXIS_TYPE.X_AXIS);
					prtWrapper.InsertTransAlign("DCCCYL", ENUM_AXIS_TYPE.Y_AXIS);
					prtWrapper.InsertTransAlign("DCCCYL", ENUM_AXIS_TYPE.Z_AXIS);
					prtWrapper.InsertEndAlign();
					prtWrapper.SetInsertionAtEnd();

					
					// The safe X position is the tip radius plus the clearance distance, for
					// example 110 / 2 + 20 = 75, so the probe moves clear of the tips.
					double step = p.AlignClearanceDist;
					double tipd = b.TipCircleDiam;
					double pos = (tipd / 2.0) + step;
					prtWrapper.InsertVariableCommand("SAFEPOSITION_X", String.Format(CultureInfo.InvariantCulture, "{0:F4}", pos));

					cmd = prtWrapper.InsertMovePoint(probeVector);
					cmd.SetExpression("SAFEPOSITION_X", ENUM_FIELD_TYPES.FieldCentX, 0);
					// Y and Z come from IPNT[2] and IPNT[3], and only X is driven to
					// SAFEPOSITION_X.
					cmd.SetExpression("IPNT[2]", ENUM_FIELD_TYPES.FieldCentY, 0);
					cmd.SetExpression("IPNT[3]", ENUM_FIELD_TYPES.FieldCentZ, 0);
					// Moving the Commands insertion point past this move makes the commands that
					// follow land after it.
					cmds.InsertionPointAfter(cmd);

					// When Keyway is false the alignment is refined: new points are measured under
					// the first alignment and the whole chain is run again on them.
					if (!Keyway)
					{
						// With multiple tips enabled, GetProbeVector replaces probeVector. The
						// final safe move then uses the new tip orientation as well.
						if (m.measParams.AlignUseMultipleTips)
						{
							GetProbeVector(ref probeVector);
							prtWrapper.InsertTipCommand(probeVector, m.measParams.AlignProbeHasWrist, false);
						}

						// CreateAlignPnts inserts the points named with the DCCPNT prefix; the
						// expressions below read DCCPNT1 and DCCPNT2.
						CreateAlignPnts("DCCPNT", false);
						// The helix and involute steps are the same as in the first pass, but with
						// DCCPNT1 in place of INITPNT1. TFR0_CH, TF_R and the helper variables are
						// inserted again under the same names.
						prtWrapper.InsertVariableCommand("TFR0_U", "SQRT(DCCPNT1.X^2+DCCPNT1.Y^2)");
						prtWrapper.InsertVariableCommand("TFR0_V", "ATAN(DCCPNT1.Y/DCCPNT1.X)");
						s = String.Format(CultureInfo.InvariantCulture, "ATAN(2*TFR0_U/{0:F4} * TAN({1:F4}))", PD, b.HelixAngle * DEG2RAD);
						prtWrapper.InsertVariableCommand("H1_RAD", s);
						s = String.Format(CultureInfo.InvariantCulture, "(DCCPNT1.Z - {0:F4}) * TAN(H1_RAD)/TFR0_U", m.measFeatures.featPitch.MeasZCoord);
						prtWrapper.InsertVariableCommand("ANG_1", s);
						prtWrapper.InsertVariableCommand("NEWV", "TFR0_V - ANG_1");

						cmd = prtWrapper.InsertGenericFeat("TFR0_CH");
						cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldUVector, 0);
						cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldIJKVector, 0);
						cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldConstruct, 0);

						cmd.SetExpression("TFR0_U*COS(NEWV)", ENUM_FIELD_TYPES.FieldCentX, 0);
						cmd.SetExpression("TFR0_U*COS(NEWV)", ENUM_FIELD_TYPES.FieldUCompX, 0);
						cmd.SetExpression("TFR0_U*SIN(NEWV)", ENUM_FIELD_TYPES.FieldCentY, 0);
						cmd.SetExpression("TFR0_U*SIN(NEWV)", ENUM_FIELD_TYPES.FieldUCompY, 0);
						s = String.Format(CultureInfo.InvariantCulture, "{0:F4}", m.measFeatures.featPitch.MeasZCoord);
						cmd.PutText(s, ENUM_FIELD_TYPES.FieldCentZ, 0);
						cmd.PutText(s, ENUM_FIELD_TYPES.FieldUCompZ, 0);
						cmd.SetExpression("DCCPNT1.TI", ENUM_FIELD_TYPES.FieldICompX, 0);
						cmd.SetExpression("DCCPNT1.TI", ENUM_FIELD_TYPES.FieldCompX, 0);
						cmd.SetExpression("DCCPNT1.TJ", ENUM_FIELD_TYPES.FieldICompY, 0);
						cmd.SetExpression("DCCPNT1.TJ", ENUM_FIELD_TYPES.FieldCompY, 0);
						cmd.SetExpression("DCCPNT1.TK", ENUM_FIELD_TYPES.FieldICompZ, 0);
						cmd.SetExpression("DCCPNT1.TK", ENUM_FIELD_TYPES.FieldCompZ, 0);
						s = String.Format(CultureInfo.InvariantCulture, "{0:F4}", Math.Tan(b.TransvPressureAngle * DEG2RAD) - b.TransvPressureAngle * DEG2RAD);
						prtWrapper.InsertVariableCommand("INVPHI", s);
						prtWrapper.InsertVariableCommand("TFR0_CH_U", "SQRT(TFR0_CH.X^2+TFR0_CH.Y^2)");
						prtWrapper.InsertVariableCommand("TFR0_CH_V", "ATAN(TFR0_CH.Y/TFR0_CH.X)");
						s = String.Format(CultureInfo.InvariantCulture, "ACOS({0:F4}/(2*TFR0_CH_U))", b.BaseCircleDiam);
						prtWrapper.InsertVariableCommand("PHIR", s);
						prtWrapper.InsertVariableCommand("DANGR", "TAN(PHIR) - PHIR - INVPHI");
						prtWrapper.InsertVariableCommand("NEWV", "TFR0_CH_V - DANGR");
						cmd = prtWrapper.InsertGenericFeat("TF_R");
						cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldUVector, 0);
						cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldIJKVector, 0);
						cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldConstruct, 0);
						s = String.Format(CultureInfo.InvariantCulture, "{0:F4}/2*COS(NEWV)", PD);
						cmd.SetExpression(s, ENUM_FIELD_TYPES.FieldCentX, 0);
						cmd.SetExpression(s, ENUM_FIELD_TYPES.FieldUCompX, 0);
						s = String.Format(CultureInfo.InvariantCulture, "{0:F4}/2*SIN(NEWV)", PD);
						cmd.SetExpression(s, ENUM_FIELD_TYPES.FieldCentY, 0);
						cmd.SetExpression(s, ENUM_FIELD_TYPES.FieldUCompY, 0);
						s = String.Format(CultureInfo.InvariantCulture, "{0:F4}", m.measFeatures.featPitch.MeasZCoord);
						cmd.PutText(s, ENUM_FIELD_TYPES.FieldCentZ, 0);
						cmd.PutText(s, ENUM_FIELD_TYPES.FieldUCompZ, 0);
						cmd.SetExpression("DCCPNT1.TI", ENUM_FIELD_TYPES.FieldICompX, 0);
						cmd.SetExpression("DCCPNT1.TI", ENUM_FIELD_TYPES.FieldCompX, 0);
						cmd.SetExpression("DCCPNT1.TJ", ENUM_FIELD_TYPES.FieldICompY, 0);
						cmd.SetExpression("DCCPNT1.TJ", ENUM_FIELD_TYPES.FieldCompY, 0);
						cmd.SetExpression("DCCPNT1.TK", ENUM_FIELD_TYPES.FieldICompZ, 0);
						cmd.SetExpression("DCCPNT1.TK", ENUM_FIELD_TYPES.FieldCompZ, 0);

						// The left-hand chain for DCCPNT2, ending in TF_L with the added involute
						// shift.
						prtWrapper.InsertVariableCommand("TFL0_U", "SQRT(DCCPNT2.X^2+DCCPNT2.Y^2)");
						prtWrapper.InsertVariableCommand("TFL0_V", "ATAN(DCCPNT2.Y/DCCPNT2.X)");
						s = String.Format(CultureInfo.InvariantCulture, "ATAN(2*TFL0_U/{0:F4} * TAN({1:F4}))", PD, b.HelixAngle * DEG2RAD);
						prtWrapper.InsertVariableCommand("H1_RAD", s);
						s = String.Format(CultureInfo.InvariantCulture, "(DCCPNT2.Z - {0:F4}) * TAN(H1_RAD)/TFL0_U", m.measFeatures.featPitch.MeasZCoord);
						prtWrapper.InsertVariableCommand("ANG_1", s);
						prtWrapper.InsertVariableCommand("NEWV", "TFL0_V - ANG_1");

						cmd = prtWrapper.InsertGenericFeat("TFL0_CH");
						cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldUVector, 0);
						cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldIJKVector, 0);
						cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldConstruct, 0);
						cmd.SetExpression("TFL0_U*COS(NEWV)", ENUM_FIELD_TYPES.FieldCentX, 0);
						cmd.SetExpression("TFL0_U*COS(NEWV)", ENUM_FIELD_TYPES.FieldUCompX, 0);
						cmd.SetExpression("TFL0_U*SIN(NEWV)", ENUM_FIELD_TYPES.FieldCentY, 0);
						cmd.SetExpression("TFL0_U*SIN(NEWV)", ENUM_FIELD_TYPES.FieldUCompY, 0);
						s = String.Format(CultureInfo.InvariantCulture, "{0:F4}", m.measFeatures.featPitch.MeasZCoord);
						cmd.PutText(s, ENUM_FIELD_TYPES.FieldCentZ, 0);
						cmd.PutText(s, ENUM_FIELD_TYPES.FieldUCompZ, 0);
						cmd.SetExpression("DCCPNT2.TI", ENUM_FIELD_TYPES.FieldICompX, 0);
						cmd.SetExpression("DCCPNT2.TI", ENUM_FIELD_TYPES.FieldCompX, 0);
						cmd.SetExpression("DCCPNT2.TJ", ENUM_FIELD_TYPES.FieldICompY, 0);
						cmd.SetExpression("DCCPNT2.TJ", ENUM_FIELD_TYPES.FieldCompY, 0);
						cmd.SetExpression("DCCPNT2.TK", ENUM_FIELD_TYPES.FieldICompZ, 0);
						cmd.SetExpression("DCCPNT2.TK", ENUM_FIELD_TYPES.FieldCompZ, 0);
						s = String.Format(CultureInfo.InvariantCulture, "{0:F4}", Math.Tan(b.TransvPressureAngle * DEG2RAD) - b.TransvPressureAngle * DEG2RAD);
						prtWrapper.InsertVariableCommand("INVPHI", s);
						prtWrapper.InsertVariableCommand("TFL0_CH_U", "SQRT(TFL0_CH.X^2+TFL0_CH.Y^2)");
						prtWrapper.InsertVariableCommand("TFL0_CH_V", "ATAN(TFL0_CH.Y/TFL0_CH.X)");
						s = String.Format(CultureInfo.InvariantCulture, "ACOS({0:F4}/(2*TFL0_CH_U))", b.BaseCircleDiam);
						prtWrapper.InsertVariableCommand("PHIL", s);
						prtWrapper.InsertVariableCommand("DANGL", "TAN(PHIL) - PHIL - INVPHI");
						prtWrapper.InsertVariableCommand("NEWV", "TFL0_CH_V + DANGL");
						cmd = prtWrapper.InsertGenericFeat("TF_L");
						cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldUVector, 0);
						cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldIJKVector, 0);
						cmd.SetToggleString(1, ENUM_FIELD_TYPES.FieldConstruct, 0);
						s = String.Format(CultureInfo.InvariantCulture, "{0:F4}/2*COS(NEWV)", PD);
						cmd.SetExpression(s, ENUM_FIELD_TYPES.FieldCentX, 0);
						cmd.SetExpression(s, ENUM_FIELD_TYPES.FieldUCompX, 0);
						s = String.Format(CultureInfo.InvariantCulture, "{0:F4}/2*SIN(NEWV)", PD);
						cmd.SetExpression(s, ENUM_FIELD_TYPES.FieldCentY, 0);
						cmd.SetExpression(s, ENUM_FIELD_TYPES.FieldUCompY, 0);
						s = String.Format(CultureInfo.InvariantCulture, "{0:F4}", m.measFeatures.featPitch.MeasZCoord);
						cmd.PutText(s, ENUM_FIELD_TYPES.FieldCentZ, 0);
						cmd.PutText(s, ENUM_FIELD_TYPES.FieldUCompZ, 0);
						cmd.SetExpression("DCCPNT2.TI", ENUM_FIELD_TYPES.FieldICompX, 0);
						cmd.SetExpression("DCCPNT2.TI", ENUM_FIELD_TYPES.FieldCompX, 0);
						cmd.SetExpression("DCCPNT2.TJ", ENUM_FIELD_TYPES.FieldICompY, 0);
						cmd.SetExpression("DCCPNT2.TJ", ENUM_FIELD_TYPES.FieldCompY, 0);
						cmd.SetExpression("DCCPNT2.TK", ENUM_FIELD_TYPES.FieldICompZ, 0);
						cmd.SetExpression("DCCPNT2.TK", ENUM_FIELD_TYPES.FieldCompZ, 0);

						// This midpoint is taken from the TF_R and TF_L points built just above,
						// not from the raw measured points DCCPNT1 and DCCPNT2.
						prtWrapper.InsertConstMidPnt("DCCMIDP2", "TF_R", "TF_L");
						// The second alignment has the same name, DCCALIGN, and the same
						// construction as the first, but uses the refined midpoint DCCMIDP2.
						prtWrapper.InsertStartAlign("DCCALIGN", string.Empty);
						prtWrapper.InsertLevelAlign("DCCCYL", ENUM_AXIS_TYPE.X_AXIS);
						prtWrapper.InsertRotateCircleAlign("DCCCYL", "DCCMIDP2", ENUM_AXIS_TYPE.Y_AXIS, ENUM_AXIS_TYPE.X_AXIS);
						prtWrapper.InsertTransAlign("DCCZPNT", ENUM_AXIS_TYPE.X_AXIS);
						prtWrapper.InsertTransAlign("DCCCYL", ENUM_AXIS_TYPE.Y_AXIS);
						prtWrapper.InsertTransAlign("DCCCYL", ENUM_AXIS_TYPE.Z_AXIS);
						prtWrapper.InsertEndAlign();
					}
			
					// Returns the probe to the safe X position with the current probeVector before
					// the final move to the clearance plane. This runs on both Keyway paths.
					cmd = prtWrapper.InsertMovePoint(probeVector);
					cmd.SetExpression("SAFEPOSITION_X", ENUM_FIELD_TYPES.FieldCentX, 0);
					cmd.SetExpression("IPNT[2]", ENUM_FIELD_TYPES.FieldCentY, 0);
					cmd.SetExpression("IPNT[3]", ENUM_FIELD_TYPES.FieldCentZ, 0);
					prtWrapper.InsertClearPlaneMove();
				}
				// No check of the inserted commands takes place, so true here only means the
				// method reached its end.
				return true;
			}

	}
}
