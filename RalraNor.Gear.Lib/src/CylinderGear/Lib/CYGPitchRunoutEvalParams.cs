/*
 * Carries the settings for a pitch and runout evaluation as plain public fields: tolerances, ball,
 * thickness and span limits, plot magnifications starting at 100, two tooth counts starting at 2,
 * and three checks that start enabled.
 */
using System;
namespace RalraNor.Gear.CylinderGear.Lib
{
	[Serializable]
	public class CYGPitchRunoutEvalParams
	{
		public double TolCumPitchError;

		public double TolCumKTeethPitchError;

		public double TolIndPitchError;

		public double TolAdjPitchError;

		public double TolRunout;

		public double BallSize;

		public double MaxOverBall;

		public double MinOverBall;

		public double ThickNom;

		public double ThickMin;

		public double ThickMax;

		public double SpanMin;

		public double SpanMax;

		public double PlotMagnPitch = 100;

		public double PlotMagnRunout = 100;

		public int TolCumKValue = 2;

		public int SpanedTeethNumber = 2;

		public bool EvalThicknessSpaceWidth = true;

		public bool EvalDimensionOverBalls = true;

		public bool EvalSpanOverTeeth = true;
	}
}
