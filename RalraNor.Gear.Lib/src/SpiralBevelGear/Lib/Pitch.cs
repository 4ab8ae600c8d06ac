using System;
using System.Collections;

namespace RalraNor.Gear.SpiralBevelGear.Lib
{
	/// <summary>
	/// Pitch Class
	/// </summary>
	/// <remarks>A measured subset of points</remarks>
	[Serializable()]
	public class Pitch
	{
		//Defining mode on pitch point
		private PitchPointDefMode modePitchPointDef;

		//Whether measure at this pitch
		private bool measureNow=true;
		/// <summary>
		/// Set after the pitch is measured. MeasureNow only marks the pitch for measurement.
		/// </summary>
		private bool isMeasured;
		/// <summary>
		/// The default master grid is 5 rows by 3 columns on each flank.
		/// </summary>
		private int rowInMasterGridConvex = 5;
		private int colInMasterGridConvex = 3;
		private int rowInMasterGridConcave = 5;
		private int colInMasterGridConcave = 3;
		private double radOnPitchPoint;
		private double zcoordOnPitchPoint;
		/// <summary>
		/// Intermediate points travelled through to avoid collision. The order of the points is the
		/// order of travel.
		/// </summary>
		private ArrayList safeMovePoints =new System.Collections.ArrayList(); //to avoid collision. In ArrayList object, each element is a instance of vector object.
		/// <summary>
		/// HasMeasurementData is true only while this list holds items, so assigning an empty list
		/// or a new list changes it.
		/// </summary>
		private ArrayList measuredData = new ArrayList();
		/// <summary>
		/// Each nominal element is a Point6 object.
		/// </summary>
		private ArrayList nominalData = new ArrayList();//In ArrayList object, each element is "Point6" object.
		private PitchDevInfo deviationData = new PitchDevInfo();

		//Parameter for this pitch to determine whether it is reliable
		public PitchRunoutEvalParams EvaParams = new PitchRunoutEvalParams();
		//flag indicate whether the eval parameters of this pitch has been inited
		private bool isEvalParamsInited;

		//Properties
		//Method in which the X,Z coordinator of pitch point can be defined
		public PitchPointDefMode PitchDefMode
		{
			get{return modePitchPointDef;}
			set{modePitchPointDef=value;}
		}

		public bool MeasureNow
		{
			get{return measureNow;}
			set{measureNow=value;}
		}

		//Specify how many rows and columns will be measured in master member grid measurement
		public int RowInMasterGridConvex
		{
			set{rowInMasterGridConvex=value;}
			get{return rowInMasterGridConvex;}
		}
		public int ColInMasterGridConvex
		{
			set{colInMasterGridConvex=value;}
			get{return colInMasterGridConvex;}
		}
		public int RowInMasterGridConcave
		{
			set{rowInMasterGridConcave=value;}
			get{return rowInMasterGridConcave;}
		}
		public int ColInMasterGridConcave
		{
			set{colInMasterGridConcave=value;}
			get{return colInMasterGridConcave;}
		}

		public double RadiusOnPitchPoint
		{
			get{return radOnPitchPoint;}
			set{radOnPitchPoint=value;}
		}

		public double ZCoordOnPitchPoint
		{
			get{return zcoordOnPitchPoint;}
			set{zcoordOnPitchPoint=value;}
		}

		/// <summary>
		/// The setters below replace the whole list, so any other holder of the old list no longer
		/// sees changes.
		/// </summary>
		public ArrayList SafeMovePoints
		{
			get{return safeMovePoints;}
			set{safeMovePoints=value;}
		}

		public ArrayList MeasuredData
		{
			set{measuredData=value;}
			get{return measuredData;}
		}
		public ArrayList NominalData
		{
			set{nominalData=value;}
			get{return nominalData;}
		}
		public PitchDevInfo DeviationData
		{
			get{return deviationData;}
			set{deviationData=value;}
		}
		public bool IsEvalParamsInited
		{
			get{return isEvalParamsInited;}
			set{isEvalParamsInited=value;}
		}
		public bool IsMeasured
		{
			get{return isMeasured;}
			set{isMeasured=value;}
		}
		public bool HasMeasurementData
		{
			// Accessing this throws if MeasuredData was set to null.
			get{return MeasuredData.Count>0;} //Has measurment data
		}
	}
}
