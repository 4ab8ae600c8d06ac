using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using RalraNor.Gear.CylinderGear.Lib;
using PCDLRN;
using Application = System.Windows.Forms.Application;

namespace RalraNor.Gear
{
	/// <summary>
	/// Alignment part program of a cylindrical gear: creation, execution, the manual and DCC
	/// alignment features and the clocking points that the Create*Align sequences insert.
	/// </summary>
	public partial class FormCYGAlign : System.Windows.Forms.Form
	{
		#region Part program

		/// <summary>PC-DMIS is started (or reused) by the main window.</summary>
		private bool LoadPcdmis()
		{
			return ((FormMain)this.MdiParent).LoadPcdmis();
		}

		/// <summary>
		/// Creates a new alignment part program under the given name (an existing file is
		/// replaced) and fills it with the alignment of the selected gear type: 0 external spur or
		/// helical gear, 1 internal gear, 2 and 3 gear with shaft. Returns true when it was built.
		/// </summary>
		private bool CreatePartProgram(string file)
		{
			FormMain pForm = (FormMain)this.MdiParent;
			ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			CYGBasicParam bParam = pForm.cylinderGear.BasicParams;

			string prgName = new FileInfo(file).FullName;
			if (!prgName.ToLower().EndsWith(".prg"))
			{
				prgName += ".prg";
			}
			if (File.Exists(prgName))
			{
				File.Delete(prgName);
			}

			pForm.lblMessage.Text = rm.GetString("CreatingAlignPartProgram");
			actPrtsProgram = pForm.pcdApplication.PartPrograms;
			try
			{
				actPrtProgram = actPrtsProgram.Add(prgName, bParam.Unit == CYGearUnit.mm ? UNITTYPE.MM : UNITTYPE.INCH,
					"CMM1", txtProbeFile.Text.Trim());
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			prtWrapper = new PartProgramWrapper(actPrtProgram, true);

			if (!pForm.OperModeOn)
			{
				prtWrapper.frmMsg.lblMessage.Text = rm.GetString("CreatingAlignPartProgram");
				prtWrapper.frmMsg.progressBarMsg.Minimum = 0;
				prtWrapper.frmMsg.progressBarMsg.Maximum = 100;
				prtWrapper.frmMsg.progressBarMsg.Value = 0;
				prtWrapper.frmMsg.StopNow = false;
				prtWrapper.frmMsg.Show(pForm);
			}
			else
			{
				pForm.frmOperMain.lblExecMessage.Text = rm.GetString("CreatingAlignPartProgram");
				pForm.frmOperMain.toolStripProgressBar1.Value = 0;
				pForm.frmOperMain.progressBarMain.Value = 0;
				pForm.frmOperMain.progressBarMain.Visible = true;
				pForm.frmOperMain.lblExecMessage.Visible = false;
			}
			Application.DoEvents();

			// The Create*Align sequences return their error flag.
			bool error;
			try
			{
				switch (cboGearType.SelectedIndex)
				{
					case 0:
						error = CreateExternalSpurAndHelicalAlign();
						break;
					case 1:
						error = CreateInternalSpurAlign();
						break;
					default:
						error = CreateExternalWithShaftAlign();
						break;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				error = true;
			}
			if (!pForm.OperModeOn)
			{
				prtWrapper.frmMsg.Hide();
			}
			pForm.lblMessage.Text = rm.GetString(error ? "FailToGeneratePP" : "SucceedToGeneratePP");
			return !error;
		}

		/// <summary>
		/// Executes the alignment program on a worker thread while the window keeps pumping
		/// messages. The program built in this session is used; otherwise the file is opened.
		/// Returns true when the run succeeded.
		/// </summary>
		private bool ExecutePartProgram(string file)
		{
			FormMain pForm = (FormMain)this.MdiParent;
			ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

			PCDLRN.PartProgram program = (prtWrapper != null) ? prtWrapper.partProgram : null;
			if (program == null || pForm.pcdApplication.ActivePartProgram != program)
			{
				try
				{
					program = pForm.pcdApplication.PartPrograms.Open(file, "CMM1");
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				actPrtProgram = program;
				prtWrapper = new PartProgramWrapper(program, true);
			}

			program.OnObjectExecuted += new CommandEventHandler(GearHXPartProgram_OnObjectExecuted);
			if (pForm.pcdMachine != null)
			{
				pForm.pcdMachine.Command += new MachineCommandHandler(pcdMachine_Command);
			}
			program.ExecuteDialogVisible = pForm.isPcdmisVisible;
			pForm.lblMessage.Text = rm.GetString("MeasuringAlignFeatures");

			// Cleared before the run so that an aborted run never counts as a success.
			pForm.isSuccessful = false;
			pForm.isExecuting = true;
			Thread worker = new Thread(new ThreadStart(ExecutingPartProgram));
			worker.Start();
			while (pForm.isExecuting)
			{
				Application.DoEvents();
			}

			program.OnObjectExecuted -= new CommandEventHandler(GearHXPartProgram_OnObjectExecuted);
			if (pForm.pcdMachine != null)
			{
				pForm.pcdMachine.Command -= new MachineCommandHandler(pcdMachine_Command);
			}
			program.ExecuteDialogVisible = true;
			pForm.lblMessage.Text = string.Empty;
			return pForm.isSuccessful;
		}

		/// <summary>Worker thread of ExecutePartProgram; clears isExecuting on success and failure.</summary>
		private void ExecutingPartProgram()
		{
			FormMain pForm = (FormMain)this.MdiParent;
			try
			{
				pForm.isSuccessful = prtWrapper.Execute();
			}
			catch (Exception)
			{
				pForm.isSuccessful = false;
			}
			pForm.isExecuting = false;
		}

		#endregion

		#region Manual alignment features

		/// <summary>
		/// Inserts the question C1 (YES measures the manual alignment again, NO recalls the saved
		/// one; read by AddExternManAlign).
		/// </summary>
		private void InsertManualAlignmentQuestion()
		{
			ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			prtWrapper.SetInsertionAtEnd();
			PCDLRN.Command cmd = prtWrapper.InsertYESNOComment(rm.GetString("MeasureManualAlignmentAgain"));
			if (cmd != null)
			{
				cmd.ID = "C1";
			}
		}

		/// <summary>
		/// Manual plane MANPLN on the gear face, external circle MANCIR and the clocking points
		/// MANPNT1/MANPNT2, each after an operator prompt.
		/// </summary>
		private bool InsertExternManualAlignmentFeatures()
		{
			return InsertManualPlaneAndCircle(true);
		}

		/// <summary>
		/// As InsertExternManualAlignmentFeatures for an internal gear: Out tells whether the
		/// circle MANCIR is measured outside (circle type 0) or in the bore.
		/// </summary>
		private bool InsertInternManualAlignmentFeatures(bool Out)
		{
			return InsertManualPlaneAndCircle(Out);
		}

		private bool InsertManualPlaneAndCircle(bool Out)
		{
			ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			CYGMeasParams mParam = ((FormMain)this.MdiParent).mesCylGear.measParams;

			InsertManualAlignmentQuestion();

			prtWrapper.InsertCommentOperatorCommand(rm.GetString("MeasureManualPlane"));
			// A plane needs at least three hits.
			if (prtWrapper.InsertPlaneCommmand(Math.Max(3, mParam.alignPlnPointNum), "MANPLN", false, false) == null)
			{
				return false;
			}

			prtWrapper.InsertCommentOperatorCommand(rm.GetString(Out ? "MeasureManualExtCircle" : "MeasureManualCircle"));
			if (prtWrapper.InsertCircleCommmand(Math.Max(3, mParam.alignCirPointNum), "MANCIR", Out, false) == null)
			{
				return false;
			}
			prtWrapper.SetInsertionAtEnd();

			return CreateAlignPnts("MANPNT", true);
		}

		/// <summary>
		/// Manual features of a gear with shaft: the cylinder MANCYL (two rows of three hits,
		/// CreateWCylFeatures reads hits 1 and 4), the point ZPOINT on the gear face that gives the
		/// axial origin, and the clocking points MANPNT1/MANPNT2. Out: the cylinder is measured
		/// outside (cylinder type 0).
		/// </summary>
		private bool InsertExternWShaftManualAlignmentFeatures(bool Out)
		{
			ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			CYGMeasure measure = ((FormMain)this.MdiParent).mesCylGear;

			InsertManualAlignmentQuestion();

			prtWrapper.InsertCommentOperatorCommand(rm.GetString("MeasureCylinder"));
			if (prtWrapper.InsertCylinderCommand(3, 2, "MANCYL", Out) == null)
			{
				return false;
			}

			// Face point along the shaft axis (X in the shaft alignment).
			double[] facePoint = new double[6];
			facePoint[3] = 1.0;
			prtWrapper.InsertCommentOperatorCommand(rm.GetString("MeasureManualPlane"));
			prtWrapper.InsertVectorPointArray(facePoint, "ZPOINT");
			if (prtWrapper.InsertVectorPoint(facePoint, "ZPOINT") == null)
			{
				return false;
			}
			prtWrapper.SetInsertionAtEnd();

			return CreateAlignPnts("MANPNT", true);
		}

		/// <summary>
		/// Manual alignment of a gear with shaft, built like AddExternManAlign: with the answer NO
		/// to C1 the saved alignment is recalled and only clocked again, otherwise MANALIGN is
		/// rebuilt: level on the cylinder axis (X), clocking about X towards the midpoint of the
		/// manual points, X origin on ZPOINT, Y and Z on the cylinder axis.
		/// </summary>
		public bool AddExternCylManAlign()
		{
			FileInfo fileInfo = new FileInfo(txtAlignmentFile.Text);
			string alignName = fileInfo.Name;
			alignName = alignName.Substring(0, alignName.Length - 4);

			prtWrapper.InsertConstMidPnt("MANMIDP", "MANPNT1", "MANPNT2");
			prtWrapper.SetInsertionAtEnd();
			prtWrapper.InsertVariableCommand("NO_STRING", "GETSETTING(\"LangStr(NO)\")");
			prtWrapper.InsertIfCommand("C1.INPUT==NO_STRING");
			prtWrapper.SetInsertionAtEnd();

			prtWrapper.InsertAlignmentRecall(alignName, alignName, false);
			prtWrapper.InsertStartAlign("MANALIGN", string.Empty);
			prtWrapper.InsertRotateCircleAlign("MANCYL", "MANMIDP", PCDLRN.ENUM_AXIS_TYPE.Y_AXIS, PCDLRN.ENUM_AXIS_TYPE.X_AXIS);
			prtWrapper.InsertEndAlign();
			prtWrapper.InsertIfEndCommand();

			prtWrapper.InsertElseCommand();
			prtWrapper.InsertStartAlign("MANALIGN", "MANALIGN");
			prtWrapper.InsertLevelAlign("MANCYL", PCDLRN.ENUM_AXIS_TYPE.X_AXIS);
			prtWrapper.InsertRotateCircleAlign("MANCYL", "MANMIDP", PCDLRN.ENUM_AXIS_TYPE.Y_AXIS, PCDLRN.ENUM_AXIS_TYPE.X_AXIS);
			prtWrapper.InsertTransAlign("ZPOINT", PCDLRN.ENUM_AXIS_TYPE.X_AXIS);
			prtWrapper.InsertTransAlign("MANCYL", PCDLRN.ENUM_AXIS_TYPE.Y_AXIS);
			prtWrapper.InsertTransAlign("MANCYL", PCDLRN.ENUM_AXIS_TYPE.Z_AXIS);
			prtWrapper.InsertEndAlign();
			prtWrapper.InsertElseEndCommand();
			prtWrapper.SetInsertionAtEnd();

			return true;
		}

		#endregion

		#region DCC alignment features

		/// <summary>
		/// DCC plane DCCPLN on the face (probed along dir) and DCC circle DCCCIR on the diameter
		/// MANCIR.D, with the point counts and angle ranges of the form, then the clocking points
		/// INITPNT1/INITPNT2. Out: the circle is probed from outside. Returns false when a feature
		/// cannot be inserted.
		/// </summary>
		private bool CreateFeatures(double dir, bool Out, bool WShft)
		{
			CYGMeasParams mParam = ((FormMain)this.MdiParent).mesCylGear.measParams;
			string strTmp;

			// plane points: a ring on the face at alignPlnDist inside (external) or outside
			// (internal) the manual circle
			int num = Math.Max(3, mParam.alignPlnPointNum);
			double step = AngleStep(mParam.alignPlnStartAng, mParam.alignPlnEndAng, num);
			prtWrapper.InsertVariableCommand("CSANG", string.Format(CultureInfo.InvariantCulture, "{0:F4}", mParam.alignPlnStartAng * DEG2RAD));
			strTmp = string.Format(CultureInfo.InvariantCulture, "MANCIR.D/2 {0} {1:F4}", Out ? "-" : "+", mParam.alignPlnDist);
			prtWrapper.InsertVariableCommand("PRAD", strTmp);

			PCDLRN.Command cmd = prtWrapper.InsertPlaneCommmand(num, "DCCPLN", WShft, true);
			if (cmd == null)
			{
				return false;
			}
			for (int i = 1; i <= num; i++)
			{
				MoveToNextHit(cmd);
				cmd.SetExpression(string.Format(CultureInfo.InvariantCulture, "PRAD * COS(CSANG + {0:F4})", (i - 1) * step), FIELD_TYPES.FX, 0);
				cmd.SetExpression(string.Format(CultureInfo.InvariantCulture, "PRAD * SIN(CSANG + {0:F4})", (i - 1) * step), FIELD_TYPES.FY, 0);
				cmd.SetExpression("MANPLN.Z", FIELD_TYPES.FZ, 0);
				cmd.SetExpression("0.0", FIELD_TYPES.FVEC1, 0);
				cmd.SetExpression("0.0", FIELD_TYPES.FVEC2, 0);
				cmd.SetExpression(string.Format(CultureInfo.InvariantCulture, "{0:F4}", dir), FIELD_TYPES.FVEC3, 0);
			}
			prtWrapper.SetInsertionAtEnd();

			// circle points: alignCirDist below the face on the diameter of the manual circle
			num = Math.Max(3, mParam.alignCirPointNum);
			step = AngleStep(mParam.alignCirStartAng, mParam.alignCirEndAng, num);
			prtWrapper.InsertVariableCommand("CSANG", string.Format(CultureInfo.InvariantCulture, "{0:F4}", mParam.alignCirStartAng * DEG2RAD));
			string zExpr = string.Format(CultureInfo.InvariantCulture, "MANPLN.Z - {0:F4}", mParam.alignCirDist * dir);
			string sign = Out ? string.Empty : "-";

			cmd = prtWrapper.InsertCircleCommmand(num, "DCCCIR", Out, true);
			if (cmd == null)
			{
				return false;
			}
			for (int i = 1; i <= num; i++)
			{
				MoveToNextHit(cmd);
				cmd.SetExpression(string.Format(CultureInfo.InvariantCulture, "(MANCIR.D/2) * COS(CSANG + {0:F4})", (i - 1) * step), FIELD_TYPES.FX, 0);
				cmd.SetExpression(string.Format(CultureInfo.InvariantCulture, "(MANCIR.D/2) * SIN(CSANG + {0:F4})", (i - 1) * step), FIELD_TYPES.FY, 0);
				cmd.SetExpression(zExpr, FIELD_TYPES.FZ, 0);
				cmd.SetExpression(string.Format(CultureInfo.InvariantCulture, "{0}COS(CSANG + {1:F4})", sign, (i - 1) * step), FIELD_TYPES.FVEC1, 0);
				cmd.SetExpression(string.Format(CultureInfo.InvariantCulture, "{0}SIN(CSANG + {1:F4})", sign, (i - 1) * step), FIELD_TYPES.FVEC2, 0);
				cmd.SetExpression("0.0", FIELD_TYPES.FVEC3, 0);
			}
			prtWrapper.SetInsertionAtEnd();

			return CreateAlignPnts("INITPNT", false);
		}

		/// <summary>
		/// Angle step in radians: a full circle is divided by the point count, a partial arc by
		/// count - 1 so that both ends are hit (as in CreateWCylFeatures).
		/// </summary>
		private static double AngleStep(double startAng, double endAng, int num)
		{
			double totAng = endAng - startAng;
			if (totAng >= 360.0)
			{
				return totAng / num * DEG2RAD;
			}
			return totAng / Math.Max(1, num - 1) * DEG2RAD;
		}

		/// <summary>Moves the command object to the next HIT of its feature.</summary>
		private static void MoveToNextHit(PCDLRN.Command cmd)
		{
			while (cmd.Next())
			{
				if (cmd.Type == OBTYPE.HIT)
				{
					return;
				}
			}
		}

		/// <summary>
		/// Spur gear with shaft: DCC cylinder and face point (CreateWCylFeatures), alignment on the
		/// cylinder axis clocked on the midpoint of INITPNT1/INITPNT2, then (without keyway) the
		/// clocking points DCCPNT1/DCCPNT2 measured again in that alignment. The helical variant is
		/// AddDCCFeaturesAndAlignHelixCylExtern.
		/// </summary>
		public bool AddDCCFeaturesAndAlignCylExtern(bool Out, bool WShft)
		{
			CYGMeasParams p = ((FormMain)this.MdiParent).mesCylGear.measParams;
			double[] probeVector = new double[3] { 0.0, 0.0, 1.0 };

			prtWrapper.SetInsertionAtEnd();
			prtWrapper.InsertManDCCMode(SpiralBevelGear.Lib.ManualDCCMode.DCC);
			prtWrapper.InsertClearPlane(0, "CLEARHEIGHT", 0, "CLEARHEIGHT", true, true);

			if (Out && p.AlignUseMultipleTipsDccCyl)
			{
				double angle = p.AlignAAngleDccCyl;
				if (angle > 0.01)
				{
					probeVector[0] = Math.Cos((90.0 - angle) * DEG2RAD);
					probeVector[2] = Math.Sin((90.0 - angle) * DEG2RAD);
				}
				else
				{
					probeVector[0] = 1.0;
					probeVector[2] = 0.0;
				}
				GearMath.Normalize(ref probeVector);
			}
			prtWrapper.InsertTipCommand(probeVector, p.AlignProbeHasWrist, false);
			prtWrapper.InsertClearPlaneMove();

			if (CreateWCylFeatures(1.0, Out, WShft))
			{
				prtWrapper.InsertConstMidPnt("DCCMIDP", "INITPNT1", "INITPNT2");
				prtWrapper.SetInsertionAtEnd();
				InsertCylinderAlignment("DCCMIDP");

				if (!Keyway)
				{
					if (p.AlignUseMultipleTips)
					{
						GetProbeVector(ref probeVector);
						prtWrapper.InsertTipCommand(probeVector, p.AlignProbeHasWrist, false);
					}
					CreateAlignPnts("DCCPNT", false);
					prtWrapper.InsertConstMidPnt("DCCMIDP2", "DCCPNT1", "DCCPNT2");
					prtWrapper.SetInsertionAtEnd();
					InsertCylinderAlignment("DCCMIDP2");
				}
				prtWrapper.InsertClearPlaneMove();
			}
			return true;
		}

		private void InsertCylinderAlignment(string midPoint)
		{
			prtWrapper.InsertStartAlign("DCCALIGN", string.Empty);
			prtWrapper.InsertLevelAlign("DCCCYL", PCDLRN.ENUM_AXIS_TYPE.X_AXIS);
			prtWrapper.InsertRotateCircleAlign("DCCCYL", midPoint, PCDLRN.ENUM_AXIS_TYPE.Y_AXIS, PCDLRN.ENUM_AXIS_TYPE.X_AXIS);
			prtWrapper.InsertTransAlign("DCCZPNT", PCDLRN.ENUM_AXIS_TYPE.X_AXIS);
			prtWrapper.InsertTransAlign("DCCCYL", PCDLRN.ENUM_AXIS_TYPE.Y_AXIS);
			prtWrapper.InsertTransAlign("DCCCYL", PCDLRN.ENUM_AXIS_TYPE.Z_AXIS);
			prtWrapper.InsertEndAlign();
			prtWrapper.SetInsertionAtEnd();
		}

		#endregion

		#region Clocking points

		/// <summary>
		/// Probe vector of the clocking points: tilted from +Z towards the gear by the A angle of
		/// the form, or horizontal (+X, -X for internal gears) when the A angle is 0; as the
		/// approach vector of FormCYGMeasure.CreateGearProgram.
		/// </summary>
		private void GetProbeVector(ref double[] vec)
		{
			CYGBasicParam bParam = ((FormMain)this.MdiParent).cylinderGear.BasicParams;
			double aAngle = Convert.ToDouble(txtAAngle.Text);
			double sign = (bParam.Orientation == CYGearOrientation.Internal) ? -1.0 : 1.0;

			if (aAngle > 0.0)
			{
				vec[0] = sign * Math.Cos((90.0 - aAngle) * DEG2RAD);
				vec[1] = 0.0;
				vec[2] = Math.Sin((90.0 - aAngle) * DEG2RAD);
			}
			else
			{
				vec[0] = sign;
				vec[1] = 0.0;
				vec[2] = 0.0;
			}
			GearMath.Normalize(ref vec);
		}

		/// <summary>
		/// Inserts the clocking points PntID + "1" and PntID + "2" on both flanks of the tooth
		/// space (external gears) or tooth (internal gears) at the pitch measuring diameter and
		/// height, with their IPNT variable and, when Man, the operator prompts. The geometry is
		/// that of FormVisionAlign.CreateAlignPnts; CalcValues must have run.
		/// </summary>
		private bool CreateAlignPnts(string PntID, bool Man)
		{
			FormMain pForm = (FormMain)this.MdiParent;
			ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			CYGBasicParam param = pForm.cylinderGear.BasicParams;
			bool external = (param.Orientation == CYGearOrientation.External);

			for (int n = 1; n <= 2; n++)
			{
				double[] points = ClockingPoint(param, pForm.mesCylGear.measFeatures.featPitch, n - 1);
				string ipnt = string.Format(CultureInfo.InvariantCulture, "ARRAY({0:F6},{1:F6},{2:F6},{3:F6},{4:F6},{5:F6})",
					points[0], points[1], points[2], points[3], points[4], points[5]);
				prtWrapper.InsertVariableCommand("IPNT", ipnt);

				if (Man)
				{
					string key;
					if (n == 1)
						key = external ? "MeasureManualLeftSpacePoint" : "MeasureManualLeftPoint";
					else
						key = external ? "MeasureManualRightSpacePoint" : "MeasureManualRightPoint";
					prtWrapper.InsertCommentOperatorCommand(rm.GetString(key));
				}

				string pointName = string.Format(CultureInfo.InvariantCulture, "{0}{1}", PntID, n);
				prtWrapper.InsertVectorPointArray(points, pointName);
				if (prtWrapper.InsertVectorPoint(points, pointName) == null)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Nominal clocking point (x, y, z, i, j, k) on the left (side 0) or right (side 1) flank
		/// of the tooth space (external gears) or tooth (internal gears) centred on +X, at the
		/// pitch measuring diameter and height: the reference thickness is carried to the measuring
		/// diameter through the involute function, and the normal is tilted by the helix angle.
		/// </summary>
		internal static double[] ClockingPoint(CYGBasicParam param, CYGPitch pitch, int side)
		{
			double hitDiameter = pitch.MeasDiameter;
			double hitHelixAngle = param.HelixAngle;
			if (param.HelixDirection == CYGearHelixDirection.Left)
			{
				hitHelixAngle *= -1.0;
			}
			bool external = (param.Orientation == CYGearOrientation.External);
			double refThickness = external ? param.SpaceWidth : param.CalcToothThickness;

			double helixRad = Math.Atan(Math.Tan(hitHelixAngle * DEG2RAD));
			double hitPressAngle = Math.Acos(param.BaseCircleDiam / hitDiameter);
			double invRef = Math.Tan(param.TransvPressureAngle * DEG2RAD) - param.TransvPressureAngle * DEG2RAD;
			double invHit = Math.Tan(hitPressAngle) - hitPressAngle;
			double hitThickness = refThickness - hitDiameter * (invHit - invRef);
			double halfAngle = hitThickness / hitDiameter;
			double hitRadius = hitDiameter / 2.0;
			double flankSign = external ? -1.0 : 1.0;
			// The right point mirrors the left one across the X axis.
			double mirror = (side == 0) ? 1.0 : -1.0;

			double[] points = new double[6];
			points[5] = mirror * Math.Sin(helixRad);
			double scale = Math.Sqrt(1.0 - points[5] * points[5]);
			points[3] = flankSign * Math.Sin(hitPressAngle - halfAngle) * scale;
			points[4] = -flankSign * mirror * Math.Cos(hitPressAngle - halfAngle) * scale;
			points[0] = hitRadius * Math.Cos(halfAngle);
			points[1] = -mirror * hitRadius * Math.Sin(halfAngle);
			points[2] = pitch.MeasZCoord;
			return points;
		}

		/// <summary>
		/// Clocking points on the two side walls of a keyway in the bore (keyway mode): half way
		/// down the keyway depth, at the pitch measuring height, probed from inside the slot.
		/// </summary>
		private bool CreateKeywayPnts(string PntID, bool Man)
		{
			ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			double hitZ = ((FormMain)this.MdiParent).mesCylGear.measFeatures.featPitch.MeasZCoord;
			double x = boreDiam / 2.0 + keywayLength / 2.0;

			for (int n = 1; n <= 2; n++)
			{
				double side = (n == 1) ? 1.0 : -1.0;
				double[] points = new double[6] { x, side * keywayWidth / 2.0, hitZ, 0.0, -side, 0.0 };
				prtWrapper.InsertVariableCommand("IPNT", string.Format(CultureInfo.InvariantCulture, "ARRAY({0:F6},{1:F6},{2:F6},{3:F6},{4:F6},{5:F6})",
					points[0], points[1], points[2], points[3], points[4], points[5]));
				if (Man)
				{
					prtWrapper.InsertCommentOperatorCommand(rm.GetString(n == 1 ? "MeasureManualLeftPoint" : "MeasureManualRightPoint"));
				}
				string pointName = string.Format(CultureInfo.InvariantCulture, "{0}{1}", PntID, n);
				prtWrapper.InsertVectorPointArray(points, pointName);
				if (prtWrapper.InsertVectorPoint(points, pointName) == null)
				{
					return false;
				}
			}
			return true;
		}

		#endregion
	}
}
