using System;

namespace RalraNor.Gear.SpiralBevelGear.Lib
{
	// All the parameters required for evaluation of pitch and runout.
	[Serializable]
	public class PitchRunoutEvalParams
	{
		/// <summary>
		/// Public fields with no initializer stay null until set.
		/// </summary>
		public PitchTolerance tolPitch;
		public RunoutTolerance tolRunout;
        
		/// <summary>
		/// The default of 100 means plots use 100x magnification until this is changed.
		/// </summary>
		private double plotMagnication = 100d;     // What is the magnification for the plot
		public bool EvalToothThickness = true;     // Do you want to evaluate tooth thickness as well?
		public double ThickNom;
		public double ThickMin;
		public double ThickMax;

        public double PlotMagnication {
            get { return plotMagnication; }
            set { plotMagnication = value; }
        }

        public PitchRunoutEvalParams() {
        }
	}
}
