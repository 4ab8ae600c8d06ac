using System;
using System.Collections;

namespace RalraNor.Gear.SpiralBevelGear.Lib
{
	/// <summary>
	/// Per-pitch deviation results. Each quantity has left and right flank values, and each value
	/// has its actual quality, tolerance and nominal quality next to it.
	/// </summary>
	[Serializable()]
	public class PitchDevInfo
	{
		/// <summary>
		/// Runout deviation for each tooth.
		/// </summary>
		public double[] devFr;	//Deviation in runout


		//Deviation data of FP, fp and fu AGMA 2009, DIN3965 and AGMA 390.03A  00/09/13

		public double[] actThick;		//Actual tooth thickness 
		public double FpLeft;  //Maximum difference between the maximum and minimum values of all the individual FP measurements recorded for this tooth flank
		public double FpLeftQact;  //Actual Quality of Max. deviation of FP Left Flank
		public double FpLeftTol;  //Allowed tolerance of quality of FP Left Flank
		public double FpLeftQnom;  //Nominal quality of FP Left Flank
		public double FpRight;  //Maximum difference between the maximum and minimum values of all the individual FP measurements recorded for this tooth flank
		public double FpRightQact;//Actual Quality of Max. deviation of FP Right Flank
		public double FpRightTol;//Allowed tolerance of quality of FP Right Flank
		public double FpRightQnom;//Nominal quality of FP Right Flank
		public double fpLeft;//Maximum deviation of a single individual fp measurements
		public double fpLeftQact;//Actual Quality of Max. deviation of fp Left Flank
		public double fpLeftTol;//Allowed tolerance of quality of fp Left Flank
		public double fpLeftQnom;//Nominal quality of fp Left Flank
		public double fpRight;//Maximum deviation of a single individual fp measurements
		public double fpRightQact;//Actual Quality of Max. deviation of fp Right Flank
		public double fpRightTol;//Allowed tolerance of quality of fp Right Flank
		public double fpRightQnom;//Nominal quality of fp Right Flank
		public double fuLeft;//Maximum deviation from the maximum accuracy of the sum of all subsets of consecutive fp measurements 
		public double fuLeftQact;//Actual Quality of Max. deviation of fu Left Flank
		public double fuLeftTol;//Allowed tolerance of quality of fu Left Flank
		public double fuLeftQnom;//Nominal quality of FU Left Flank
		public double fuRight;//Maximum deviation from the maximum accuracy of the sum of all subsets of consecutive fp measurements 
		public double fuRightQact;//Actual Quality of Max. deviation of fu Right Flank
		public double fuRightTol;//Allowed tolerance of quality of fu Right Flank
		public double fuRightQnom;//Nominal quality of FU Right Flank
		public double RpLeft;//Maximum difference between any two FP measurements of a set of adjacent teeth
		public double RpLeftQact;//Actual Quality of Max. deviation from the maximum accuracy of the sum of all subsets of consecutive Rp Left Flank
		public double RpLeftTol;//Allowed tolerance of quality of Rp Left Flank
		public double RpLeftQnom;//Nominal quality of Rp Left Flank
		public double RpRight;//Maximum difference between any two FP measurements of a set of adjacent teeth
		public double RpRightQact;//Actual Quality of Max. deviation from the maximum accuracy of the sum of all subsets of consecutive Rp Right Flank
		public double RpRightTol;//Allowed tolerance of quality of Rp Right Flank
		public double RpRightQnom;//Nominal quality of Rp Right Flank
		//Quality summary on one spiral generation
		public double Fr;//Actual radial error of the rolling runout curve with respect to theoretical reference configuration
		public double FrQact;//Actual quality of radial error
		public double FrTol;//Allowed tolerance of quality of Radial error
		public double FrQnom;//Nominal quality of Radial error
		public double ThickMax;//Maximum measured value for tooth thickness
		public double ThickMin;//Minimum measured value for tooth thickness
		public double ThickAve;//Average measured value for tooth thickness
		public double devThickMax;//Maximum deviation
		public double devThickMin;//Minimum deviation
		public double devThickAve;//Average deviation
		/// <summary>
		/// Positions of the tooth that gives the max, min and average thickness.
		/// </summary>
		public int indexThickMax;
		public int indexThickMin;
		public int indexThickAve;

		//In these ArrayList object, each element is an instance of PitchDevData object.
		public ArrayList devFpi=new ArrayList();	//Signed deviation between individual measuring point
		public ArrayList devfpi=new ArrayList();	//Unsigned deviation between individual measuring point
		public ArrayList devfui=new ArrayList();	//Failure of adjacent individual values in same flank
	}


	//In devFpi, devfpi and devfui ArrayList, there is a pitchDevData object that containing two deviation data
	[Serializable()]
	public class PitchDevData
	{
		public double leftFlank;		//Average deviation of tooth for left flank
		public double rightFlank;		//Average deviation of tooth for right flank
		public int toothNo;				//No. of tooth of this pitch


		public PitchDevData(double leftFlank,double rightFlank,int toothNo)
		{
			this.leftFlank=leftFlank;
			this.rightFlank=rightFlank;
			this.toothNo=toothNo;
		}
		/// <summary>
		/// The parameterless constructor leaves every field at zero.
		/// </summary>
		public PitchDevData()
		{
		}

	}
}
