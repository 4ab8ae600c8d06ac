using System;

namespace RalraNor.Gear.CylinderGear.Lib
{
  /// <summary>
  /// Helix evaluation range, tolerances and crown limits. MaxCrown and MinCrown apply when
  /// EvalCrown is set.
  /// </summary>
  [Serializable()] 
	public class CYGHelixEvalParams
	{
		//D Eval Range	unit mm
		public double StartEvalRange;
		public double EndEvalRange;
		public double MagnRange;//the length of absolute helix

		//Tol TotalDev
		public double TolTotalDev;
		//Tol AngleDev
		public double TolAngleDev;
		//Tol FormDev
		public double TolFormDev;
		//Tol Rotation Error
		public double TolHelixError;

		//Crown Eval
		public bool EvalCrown;
		public double MaxCrown;
		public double MinCrown;

		//Magn Dev
		public double MagnDev=100;

		public CYGHelixEvalParams()
		{
		}
	}
}
