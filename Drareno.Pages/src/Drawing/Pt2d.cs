/*
 * Pt2d adds nothing to PlotPoint; each constructor passes its arguments unchanged to the matching
 * PlotPoint constructor.
 */
using Drareno.Util;
using Drareno.Drawing;
using Drareno.Shapes;

namespace Drareno.Drawing
{
	public class Pt2d : PlotPoint
	{
		public Pt2d()
		{
		}
		public Pt2d(float x, float y) : base(x, y)
		{
		}


		public Pt2d(float x, float y, float phi, float dev) : base(x, y, phi, dev)
		{
		}
		public Pt2d(float x, float y, float phi, float dev, int cls, int catt, int datt)
			: base(x, y, phi, dev, cls, catt, datt)
		{
		}

		/// <summary>
		/// Builds a Pt2d from any existing PlotPoint by handing it to the base constructor.
		/// </summary>
		public Pt2d(PlotPoint pt) : base(pt)
		{
		}
	}
}
