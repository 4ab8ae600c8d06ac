using System;
using System.Collections;


namespace RalraNor.Gear.CylinderGear.Lib
{
  /// <summary>
  /// Report drawing options together with values from modified K charts.
  /// </summary>
  [Serializable()] 
	public class CYGReportSetting
	{
		//Control K-Chart drawn or not
		private bool isKChartDrawn;
		//Control Gridline drawn or not
		private bool isGridLineDrawn;
		//Type of K chart drawn in the report picture
		private KChartType typeKChart;

		//Temporarily stored K chart values
		public ArrayList ModKChartItems = new System.Collections.ArrayList();  //In ArrayList object, each element is CYGModifiedKChartDefinition object.

		//Base tangent length
		//Flags indicate whether the reference values has been updated
		private bool isLeadRefLineModified;
		private double cp1;
		private double cp2;
		private double tolRefLine;

		//Profile tip relief
		//Flags indicate whether the known diameter tip tolerance chart has been updated
		private bool isProfileTipKChartModified;
		private double diamOD;
		private double diamA;
		private double totalTolTip;
		private double offsetTolTip;


		public CYGReportSetting()
		{
			isKChartDrawn=false;
			isGridLineDrawn=false;
			typeKChart=KChartType.StandardKChart;
			
			// The list is already created at its declaration. This replaces it with a fresh empty
			// list.
			ModKChartItems=new System.Collections.ArrayList();
		}

		//Properties
		public bool IsKChartDrawn
		{
			get{return isKChartDrawn;}
			set{isKChartDrawn=value;}
		}
		public bool IsGridLineDrawn
		{
			get{	return isGridLineDrawn;}
			set{isGridLineDrawn=value;}
		}
		public KChartType TypeOfKChart
		{
			get{	return typeKChart;}
			set{ typeKChart=value;}
		}

		//Base tangent length
		public bool  IsLeadRefLineModified
		{
			get{return isLeadRefLineModified;}
			set{isLeadRefLineModified=value;}
		}
		public double CP1
		{
			get{return cp1;}
			set{cp1=value;}
		}
		public double CP2
		{
			get{return cp2;}
			set{ cp2=value;}
		}
		public double TolRefLine
		{
			get{return tolRefLine;}
			set{	tolRefLine=value;}
		}

		//Profile tip relief
		public bool IsProfileTipKChartModified
		{
				get{return	isProfileTipKChartModified;}
				set{isProfileTipKChartModified=value;}
		}
		public double DiamOD
		{
			get{return diamOD;}
			set{diamOD=value;}
		}
		public double DiamA
		{
			get{return diamA;}
			set{diamA=value;}
		}
		public double TotalTolTip
		{
			get{return totalTolTip;}
			set{totalTolTip=value;}
		}
		public double OffsetTolTip
		{
			get{return offsetTolTip;}
			set{offsetTolTip=value;}
		}
	}//CYGReportSetting

	//Result report of modified K-chart
	//In ArrayList object, each element is a ModKChart object
	[Serializable()]
	public class CYGModifiedKChartDefinition
	{
		private double diameter;
		private double tolerance;

		public CYGModifiedKChartDefinition()
		{
		}

		public double Diameter
		{
			get{return diameter;}
			set{diameter=value;}
		}

		public double Tolerance
		{
			get{return tolerance;}
			set{tolerance=value;}
		}
	}
}
