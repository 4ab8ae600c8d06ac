/*
 * Holds the settings and raw data for measuring and evaluating a cylinder gear profile, together
 * with the small data classes nested inside it. CYGProfile writes itself field by field under
 * string keys with a schema number. Its deserializing constructor reads back only the keys that
 * existed at the stored schema and gives later fields default values. Its evaluation properties
 * pass straight through to the nested CYGProfileEvalParams object, while its measurement
 * properties wrap private fields. ToothPoints, CYGProfileEvalParams, ProfileTipRootReliefParams
 * and CYGKChartProfile are plain serializable holders of fields.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using System.ComponentModel;

using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear.CylinderGear.Lib
{
	[Serializable]
	public class CYGProfile : ISerializable
	{
        /// <summary>
        /// GetObjectData writes this value unchanged, and the deserializing constructor reads it
        /// back first to decide which keys exist. To persist a new field, raise this default and
        /// read the new key inside a new schema test, because GetValue and GetInt32 throw when a
        /// key is absent from older data.
        /// </summary>
        public int schema = 8;

		private bool measNow = false;

		private int numTeeth;

        private string strTeethList = "";

		private double measStartDiam;

		private double measEndDiam;

        private GearFlanks measFlank;

		private double measZCoord;

		/// <summary>
		/// These defaults stay in place when the stored schema is below 1, because field
		/// initializers run before the deserializing constructor body.
		/// </summary>
		private double scanDensity = 2.0;
		private double scanSpeed = 10.0;
		private bool useAnalogProbe = false;

		private int pointsNumber = 0;

		/// eval parameters

		private bool hasTipRootRelief = false;
		private bool useFilter = false;
		private double waveLength = 0.00;

        /// <summary>
        /// New objects start at 4, but data saved with a schema below 8 is loaded as 1, so an old
        /// file and a fresh profile differ here.
        /// </summary>
        private int selectedTeethIndex=4;

        /// <summary>
        /// Every property in the Evaluation Parameters category except UseFilter, WaveLength and
        /// HasTipRootRelief reads and writes through this object. Assigning a different instance
        /// changes all of them at once, and a null here makes them throw.
        /// </summary>
        public CYGProfileEvalParams EvaParams = new CYGProfileEvalParams();

        public CYGReportSetting ReportSetting = new CYGReportSetting();

        public ProfileTipRootReliefParams TipRootModification = new ProfileTipRootReliefParams();

		/// original data
		public ArrayList MeasuredData = new ArrayList();
        /// <summary>
        /// Read only from data at schema 7 or later; older data gets a new default instance.
        /// </summary>
        public CYGKChartProfile KChartSetting = new CYGKChartProfile();
        public CYGProfile()
		{
		}

		/// <summary>
		/// The formatter calls this when loading. The schema tests are cumulative: data at schema 5
		/// passes the tests for 1 through 5 and takes the default branches for 6, 7 and 8. Fields
		/// with no else branch (measNow through MeasuredData, strTeethList, ReportSetting) keep
		/// their initializer values when the stored schema predates them.
		/// </summary>
		public CYGProfile( SerializationInfo info, StreamingContext context )
		{
			int intSchema = info.GetInt32("CYGProfile.schema");

			if(intSchema >= 1)
			{
				measNow = info.GetBoolean("CYGProfile.measNow");
				numTeeth = info.GetInt32("CYGProfile.numTeeth");
				measStartDiam = info.GetDouble("CYGProfile.measStartDiam");
				measEndDiam = info.GetDouble("CYGProfile.measEndDiam");
				measZCoord = info.GetDouble("CYGProfile.measZCoord");
				
				scanDensity = info.GetDouble("CYGProfile.scanDensity");
				scanSpeed = info.GetDouble("CYGProfile.scanSpeed");
				useAnalogProbe = info.GetBoolean("CYGProfile.useAnalogProbe");

				pointsNumber = info.GetInt32("CYGProfile.pointsNumber");
				// Both are stored as whole objects, so the formatter rebuilds the nested
				// evaluation parameters and the list of measured data along with the profile.
				EvaParams = (CYGProfileEvalParams)info.GetValue("CYGProfile.EvaParams", typeof(CYGProfileEvalParams));
				MeasuredData = (ArrayList)info.GetValue("CYGProfile.MeasuredData", typeof(ArrayList));
			}

			if(intSchema>=2)
			{
				strTeethList = info.GetString("CYGProfile.strTeethList");
			}
			if(intSchema >=3)
			{
				ReportSetting = (CYGReportSetting)info.GetValue("CYGProfile.ReportSetting", typeof(CYGReportSetting));
			}
            // The flank is stored as an enum value and read back with GetValue; data older than
            // schema 4 is treated as measuring both flanks.
            if (intSchema >= 4)
            {
                measFlank = (GearFlanks)info.GetValue("CYGProfile.MeasFlank", typeof(GearFlanks));
            }
            else 
            {
                measFlank = GearFlanks.Both;
            }
            if (intSchema >= 5)
            {
                // From schema 5 the relief flag and its parameter object are read together; older
                // data turns relief off and gets parameters that are all 0.
                hasTipRootRelief = info.GetBoolean("CYGProfile.HasTipRootRelief");
                TipRootModification = (ProfileTipRootReliefParams)info.GetValue("CYGProfile.TipRootModification", typeof(ProfileTipRootReliefParams));
            }
            else
            {
                hasTipRootRelief = false;
                TipRootModification = new ProfileTipRootReliefParams();
            }
            if (intSchema >= 6)
            {
                // Filter settings exist from schema 6; older data loads with filtering off and a
                // wavelength of 0.
                useFilter = info.GetBoolean("CYGProfile.UseFilter");
                waveLength = info.GetDouble("CYGProfile.WaveLength");
            }
            else
            {
                useFilter = false;
                waveLength = 0.0;
            }
            
            if (intSchema >= 7)
            {
                // The key uses the type name, not the field name, and GetObjectData must keep
                // writing exactly this key.
                KChartSetting = (CYGKChartProfile)info.GetValue("CYGProfile.CYGKChartProfile", typeof(CYGKChartProfile));
            }
            else 
            {
                KChartSetting = new CYGKChartProfile();
            }

            if (intSchema >= 8)
            {
                selectedTeethIndex = info.GetInt32("CYGProfile.SelectedTeethIndex");
            }
            else
            {
                // Older data falls back to 1, not to the field's initial value of 4.
                selectedTeethIndex = 1;
            }
        }

		[System.Security.Permissions.SecurityPermissionAttribute( 
			System.Security.Permissions.SecurityAction.Demand,SerializationFormatter=true)]
         public virtual void GetObjectData( SerializationInfo info, StreamingContext context)
		 {
			// Every key is written each time, whatever this field holds; only the reader skips
			// keys, based on the stored schema.
			info.AddValue("CYGProfile.schema", this.schema);
			
			info.AddValue("CYGProfile.measNow", this.measNow);
			info.AddValue("CYGProfile.numTeeth", this.numTeeth);
			info.AddValue("CYGProfile.measStartDiam", this.measStartDiam);
			info.AddValue("CYGProfile.measEndDiam", this.measEndDiam);
			info.AddValue("CYGProfile.measZCoord", this.measZCoord);
			info.AddValue("CYGProfile.scanDensity", this.scanDensity);
			info.AddValue("CYGProfile.scanSpeed", this.scanSpeed);
			info.AddValue("CYGProfile.useAnalogProbe", this.useAnalogProbe);

			info.AddValue("CYGProfile.pointsNumber", this.pointsNumber);

			info.AddValue("CYGProfile.EvaParams", this.EvaParams);
			info.AddValue("CYGProfile.MeasuredData", this.MeasuredData);

			info.AddValue("CYGProfile.strTeethList", this.strTeethList);
			info.AddValue("CYGProfile.ReportSetting", this.ReportSetting);
            // These five values are written through their properties, which return the backing
            // fields unchanged.
            info.AddValue("CYGProfile.MeasFlank", this.MeasFlank);
            info.AddValue("CYGProfile.HasTipRootRelief",this.HasTipRootRelief);
            info.AddValue("CYGProfile.TipRootModification", this.TipRootModification);
            info.AddValue("CYGProfile.UseFilter", this.UseFilter);
            info.AddValue("CYGProfile.WaveLength", this.WaveLength);
            info.AddValue("CYGProfile.CYGKChartProfile", this.KChartSetting);
            info.AddValue("CYGProfile.SelectedTeethIndex", this.SelectedTeethIndex);
		 }

		/// <summary>
		/// CategoryAttribute groups this property under Evaluation Parameters in a property grid;
		/// the value itself lives in EvaParams, not in this class.
		/// </summary>
		[CategoryAttribute("Evaluation Parameters")]
		public double StartEvalRange
		{
			get{ return EvaParams.StartEvalRange;}
			set
			{
				EvaParams.StartEvalRange = value;
			}
		}
		[CategoryAttribute("Evaluation Parameters")]
		public double EndEvalRange
		{
			get{ return EvaParams.EndEvalRange;}
			set
			{
				EvaParams.EndEvalRange = value;
			}
		}
		[CategoryAttribute("Evaluation Parameters")]
		public double TolAngleDev
		{
			get{ return EvaParams.TolAngleDev;}
			set
			{
				EvaParams.TolAngleDev = value;
			}
		}
		[CategoryAttribute("Evaluation Parameters")]
		public double TolFormDev
		{
			get{ return EvaParams.TolFormDev;}
			set
			{
				EvaParams.TolFormDev = value;
			}
		}
		[CategoryAttribute("Evaluation Parameters")]
		public double TolProfError
		{
			get{return EvaParams.TolProfError;}
			set
			{
				EvaParams.TolProfError = value;
			}
		}
		[CategoryAttribute("Evaluation Parameters")]
		public double TolTotalDev
		{
			get{ return EvaParams.TolTotalDev;}
			set
			{
				EvaParams.TolTotalDev = value;
			}
		}


		/// <summary>
		/// Unlike its neighbours in this category, this property and the next two keep their values
		/// in CYGProfile's own fields rather than in EvaParams.
		/// </summary>
		[CategoryAttribute("Evaluation Parameters")]
		public bool UseFilter
		{
			get{ return useFilter;}
			set{ useFilter = value;}
		}

		[CategoryAttribute("Evaluation Parameters")]
		public double WaveLength
		{
			get{ return waveLength;}
			set{ waveLength = value;}
		}

		[CategoryAttribute("Evaluation Parameters")]
		public bool HasTipRootRelief
		{
			get{ return hasTipRootRelief;}
			set{ hasTipRootRelief = value;}
		}

		[CategoryAttribute("Evaluation Parameters")]
		public bool EvalCrown
		{
			get{return EvaParams.EvalCrown;}
			set
			{
				EvaParams.EvalCrown = value;
			}
		}
		[CategoryAttribute("Evaluation Parameters")]
		public double MaxCrown
		{
			get{ return EvaParams.MaxCrown;}
			set
			{
				EvaParams.MaxCrown = value;
			}
		}
		[CategoryAttribute("Evaluation Parameters")]
		public double MinCrown
		{
			get{return EvaParams.MinCrown;}
			set
			{
				EvaParams.MinCrown = value;
			}
		}
		[CategoryAttribute("Evaluation Parameters")]
		public double MagnDev
		{
			get{return EvaParams.MagnDev;}
			set
			{
				EvaParams.MagnDev = value;
			}
		}
		[CategoryAttribute("Evaluation Parameters")]
		public double MagnRange
		{
			get{return EvaParams.MagnRange;}
			set
			{
				EvaParams.MagnRange = value;
			}
		}


        [CategoryAttribute("Measurement Parameters")]
		public int PointsNumber
		{
			get{ return pointsNumber;}
			set{ pointsNumber = value;}
		}
		[CategoryAttribute("Measurement Parameters")]
		public int TeethNumber
		{
			get{ return numTeeth;}
			set{ numTeeth = value;}
		}

		/// <summary>
		/// Kept as one string; this class does not parse or check its contents.
		/// </summary>
		[CategoryAttribute("Measurement Parameters")]
		public string TeethList
		{
			get{ return strTeethList;}
			set{ strTeethList = value;}
		}
		[CategoryAttribute("Measurement Parameters")]
		public double StartDiameter
		{
			get{ return measStartDiam;}
			set{ measStartDiam = value;}
		}
		[CategoryAttribute("Measurement Parameters")]
		public double EndDiameter
		{
			get{ return measEndDiam;}
			set{ measEndDiam = value;}
		}
		[CategoryAttribute("Measurement Parameters")]
		public double ZCoordMeas
		{
			get{ return measZCoord;}
			set{ measZCoord = value;}
		}

        [CategoryAttribute("Measurement Parameters")]
        public GearFlanks MeasFlank
        {
            get { return measFlank; }
            set { measFlank = value; }
        }

		[CategoryAttribute("Measurement Parameters")]
		public bool MeasureNow
		{
			get{ return measNow;}
			set{ measNow = value;}
		}

		[CategoryAttribute("Measurement Parameters")]
		public double ScanDensity
		{
			get{ return scanDensity;}
			set{ scanDensity = value;}
		}

		[CategoryAttribute("Measurement Parameters")]
		public double ScanSpeed
		{
			get{ return scanSpeed;}
			set{ scanSpeed = value;}
		}

		[CategoryAttribute("Measurement Parameters")]
		public bool UseAnalogProbe
		{
			get{ return useAnalogProbe;}
			set{ useAnalogProbe = value;}
		}

        /// <summary>
        /// Unlike the other public properties here, this one has no CategoryAttribute.
        /// </summary>
        public int SelectedTeethIndex
        {
            get { return selectedTeethIndex; }
            set { selectedTeethIndex = value; }
        }
	}


	/// <summary>
	/// A tooth index with two untyped lists; this class does not fix the type of their elements.
	/// </summary>
	[Serializable]
	public class ToothPoints{
		public int ToothIndex;
		public ArrayList LeftPoints = new ArrayList();
		public ArrayList RightPoints = new ArrayList();
	}

 
	/// <summary>
	/// Holds the values behind CYGProfile's evaluation properties and is saved whole inside it,
	/// using default field-by-field serialization.
	/// </summary>
	[Serializable]
	public class CYGProfileEvalParams
	{
		public double StartEvalRange;
		public double EndEvalRange;
		public double MagnRange;
		public double TolTotalDev;
		public double TolAngleDev;
		public double TolFormDev;
		public double TolProfError;
		public bool EvalCrown = false;
		public double MaxCrown;
		public double MinCrown;
		/// <summary>
		/// MagnDev starts at 100 and EvalCrown at false; every other field starts at 0.
		/// </summary>
		public double MagnDev = 100.0;

		public CYGProfileEvalParams()
		{
		}
	}

    /// <summary>
    /// All fields start at 0; CYGProfile loads such a default instance when its data predates
    /// schema 5.
    /// </summary>
    [Serializable]
    public class ProfileTipRootReliefParams
    {
        public double CfMax;
        public double CfMin;
        public double LCfMax;
        public double LCfMin;
        public double CaMax;
        public double CaMin;
        public double dFaMin;
        public double LCaMax;
        public double LCaMin;
        public double dNfMin;
    }

    [Serializable]
    public class CYGKChartProfile
    {
        public ProfileKChartType Type;
        public double T1;
        public double T2;
        public double T3;
        public double T4;
        public double T5;
        public double T6;
        public double T7;
        public double D1;
        public double D2;
        public double D3;
        public double D4;
        public double D5;
        public double D6;
        public double D7;
        public Boolean IsAngleWithDEG = true;
        /// <summary>
        /// New instances start with InputType at -1 and IsAngleWithDEG at true.
        /// </summary>
        public int InputType = -1;
    }
}
