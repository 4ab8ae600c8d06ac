/*
 * Wraps a six-element double array, xyzijk, created with each instance.
 */
namespace RalraNor.Gear {
	public class point6 {
		public double [] xyzijk = new double[6];
	}
}
