using System;
using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear.SpiralBevelGear.DrarenoServer
{
	/// <summary>
	/// Master flank server, held by DrarenoWrapper beside the topography and pitch servers.
	/// </summary>
	[Serializable]
	public class GearBevelMasterDRARENO : GearBevelServerDRARENO
	{
		private bool status;

		public GearBevelMasterDRARENO(bool status)
		{
			this.status = status;
		}

		/// <summary>
		/// Fills master.MeasuredData with the points to measure on each tooth of teeth: the
		/// reference grid of tooth 1 (the nine manual points, 3 x 3 per flank, or a grid measured
		/// before) spread over the master flank's lines and columns, turned by -360/z*(tooth-1),
		/// with a move point off each line's first and last point and one safe point per tooth.
		/// </summary>
		public bool CalcPoints(BevelGear bvGear, PointsMatrix reference, int[] teeth, double clearanceDist, double prbDia, ref MasterFlank master)
		{
			int toothNum = bvGear.BasicParams.ToothNum;
			if (toothNum < 1 || reference == null || reference.ConvexPoints == null || reference.ConcavePoints == null)
				return(false);

			DrarenoBevelPoint[,] convex = Resample(reference.ConvexPoints, master.ConvexLinesNum, master.ConvexColumnsNum);
			DrarenoBevelPoint[,] concave = Resample(reference.ConcavePoints, master.ConcaveLinesNum, master.ConcaveColumnsNum);
			double standOff = clearanceDist + prbDia / 2.0;

			master.MeasuredData.Clear();
			foreach (int toothNo in teeth)
			{
				double angle = -360.0 / toothNum * (toothNo - 1);
				PointsMatrix tooth = new PointsMatrix(toothNo, master.ConvexLinesNum, master.ConvexColumnsNum,
					master.ConcaveLinesNum, master.ConcaveColumnsNum);
				TurnFlank(convex, tooth.ConvexPoints, tooth.StartCVMovePoints, tooth.EndCVMovePoints, angle, standOff, FlankMode.ConvexFlank, toothNo);
				TurnFlank(concave, tooth.ConcavePoints, tooth.StartCCMovePoints, tooth.EndCCMovePoints, angle, standOff, FlankMode.ConcaveFlank, toothNo);

				// Safe point: above the middle of the tooth's outer end, lifted by the clearance.
				DrarenoBevelPoint cv = tooth.ConvexPoints[tooth.CV_Rows - 1, tooth.CV_Columns - 1];
				DrarenoBevelPoint cc = tooth.ConcavePoints[tooth.CC_Rows - 1, tooth.CC_Columns - 1];
				tooth.SafeMovePoints.Add(new DrarenoBevelPoint((cv.X + cc.X) / 2.0, (cv.Y + cc.Y) / 2.0,
					Math.Max(cv.Z, cc.Z) + clearanceDist, 0.0, 0.0, 1.0, 0, 0, PointType.MovePoint, FlankMode.BothFlanks, toothNo));
				master.MeasuredData.Add(tooth);
			}
			return(true);
		}

		/// <summary>
		/// The grid through the given points (Lagrange in both directions over evenly spaced
		/// nodes) at lines x columns evenly spaced places; normals are interpolated and
		/// normalized. A grid of the same size comes back unchanged.
		/// </summary>
		public static DrarenoBevelPoint[,] Resample(DrarenoBevelPoint[,] grid, int lines, int columns)
		{
			int n = grid.GetLength(0), m = grid.GetLength(1);
			DrarenoBevelPoint[,] result = new DrarenoBevelPoint[lines, columns];
			for (int i = 0; i < lines; i++)
			{
				double[] wu = Weights(n, lines > 1 ? (double)i / (lines - 1) : 0.0);
				for (int j = 0; j < columns; j++)
				{
					double[] wv = Weights(m, columns > 1 ? (double)j / (columns - 1) : 0.0);
					double[] p = new double[6];
					for (int a = 0; a < n; a++)
						for (int b = 0; b < m; b++)
						{
							DrarenoBevelPoint g = grid[a, b];
							double w = wu[a] * wv[b];
							p[0] += w * g.X; p[1] += w * g.Y; p[2] += w * g.Z;
							p[3] += w * g.I; p[4] += w * g.J; p[5] += w * g.K;
						}
					double len = Math.Sqrt(p[3] * p[3] + p[4] * p[4] + p[5] * p[5]);
					if (len > 0)
					{
						p[3] /= len; p[4] /= len; p[5] /= len;
					}
					result[i, j] = new DrarenoBevelPoint(p[0], p[1], p[2], p[3], p[4], p[5]);
				}
			}
			return result;
		}

		/// <summary>
		/// Lagrange weights of count evenly spaced nodes on 0..1 at t.
		/// </summary>
		private static double[] Weights(int count, double t)
		{
			double[] w = new double[count];
			for (int a = 0; a < count; a++)
			{
				w[a] = 1.0;
				if (count == 1)
					continue;
				double ta = (double)a / (count - 1);
				for (int b = 0; b < count; b++)
				{
					if (b == a)
						continue;
					double tb = (double)b / (count - 1);
					w[a] *= (t - tb) / (ta - tb);
				}
			}
			return w;
		}

		private void TurnFlank(DrarenoBevelPoint[,] grid, DrarenoBevelPoint[,] target,
			DrarenoBevelPoint[] startMoves, DrarenoBevelPoint[] endMoves,
			double angle, double standOff, FlankMode flank, int toothNo)
		{
			int rows = target.GetLength(0), cols = target.GetLength(1);
			for (int i = 0; i < rows; i++)
			{
				for (int j = 0; j < cols; j++)
				{
					DrarenoBevelPoint p = GearMath.RotatePoint(grid[i, j], angle);
					target[i, j] = new DrarenoBevelPoint(p.X, p.Y, p.Z, p.I, p.J, p.K, i, j, PointType.TouchPoint, flank, toothNo);
				}
				startMoves[i] = MovePoint(target[i, 0], standOff, i, 0);
				endMoves[i] = MovePoint(target[i, cols - 1], standOff, i, cols - 1);
			}
		}

		private DrarenoBevelPoint MovePoint(DrarenoBevelPoint p, double standOff, int row, int col)
		{
			return new DrarenoBevelPoint(p.X + p.I * standOff, p.Y + p.J * standOff, p.Z + p.K * standOff,
				p.I, p.J, p.K, row, col, PointType.MovePoint, p.Orientation, p.ToothNo);
		}
	}
}
