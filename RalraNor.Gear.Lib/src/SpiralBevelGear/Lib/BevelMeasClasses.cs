using System;
using System.Runtime.Serialization.Formatters.Binary;

using RalraNor.Gear.CylinderGear.Lib;

namespace RalraNor.Gear.SpiralBevelGear.Lib
{
	[Serializable]
	public class MeasParams
	{
		private BevelUnit unit = BevelUnit.mm;

		private string fileProbe;

		private string fileAlignment;

		private double distPrehit;

		private double distRetract;

		private double distCheck;

		private double touchSpeed;

		private double moveSpeed;

		private double changeProbeHeight;

		/// <summary>
		/// Integer here, whereas CYGProfile stores its scan density as a double.
		/// </summary>
		private int scanDensity = 2;

        private double scanSpeed = 5.0;

		private bool isAnalogProbe = false;
		private bool useAnalogScan = false;

		private int scanExecMode;

		private bool flyOnMode = true;

		private double flyRad;

		private double aAngle;

        private double prbDiam;

		private bool useOnlyOneTipAngle = true;

		/// <summary>
		/// Default clearance of 10 in the unit given by Unit.
		/// </summary>
		private double clearanceDist = 10;

		private TipAssignmentType tipCalcType = TipAssignmentType.AutoAlign;

		private bool moveOut = true;

		private bool openProgram = false;

		private bool measureNow = true;

		private bool autoEval = true;

		private bool probeHasWrist = true;

		private string alnPrtProg;

		private string pitchPrtProg;

		private string topoPrtProg;

		private bool useDiffPrb4Topo = false;

		private string topoProbeFile;

		/// <summary>
		/// Excluded from serialization, so after loading this field is null, not a new MeasItems;
		/// callers must recreate it.
		/// </summary>
		[NonSerialized]
		public MeasItems mesItems = new MeasItems();

		public string alnProbeFile;

		public string alnAlignFile;

		public double alnPrehitDist = 2.0;

		public double alnRetractDist = 2.0;

		public double alnCheckDist = 2.0;

		/// <summary>
		/// Alignment defaults apply only to new instances; loaded objects take stored values.
		/// </summary>
		public double alnZOffsetDist =43.0;

		public double alnTouchSpeed = 2.0;

		public double alnMoveSpeed = 40.0;

		public double alnClearHeight = 50;

		public bool alnGeneratePP = true;

		public bool alnMeasurePP = true;

		public int alnXOrig=1;

		public int alnYOrig=1;

		public int alnZOrig;

		public int alnZAxis=1;

		/// <summary>
		/// Feature names used for alignment origins; both X and Y default to the same circle
		/// feature.
		/// </summary>
		public string alnXOrigFeat="BV_CIR";

		public string alnYOrigFeat="BV_CIR";

		public string alnZOrigFeat="BV_PLN";

		public string alnZAxisFeat="BV_PLN";

		public bool alnMeasInDCC = true;

		public bool alnIsFaceRootConeMeased = false;

		public FaceRootCone faceRootCone;

		/// <value> 
		///	Property for TopoPartProgram 
		///	</value>
		public string TopoPartProgram
		{
			set{ topoPrtProg = value;}
			get{ return topoPrtProg;}
		}
		/// <value> 
		///	Property for PitchPartProgram 
		///	</value>
		public string PitchPartProgram
		{
			set{ pitchPrtProg = value;} 
			get{ return pitchPrtProg;}
		}
		/// <value> 
		///	Property for AlignPartProgram 
		///	</value>
		public string AlignPartProgram
		{
			set{ alnPrtProg = value;} 
			get{ return alnPrtProg;}
		}
		/// <value> 
		///	Property for OpenProgram 
		///	</value>
		public bool OpenProgram
		{
			set{ openProgram = value;}
			get{ return openProgram;}
		}
		/// <value> 
		///	Property for MeasureNow 
		///	</value>
		public bool MeasureNow
		{
			set{ measureNow = value;}
			get{ return measureNow;}
		}
		/// <value> 
		///	Property for AutoEval 
		///	</value>
		public bool AutoEval
		{
			set{ autoEval = value;}
			get{ return autoEval;}
		}
		/// <value> 
		///	Property for FlyMode 
		///	</value>
		public bool FlyMode
		{
			set{ flyOnMode = value;}
			get{ return flyOnMode;}
		}
		/// <value> 
		///	Property for FlyRadius 
		///	</value>
		public double FlyRadius
		{
			set{ flyRad = value;}
			get{ return flyRad;}
		}
		/// <value> 
		///	Property for TipCalcType 
		///	</value>
		public TipAssignmentType TipCalcType
		{
			set{ tipCalcType = value;}
			get{ return tipCalcType;}
		}
		/// <value> 
		///	Property for IsAnalogProbe 
		///	</value>
		public bool IsAnalogProbe
		{
			set{ isAnalogProbe = value;}
			get{ return isAnalogProbe;}
		}
		/// <value> 
		///	Property for UseAnalogScan 
		///	</value>
		public bool UseAnalogScan
		{
			set{ useAnalogScan = value;}
			get{ return useAnalogScan;}
		}
		/// <value> 
		///	Property for ScanDensity 
		///	</value>
		public int ScanDensity
		{
			set{ scanDensity = value;}
			get{ return scanDensity;}
		}
		/// <value> 
		///	Property for ScanSpeed 
		///	</value>
		public double ScanSpeed
		{
			set{ scanSpeed = value;}
			get{ return scanSpeed;}
		}

		public int ScanExecMode
		{
			set{scanExecMode = value;}
			get{return scanExecMode;}
		}
		/// <value> 
		///	Property for AngleA 
		///	</value>
		public double AngleA
		{
			set{ aAngle = value;}
			get{ return aAngle;}
		}
		/// <value> 
		///	Property for UseOnlyOneTipAngle 
		///	</value>
		public bool UseOnlyOneTipAngle
		{
			set{ useOnlyOneTipAngle = value;}
			get{ return useOnlyOneTipAngle;}
		}
		/// <value> 
		///	Property for ClearanceDistance 
		///	</value>
		public double ClearanceDistance
		{
			set{ clearanceDist = value;}
			get{ return clearanceDist;}
		}
		/// <value> 
		///	Property for ChangeProbeHeight 
		///	</value>
		public double ChangeProbeHeight
		{
			set{ changeProbeHeight = value;}
			get{ return changeProbeHeight;}
		}
		/// <value> 
		///	Property for Unit 
		///	</value>
		public BevelUnit Unit
		{
			set{ unit = value;}
			get{ return unit;}
		}
		/// <value> 
		///	Property for TouchSpeed 
		///	</value>
		public double TouchSpeed
		{
			set{ touchSpeed = value;}
			get{ return touchSpeed;}
		}
		/// <value> 
		///	Property for MoveOut 
		///	</value>
		public bool MoveOut
		{
			set{ moveOut = value;}
			get{ return moveOut;}
		}
		/// <value> 
		///	Property for MoveSpeed 
		///	</value>
		public double MoveSpeed
		{
			set{ moveSpeed = value;}
			get{ return moveSpeed;}
		}

		/// <value> 
		///	Property for PrehitDist 
		///	</value>
		public double PrehitDist
		{
			set{ distPrehit = value;}
			get{ return distPrehit;}
		}
		/// <value> 
		///	Property for RetractDist 
		///	</value>
		public double RetractDist
		{
			set{ distRetract = value;}
			get{ return distRetract;}
		}
		/// <value> 
		///	Property for CheckDist 
		///	</value>
		public double CheckDist
		{
			set{ distCheck = value;}
			get{ return distCheck;}
		}
		/// <value> 
		///	Property for AlignCheckDist 
		///	</value>
		public double AlignCheckDist
		{
			// Exposes the public field alnCheckDist, not distCheck; CheckDist and AlignCheckDist
			// are separate values.
			set{ alnCheckDist = value;}
			get{ return alnCheckDist;}
		}

		/// <value> 
		///	Property for ProbeFile 
		///	</value>
		public string ProbeFile
		{
			set{ fileProbe = value;}
			get{ return fileProbe;}
		}

		/// <value> 
		///	Property for ProbeDiam 
		///	</value>
		public double ProbeDiam
		{
			set{ prbDiam = value;}
			get{ return prbDiam;}
		}
		/// <value> 
		///	Property for AlignmentFile 
		///	</value>
		public string AlignmentFile
		{
			set{ fileAlignment = value;}
			get{ return fileAlignment;}
		}
		/// <value> 
		///	Property for UseDiffPrb4Topo 
		///	</value>
		public bool UseDiffPrb4Topo
		{
			set{ useDiffPrb4Topo = value;}
			get{ return useDiffPrb4Topo;}
		}
		/// <value> 
		///	Property for TopoProbeFile 
		///	</value>
		public string TopoProbeFile
		{
			set{ topoProbeFile = value;}
			get{ return topoProbeFile;}
		}
		/// <value> 
		///	Property for ProbeHasWrist 
		///	</value>
		public bool ProbeHasWrist
		{
			set{ probeHasWrist = value;}
			// Defaults to true for new instances.
			get{ return probeHasWrist;}
		}
	}

	/// <summary>
	/// If users select topograph measurement, pitch measurement or both topograph and pitch measurement, they just select one of MeasItems
	/// classes.
	/// </summary>
	public class MeasItems
	{
		public MeasItems()
		{
		}

		public MeasItems(bool isTopographNeeded, bool isPitchNeeded, bool isBestFitNeeded)
		{
			this.isTopographNeeded = isTopographNeeded;
			this.isPitchNeeded = isPitchNeeded;
			this.isBestFitNeeded = isBestFitNeeded;
		}
		
		/// <summary>
		/// All three items default to needed; the parameterless constructor keeps that.
		/// </summary>
		public bool isTopographNeeded = true;
		
		public bool isPitchNeeded = true;
		
		public bool isBestFitNeeded = true;
	}
}
