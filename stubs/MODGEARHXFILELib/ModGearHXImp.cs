// Stand-in for MODGEARHXFILELib, the reader of legacy ModGearHX gear files (*.gear) and of the alignment ID in a
// PC-DMIS alignment file. The file layout is not known here, so OpenReadFile refuses every file (the program then
// shows its "cannot open" message) and the getters only hold their defaults.
using System.IO;

namespace MODGEARHXFILELib
{
    public interface IModGearHXImp
    {
        int OpenReadFile(string fileName);
        object get_ProfilePoints(short tooth, short hit, short side);
        object get_HelixPoints(short tooth, short hit, short side);
        object get_PitchPoint(short tooth, short side);
        double AAngle { get; set; }
        double AddenModifier { get; set; }
        double AlignAAngCyl { get; set; }
        double AlignAAngZPoint { get; set; }
        double AlignCircleType { get; set; }
        double AlignClr { get; set; }
        double AlignCylinderType { get; set; }
        string AlignFile { get; set; }
        double AlignFlyOn { get; set; }
        int AlignGearType { get; set; }
        double AlignMoveSpeed { get; set; }
        double AlignPrehitDist { get; set; }
        string AlignPrgFile { get; set; }
        string AlignProbeID { get; set; }
        double AlignRetractDist { get; set; }
        double AlignTouchSpeed { get; set; }
        double AlignUseMultiTipsInCYL { get; set; }
        double AlignUseMultiTipsInZPoint { get; set; }
        double AlnHasWrist { get; set; }
        double AnalogProbe { get; set; }
        int BoundaryCrossingNum { get; set; }
        double BoundaryRadiusAngle { get; set; }
        string BoundaryType { get; set; }
        double CirEndAng { get; set; }
        int CirNumPts { get; set; }
        double CirStrtAng { get; set; }
        double ClrCircle { get; set; }
        double ClrHeight { get; set; }
        double CylEndAng { get; set; }
        int CylNumPts { get; set; }
        double CylStrtAng { get; set; }
        string DateTime { get; set; }
        double DiffPrb4ProfNLead { get; set; }
        string ExecMode { get; set; }
        double FaceWidth { get; set; }
        double GearType { get; set; }
        double HasWrist { get; set; }
        double HelicalDirection { get; set; }
        double HelixAngle { get; set; }
        double HelixEndEval { get; set; }
        double HelixEndZ { get; set; }
        double HelixEvalCrowning { get; set; }
        double HelixIfMeasure { get; set; }
        double HelixLNumHits { get; set; }
        double HelixMagDev { get; set; }
        double HelixMagRange { get; set; }
        double HelixMaxCrown { get; set; }
        double HelixMeasDiam { get; set; }
        double HelixMeasNumTeeth { get; set; }
        double HelixMinCrown { get; set; }
        double HelixNumTeeth { get; set; }
        double HelixRNumHits { get; set; }
        double HelixScanDensity { get; set; }
        double HelixScanSpeed { get; set; }
        double HelixStartEval { get; set; }
        double HelixStartZ { get; set; }
        double HelixTolAGMA { get; set; }
        double HelixTolFA { get; set; }
        double HelixTolFFA { get; set; }
        double HelixTolFHA { get; set; }
        short HelixToothIndex { get; set; }
        double IfEvalueAfterMeasure { get; set; }
        double IfMeasure { get; set; }
        double IfSegmentGear { get; set; }
        string Inspector { get; set; }
        string Interval { get; set; }
        string MachineID { get; set; }
        double MeasFlyOn { get; set; }
        double MoveSpeed { get; set; }
        double NewPrg { get; set; }
        double NormMod { get; set; }
        string Notation { get; set; }
        double PRBallSize { get; set; }
        double PRDiam { get; set; }
        double PRIfMeasure { get; set; }
        double PRMagPitchErr { get; set; }
        double PRMagRunout { get; set; }
        double PRMaxOverBalls { get; set; }
        double PRMeasNumTeeth { get; set; }
        double PRMinOverBalls { get; set; }
        double PRThickness { get; set; }
        double PRThicknessLT { get; set; }
        double PRThicknessUT { get; set; }
        double PRTolAPE { get; set; }
        double PRTolCPE { get; set; }
        double PRTolIPE { get; set; }
        double PRTolRunout { get; set; }
        double PRZ { get; set; }
        string PartName { get; set; }
        double PlnEndAng { get; set; }
        int PlnNumPts { get; set; }
        double PlnStrtAng { get; set; }
        double PrehitDist { get; set; }
        double PressAng { get; set; }
        string ProbeID { get; set; }
        double ProfLNumHits { get; set; }
        string ProfNLeadPrbID { get; set; }
        double ProfRNumHits { get; set; }
        short ProfToothIndex { get; set; }
        double ProfileEndDiam { get; set; }
        double ProfileEndEval { get; set; }
        double ProfileEvalCrowning { get; set; }
        double ProfileIfMeasure { get; set; }
        double ProfileMagDev { get; set; }
        double ProfileMagRange { get; set; }
        double ProfileMaxCrown { get; set; }
        double ProfileMeasDepth { get; set; }
        double ProfileMeasNumTeeth { get; set; }
        double ProfileMinCrown { get; set; }
        double ProfileNumTeeth { get; set; }
        double ProfileScanDensity { get; set; }
        double ProfileScanSpeed { get; set; }
        double ProfileStartDiam { get; set; }
        double ProfileStartEval { get; set; }
        double ProfileTolAGMA { get; set; }
        double ProfileTolFA { get; set; }
        double ProfileTolFFA { get; set; }
        double ProfileTolFHA { get; set; }
        string ProgNum { get; set; }
        string ProgramName { get; set; }
        int QualityGrade { get; set; }
        string Remarks { get; set; }
        double RetractDist { get; set; }
        double RootCirDiam { get; set; }
        double RootCirLowerTol { get; set; }
        double RootCirNumTeeth { get; set; }
        double RootCirUpperTol { get; set; }
        double RootCirZ { get; set; }
        double ScanMode { get; set; }
        string SerialNumber { get; set; }
        double Standard { get; set; }
        double TRIfMeasure { get; set; }
        int TeethNum { get; set; }
        double TipCirDiam { get; set; }
        double TipCirLowerTol { get; set; }
        double TipCirNumTeeth { get; set; }
        double TipCirUpperTol { get; set; }
        double TipCirZ { get; set; }
        double TouchSpeed { get; set; }
        double Unit { get; set; }
        double UseSingleAngle { get; set; }
        double newAlnPrg { get; set; }
    }

    public interface ModGearHXImp : IModGearHXImp
    {
        string GetAlignID(string alignFile);
    }

    public class ModGearHXImpClass : ModGearHXImp
    {
        /// <summary>0: the file can't be read (1 would mean it was read).</summary>
        public int OpenReadFile(string fileName) { return 0; }

        /// <summary>
        /// The tooth, hit and side arguments are ignored. Each call gives a new seven-element array
        /// of zeros rather than a point read from a gear file.
        /// </summary>
        public object get_ProfilePoints(short tooth, short hit, short side) { return new double[7]; }
        public object get_HelixPoints(short tooth, short hit, short side) { return new double[7]; }
        public object get_PitchPoint(short tooth, short side) { return new double[7]; }

        /// <summary>The alignment's name: the file name without folder and extension.</summary>
        public string GetAlignID(string alignFile) { return Path.GetFileNameWithoutExtension(alignFile); }

        public double AAngle { get; set; }
        public double AddenModifier { get; set; }
        public double AlignAAngCyl { get; set; }
        public double AlignAAngZPoint { get; set; }
        public double AlignCircleType { get; set; }
        public double AlignClr { get; set; }
        public double AlignCylinderType { get; set; }
        public string AlignFile { get; set; }
        public double AlignFlyOn { get; set; }
        public int AlignGearType { get; set; }
        public double AlignMoveSpeed { get; set; }
        public double AlignPrehitDist { get; set; }
        public string AlignPrgFile { get; set; }
        public string AlignProbeID { get; set; }
        public double AlignRetractDist { get; set; }
        public double AlignTouchSpeed { get; set; }
        public double AlignUseMultiTipsInCYL { get; set; }
        public double AlignUseMultiTipsInZPoint { get; set; }
        public double AlnHasWrist { get; set; }
        public double AnalogProbe { get; set; }
        public int BoundaryCrossingNum { get; set; }
        public double BoundaryRadiusAngle { get; set; }
        public string BoundaryType { get; set; }
        public double CirEndAng { get; set; }
        public int CirNumPts { get; set; }
        public double CirStrtAng { get; set; }
        public double ClrCircle { get; set; }
        public double ClrHeight { get; set; }
        public double CylEndAng { get; set; }
        public int CylNumPts { get; set; }
        public double CylStrtAng { get; set; }
        public string DateTime { get; set; }
        public double DiffPrb4ProfNLead { get; set; }
        public string ExecMode { get; set; }
        public double FaceWidth { get; set; }
        public double GearType { get; set; }
        public double HasWrist { get; set; }
        public double HelicalDirection { get; set; }
        public double HelixAngle { get; set; }
        public double HelixEndEval { get; set; }
        public double HelixEndZ { get; set; }
        public double HelixEvalCrowning { get; set; }
        public double HelixIfMeasure { get; set; }
        public double HelixLNumHits { get; set; }
        public double HelixMagDev { get; set; }
        public double HelixMagRange { get; set; }
        public double HelixMaxCrown { get; set; }
        public double HelixMeasDiam { get; set; }
        public double HelixMeasNumTeeth { get; set; }
        public double HelixMinCrown { get; set; }
        public double HelixNumTeeth { get; set; }
        public double HelixRNumHits { get; set; }
        public double HelixScanDensity { get; set; }
        public double HelixScanSpeed { get; set; }
        public double HelixStartEval { get; set; }
        public double HelixStartZ { get; set; }
        public double HelixTolAGMA { get; set; }
        public double HelixTolFA { get; set; }
        public double HelixTolFFA { get; set; }
        public double HelixTolFHA { get; set; }
        public short HelixToothIndex { get; set; }
        public double IfEvalueAfterMeasure { get; set; }
        public double IfMeasure { get; set; }
        public double IfSegmentGear { get; set; }
        public string Inspector { get; set; }
        public string Interval { get; set; }
        public string MachineID { get; set; }
        public double MeasFlyOn { get; set; }
        public double MoveSpeed { get; set; }
        public double NewPrg { get; set; }
        public double NormMod { get; set; }
        public string Notation { get; set; }
        public double PRBallSize { get; set; }
        public double PRDiam { get; set; }
        public double PRIfMeasure { get; set; }
        public double PRMagPitchErr { get; set; }
        public double PRMagRunout { get; set; }
        public double PRMaxOverBalls { get; set; }
        public double PRMeasNumTeeth { get; set; }
        public double PRMinOverBalls { get; set; }
        public double PRThickness { get; set; }
        public double PRThicknessLT { get; set; }
        public double PRThicknessUT { get; set; }
        public double PRTolAPE { get; set; }
        public double PRTolCPE { get; set; }
        public double PRTolIPE { get; set; }
        public double PRTolRunout { get; set; }
        public double PRZ { get; set; }
        public string PartName { get; set; }
        public double PlnEndAng { get; set; }
        public int PlnNumPts { get; set; }
        public double PlnStrtAng { get; set; }
        public double PrehitDist { get; set; }
        public double PressAng { get; set; }
        public string ProbeID { get; set; }
        public double ProfLNumHits { get; set; }
        public string ProfNLeadPrbID { get; set; }
        public double ProfRNumHits { get; set; }
        public short ProfToothIndex { get; set; }
        public double ProfileEndDiam { get; set; }
        public double ProfileEndEval { get; set; }
        public double ProfileEvalCrowning { get; set; }
        public double ProfileIfMeasure { get; set; }
        public double ProfileMagDev { get; set; }
        public double ProfileMagRange { get; set; }
        public double ProfileMaxCrown { get; set; }
        public double ProfileMeasDepth { get; set; }
        public double ProfileMeasNumTeeth { get; set; }
        public double ProfileMinCrown { get; set; }
        public double ProfileNumTeeth { get; set; }
        public double ProfileScanDensity { get; set; }
        public double ProfileScanSpeed { get; set; }
        public double ProfileStartDiam { get; set; }
        public double ProfileStartEval { get; set; }
        public double ProfileTolAGMA { get; set; }
        public double ProfileTolFA { get; set; }
        public double ProfileTolFFA { get; set; }
        public double ProfileTolFHA { get; set; }
        public string ProgNum { get; set; }
        public string ProgramName { get; set; }
        public int QualityGrade { get; set; }
        public string Remarks { get; set; }
        public double RetractDist { get; set; }
        public double RootCirDiam { get; set; }
        public double RootCirLowerTol { get; set; }
        public double RootCirNumTeeth { get; set; }
        public double RootCirUpperTol { get; set; }
        public double RootCirZ { get; set; }
        public double ScanMode { get; set; }
        public string SerialNumber { get; set; }
        public double Standard { get; set; }
        public double TRIfMeasure { get; set; }
        public int TeethNum { get; set; }
        public double TipCirDiam { get; set; }
        public double TipCirLowerTol { get; set; }
        public double TipCirNumTeeth { get; set; }
        public double TipCirUpperTol { get; set; }
        public double TipCirZ { get; set; }
        public double TouchSpeed { get; set; }
        public double Unit { get; set; }
        public double UseSingleAngle { get; set; }
        public double newAlnPrg { get; set; }
    }
}
