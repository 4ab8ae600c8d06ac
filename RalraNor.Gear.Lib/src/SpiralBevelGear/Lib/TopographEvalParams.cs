/*
 * Holds a TopographTolerance and a plot magnification that starts at 100; neither value is
 * checked.
 */
using System;
namespace RalraNor.Gear.SpiralBevelGear.Lib
{
	[Serializable]
	public class TopographEvalParams
	{
		private double plotMagnication = 100;

		public TopographTolerance Tolerance;

		public double PlotMagnication {
    get {
      return plotMagnication;
    }
    set {
      plotMagnication = value;
    }
  }

		public TopographEvalParams()
		{
		}
	}
}
