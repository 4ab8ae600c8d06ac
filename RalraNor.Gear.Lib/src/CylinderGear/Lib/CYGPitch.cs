/*
 * Holds the settings and measured points of one cylinder-gear pitch and runout check and saves
 * them with a versioned schema. Left-flank and right-flank points are kept in two separate lists.
 * Tolerance, tooth-thickness, ball and plot values are forwarded to the EvaParams object rather
 * than stored here. GetObjectData writes schema 2 with every key, and the loading constructor
 * reads the ReportSetting key only when the saved schema is 2 or higher.
 */
using System;
using System.Collections;			// ArrayList
using RalraNor.Gear.SpiralBevelGear.Lib;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace RalraNor.Gear.CylinderGear.Lib
{
	[Serializable]
	public class CYGPitch : ISerializable
	{
		private bool measNow;			// Do measurement or not?
		private double measDiam;		// The diameter on which we wish to take our measurements
		private double measZCoord;		// Coordinate in face width whereat to measure
		/// <summary>
		/// GetObjectData does not save this, so every loaded object starts with false here.
		/// </summary>
		private bool isEvalParamsInited = false;

		/// <summary>
		/// Not restored on load, so a loaded object is written back as schema 2 with all keys.
		/// </summary>
		public int schema = 2;			// Serialization schema version
		public ArrayList LeftPoints = new ArrayList();		// Measured points left
		public ArrayList RightPoints = new ArrayList();		// Measured points right
		public CYGPitchRunoutEvalParams EvaParams = new CYGPitchRunoutEvalParams();		// Evaluation parameters
        public CYGReportSetting ReportSetting = new CYGReportSetting(); // Report Setting
        public CYGPitch() {
		}

		/// <summary>
		/// Schema 1 data has no ReportSetting key, so such objects keep the fresh CYGReportSetting
		/// from the initializer. Key names must match GetObjectData exactly, or the Get calls
		/// throw.
		/// </summary>
		public CYGPitch(SerializationInfo info, StreamingContext context) {
			int num = info.GetInt32("CYGPitch.schema");
			if(num>=1) {
				this.measNow = info.GetBoolean("CYGPitch.measNow");
				this.measDiam = info.GetDouble("CYGPitch.measDiam");
				this.measZCoord = info.GetDouble("CYGPitch.measZCoord");
				// EvaParams is replaced here, so the forwarding properties below read the stored
				// tolerances from then on.
				this.EvaParams = (CYGPitchRunoutEvalParams)info.GetValue("CYGPitch.EvaParams", typeof(CYGPitchRunoutEvalParams));
				this.LeftPoints = (ArrayList)info.GetValue("CYGPitch.LeftPoints", typeof(ArrayList));
				this.RightPoints = (ArrayList)info.GetValue("CYGPitch.RightPoints", typeof(ArrayList));
			}
            if (num >= 2) {
                this.ReportSetting = (CYGReportSetting)info.GetValue("CYGPitch.ReportSetting", typeof(CYGReportSetting));
            }
		}

		/// <summary>
		/// This and the following evaluation properties only forward to EvaParams; the Category
		/// attribute groups them in a property grid.
		/// </summary>
		[Category("Evaluation Parameters")]
		public double TolCumPitchError {
			get { return this.EvaParams.TolCumPitchError; }
			set { this.EvaParams.TolCumPitchError = value; }
		}

		[Category("Evaluation Parameters")]
		public double TolAdjPitchError {
			get { return this.EvaParams.TolAdjPitchError; }
			set { this.EvaParams.TolAdjPitchError = value; }
		}

		[Category("Evaluation Parameters")]
		public double TolIndPitchError {
			get { return this.EvaParams.TolIndPitchError; }
			set { this.EvaParams.TolIndPitchError = value; }
		}

		[Category("Evaluation Parameters")]
		public double TolRunout {
			get { return this.EvaParams.TolRunout; }
			set { this.EvaParams.TolRunout = value; }
		}

		[Category("Evaluation Parameters")]
		public double ThickNom {
			get { return this.EvaParams.ThickNom; }
			set { this.EvaParams.ThickNom = value; }
		}

		[Category("Evaluation Parameters")]
		public double ThickMax {
			get { return this.EvaParams.ThickMax; }
			set { this.EvaParams.ThickMax = value; }
		}

		[Category("Evaluation Parameters")]
		public double ThickMin {
			get { return this.EvaParams.ThickMin; }
			set { this.EvaParams.ThickMin = value; }
		}

		[Category("Evaluation Parameters")]
		public double BallSize {
			get { return this.EvaParams.BallSize; }
			set { this.EvaParams.BallSize = value; }
		}

		[Category("Evaluation Parameters")]
		public double MaxOverBall {
			get { return this.EvaParams.MaxOverBall; }
			set { this.EvaParams.MaxOverBall = value; }
		}

		[Category("Evaluation Parameters")]
		public double MinOverBall {
			get { return this.EvaParams.MinOverBall; }
			set { this.EvaParams.MinOverBall = value; }
		}

		[Category("Evaluation Parameters")]
		public double PlotMagnPitch {
			get { return this.EvaParams.PlotMagnPitch; }
			set { this.EvaParams.PlotMagnPitch = value; }
		}

		[Category("Evaluation Parameters")]
		public double PlotMagnRunout {
			get { return this.EvaParams.PlotMagnRunout; }
			set { this.EvaParams.PlotMagnRunout = value; }
		}

		/// <summary>
		/// None of these measurement setters checks or limits its value.
		/// </summary>
		[Category("Measurement Parameters")]
		public bool MeasureNow {
			get { return this.measNow; }
			set { this.measNow = value; }
		}

		[Category("Measurement Parameters")]
		public double MeasDiameter {
			get { return this.measDiam; }
			set { this.measDiam = value; }
		}

		[Category("Measurement Parameters")]
		public double MeasZCoord {
			get { return this.measZCoord; }
			set { this.measZCoord = value; }
		}

		/// <summary>
		/// Has no Category attribute and no saved key, so the flag lasts only as long as the object
		/// in memory.
		/// </summary>
		public bool IsEvalParamsInited {
			get { return this.isEvalParamsInited; }
			set { this.isEvalParamsInited = value; }
		}

		/// <summary>
		/// Callers must hold the serialization-formatter permission under code access security.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("CYGPitch.schema", this.schema);
			info.AddValue("CYGPitch.measNow", this.measNow);
			info.AddValue("CYGPitch.measDiam", this.measDiam);
			info.AddValue("CYGPitch.measZCoord", this.measZCoord);
			info.AddValue("CYGPitch.EvaParams", this.EvaParams);
			info.AddValue("CYGPitch.LeftPoints", this.LeftPoints);
			info.AddValue("CYGPitch.RightPoints", this.RightPoints);
            info.AddValue("CYGPitch.ReportSetting", this.ReportSetting);
		}

	}
}
