/*
 * Snaps values to round grid steps and tests whether a value lies on a raster. ToGrid finds the
 * decade of |val| and builds candidates by scaling a fixed mantissa table to that decade, then
 * picks the next candidate above, below or nearest. The sign of the input is put back on the
 * result.
 */
#region Using directives

using System;
using Drareno.Util;


#endregion

namespace Drareno.Plotting
{
	public class Grid
	{
		/// <summary>
		/// Determines if a measurment point is located on a raster.
		/// </summary>
		/// <param name="raster"></param>
		/// <param name="m"></param>
		/// <returns></returns>
		public static bool OnRaster(float raster, float m)
		{
			// For example, raster 0.5 and m 1.5 give d=3 and fraction 0, so the result is true.
			double d = m/raster;
			double fraction = d - System.Math.Round(d);
			return !Drareno.Util.Math.AbsGreaterDelta(fraction);
		}
		
		public enum ControlMode
		{
			LessThan,
			Nearest,
			GreaterThan
		}
	
		private Grid()
		{
		}
	
		public static double OnGrid125(double val, ControlMode ctrl)
		{
			return ToGrid(val, new double[] { 1, 2, 5, 10 }, ctrl);
		}
		
		public static double OnGrid1255(double val, ControlMode ctrl)
		{
			return ToGrid(val, new double[] { 1, 2.5, 5, 10 }, ctrl);
		}
		
		public static double OnGrid12255(double val, ControlMode ctrl)
		{
			return ToGrid(val, new double[] { 1, 2, 2.5, 5, 10 }, ctrl);
		}
		
		public static double OnGrid369(double val, ControlMode ctrl)
		{
			return ToGrid(val, new double[] { 1, 1.5, 3, 4.5, 6, 9, 10 }, ctrl);
		}
		
		private static double ToGrid(double inval, double[] values, ControlMode ctrl)
		{
			double val = System.Math.Abs(inval);

			// The Max with double.Epsilon keeps Log10(0) from giving negative infinity.
			double x = System.Math.Log10(System.Math.Max(val, double.Epsilon));
			int e = (int)x;
			// The variable holds the decade exponent: the cast truncates toward zero, so negative
			// logs step down one more (0.03 gives -1.52, then -2).
			double sign = (x < 0) ? e-1 : e;
			
			x = val;
			double dest = 0;
			int i;
			switch (ctrl) {
				// For 37 with the 1-2-5 table the candidates are 10, 20, 50, 100: GreaterThan
				// gives 50, LessThan 20, and Nearest 50 because 13 is less than 17.
				case ControlMode.GreaterThan :
					i = 0;
					do {
						dest = sign + System.Math.Log10(values[i]);
						dest = System.Math.Pow(10.0, dest);
						i++;
					} while (dest < x && i < values.Length);
					break;
				case ControlMode.LessThan :
					i = values.Length;
					do {
						i--;
						dest = sign + System.Math.Log10(values[i]);
						dest = System.Math.Pow(10.0, dest);
					} while (dest > x && i > 0);
					break;
				case ControlMode.Nearest :
					i = 0;
					do {
						dest = sign + System.Math.Log10(values[i]);
						dest = System.Math.Pow(10.0, dest);
						i++;
					} while (dest < x && i < values.Length);
				
					double dest2 = 0;
					i = values.Length;
					do {
						i--;
						dest2 = sign + System.Math.Log10(values[i]);
						dest2 = System.Math.Pow(10.0, dest2);
					} while (dest2 > x && i > 0);

					// A tie keeps the upper candidate.
					if (System.Math.Abs(dest2-x) < System.Math.Abs(dest-x))
						dest = dest2;
					break;
			}
			return (inval < 0) ? -dest : dest;
		}
  }
}
