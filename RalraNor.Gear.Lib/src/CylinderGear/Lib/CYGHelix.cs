/*
 * Holds the settings and results of one cylinder-gear helix measurement and saves them in a way
 * that survives schema changes. Measurement values live in private fields behind plain properties.
 * Evaluation tolerances, crown and magnification values are forwarded to the EvaParams object
 * instead of being stored here. GetObjectData writes every value plus a schema number. The
 * deserialization constructor reads that number back and restores only the keys that schema had,
 * leaving defaults for the rest. The Category attributes group the properties for a
 * System.ComponentModel property grid.
 */
using System;
using RalraNor.Gear.SpiralBevelGear.Lib;
using System.Security.Permissions;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;

namespace RalraNor.Gear.CylinderGear.Lib {
    [Serializable()]
    public class CYGHelix : ISerializable {
		private bool measNow;		     // Do measurement or not?
	    private int numTeeth;		     // Number of teeth we wish to measure  
	    private double measStartZCoord;  // Least Z coordinate measured on the helix 
	    private double measEndZCoord;	 // Greatest Z coordinate measured on the helix 
	    private double measDiam;	     // The diameter on which we wish to take our measurements

	    /// <summary>
	    /// Written as the first key on save. Loading never copies the stored number back, so this
	    /// stays 7 and a loaded object is resaved with every current key. Adding a saved value
	    /// means raising this and adding a matching num &gt;= block in the loading constructor,
	    /// with a default for older data.
	    /// </summary>
	    public int schema = 7;			 // Serialization schema version
        /// <summary>
        /// Data saved before schema 4 has no flank key, so this keeps the enum's default value
        /// after loading.
        /// </summary>
        private GearFlanks measFlank;          // Right flank or left flank or both flanks to be measured
        private string strTeethList = "";     // String which delineates which teeth have been requested to be measured
        private bool   useFilter = false;   // Use filter or not
        private double waveLength = 0;      // cuttoff wavelenth for filter
        private double scanDensity = 2.0;   // Point density for measurement of Helix
        private double scanSpeed = 10.0;    // Measurement speed for Helix
        private bool   useAnalogProbe;      // Is measurement using an analog probe
        private int    pointsNumber;        // No. of points to measure

        /// <summary>
        /// New objects start at 4, but data saved before schema 7 loads it as 1. Unlike the other
        /// properties, its property carries no Category attribute.
        /// </summary>
        private int selectedTeethIndex = 4;

        /// <summary>
        /// The evaluation properties below read and write through this object, so replacing it, as
        /// loading does, changes what they return.
        /// </summary>
        public CYGHelixEvalParams EvaParams = new CYGHelixEvalParams();     // Evaluation parameters
        public CYGReportSetting ReportSetting = new CYGReportSetting();     // How to print the data
        /// <summary>
        /// Replaced by the stored list on load; the formatter saves the list together with its
        /// elements.
        /// </summary>
        public ArrayList MeasuredData = new ArrayList();                    // Measured points
        public CYGKChartLead KChartSetting = new CYGKChartLead();           // K-Chart Measurement for Leads

        public CYGHelix() { 
        }
        
        /// <summary>
        /// The schema blocks are cumulative. Data at schema 5 runs the blocks for 1 to 5 and takes
        /// the else branches of 6 and 7, so KChartSetting becomes a fresh CYGKChartLead and
        /// SelectedTeethIndex becomes 1. Each key name must stay identical to the one in
        /// GetObjectData, or the Get call throws a SerializationException on newer data.
        /// </summary>
        public CYGHelix(SerializationInfo info, StreamingContext context) {
		    // Read first because it decides which keys exist; a stream without this key makes
		    // GetInt32 throw.
		    int num = info.GetInt32("CYGHelix.schema");
		    
            if(num>=1) {
                this.measNow = info.GetBoolean("CYGHelix.measNow");
			    this.numTeeth = info.GetInt32("CYGHelix.numTeeth");
			    this.measStartZCoord = info.GetDouble("CYGHelix.measStartZCoord");
			    this.measEndZCoord = info.GetDouble("CYGHelix.measEndZCoord");
			    this.measDiam = info.GetDouble("CYGHelix.measDiam");
			    this.scanDensity = info.GetDouble("CYGHelix.scanDensity");
			    this.scanSpeed = info.GetDouble("CYGHelix.scanSpeed");
			    this.useAnalogProbe = info.GetBoolean("CYGHelix.useAnalogProbe");
			    this.pointsNumber = info.GetInt32("CYGHelix.pointsNumber");
			    this.EvaParams = (CYGHelixEvalParams)info.GetValue("CYGHelix.EvaParams", typeof(CYGHelixEvalParams));
	            this.MeasuredData = (ArrayList)info.GetValue("CYGHelix.MeasuredData", typeof(ArrayList));
            }

            if (num >= 2) {
                this.strTeethList = info.GetString("CYGHelix.strTeethList");
            }

            if (num >= 3) {
                this.ReportSetting = (CYGReportSetting)info.GetValue("CYGHelix.ReportSetting", typeof(CYGReportSetting));
            }

            if (num >= 4)
            {
                // Assigned through the MeasFlank property, which stores straight into measFlank.
                this.MeasFlank = (GearFlanks)info.GetValue("CYGHelix.MeasFlank", typeof(GearFlanks));
            }

            if (num >= 5) {
                this.UseFilter = info.GetBoolean("CYGHelix.UseFilter");
                this.WaveLength = info.GetDouble("CYGHelix.WaveLength");
            }
            else {
                // These explicit defaults for pre-schema-5 data are the same values the field
                // initializers already give.
                this.UseFilter = false;
                this.WaveLength = 0;
            }

            if(num>=6) {
				// Stored under the key CYGHelix.CYGKChartLead rather than a name based on
				// KChartSetting; GetObjectData uses the same key.
				this.KChartSetting = (CYGKChartLead)info.GetValue("CYGHelix.CYGKChartLead", typeof(CYGKChartLead));
			} 
            else {
				this.KChartSetting = new CYGKChartLead();
			}
            if (num >= 7) {
                this.selectedTeethIndex = info.GetInt32("CYGHelix.SelectedTeethIndex");
            }
            else {
                this.selectedTeethIndex = 1;
            }
        }

        /// <summary>
        /// Under .NET code access security, this demands the serialization-formatter permission
        /// from callers before the object's values can be pulled out.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
            // Every key up to schema 7 is written on each save, whatever schema the object was
            // originally loaded from.
            info.AddValue("CYGHelix.schema", this.schema);
		
            info.AddValue("CYGHelix.measNow", this.measNow);
            info.AddValue("CYGHelix.numTeeth", this.numTeeth);
            info.AddValue("CYGHelix.measStartZCoord", this.measStartZCoord);
            info.AddValue("CYGHelix.measEndZCoord", this.measEndZCoord);
            info.AddValue("CYGHelix.measDiam", this.measDiam);
            info.AddValue("CYGHelix.scanDensity", this.scanDensity);
		    info.AddValue("CYGHelix.scanSpeed", this.scanSpeed);
            info.AddValue("CYGHelix.useAnalogProbe", this.useAnalogProbe);
            info.AddValue("CYGHelix.pointsNumber", this.pointsNumber);
            info.AddValue("CYGHelix.EvaParams", this.EvaParams);
            info.AddValue("CYGHelix.MeasuredData", this.MeasuredData);
            info.AddValue("CYGHelix.strTeethList", this.strTeethList);
            info.AddValue("CYGHelix.ReportSetting", this.ReportSetting);
            // Saved through the MeasFlank property, so the key uses the property name. The same
            // holds for UseFilter, WaveLength and SelectedTeethIndex.
            info.AddValue("CYGHelix.MeasFlank", this.MeasFlank);
            info.AddValue("CYGHelix.UseFilter", this.UseFilter);
            info.AddValue("CYGHelix.WaveLength", this.WaveLength);
		    info.AddValue("CYGHelix.CYGKChartLead", this.KChartSetting);
            info.AddValue("CYGHelix.SelectedTeethIndex", this.SelectedTeethIndex);
        }

        /// <summary>
        /// Each evaluation property forwards to the same-named member of EvaParams and holds no
        /// value of its own. Two CYGHelix objects sharing one EvaParams would therefore see each
        /// other's changes.
        /// </summary>
        [Category("Evaluation Parameters")]
        public double StartEvalRange {
            get { return this.EvaParams.StartEvalRange; }
            set { this.EvaParams.StartEvalRange = value; }
        }
        
        [Category("Evaluation Parameters")]
        public double EndEvalRange {
            get { return this.EvaParams.EndEvalRange; }
            set { this.EvaParams.EndEvalRange = value; }
        }
        
        [Category("Evaluation Parameters")]
        public double TolAngleDev {
            get { return this.EvaParams.TolAngleDev; }
            set { this.EvaParams.TolAngleDev = value; }
        }

        [Category("Evaluation Parameters")]
        public double TolFormDev {
            get { return this.EvaParams.TolFormDev; }
            set { this.EvaParams.TolFormDev = value; }
        }

        [Category("Evaluation Parameters")]
        public double TolHelixError {
            get { return this.EvaParams.TolHelixError; }
            set { this.EvaParams.TolHelixError = value; }
        }

        [Category("Evaluation Parameters")]
        public double TolTotalDev {
            get { return this.EvaParams.TolTotalDev; }
            set { this.EvaParams.TolTotalDev = value; }
        }
        
        [Category("Evaluation Parameters")]
        public bool EvalCrown {
            get { return this.EvaParams.EvalCrown; }
            set { this.EvaParams.EvalCrown = value; }
        }

        [Category("Evaluation Parameters")]
        public double MaxCrown {
            get { return this.EvaParams.MaxCrown; }
            set { this.EvaParams.MaxCrown = value; }
        }

        [Category("Evaluation Parameters")]
        public double MinCrown {
            get { return this.EvaParams.MinCrown; }
            set { this.EvaParams.MinCrown = value; }
        }

		[Category("Evaluation Parameters")]
		public double MagnDev {
			get { return this.EvaParams.MagnDev; }
			set { this.EvaParams.MagnDev = value; }
		}

		[Category("Evaluation Parameters")]
		public double MagnRange {
			get { return this.EvaParams.MagnRange; }
			set { this.EvaParams.MagnRange = value; }
		}
        /// <summary>
        /// Unlike the properties above, the filter values are kept in this class rather than in
        /// EvaParams, and they are saved under their own keys.
        /// </summary>
        [Category("Evaluation Parameters")]
        public bool UseFilter {
            get { return useFilter; }
            set { useFilter = value; }
        }
        [Category("Evaluation Parameters")]
        public double WaveLength {
            get { return waveLength; }
            set { waveLength = value; }
        }
		[Category("Measurement Parameters")]
		public int PointsNumber {
			get { return this.pointsNumber; }
			set { this.pointsNumber = value; }
		}        
        
        [Category("Measurement Parameters")]
        public int TeethNumber {
            get { return this.numTeeth; }
            set { this.numTeeth = value; }
        }

        [Category("Measurement Parameters")]
        public double StartZCoord {
            get { return this.measStartZCoord; }
            set { this.measStartZCoord = value; }
        }
        
        [Category("Measurement Parameters")]
        public double EndZCoord {
            get { return this.measEndZCoord; }
            set { this.measEndZCoord = value; }
        }
        
        [Category("Measurement Parameters")]
        public double MeasDiameter {
            get { return this.measDiam; }
            set { this.measDiam = value; }
        }

        [Category("Measurement Parameters")]
        public GearFlanks MeasFlank {
            get { return measFlank; }
            set { measFlank = value; }
        }

        [Category("Measurement Parameters")]
        public double ScanDensity {
            get { return this.scanDensity; }
            set { this.scanDensity = value; }
        }

        [Category("Measurement Parameters")]
		public double ScanSpeed {
			get { return this.scanSpeed; }
			set { this.scanSpeed = value; }
		}
        
        [Category("Measurement Parameters")]
        public bool UseAnalogProbe {
            get { return this.useAnalogProbe; }
            set { this.useAnalogProbe = value; }
        }
        
        [Category("Measurement Parameters")]
        public bool MeasureNow {
            get { return this.measNow; }
            set { this.measNow = value; }
        }

        /// <summary>
        /// Free text saved as-is; nothing in this class parses it or checks it against TeethNumber.
        /// </summary>
        [Category("Measurement Parameters")]
        public string TeethList {
            get { return strTeethList; }
            set { strTeethList = value; }
        }

        public int SelectedTeethIndex {
            get { return selectedTeethIndex; }
            set { selectedTeethIndex = value; }
        }

    }
}
