using System;
using System.Windows.Forms;

namespace RalraNor.Gear
{
	public partial class FormBVGMeasure : System.Windows.Forms.Form
	{
		
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		private bool CreateProgramForPitch()
		{
			Gear.FormMain form1 = (Gear.FormMain)(this.MdiParent);
			bool blnCreat = false;
			System.Resources.ResourceManager LanguageResourceManager = new System.Resources.ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
			RalraNor.Gear.SpiralBevelGear.Lib.BevelGear gbGear = (RalraNor.Gear.SpiralBevelGear.Lib.BevelGear)(form1.bevelGears[0]);
			RalraNor.Gear.SpiralBevelGear.Lib.Pitch pitchFeat = form1.mesBevel.measFeatures.featPitch;
			GetFileNameFromFull(form1.mesBevel.measParams.ProbeFile);
			RalraNor.Gear.SpiralBevelGear.DrarenoServer.GearBevelPitchDRARENO wrapperPitchDRARENO=null;
			
			object regVal = null;
			string strChkProbeLoaded = "";
			if (form1.bCreateLogFile) {
				form1.logWriter.WriteLine("Call MeasurePitch()");
			}
			((PCDLRN.IPartPrograms)((PCDLRN.IApplication)form1.pcdApplication).PartPrograms).CloseAll();
			if ((actPartProgram != null)) {
				((PCDLRN.IPartProgram)actPartProgram).Quit();
			}
			string strPitchProg = this.txtPitchFile.Text;
			// create new part program for the measurement
			if (form1.bCreateLogFile) {
				form1.logWriter.WriteLine("\t\tCreating a new part program for pitch measurement...");
			}
			if (System.IO.File.Exists(strPitchProg)) {
				System.IO.File.Delete(strPitchProg);
			}
			actPartProgram = ((PCDLRN.IPartPrograms)((PCDLRN.IApplication)form1.pcdApplication).PartPrograms).Add(strPitchProg, gbGear.BasicParams.Unit == RalraNor.Gear.SpiralBevelGear.Lib.BevelUnit.inch ? PCDLRN.UNITTYPE.INCH : PCDLRN.UNITTYPE.MM, "CMM1", form1.mesBevel.measParams.ProbeFile);
			
            prtWrapper = new PartProgramWrapper(actPartProgram, false);

			// check if system will warn operator load probe
			
			regVal =  form1.regKeys["WarnLoadProbe"];
			//check if variable is a string (registry key is SZ)
			
			strChkProbeLoaded = regVal.ToString();
			strChkProbeLoaded = strChkProbeLoaded.ToLower();
			actPartProgram.PartProgramSettings.WarnLoadProbe = strChkProbeLoaded == "true" ? 0 : 1; 
			
			wrapperPitchDRARENO = new RalraNor.Gear.SpiralBevelGear.DrarenoServer.GearBevelPitchDRARENO(true);
			if (form1.mesBevel.measFeatures.featPitch.MeasuredData == null) {
				form1.mesBevel.measFeatures.featPitch.MeasuredData = new System.Collections.ArrayList();
			}
			form1.mesBevel.measFeatures.featPitch.MeasuredData.Clear();
			wrapperPitchDRARENO.isDebug = form1.isDebug;
			SpiralBevelGear.Lib.DrarenoBevelPoint point1 = new RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint();
			SpiralBevelGear.Lib.DrarenoBevelPoint point2 = new RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint();
			GetPitchPoint(ref point1, ref point2);
			wrapperPitchDRARENO.CalcPoints((RalraNor.Gear.SpiralBevelGear.Lib.BevelGear)form1.bevelGears[0], form1.mesBevel.measParams.ClearanceDistance, form1.mesBevel.measParams.ProbeDiam, convexAngle, concaveAngle, point1, point2, ref form1.mesBevel.measFeatures.featPitch);
			AssignTipForPitch(ref form1.mesBevel.measFeatures.featPitch, form1.TipList, !this.chkUseMultipleTips.Checked);
			if (form1.bCreateLogFile) {
				form1.logWriter.WriteLine("\t\tNominal Data:");
				for (int i = 0; i < form1.mesBevel.measFeatures.featPitch.NominalData.Count; i++) {
					form1.logWriter.WriteLine("\t\t\t{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6}", ((RalraNor.Gear.SpiralBevelGear.Lib.PointsMatrix)form1.mesBevel.measFeatures.featPitch.NominalData[i]).ConvexPoints[0, 0].X, ((RalraNor.Gear.SpiralBevelGear.Lib.PointsMatrix)form1.mesBevel.measFeatures.featPitch.NominalData[i]).ConvexPoints[0, 0].Y, ((RalraNor.Gear.SpiralBevelGear.Lib.PointsMatrix)form1.mesBevel.measFeatures.featPitch.NominalData[i]).ConvexPoints[0, 0].Z, ((RalraNor.Gear.SpiralBevelGear.Lib.PointsMatrix)form1.mesBevel.measFeatures.featPitch.NominalData[i]).ConvexPoints[0, 0].I, ((RalraNor.Gear.SpiralBevelGear.Lib.PointsMatrix)form1.mesBevel.measFeatures.featPitch.NominalData[i]).ConvexPoints[0, 0].J, ((RalraNor.Gear.SpiralBevelGear.Lib.PointsMatrix)form1.mesBevel.measFeatures.featPitch.NominalData[i]).ConvexPoints[0, 0].K,
					((RalraNor.Gear.SpiralBevelGear.Lib.PointsMatrix)form1.mesBevel.measFeatures.featPitch.NominalData[i]).ConvexPoints[0, 0].Tip.Name);
					form1.logWriter.WriteLine("\t\t\t{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6}", ((RalraNor.Gear.SpiralBevelGear.Lib.PointsMatrix)form1.mesBevel.measFeatures.featPitch.NominalData[i]).ConcavePoints[0, 0].X, ((RalraNor.Gear.SpiralBevelGear.Lib.PointsMatrix)form1.mesBevel.measFeatures.featPitch.NominalData[i]).ConcavePoints[0, 0].Y, ((RalraNor.Gear.SpiralBevelGear.Lib.PointsMatrix)form1.mesBevel.measFeatures.featPitch.NominalData[i]).ConcavePoints[0, 0].Z, ((RalraNor.Gear.SpiralBevelGear.Lib.PointsMatrix)form1.mesBevel.measFeatures.featPitch.NominalData[i]).ConcavePoints[0, 0].I, ((RalraNor.Gear.SpiralBevelGear.Lib.PointsMatrix)form1.mesBevel.measFeatures.featPitch.NominalData[i]).ConcavePoints[0, 0].J, ((RalraNor.Gear.SpiralBevelGear.Lib.PointsMatrix)form1.mesBevel.measFeatures.featPitch.NominalData[i]).ConcavePoints[0, 0].K,
					((RalraNor.Gear.SpiralBevelGear.Lib.PointsMatrix)form1.mesBevel.measFeatures.featPitch.NominalData[i]).ConcavePoints[0, 0].Tip.Name);
				}
				form1.logWriter.WriteLine("");
			}
			form1.lblMessage.Text = LanguageResourceManager.GetString("CreatePitProg");
			form1.lblMessage.Refresh();
			prtWrapper.isConvexOnRightSide = ((RalraNor.Gear.SpiralBevelGear.Lib.BevelGear)form1.bevelGears[0]).BasicParams.IsConvexOnRightSide;
			blnCreat = CreatePitchProgram(prtWrapper);
			if (!blnCreat) {
				if (MessageBox.Show(LanguageResourceManager.GetString("StopInPitch"),LanguageResourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop) == DialogResult.OK) {
					((PCDLRN.IPartPrograms)((PCDLRN.IApplication)form1.pcdApplication).PartPrograms).CloseAll();
					form1.lblMessage.Text = "";
					return false;
				}
			}		
			((PCDLRN.IPartPrograms)((PCDLRN.IApplication)form1.pcdApplication).PartPrograms).CloseAll();
            

			actPartProgram = null;
			if (form1.bCreateLogFile)
			{
				form1.logWriter.WriteLine("\t\tComplete to create part program for pitch measurement...");
			}
			return true;
		}
		
		/// <summary>
		/// To calculate the safety point
		/// </summary>
		/// <param name="measPoint">the measured point</param>
		/// <param name="zCoordConeApex">the z of cone apex</param>
		/// <param name="halfConeAngle">Cone angle = pinion angle + spiral angle</param>
		/// <param name="clearanceDist">Safety distance</param>
		/// <returns>The safety point</returns>
		/// <remarks></remarks>
		private RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint CalcClearPoint(RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint measPoint, double zCoordConeApex, double halfConeAngle, double clearanceDist, double prbDia)
		{
			RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint ret = null;
			double radHalfConeAngle = halfConeAngle * Math.PI / 180.0;
			double angle;
			double XProjLen = measPoint.X;
			double YProjLen = measPoint.Y;
			angle = Math.Atan(Math.Abs(YProjLen / XProjLen));
			angle = angle * 180 / Math.PI;
			if (YProjLen > 0 & XProjLen < 0) {
				angle = 180 - angle;
			}
			if (YProjLen < 0 & XProjLen < 0) {
				angle = 180 + angle;
			}
			if (YProjLen < 0 & XProjLen > 0) {
				angle = 360 - angle;
			}
			angle = angle * Math.PI / 180;
			double line = (zCoordConeApex - measPoint.Z) * Math.Tan(radHalfConeAngle);
			double radius = Math.Sqrt(XProjLen * XProjLen + YProjLen * YProjLen);
			double newX;
			double newY;
			double newZ;
			newX = (radius + (clearanceDist + prbDia / 2 + (line - radius) * Math.Cos(radHalfConeAngle)) * Math.Cos(radHalfConeAngle)) * Math.Cos(angle);
			newY = (radius + (clearanceDist + prbDia / 2 + (line - radius) * Math.Cos(radHalfConeAngle)) * Math.Cos(radHalfConeAngle)) * Math.Sin(angle);
			newZ = measPoint.Z + (clearanceDist + prbDia / 2 + (line - radius) * Math.Cos(radHalfConeAngle)) * Math.Sin(radHalfConeAngle);
			ret = new RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint(newX, newY, newZ, 0, 0, 0, 0, 0, RalraNor.Gear.SpiralBevelGear.Lib.PointType.MovePoint, measPoint.Orientation, measPoint.ToothNo);
			return ret;
		}

		private void ValidateAll()
		{
			Gear.FormMain form1 = (Gear.FormMain)(this.MdiParent);
			this.btnOK.Enabled = ((bool)this.txtProbeFile.Tag && (bool)this.txtAlignmentFile.Tag && (bool)this.txtPrehitDist.Tag && (bool)this.txtRetractDist.Tag
			&& (bool)this.txtTouchSpeed.Tag && (bool)this.txtMoveSpeed.Tag && (bool)this.txtClearanceDist.Tag && (bool)this.txtChangeProbeHeight.Tag);
 			if (this.chkUseMultipleTips.Checked) this.btnOK.Enabled = (this.btnOK.Enabled & (bool)this.txtAngleA.Tag);
			if (this.chkFlyMode.Checked) this.btnOK.Enabled = (this.btnOK.Enabled & (bool)this.txtFlyRad.Tag);
			if (this.featPitch != null && this.featPitch.MeasureNow) {
				this.btnOK.Enabled = (this.btnOK.Enabled & (bool)this.txtPitchFile.Tag);
			}
			if (this.featTopograph != null && this.featTopograph.MeasureNow) {
				this.btnOK.Enabled = (this.btnOK.Enabled & (bool)this.txtTopoFile.Tag);
			}
			bool bGenerateOrMeasure = chkGenerate.Checked || chkMeasure.Checked;
			this.btnOK.Enabled = (this.btnOK.Enabled & bGenerateOrMeasure);
		}
		
		/// <summary>
		/// To get the input about BVG measurement
		/// </summary>
		/// <returns>False if failure</returns>
		/// <remarks></remarks>
		public bool OnApply()
		{
			Gear.FormMain form1 = (Gear.FormMain)(this.MdiParent);
			
			System.Resources.ResourceManager LanguageResourceManager = new System.Resources.ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
			RalraNor.Gear.SpiralBevelGear.Lib.BevelGear gbGear = (RalraNor.Gear.SpiralBevelGear.Lib.BevelGear)(form1.bevelGears[0]);
			
			try {
				form1.mesBevel.measParams.PrehitDist = double.Parse(this.txtPrehitDist.Text);
				form1.mesBevel.measParams.RetractDist = double.Parse(this.txtRetractDist.Text);
				form1.mesBevel.measParams.CheckDist = double.Parse(this.txtCheckDist.Text);
				form1.mesBevel.measParams.TouchSpeed = double.Parse(this.txtTouchSpeed.Text);
				form1.mesBevel.measParams.MoveSpeed = double.Parse(this.txtMoveSpeed.Text);
				form1.mesBevel.measParams.ProbeFile = this.txtProbeFile.Text;
				form1.mesBevel.measParams.AlignmentFile = this.txtAlignmentFile.Text;
				form1.mesBevel.measParams.FlyMode = this.chkFlyMode.Checked;
				form1.mesBevel.measParams.FlyRadius = double.Parse(this.txtFlyRad.Text);
				form1.mesBevel.measParams.ClearanceDistance = double.Parse(this.txtClearanceDist.Text);
				form1.mesBevel.measParams.ChangeProbeHeight = double.Parse(this.txtChangeProbeHeight.Text);
				form1.mesBevel.measFeatures.featTopograph = featTopograph;
				form1.mesBevel.measFeatures.featPitch = featPitch;
				form1.mesBevel.measParams.Unit = gbGear.BasicParams.Unit;
				
				form1.mesBevel.measParams.MeasureNow = chkMeasure.Checked;
				
				form1.mesBevel.measParams.AutoEval = chkAutoEval.Checked;
				
				form1.mesBevel.measParams.OpenProgram = !chkGenerate.Checked;
				
				form1.mesBevel.measParams.PitchPartProgram = this.txtPitchFile.Text;
				form1.mesBevel.measParams.TopoPartProgram = this.txtTopoFile.Text;
				
				form1.mesBevel.measParams.UseDiffPrb4Topo = this.chkUseAnotherPrbForTopo.Checked;
				form1.mesBevel.measParams.TopoProbeFile = this.txtUseDiffPrfForTopo.Text;
				
				form1.mesBevel.measParams.ProbeHasWrist = this.chkProbeHasWrist.Checked;
				if (this.chkUseMultipleTips.Checked == true) {
					form1.mesBevel.measParams.AngleA = double.Parse(this.txtAngleA.Text);
				} else {
					form1.mesBevel.measParams.AngleA = 0; 
				}
				form1.mesBevel.measParams.UseOnlyOneTipAngle = !this.chkUseMultipleTips.Checked;
				form1.mesBevel.measParams.IsAnalogProbe = this.chkAnalogProbe.Checked;   

				//Auto Scaning Setting
				form1.mesBevel.measParams.ScanDensity = 2;
				form1.mesBevel.measParams.ScanSpeed = ScanSpeed;
				form1.mesBevel.measParams.ScanExecMode = ExecMode;
				if (this.cboScanMode.SelectedIndex == 1) {
					form1.mesBevel.measParams.UseAnalogScan = true;
				} else {
					form1.mesBevel.measParams.UseAnalogScan = false;
				}
				
				if (this.chkUseMultipleTips.Checked == true) {
					if (form1.mesBevel.measParams.AngleA == 0) {
						form1.mesBevel.measParams.TipCalcType = RalraNor.Gear.SpiralBevelGear.Lib.TipAssignmentType.OneTip;
					} else {
						form1.mesBevel.measParams.TipCalcType = RalraNor.Gear.SpiralBevelGear.Lib.TipAssignmentType.StarTips;
					}
				} else {
					form1.mesBevel.measParams.TipCalcType = RalraNor.Gear.SpiralBevelGear.Lib.TipAssignmentType.AutoAlign;
				}
				form1.mesBevel.measParams.MoveOut = this.chkMoveOut.Checked;
				
			} catch (Exception p) {
				System.Windows.Forms.MessageBox.Show(p.Message, LanguageResourceManager.GetString("Error"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
				return false;
			}

            return true;
		}
		
		private RalraNor.Gear.SpiralBevelGear.Lib.FeatType CheckFeatType(string featName)
		{
			char[] delimiters = {'_'};
			string[] arrName;
			RalraNor.Gear.SpiralBevelGear.Lib.FeatType type = RalraNor.Gear.SpiralBevelGear.Lib.FeatType.None;
			
			arrName = featName.Split(delimiters, 10);
			switch (arrName[0]) {
				case "MASTERFLANK":
					type = RalraNor.Gear.SpiralBevelGear.Lib.FeatType.MasterFlank;
					break;
				case "TOPOGRAPHY":
					type = RalraNor.Gear.SpiralBevelGear.Lib.FeatType.Topography;
					break;
				case "PITCH":
					type = RalraNor.Gear.SpiralBevelGear.Lib.FeatType.Pitch;
					break;
			}
			return type;
		}
		
		private int CheckFeatToothNo(string featName)
		{
			char[] delimiters = {'_'};
			string[] arrName;
			int toothNo = 0;
			arrName = featName.Split(delimiters, 10);
			toothNo = 0;
			if (arrName[0] == "PITCH") {
				toothNo = 0;
			} else if ((arrName[0] == "MASTERFLANK") | (arrName[0] == "TOPOGRAPHY")) {
				toothNo = System.Convert.ToInt32(arrName[3]);
			} else {
				toothNo = System.Convert.ToInt32(arrName[1]);
			}
			return toothNo;
		}
		
		private RalraNor.Gear.SpiralBevelGear.Lib.FlankMode CheckFeatFlank(string featName)
		{
			char[] delimiters = {'_'};
			string[] arrName;
			RalraNor.Gear.SpiralBevelGear.Lib.FlankMode flank = RalraNor.Gear.SpiralBevelGear.Lib.FlankMode.ConvexFlank;
			arrName = featName.Split(delimiters, 10);
			
			if ((arrName[0] == "MASTERFLANK") | (arrName[0] == "TOPOGRAPHY")) {
				if (arrName[1] == "CONVEX") flank = RalraNor.Gear.SpiralBevelGear.Lib.FlankMode.ConvexFlank;
				if (arrName[1] == "CONCAVE") flank = RalraNor.Gear.SpiralBevelGear.Lib.FlankMode.ConcaveFlank;
			} else {
				if (arrName[1] == "L") {
					flank = RalraNor.Gear.SpiralBevelGear.Lib.FlankMode.ConvexFlank;
				} else if (arrName[1] == "R") {
					flank = RalraNor.Gear.SpiralBevelGear.Lib.FlankMode.ConcaveFlank;
				}
			}
			return flank;
		}

		private int CheckMasterFlankRow(string featName)
		{
			char[] delimiters = {'_'};
			string[] arrName;
			int row = 0;
			arrName = featName.Split(delimiters, 10);
			
			if ((arrName[0] == "MASTERFLANK") | (arrName[0] == "TOPOGRAPHY")) {
				row = System.Convert.ToInt32(arrName[4]);
			}
			return row;
		}
		
		private int CheckMasterFlankCol(string featName)
		{
			char[] delimiters = {'_'};
			string[] arrName;
			int col = 0;
			arrName = featName.Split(delimiters, 10);
			if ((arrName[0] == "MASTERFLANK") | (arrName[0] == "TOPOGRAPHY")) {
				col = System.Convert.ToInt32(arrName[5]);
			}
			return col;
		}
		
		private int CheckMasterFlankRowIndex(string featName)
		{
			char[] delimiters = {'_'};
			string[] arrName;
			int Index = 0;
			arrName = featName.Split(delimiters, 10);
			if ((arrName[0] == "MASTERFLANK") | (arrName[0] == "TOPOGRAPHY")) {
				Index = System.Convert.ToInt32(arrName[6]);
			}
			return Index;
		}
		
		private double DistanceTwoPoints(RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint pt1, RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint pt2)
		{
			return Math.Sqrt((pt1.X - pt2.X) * (pt1.X - pt2.X) + (pt1.Y - pt2.Y) * (pt1.Y - pt2.Y) + (pt1.Z - pt2.Z) * (pt1.Z - pt2.Z));
		}
		private RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint[] FindNearestPoints(System.Collections.ArrayList measPoints, RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint point)
		{
			RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint[] points = new RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint[2];
			int Index = 0;
			double dblDistance;
			double dist = 9999; 
			RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint pt;
			RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint ptNearest;
			RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint pt2Nearest;

			//Avoid misdata
			System.Collections.ArrayList tmpData = (System.Collections.ArrayList)measPoints.Clone();
			for (int i = 0; i < tmpData.Count; i++) {
				pt = (RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint)tmpData[i];
				dblDistance = DistanceTwoPoints(point, pt);
				if (dblDistance < dist) {
					dist = dblDistance;
					Index = i;
				}
			}
			
			pt = (RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint)tmpData[Index];
			ptNearest = new RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint(pt.X, pt.Y, pt.Z, pt.I, pt.J, pt.K, pt.Row, pt.Col, pt.Type, pt.Orientation, pt.ToothNo);
			points[0] = ptNearest;
			tmpData.RemoveAt(Index);
			
			dist = 9999;
			for (int i = 0; i < tmpData.Count; i++) {
				pt = (RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint)tmpData[i];
				dblDistance = DistanceTwoPoints(point, pt);
				if (dblDistance < dist) {
					dist = dblDistance;
					Index = i;
				}
			}
			
			pt = (RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint)tmpData[Index];
			pt2Nearest = new RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint(pt.X, pt.Y, pt.Z, pt.I, pt.J, pt.K, pt.Row, pt.Col, pt.Type, pt.Orientation, pt.ToothNo);
			points[1] = pt2Nearest;

			return points; 
		}
		private RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint CompensatePoint(RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint point)
		{
			RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint pt = new RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint();
			double prbRadius = point.Tip.Diameter / 2;
			pt.X = point.X + prbRadius * point.I;
			pt.Y = point.Y + prbRadius * point.J;
			pt.Z = point.Z + prbRadius * point.K;
			pt.I = point.I;
			pt.J = point.J;
			pt.K = point.K;
			pt.Row = point.Row;
			pt.Col = point.Col;
			pt.ToothNo = point.ToothNo;
			pt.Type = point.Type;
			pt.Orientation = point.Orientation;
			
			return pt;
		}
		private RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint[] GetScanData(System.Collections.ArrayList measPoints)
		{
			RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint[] points = new RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint[measPoints.Count];
			RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint pt = null;
			RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint tmpPt = null;
			int i = 0;
			int count = measPoints.Count;
			for (i = 0; i < count; i++) {
				pt = (RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint)measPoints[i];
				tmpPt = new RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint(pt.X, pt.Y, pt.Z, pt.I, pt.J, pt.K, pt.Row, pt.Col, pt.Type, pt.Orientation, pt.ToothNo);
				points[i] = tmpPt;
			}
			return points;
		}
		
		private RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint[] FindBestData(System.Collections.ArrayList measPoints, RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint[] nomPoints)
		{
			RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint[] points = new RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint[nomPoints.Length];
			RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint point;
			RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint pt1;
			RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint pt2;
			RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint tmpPt;
			int i = 0;
			int count = nomPoints.Length;
			RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint[] nPoints;

			double halfdblDistance = 0;
			for (i = 0; i < count; i++) {
				point = CompensatePoint(nomPoints[i]);
				nPoints = FindNearestPoints(measPoints, point);
				pt1 = nPoints[0];
				pt2 = nPoints[1];
			
				RalraNor.Gear.SpiralBevelGear.Lib.Vector vecMeas = new RalraNor.Gear.SpiralBevelGear.Lib.Vector(point.X - pt1.X, point.Y - pt1.Y, point.Z - pt1.Z);
				halfdblDistance = vecMeas.Length;
				vecMeas.Normalize();
				RalraNor.Gear.SpiralBevelGear.Lib.Vector vec = new RalraNor.Gear.SpiralBevelGear.Lib.Vector(pt2.X - pt1.X, pt2.Y - pt1.Y, pt2.Z - pt1.Z);
				vec.Normalize();
				
				double dotValue = RalraNor.Gear.SpiralBevelGear.Lib.Vector.Dot(vecMeas, vec);
				
				double dest;
				dest = halfdblDistance * dotValue;
				tmpPt = new RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint(pt1.X + dest * vec.I, pt1.Y + dest * vec.J, pt1.Z + dest * vec.K, point.I, point.J, point.K, point.Row, point.Col, point.Type, point.Orientation, point.ToothNo);
				points[i] = tmpPt;
			}
			return points;
		}
		
		private void EnableWindowItems()
		{
			Gear.FormMain form1 = (Gear.FormMain)(this.MdiParent);
			this.lblTitle.BackColor = form1.TitleColor;
			this.btnOK.Enabled =  true;
			this.btnApply.Enabled = true;
			this.btnCancel.Enabled = true;
			this.grpProgFile.Enabled = true;
			this.grpAlignment.Enabled = true;
			this.grpProbe.Enabled = true;
			this.grpMotion.Enabled = true;
			chkGenerate.Enabled = true;
			chkMeasure.Enabled = true;
			chkAutoEval.Enabled = chkMeasure.Checked;
		}
		/// <summary>
		/// disable every items on the window
		/// </summary>
		/// <remarks></remarks>
		private void DisableWindowItems()
		{
			Gear.FormMain form1 = (Gear.FormMain)(this.MdiParent);
			this.lblTitle.BackColor = System.Drawing.Color.DarkGray;
			this.btnOK.Enabled =  false;
			this.btnApply.Enabled = false;
			this.btnCancel.Enabled = false;
			this.grpProgFile.Enabled = false;
			this.grpAlignment.Enabled = false;
			this.grpProbe.Enabled = false;
			this.grpMotion.Enabled = false;
			chkGenerate.Enabled = false;
			chkMeasure.Enabled = false;
			chkAutoEval.Enabled = false; 
		}
		
		private string GetInitDirectory(string OriginalFileName)
		{
			Gear.FormMain form1 = (Gear.FormMain)(this.MdiParent);

				string strInitDir = string.Empty;

					if (OriginalFileName.Trim() != string.Empty)
					{
						string strTempPathName = GetPathNameFromFullFileName(OriginalFileName.Trim());
						if (strTempPathName.Trim() != string.Empty)
						{
							if (PathExist(strTempPathName))
							{
								strInitDir = strTempPathName;
							}
						}
					}

					if (strInitDir == string.Empty)
						return form1.DefaultGearPath;
					else
						return strInitDir;
					}

		private string GetPathNameFromFullFileName(string FullFileName)
		{ 
			string retPathName = string.Empty;
			System.IO.FileInfo myFileInfoObject = new System.IO.FileInfo(FullFileName);
			retPathName = myFileInfoObject.DirectoryName;
			return retPathName;
		}
		
		private bool PathExist(string PathName)
		{
			System.IO.DirectoryInfo myDirectoryInfoObject = new System.IO.DirectoryInfo(PathName);
			return myDirectoryInfoObject.Exists;
		}
	}
}
