/*
 * Serializable lead K-chart setting: a type defaulting to the standard chart, an integer custom
 * selector starting at 1, and eleven values that start at zero.
 */
using System;

namespace RalraNor.Gear.CylinderGear.Lib
{
	[Serializable()]
	public class CYGKChartLead
	{ 	
		//K chart type
		public LeadKChartType Type=LeadKChartType.StandardKChart;
		public int CustomKChartType=1;

		public double W1=0;
		public double W2=0;
		public double W3=0;
		public double W4=0;
		public double W5=0;
		public double T1=0;
		public double T2=0;
		public double T3=0;
		public double T4=0;
		public double T5=0;
		public double SAW=0;
	}
}
