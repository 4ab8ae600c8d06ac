/*
 * Holds the probe, alignment, lighting, filtering and display settings for a cylinder gear
 * measurement, and saves and restores them through .NET's ISerializable pattern. GetObjectData
 * writes each field under a key of the form "CYGMeasParams.<name>", together with the current
 * static schema number. The deserialization constructor reads that stored number first. It then
 * reads each later group of keys only when the stored number is at least the schema at which that
 * group was added, and otherwise assigns hard-coded fallback values. The public properties are
 * plain get/set wrappers over the private fields, with no validation.
 */
using System;
using System.Text;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace RalraNor.Gear.CylinderGear.Lib
{
    /// <summary>
    /// [Serializable] combined with ISerializable makes runtime formatters call GetObjectData to
    /// write and the (SerializationInfo, StreamingContext) constructor to read, instead of copying
    /// fields automatically. A field added to the class is therefore neither saved nor restored
    /// until it is handled in both places under the same key string.
    /// </summary>
    [Serializable()]
    public class CYGMeasParams : ISerializable
    {
        // members
        private double distPrehit=0;
        private double distRetract=0;
        private double distCheck = 0;
        private double touchSpeed=0;
        private double moveSpeed=0;
        private double changeProbeHeight=0;
        private double aAngle=0;
        private double clearanceDist=0;
        private double clearanceHeight = 0;
        private double prbDiam=0;
        private bool useDiffPrb4ProfNLead=false;
        /// <summary>
        /// No initializer here, so a new object holds the enum's zero-valued member until
        /// TypeOfBoundary is set or a stored value is read.
        /// </summary>
        private BoundaryType boundaryType;
        private bool isPCDOffline=false;
        /// <summary>
        /// File name strings start empty rather than null. Any setter can still assign null, and
        /// AddValue then stores null under that key.
        /// </summary>
        private string fileProbe ="";
        private string fileAlignment="";
        private string alnFileName="";
        /// <summary>
        /// Plain ints with no range checking. ExecuteMode and AlignType store whatever integer the
        /// caller passes, and deserialization restores it unchanged.
        /// </summary>
        private int execMode;
        private int alignType;
        private bool alignUseMultipletips = false;
        private double alignAAngle = 0;
        /// <summary>
        /// alignFlyOn has no initializer, so it is false on a new object. Deserialization reads it
        /// in the schema 1 block.
        /// </summary>
        private bool alignFlyOn;
        /// <summary>
        /// These alignment start angles and distances are public fields with no wrapping property,
        /// so callers read and write them directly. They are serialized by key like the private
        /// fields. alignPlnDist and alignCirDist are read only from schema 12 onward and fall back
        /// to 0 before that.
        /// </summary>
        public double alignPlnStartAng;
        public double alignCylStartAng;
        public double alignCirStartAng;
        public double alignPlnDist;
        public double alignCirDist;
        /// <summary>
        /// A new object starts in mm. Stored data replaces this from the schema 1 block onward,
        /// through GetValue and an enum cast.
        /// </summary>
        private CYGearUnit unit = CYGearUnit.mm;
        private bool flyOnMode = true;
        private double flyRad = 3;
        private bool useSingleOneTip = true;
        private bool probeHasWrist=true;
        private string fileProbe4ProfNLead ="";
        private bool useAnalogProbe = true;
        private int crossingNumber = 1;
        private double boundaryRadius = 1;

        private bool isAnalogScan = true;
        private bool autoSaveData=true;
        private bool autoEvaluate=true;
        private bool measNow=true;
        private string partProgFile="";
        private bool createNewPartProgram =true;
        private bool alignMeasureNow=true;
        private bool alignCreateNewPP=true;
        private string alignPartProgramFile="";
        private string alignAlignFile="";
        private string alignProbeFile="";
        private bool alignProbeHasWrist=true;
        /// <summary>
        /// Alignment move defaults for a new object: touch speed 2, move speed 40, prehit, retract
        /// and check distances 1, clearance height 20 and clearance distance 10. alignCheckDist and
        /// alignClearanceDist also use 1 and 10 as their fallbacks when older data lacks them.
        /// </summary>
        private double alignTouchSpeed = 2;
        private double alignMoveSpeed = 40;
        private double alignPrehitDist = 1;
        private double alignRetractDist = 1;
        private double alignCheckDist = 1;
        private double alignClearanceHeight = 20;
        private double alignClearanceDist = 10;
        private double alignFlyRad = 3;
        /// <summary>
        /// Public point counts, end angles and inside/outside flags for the alignment features,
        /// with no properties in front of them. The counts default to 3, 6 and 3, and each end
        /// angle defaults to 360.
        /// </summary>
        public int alignPlnPointNum =3;
        public int alignCylPointNum=6;
        public int alignCirPointNum=3;
        public double alignPlnEndAng = 360;
        public double alignCylEndAng = 360;
        public double alignCirEndAng = 360;
        public bool alignIsCircleExt = true;
        public bool alignIsCylinderExt = true;
        private bool alignUseMultipleTipsZPoint = false;
        /// <summary>
        /// No initializer, so this is false on a new object. Data older than schema 3 instead sets
        /// it to true, which means the two paths disagree for this flag.
        /// </summary>
        private bool alignUseMultipleTipsDccCyl;
        private double alignAAngleZPoint = 0;
        private double alignAAngleDccCyl = 0;
        private int alignRotClockingPnts = 0;
        private string alignInitialAln = "";
        private bool alignImportInitialAln = false;
        private bool alignUseDifferentPrehitDist = false;
        /// <summary>
        /// These start at 0 on a new object but are set to 1 when data older than schema 6 is read.
        /// </summary>
        private double alignClockingPntsPrehit;
        private double alignClockingPntsRetract;
        private bool moveUpWhenRotatingtip = false;
        /// <summary>
        /// Static and shared by every instance. GetObjectData writes whatever value it holds at
        /// that moment. Adding a new group of keys means raising this number and adding a matching
        /// version check in the deserialization constructor, so that older data still loads with
        /// fallbacks.
        /// </summary>
        static public int schema = 17;
        private bool topLightOn = false;
        /// <summary>
        /// bottomLightOn and all three intensities have no initializer, so a new object has them
        /// off and at 0. Data older than schema 9 instead gets the bottom light on at intensity 50.
        /// </summary>
        private bool bottomLightOn;
        private bool ringLightOn = false;
        private double topLightIntensity;
        private double bottomLightIntensity;
        private double ringLightIntensity;
        /// <summary>
        /// 0 on a new object and for data older than schema 10.
        /// </summary>
        private double magnification;
        private bool alignDccFeatureON = true;

        /// <summary>
        /// These initializers match the fallbacks used for data older than schema 13, so new and
        /// upgraded objects agree: density 2, filter on, standard deviation 2.
        /// </summary>
        private int densityLevel = 2;
        private bool useFilter = true;
        private double filterStdDev = 2;


        /// <summary>
        /// Colors are stored as plain ints. 1 and 2 are also the fallbacks for data older than
        /// schema 14.
        /// </summary>
        private int targetHitColor = 1;
        private int nominalColor = 2;

        private bool autoTriggerOn = true;

        public bool alignFeatPlaneMove = false;
        public bool alignFeatCircleMove = false;

        private bool beepOn = true;

        /// <summary>
        /// Matches the fallback used for data older than schema 15.
        /// </summary>
        private double triggerRadius = 0.254;



        /// <summary>
        /// Leaves every field at its declared initializer. Fields that have none get the type
        /// default: false, 0 or the enum's zero value.
        /// </summary>
        public CYGMeasParams()
        {
        }

        //deserialization
        public CYGMeasParams(SerializationInfo info, StreamingContext context)
        {
            // The schema is read before anything else because every later block depends on it. If
            // the key is missing, GetInt32 throws SerializationException and construction fails.
            // Field initializers have already run before this body, so any field not assigned
            // below keeps its initializer.
            int version = info.GetInt32("CYGMeasParams.schema");

            // Only the keys present since schema 1 are read here. A stored version of 0 or less
            // skips this block entirely, and those fields keep their initializers. Inside a block,
            // a key that is absent makes the Get call throw, so the keys must match GetObjectData
            // exactly.
            if (version >= 1)
            {
                distPrehit = info.GetDouble("CYGMeasParams.distPrehit");
                distRetract = info.GetDouble("CYGMeasParams.distRetract");
                fileProbe = info.GetString("CYGMeasParams.fileProbe");
                fileAlignment = info.GetString("CYGMeasParams.fileAlignment");
                alnFileName = info.GetString("CYGMeasParams.alnFileName");
                touchSpeed = info.GetDouble("CYGMeasParams.touchSpeed");
                moveSpeed = info.GetDouble("CYGMeasParams.moveSpeed");
                // Enum values are written as boxed objects by AddValue, so they come back through
                // GetValue with the enum type and an explicit cast.
                unit = (CYGearUnit)info.GetValue("CYGMeasParams.unit", typeof(CYGearUnit));
                changeProbeHeight = info.GetDouble("CYGMeasParams.changeProbeHeight");

                flyOnMode = info.GetBoolean("CYGMeasParams.flyOnMode");
                flyRad = info.GetDouble("CYGMeasParams.flyRad");
                aAngle = info.GetDouble("CYGMeasParams.aAngle");
                clearanceDist = info.GetDouble("CYGMeasParams.clearanceDist");
                clearanceHeight = info.GetDouble("CYGMeasParams.clearanceHeight");

                prbDiam = info.GetDouble("CYGMeasParams.prbDiam");
                useSingleOneTip = info.GetBoolean("CYGMeasParams.useSingleOneTip");
                probeHasWrist = info.GetBoolean("CYGMeasParams.probeHasWrist");
                useDiffPrb4ProfNLead = info.GetBoolean("CYGMeasParams.useDiffPrb4ProfNLead");
                fileProbe4ProfNLead = info.GetString("CYGMeasParams.fileProbe4ProfNLead");

                useAnalogProbe = info.GetBoolean("CYGMeasParams.useAnalogProbe");

                // Same boxed-enum round trip as unit. A stored value that is not a defined member
                // is still cast without a check.
                boundaryType = (BoundaryType)info.GetValue("CYGMeasParams.boundaryType", typeof(BoundaryType));
                crossingNumber = info.GetInt32("CYGMeasParams.crossingNumber");
                boundaryRadius = info.GetDouble("CYGMeasParams.boundaryRadius");

                isAnalogScan = info.GetBoolean("CYGMeasParams.isAnalogScan");
                isPCDOffline = info.GetBoolean("CYGMeasParams.isPCDOffline");
                autoSaveData = info.GetBoolean("CYGMeasParams.autoSaveData");
                autoEvaluate = info.GetBoolean("CYGMeasParams.autoEvaluate");
                measNow = info.GetBoolean("CYGMeasParams.measNow");
                partProgFile = info.GetString("CYGMeasParams.partProgFile");
                createNewPartProgram = info.GetBoolean("CYGMeasParams.createNewPartProgram");

                // execMode and alignType come back as raw ints, with no check against any allowed
                // set.
                execMode = info.GetInt32("CYGMeasParams.execMode");
                alignType = info.GetInt32("CYGMeasParams.alignType");
                alignMeasureNow = info.GetBoolean("CYGMeasParams.alignMeasureNow");
                alignCreateNewPP = info.GetBoolean("CYGMeasParams.alignCreateNewPP");
                alignPartProgramFile = info.GetString("CYGMeasParams.alignPartProgramFile");
                alignAlignFile = info.GetString("CYGMeasParams.alignAlignFile");
                alignProbeFile = info.GetString("CYGMeasParams.alignProbeFile");
                alignUseMultipletips = info.GetBoolean("CYGMeasParams.alignUseMultipletips");
                alignAAngle = info.GetDouble("CYGMeasParams.alignAAngle");
                alignProbeHasWrist = info.GetBoolean("CYGMeasParams.alignProbeHasWrist");

                alignTouchSpeed = info.GetDouble("CYGMeasParams.alignTouchSpeed");
                alignMoveSpeed = info.GetDouble("CYGMeasParams.alignMoveSpeed");
                alignPrehitDist = info.GetDouble("CYGMeasParams.alignPrehitDist");
                alignRetractDist = info.GetDouble("CYGMeasParams.alignRetractDist");
                alignClearanceHeight = info.GetDouble("CYGMeasParams.alignClearanceHeight");

                alignFlyOn = info.GetBoolean("CYGMeasParams.alignFlyOn");
                alignFlyRad = info.GetDouble("CYGMeasParams.alignFlyRad");

                alignPlnPointNum = info.GetInt32("CYGMeasParams.alignPlnPointNum");
                alignCylPointNum = info.GetInt32("CYGMeasParams.alignCylPointNum");
                alignCirPointNum = info.GetInt32("CYGMeasParams.alignCirPointNum");
                alignPlnStartAng = info.GetDouble("CYGMeasParams.alignPlnStartAng");
                alignCylStartAng = info.GetDouble("CYGMeasParams.alignCylStartAng");
                alignCirStartAng = info.GetDouble("CYGMeasParams.alignCirStartAng");
                alignPlnEndAng = info.GetDouble("CYGMeasParams.alignPlnEndAng");
                alignCylEndAng = info.GetDouble("CYGMeasParams.alignCylEndAng");
                alignCirEndAng = info.GetDouble("CYGMeasParams.alignCirEndAng");
                alignIsCircleExt = info.GetBoolean("CYGMeasParams.alignIsCircleExt");
                alignIsCylinderExt = info.GetBoolean("CYGMeasParams.alignIsCylinderExt");

            }

            // alignClearanceDist is not part of the schema 1 block. Data older than schema 2 gets
            // 10, the same value as the field initializer.
            if (version >= 2)
            {
                alignClearanceDist = info.GetDouble("CYGMeasParams.alignClearanceDist");
            }
            else
                alignClearanceDist = 10;

            if (version >= 3)
            {
                // The keys for the two angle fields drop the "align" prefix ("aAngleZPoint",
                // "aAngleDccCyl"). GetObjectData uses the same shortened keys, and both sides must
                // keep them identical for old data to load.
                alignUseMultipleTipsZPoint = info.GetBoolean("CYGMeasParams.alignUseMultipleTipsZPoint");
                alignUseMultipleTipsDccCyl = info.GetBoolean("CYGMeasParams.alignUseMultipleTipsDccCyl");
                alignAAngleZPoint = info.GetDouble("CYGMeasParams.aAngleZPoint");
                alignAAngleDccCyl = info.GetDouble("CYGMeasParams.aAngleDccCyl");

            }
            else
            {
                alignUseMultipleTipsZPoint = false;
                // Older data gets true here, while a freshly constructed object has false, because
                // the field has no initializer.
                alignUseMultipleTipsDccCyl = true;
                alignAAngleZPoint = 0;
                alignAAngleDccCyl = 0;
            }

            if (version >= 4)
            {
                // The stored key spells out "alignRotationClockingPnts" even though the field is
                // alignRotClockingPnts.
                alignRotClockingPnts = info.GetInt32("CYGMeasParams.alignRotationClockingPnts");
            }
            else
                alignRotClockingPnts = 0;

            if (version >= 5)
            {
                // The key carries a "File" suffix ("alignInitialAlnFile") that the field name
                // lacks.
                alignInitialAln = info.GetString("CYGMeasParams.alignInitialAlnFile");
                alignImportInitialAln = info.GetBoolean("CYGMeasParams.alignImportInitialAln");
            }
            else
            {
                alignInitialAln = "";
                alignImportInitialAln = false;
            }

            if (version >= 6)
            {
                alignUseDifferentPrehitDist = info.GetBoolean("CYGMeasParams.alignUseDifferentPrehitDist");
                // Before schema 6 these fall back to 1, not to the field's initial value of 0.
                alignClockingPntsPrehit = info.GetDouble("CYGMeasParams.alignClockingPntsPrehit");
                alignClockingPntsRetract = info.GetDouble("CYGMeasParams.alignClockingPntsRetract");
            }
            else
            {
                alignUseDifferentPrehitDist = false;
                alignClockingPntsPrehit = 1;
                alignClockingPntsRetract = 1;

            }

            if (version >= 7)
            {
                // Data older than schema 7 gets false, matching the initializer.
                moveUpWhenRotatingtip = info.GetBoolean("CYGMeasParams.moveUpWhenRotatingtip");
            }
            else
                moveUpWhenRotatingtip = false;

            if (version >= 8)
            {
                // These two flags are public fields. Data older than schema 8 sets both to false.
                alignFeatPlaneMove = info.GetBoolean("CYGMeasParams.alignFeatPlaneMove");
                alignFeatCircleMove = info.GetBoolean("CYGMeasParams.alignFeatCircleMove");
            }
            else
            {
                alignFeatPlaneMove = false;
                alignFeatCircleMove = false;
            }


            if (version >= 9)
            {
                // Light switches and intensities arrived together at schema 9. A stream at schema
                // 9 or above must contain all six keys, or the first missing one throws.
                topLightOn = info.GetBoolean("CYGMeasParams.topLightOn");
                bottomLightOn = info.GetBoolean("CYGMeasParams.bottomLightOn");
                ringLightOn = info.GetBoolean("CYGMeasParams.ringLightOn");
                topLightIntensity = info.GetDouble("CYGMeasParams.topLightIntensity");
                bottomLightIntensity = info.GetDouble("CYGMeasParams.bottomLightIntensity");
                ringLightIntensity = info.GetDouble("CYGMeasParams.ringLightIntensity");

            }
            else
            {
                // Data older than schema 9 gets only the bottom light, at intensity 50. A new
                // object instead has all lights off and all intensities at 0.
                topLightOn = false;
                bottomLightOn = true;
                ringLightOn = false;
                topLightIntensity = 0;
                bottomLightIntensity = 50;
                ringLightIntensity = 0;
            }


            if (version >= 10)
            {
                // Present from schema 10 onward.
                magnification = info.GetDouble("CYGMeasParams.magnification");


            }
            else
            {

                // Older data gets 0, the same as a new object.
                magnification = 0;
            }

            if (version >= 11)
            {
                // Data older than schema 11 gets true, matching the initializer.
                alignDccFeatureON = info.GetBoolean("CYGMeasParams.alignDccFeatureON");

            }
            else
            {


                alignDccFeatureON = true;
            }

            if (version >= 12)
            {
                // These two public distances are read only from schema 12 onward.
                alignPlnDist = info.GetDouble("CYGMeasParams.alignPlnDist");
                alignCirDist = info.GetDouble("CYGMeasParams.alignCirDist");
            }
            else
            {

                alignPlnDist = 0;
                alignCirDist = 0;
            }

            if (version >= 13)
            {
                // Density, filter flag and standard deviation were added together at schema 13.
                densityLevel = info.GetInt32("CYGMeasParams.densityLevel");
                useFilter = info.GetBoolean("CYGMeasParams.useFilter");
                filterStdDev = info.GetDouble("CYGMeasParams.filterStdDev");
            }
            else
            {
                // Worked example: data saved at schema 12 reads every block up to 12 and lands
                // here. It then takes density 2, filter on, standard deviation 2, colors 1 and 2,
                // auto trigger and beep on, trigger radius 0.254, and check distances of 1.
                densityLevel = 2;
                useFilter = true;
                filterStdDev = 2;
            }

            if (version >= 14)
            {

                // Both colors are read as ints, with no check on their range.
                targetHitColor = info.GetInt32("CYGMeasParams.targetHitColor");
                nominalColor = info.GetInt32("CYGMeasParams.nominalColor");

            }
            else
            {

                targetHitColor = 1;
                nominalColor = 2;
            }


            if (version >= 15)
            {
                // Trigger and beep settings come from schema 15 onward.
                autoTriggerOn = info.GetBoolean("CYGMeasParams.autoTriggerOn");
                beepOn = info.GetBoolean("CYGMeasParams.beepOn");
                triggerRadius = info.GetDouble("CYGMeasParams.triggerRadius");
            }
            else
            {

                autoTriggerOn = true;
                beepOn = true;
                triggerRadius = 0.254;
            }

            if (version >= 16)
            {
                // distCheck is read only for schema 16 and above. Older data gets 1, while a new
                // object starts at 0.
                distCheck = info.GetDouble("CYGMeasParams.distCheck");
            }
            else
            {
                distCheck = 1;
            }

            // The last version check, matching the current schema value of 17. Data saved with a
            // higher number passes every check, and any extra keys it holds are ignored.
            if (version >= 17)
            {
                alignCheckDist = info.GetDouble("CYGMeasParams.alignCheckDist");
            }
            else
            {
                alignCheckDist = 1;
            }
        }

        /// <summary>
        /// Serialization
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {

            // The schema number is written first so readers can decide which keys to expect. Its
            // value comes from the static field at call time.
            info.AddValue("CYGMeasParams.schema", schema);
            // Every value is added under its key without any version check, so the output always
            // carries the full current key set. The order of the AddValue calls does not matter,
            // because the constructor looks values up by name.
            info.AddValue("CYGMeasParams.distPrehit", distPrehit);
            info.AddValue("CYGMeasParams.distRetract", distRetract);
            info.AddValue("CYGMeasParams.fileProbe", fileProbe);
            info.AddValue("CYGMeasParams.fileAlignment", fileAlignment);
            info.AddValue("CYGMeasParams.alnFileName", alnFileName);
            info.AddValue("CYGMeasParams.touchSpeed", touchSpeed);
            info.AddValue("CYGMeasParams.moveSpeed", moveSpeed);
            info.AddValue("CYGMeasParams.unit", unit);
            info.AddValue("CYGMeasParams.changeProbeHeight", changeProbeHeight);

            info.AddValue("CYGMeasParams.flyOnMode", flyOnMode);
            info.AddValue("CYGMeasParams.flyRad", flyRad);
            info.AddValue("CYGMeasParams.aAngle", aAngle);
            info.AddValue("CYGMeasParams.clearanceDist", clearanceDist);
            info.AddValue("CYGMeasParams.clearanceHeight", clearanceHeight);

            info.AddValue("CYGMeasParams.prbDiam", prbDiam);
            info.AddValue("CYGMeasParams.useSingleOneTip", useSingleOneTip);
            info.AddValue("CYGMeasParams.probeHasWrist", probeHasWrist);
            info.AddValue("CYGMeasParams.useDiffPrb4ProfNLead", useDiffPrb4ProfNLead);
            info.AddValue("CYGMeasParams.fileProbe4ProfNLead", fileProbe4ProfNLead);

            info.AddValue("CYGMeasParams.useAnalogProbe", useAnalogProbe);

            // Enums are added as boxed objects, which is why the constructor reads them back with
            // GetValue and a cast.
            info.AddValue("CYGMeasParams.boundaryType", boundaryType);
            info.AddValue("CYGMeasParams.crossingNumber", crossingNumber);
            info.AddValue("CYGMeasParams.boundaryRadius", boundaryRadius);

            info.AddValue("CYGMeasParams.isAnalogScan", isAnalogScan);
            info.AddValue("CYGMeasParams.isPCDOffline", isPCDOffline);
            info.AddValue("CYGMeasParams.autoSaveData", autoSaveData);
            info.AddValue("CYGMeasParams.autoEvaluate", autoEvaluate);
            info.AddValue("CYGMeasParams.measNow", measNow);
            info.AddValue("CYGMeasParams.partProgFile", partProgFile);
            info.AddValue("CYGMeasParams.createNewPartProgram", createNewPartProgram);
   
            info.AddValue("CYGMeasParams.execMode", execMode);
            info.AddValue("CYGMeasParams.alignType", alignType);
            info.AddValue("CYGMeasParams.alignMeasureNow", alignMeasureNow);
            info.AddValue("CYGMeasParams.alignCreateNewPP", alignCreateNewPP);
            info.AddValue("CYGMeasParams.alignPartProgramFile", alignPartProgramFile);
            info.AddValue("CYGMeasParams.alignAlignFile", alignAlignFile);
            info.AddValue("CYGMeasParams.alignProbeFile", alignProbeFile);
            info.AddValue("CYGMeasParams.alignUseMultipletips", alignUseMultipletips);
            info.AddValue("CYGMeasParams.alignAAngle", alignAAngle);
            info.AddValue("CYGMeasParams.alignProbeHasWrist", alignProbeHasWrist);
            info.AddValue("CYGMeasParams.alignTouchSpeed", alignTouchSpeed);
            info.AddValue("CYGMeasParams.alignMoveSpeed", alignMoveSpeed);
            info.AddValue("CYGMeasParams.alignPrehitDist", alignPrehitDist);
            info.AddValue("CYGMeasParams.alignRetractDist", alignRetractDist);
            info.AddValue("CYGMeasParams.alignClearanceHeight", alignClearanceHeight);

            // Written next to the schema 1 alignment values, though the constructor reads it only
            // from schema 2 onward.
            info.AddValue("CYGMeasParams.alignClearanceDist", alignClearanceDist);


            info.AddValue("CYGMeasParams.alignFlyOn", alignFlyOn);
            info.AddValue("CYGMeasParams.alignFlyRad", alignFlyRad);


            info.AddValue("CYGMeasParams.alignPlnPointNum", alignPlnPointNum);
            info.AddValue("CYGMeasParams.alignCylPointNum", alignCylPointNum);
            info.AddValue("CYGMeasParams.alignCirPointNum", alignCirPointNum);
            info.AddValue("CYGMeasParams.alignPlnStartAng", alignPlnStartAng);
            info.AddValue("CYGMeasParams.alignCylStartAng", alignCylStartAng);
            info.AddValue("CYGMeasParams.alignCirStartAng", alignCirStartAng);
            info.AddValue("CYGMeasParams.alignPlnEndAng", alignPlnEndAng);
            info.AddValue("CYGMeasParams.alignCylEndAng", alignCylEndAng);
            info.AddValue("CYGMeasParams.alignCirEndAng", alignCirEndAng);
            info.AddValue("CYGMeasParams.alignIsCircleExt", alignIsCircleExt);
            info.AddValue("CYGMeasParams.alignIsCylinderExt", alignIsCylinderExt);

            info.AddValue("CYGMeasParams.alignUseMultipleTipsZPoint", alignUseMultipleTipsZPoint);
            info.AddValue("CYGMeasParams.alignUseMultipleTipsDccCyl", alignUseMultipleTipsDccCyl);
            // These keys must stay exactly "aAngleZPoint" and "aAngleDccCyl" to match the
            // constructor.
            info.AddValue("CYGMeasParams.aAngleZPoint", alignAAngleZPoint);
            info.AddValue("CYGMeasParams.aAngleDccCyl", alignAAngleDccCyl);

            // The key differs from the field name and must stay in step with the constructor.
            info.AddValue("CYGMeasParams.alignRotationClockingPnts", alignRotClockingPnts);

            // The key "alignInitialAlnFile" pairs with the constructor's schema 5 read.
            info.AddValue("CYGMeasParams.alignInitialAlnFile", alignInitialAln);
            info.AddValue("CYGMeasParams.alignImportInitialAln", alignImportInitialAln);

            info.AddValue("CYGMeasParams.alignUseDifferentPrehitDist", alignUseDifferentPrehitDist);
            info.AddValue("CYGMeasParams.alignClockingPntsPrehit", alignClockingPntsPrehit);
            info.AddValue("CYGMeasParams.alignClockingPntsRetract", alignClockingPntsRetract);
            info.AddValue("CYGMeasParams.moveUpWhenRotatingtip", moveUpWhenRotatingtip);


            info.AddValue("CYGMeasParams.alignFeatPlaneMove", alignFeatPlaneMove);
            info.AddValue("CYGMeasParams.alignFeatCircleMove", alignFeatCircleMove);
            
            // The six lighting values belong to the schema 9 group in the constructor.
            info.AddValue("CYGMeasParams.topLightOn", topLightOn);
            info.AddValue("CYGMeasParams.bottomLightOn", bottomLightOn);
            info.AddValue("CYGMeasParams.ringLightOn", ringLightOn);
            info.AddValue("CYGMeasParams.topLightIntensity", topLightIntensity);
            info.AddValue("CYGMeasParams.bottomLightIntensity", bottomLightIntensity);
            info.AddValue("CYGMeasParams.ringLightIntensity", ringLightIntensity);

            info.AddValue("CYGMeasParams.magnification", magnification);

            info.AddValue("CYGMeasParams.alignDccFeatureON",alignDccFeatureON);

            // Public fields are written the same way as private ones.
            info.AddValue("CYGMeasParams.alignPlnDist", alignPlnDist);
            info.AddValue("CYGMeasParams.alignCirDist", alignCirDist);

            info.AddValue("CYGMeasParams.densityLevel", densityLevel);
            info.AddValue("CYGMeasParams.useFilter", useFilter);
            info.AddValue("CYGMeasParams.filterStdDev", filterStdDev);

            info.AddValue("CYGMeasParams.targetHitColor",targetHitColor);
            info.AddValue("CYGMeasParams.nominalColor", nominalColor);


            info.AddValue("CYGMeasParams.autoTriggerOn",autoTriggerOn);
            info.AddValue("CYGMeasParams.beepOn", beepOn);
            info.AddValue("CYGMeasParams.triggerRadius", triggerRadius);



            // The last two keys correspond to the schema 16 and schema 17 blocks in the
            // constructor.
            info.AddValue("CYGMeasParams.distCheck", distCheck);
            info.AddValue("CYGMeasParams.alignCheckDist", alignCheckDist);
        }

        /// <summary>
        /// The alignment properties below store any value directly in their fields, with no range
        /// or sign check. Values are kept exactly as given and serialized unchanged.
        /// </summary>
        public double AlignClearanceDist
        {
            get { return alignClearanceDist; }
            set { alignClearanceDist = value; }
        }

        public bool AlignFlyOn
        {
            get { return alignFlyOn; }
            set { alignFlyOn = value; }
        }

        public double AlignClearanceHeight
        {
            get { return alignClearanceHeight; }
            set { alignClearanceHeight = value; }
        }

        public double AlignRetractDist
        {
            get { return alignRetractDist; }
            set { alignRetractDist = value; }
        }

        public double AlignPrehitDist
        {
            get { return alignPrehitDist; }
            set { alignPrehitDist = value; }
        }

        public double AlignCheckDist
        {
            get { return alignCheckDist; }
            set { alignCheckDist = value; }
        }

        public double AlignMoveSpeed
        {
            get { return alignMoveSpeed; }
            set { alignMoveSpeed = value; }
        }

        public double AlignTouchSpeed
        {
            get { return alignTouchSpeed; }
            set { alignTouchSpeed = value; }
        }

        public bool AlignProbeHasWrist
        {
            get { return alignProbeHasWrist; }
            set { alignProbeHasWrist = value; }
        }

        public double AlignAAngle
        {
            get { return alignAAngle; }
            set { alignAAngle = value; }
        }

        /// <summary>
        /// Wraps alignUseMultipletips, whose lowercase "t" differs from this property name. Its
        /// serialized key also uses the field's spelling.
        /// </summary>
        public bool AlignUseMultipleTips
        {
            get { return alignUseMultipletips; }
            set { alignUseMultipletips = value; }
        }

        public string AlignProbeFile
        {
            get { return alignProbeFile; }
            set { alignProbeFile = value; }
        }

        public string AlignAlignFile
        {
            get { return alignAlignFile; }
            set { alignAlignFile = value; }
        }

        public string AlignPartProgramFile
        {
            get { return alignPartProgramFile; }
            set { alignPartProgramFile = value; }
        }

        public bool AlignCreateNewPP
        {
            get { return alignCreateNewPP; }
            set { alignCreateNewPP = value; }
        }

        public bool AlignMeasureNow
        {
            get { return alignMeasureNow; }
            set { alignMeasureNow = value; }
        }

        public int AlignType
        {
            get { return alignType; }
            set { alignType = value; }
        }

        /// <summary>
        /// Exposes the execMode field under the name ExecuteMode. The key stays
        /// "CYGMeasParams.execMode".
        /// </summary>
        public int ExecuteMode
        {
            get { return execMode; }
            set { execMode = value; }
        }

        public bool MeasureNow
        {
            get { return measNow; }
            set { measNow = value; }
        }

        public bool AutoEvaluate
        {
            get { return autoEvaluate; }
            set { autoEvaluate = value; }
        }

        /// <summary>
        /// Exposes the autoSaveData field. The serialized key is "autoSaveData", not the property
        /// name.
        /// </summary>
        public bool AutoSaveMeasData
        {
            get { return autoSaveData; }
            set { autoSaveData = value; }
        }

        public bool IsPCDOffline
        {
            get { return isPCDOffline; }
            set { isPCDOffline = value; }
        }

        public bool IsAnalogScan
        {
            get { return isAnalogScan; }
            set { isAnalogScan = value; }
        }

        public double ClearanceHeight
        {
            get { return clearanceHeight; }
            set { clearanceHeight = value; }
        }

        public string PartProgramFile
        {
            get { return partProgFile; }
            set { partProgFile = value; }
        }

        public bool CreateNewPartProgram
        {
            get { return createNewPartProgram; }
            set { createNewPartProgram = value; }
        }

        public double BoundaryRadius
        {
            get { return boundaryRadius; }
            set { boundaryRadius = value; }
        }
        public int CrossingNumber
        {
            get { return crossingNumber; }
            set { crossingNumber = value; }
        }
        public BoundaryType TypeOfBoundary
        {
            get { return boundaryType; }
            set { boundaryType = value; }
        }
        /// <summary>
        /// AlignFileName wraps alnFileName, while AlignmentFile further down wraps fileAlignment.
        /// They are separate fields saved under separate keys.
        /// </summary>
        public string AlignFileName
        {
            get { return alnFileName; }
            set { alnFileName = value; }
        }

        public bool UseAnalogProbe
        {
            get { return useAnalogProbe; }
            set { useAnalogProbe = value; }
        }

        public string ProbeFile4ProfNLead
        {
            get { return fileProbe4ProfNLead; }
            set { fileProbe4ProfNLead = value; }
        }

        public bool UseDiffPrb4ProfNLead
        {
            get { return useDiffPrb4ProfNLead; }
            set { useDiffPrb4ProfNLead = value; }
        }

        public bool ProbeHasWrist
        {
            get { return probeHasWrist; }
            set { probeHasWrist = value; }
        }

        /// <summary>
        /// The property is named UserSingleOneTip but reads and writes useSingleOneTip.
        /// </summary>
        public bool UserSingleOneTip
        {
            get { return useSingleOneTip; }
            set { useSingleOneTip = value; }
        }

        /// <summary>
        /// FlyMode maps onto flyOnMode, which is true for a new object.
        /// </summary>
        public bool FlyMode
        {
            get { return flyOnMode; }
            set { flyOnMode = value; }
        }

        public double FlyRad
        {
            get { return flyRad; }
            set { flyRad = value; }
        }
        public double AlignFlyRad
        {
            get { return alignFlyRad; }
            set { alignFlyRad = value; }
        }

        public double AAngle
        {
            get { return aAngle; }
            set { aAngle = value; }
        }

        public double ClearanceDistance
        {
            get { return clearanceDist; }
            set { clearanceDist = value; }
        }

        public double ChangeProbeHeight
        {
            get { return changeProbeHeight; }
            set { changeProbeHeight = value; }
        }

        public CYGearUnit Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        public double TouchSpeed
        {
            get { return touchSpeed; }
            set { touchSpeed = value; }
        }

        public double MoveSpeed
        {
            get { return moveSpeed; }
            set { moveSpeed = value; }
        }

        /// <summary>
        /// PrehitDist and RetractDist wrap distPrehit and distRetract, which are 0 on a new object.
        /// </summary>
        public double PrehitDist
        {
            get { return distPrehit; }
            set { distPrehit = value; }
        }

        public double RetractDist
        {
            get { return distRetract; }
            set { distRetract = value; }
        }

        public double CheckDist
        {
            get { return distCheck; }
            set { distCheck = value; }
        }

        /// <summary>
        /// The probe file string is returned as stored. It can be empty, or null if a caller set it
        /// so.
        /// </summary>
        public string ProbeFile
        {
            get { return fileProbe; }
            set { fileProbe = value; }
        }

        public double ProbeDiam
        {
            get { return prbDiam; }
            set { prbDiam = value; }
        }

        /// <summary>
        /// Wraps fileAlignment, which is separate from alnFileName behind AlignFileName.
        /// </summary>
        public string AlignmentFile
        {
            get { return fileAlignment; }
            set { fileAlignment = value; }
        }
        public double AlignAAngleDccCyl
        {
            get { return alignAAngleDccCyl; }
            set { alignAAngleDccCyl = value; }
        }
        public double AlignAAngleZPoint
        {
            get { return alignAAngleZPoint; }
            set { alignAAngleZPoint = value; }
        }
        public bool AlignUseMultipleTipsZPoint
        {
            get { return alignUseMultipleTipsZPoint; }
            set { alignUseMultipleTipsZPoint = value; }
        }
        public bool AlignUseMultipleTipsDccCyl
        {
            get { return alignUseMultipleTipsDccCyl; }
            set { alignUseMultipleTipsDccCyl = value; }
        }
        /// <summary>
        /// Wraps the int saved under the key "alignRotationClockingPnts".
        /// </summary>
        public int AlignRotClockingPnts
        {
            get { return alignRotClockingPnts; }
            set { alignRotClockingPnts = value; }
        }
        public string AlignInitialAln
        {
            get { return alignInitialAln; }
            set { alignInitialAln = value; }
        }
        public bool AlignImportInitialAln
        {
            get { return alignImportInitialAln; }
            set { alignImportInitialAln = value; }
        }
        public double AlignClockingPntsPrehit
        {
            get { return alignClockingPntsPrehit; }
            set { alignClockingPntsPrehit = value; }
        }
        public double AlignClockingPntsRetract
        {
            get { return alignClockingPntsRetract; }
            set { alignClockingPntsRetract = value; }
        }
        public bool AlignUseDifferentPrehitDist
        {
            get { return alignUseDifferentPrehitDist; }
            set { alignUseDifferentPrehitDist = value; }
        }
        public bool MoveUpWhenRotatingtip
        {
            get { return moveUpWhenRotatingtip; }
            set { moveUpWhenRotatingtip = value; }
        }

        /// <summary>
        /// The lighting properties wrap the schema 9 fields. A new object starts with every light
        /// off.
        /// </summary>
        public bool TopLightOn
        {
            get { return topLightOn; }
            set { topLightOn = value; }
        }
        public bool BottomLightOn
        {
            get { return bottomLightOn; }
            set { bottomLightOn = value; }
        }
        public bool RingLightOn
        {
            get { return ringLightOn; }
            set { ringLightOn = value; }
        }

        public double TopLightIntensity
        {
            get { return topLightIntensity; }
            set { topLightIntensity = value; }
        }

        public double BottomLightIntensity
        {
            get { return bottomLightIntensity; }
            set { bottomLightIntensity = value; }
        }

        public double RingLightIntensity
        {
            get { return ringLightIntensity; }
            set { ringLightIntensity = value; }
        }

        /// <summary>
        /// Returns 0 both for a new object and for data older than schema 10.
        /// </summary>
        public double Magnification
        {
            get { return magnification; }
            set { magnification = value; }
        }

        public bool AlignDccFeatureON
        {
            get { return alignDccFeatureON; }
            set { alignDccFeatureON = value; }
        }

        /// <summary>
        /// No bounds are applied to the density level. Any int set here is stored and serialized.
        /// </summary>
        public int DensityLevel
        {
            get { return densityLevel; }
            set { densityLevel = value; }
        }

        public  bool UseFilter
        {
            get { return useFilter; }
            set { useFilter = value; }
        }
        public double FilterStdDev
        {
            get { return filterStdDev; }
            set { filterStdDev = value; }
        }

        /// <summary>
        /// Colors are exposed as raw ints. New objects and pre-schema-14 data both start at 1 and
        /// 2.
        /// </summary>
        public int TargetHitColor
        {
            get { return targetHitColor; }
            set { targetHitColor = value; }
        }
        public int NominalColor
        {
            get { return nominalColor; }
            set { nominalColor = value; }
        }



        /// <summary>
        /// Auto trigger, beep and trigger radius default to true, true and 0.254, in both the field
        /// initializers and the pre-schema-15 fallbacks.
        /// </summary>
        public bool AutoTriggerOn
        {
            get { return autoTriggerOn; }
            set { autoTriggerOn = value; }
        }

        public bool BeepOn
        {
            get { return beepOn; }
            set { beepOn = value; }
        }

        /// <summary>
        /// Any double is accepted here, including zero or negative values.
        /// </summary>
        public double TriggerRadius
        {
            get { return triggerRadius; }
            set { triggerRadius = value; }
        }



    }
}
