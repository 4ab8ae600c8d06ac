using System;
using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear.SpiralBevelGear.DrarenoServer
{
	/// <summary>
	/// Clocking of a bevel gear by two points, one on each flank: the angles about the Z axis
	/// that turn each point onto the nominal flank of the master grid.
	/// </summary>
	public class DrarenoBevel2PT2Align
	{
		private DrarenoBevelPoint	convexPoint;
		private DrarenoBevelPoint	concavePoint;

		public DrarenoBevel2PT2Align(DrarenoBevelPoint convexPoint, DrarenoBevelPoint concavePoint)
		{
			this.convexPoint	=	convexPoint;
			this.concavePoint	=	concavePoint;
		}

		/// <summary>
		/// angle1 belongs to point1 and grid1, angle2 to point2 and grid2 (degrees). Turning a point
		/// by minus its angle (GearMath.RotatePoint(point, -angle)) puts it on its flank at the same
		/// radius and Z. errorAngle is added to both angles.
		/// </summary>
		public void DrarenoBevel2Angle(double errorAngle, ref double angle1, ref double angle2,
			DrarenoBevelPoint point1, DrarenoBevelPoint point2, int columns, int rows,
			DrarenoBevelPoint[,] grid1, DrarenoBevelPoint[,] grid2)
		{
			angle1	=	PolarAngle(point1) - FlankAngle(grid1, point1) + errorAngle;
			angle2	=	PolarAngle(point2) - FlankAngle(grid2, point2) + errorAngle;
		}

		private static double PolarAngle(DrarenoBevelPoint p)
		{
			return Math.Atan2(p.Y, p.X) * 180.0 / Math.PI;
		}

		/// <summary>
		/// Polar angle of the flank at the point's radius and Z: a plane angle = a + b*radius + c*z
		/// fitted to the four grid points nearest to it in (radius, z).
		/// </summary>
		private static double FlankAngle(DrarenoBevelPoint[,] grid, DrarenoBevelPoint p)
		{
			double	r	=	Math.Sqrt(p.X * p.X + p.Y * p.Y);
			int		n	=	grid.Length;
			double[] dist	=	new double[n];
			DrarenoBevelPoint[] pts = new DrarenoBevelPoint[n];
			int		k	=	0;
			foreach (DrarenoBevelPoint g in grid)
			{
				double gr	=	Math.Sqrt(g.X * g.X + g.Y * g.Y);
				dist[k]		=	(gr - r) * (gr - r) + (g.Z - p.Z) * (g.Z - p.Z);
				pts[k++]	=	g;
			}
			Array.Sort(dist, pts);
			int		m	=	Math.Min(4, n);
			double	refAngle	=	PolarAngle(pts[0]);
			// Normal equations of the least-squares plane in (1, radius - r, z - p.Z).
			double[,] a = new double[3, 4];
			for (int i = 0; i < m; i++)
			{
				double[] row = { 1.0, Math.Sqrt(pts[i].X * pts[i].X + pts[i].Y * pts[i].Y) - r, pts[i].Z - p.Z };
				// Angles are taken next to the nearest point's, so no 360 degree jump enters the fit.
				double angle = Math.IEEERemainder(PolarAngle(pts[i]) - refAngle, 360.0) + refAngle;
				for (int u = 0; u < 3; u++)
				{
					for (int v = 0; v < 3; v++)
						a[u, v] += row[u] * row[v];
					a[u, 3] += row[u] * angle;
				}
			}
			double[] x = Solve(a);
			return x != null ? x[0] : refAngle;
		}

		/// <summary>Gaussian elimination of a 3x3 system; null when it is singular.</summary>
		private static double[] Solve(double[,] a)
		{
			for (int c = 0; c < 3; c++)
			{
				int pivot = c;
				for (int r = c + 1; r < 3; r++)
					if (Math.Abs(a[r, c]) > Math.Abs(a[pivot, c]))
						pivot = r;
				if (Math.Abs(a[pivot, c]) < 1e-12)
					return null;
				for (int v = 0; v < 4; v++)
				{
					double t = a[c, v]; a[c, v] = a[pivot, v]; a[pivot, v] = t;
				}
				for (int r = 0; r < 3; r++)
				{
					if (r == c)
						continue;
					double f = a[r, c] / a[c, c];
					for (int v = 0; v < 4; v++)
						a[r, v] -= f * a[c, v];
				}
			}
			return new double[] { a[0, 3] / a[0, 0], a[1, 3] / a[1, 1], a[2, 3] / a[2, 2] };
		}
	}
}
