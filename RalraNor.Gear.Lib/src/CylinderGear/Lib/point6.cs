using System;

namespace RalraNor.Gear.CylinderGear.Lib
{
	/// <summary>
	/// A six-value point: position and direction packed in one array.
	/// </summary>
	[Serializable()]
	public class point6
	{
		/// <summary>
		/// Data member contains Cartesian X, Y, Z, I, J, K data
		/// </summary>
		public double[] xyzijk = new double[6];

		public point6()
		{
		}
	}
}
