using System;
using System.IO;
using System.Collections;
using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear.SpiralBevelGear.DrarenoServer
{
	/// <summary>
	/// Calculates the topography measurement points: the master flank grid turned onto each
	/// selected tooth.
	/// </summary>
	[Serializable]
	public class GearBevelTopographyDRARENO : GearBevelServerDRARENO
	{
		private bool			status;
		public	bool			isDebug;

		public GearBevelTopographyDRARENO(bool status)
		{
			this.status		=	status;
		}

		/// <summary>
		/// Fills topo.NominalData with one PointsMatrix per tooth of topo.TeethNumbers (1-based):
		/// the master grid of both flanks turned by -360/z*(tooth-1) plus the centred clocking
		/// angle of the flank, a start and an end move point per line and one safe move point per
		/// tooth. The grid sizes and reference points of topo are taken from the master flank.
		/// </summary>
		public bool CalcPoints(BevelGear bvGear, double clearanceDist, double prbDia, double cvAngle, double ccAngle, ref Topograph topo)
		{
			BasicParam		bp			=	bvGear.BasicParams;
			MasterFlank		masterFlk	=	bvGear.MasterFlk;
			PointsMatrix	master		=	masterFlk.NominalPointsMatrix;

			if (bp.ToothNum < 1 || master == null || master.CV_Rows < 1 || master.CC_Rows < 1)
				return(false);

			topo.ConvexLinesNum			=	master.CV_Rows;
			topo.ConvexColumnsNum		=	master.CV_Columns;
			topo.ConcaveLinesNum		=	master.CC_Rows;
			topo.ConcaveColumnsNum		=	master.CC_Columns;
			topo.ConvexRefPointLine		=	masterFlk.ConvexRefPointLine;
			topo.ConvexRefPointColumn	=	masterFlk.ConvexRefPointColumn;
			topo.ConcaveRefPointLine	=	masterFlk.ConcaveRefPointLine;
			topo.ConcaveRefPointColumn	=	masterFlk.ConcaveRefPointColumn;

			// The two clocking angles are centred about their mean, as for the pitch points.
			double		prbMargin		=	(cvAngle + ccAngle) / 2.0;
			double		convexAngle		=	cvAngle - prbMargin;
			double		concaveAngle	=	ccAngle - prbMargin;
			// Move points stand off the flank by the clearance plus the probe radius.
			double		standOff		=	clearanceDist + prbDia / 2.0;

			StreamWriter	debugFileStream	=	null;
			if (isDebug)
				debugFileStream = File.CreateText("Debug_TopoNomPoints.txt");

			topo.NominalData.Clear();
			foreach (int toothNo in topo.TeethNumbers)
			{
				double		toothAngle	=	-360.0 / bp.ToothNum * (toothNo - 1);
				PointsMatrix nominal	=	new PointsMatrix(toothNo, master.CV_Rows, master.CV_Columns, master.CC_Rows, master.CC_Columns);

				TurnFlank(master.ConvexPoints, nominal.ConvexPoints, nominal.StartCVMovePoints, nominal.EndCVMovePoints,
					toothAngle + convexAngle, standOff, FlankMode.ConvexFlank, toothNo);
				TurnFlank(master.ConcavePoints, nominal.ConcavePoints, nominal.StartCCMovePoints, nominal.EndCCMovePoints,
					toothAngle + concaveAngle, standOff, FlankMode.ConcaveFlank, toothNo);

				// One safe point per tooth, shared by both flanks: above the outer end of the
				// concave reference line, lifted by the clearance.
				int			refLine		=	Math.Max(0, Math.Min(master.CC_Rows - 1, masterFlk.ConcaveRefPointLine - 1));
				DrarenoBevelPoint refPoint	=	master.ConcavePoints[refLine, master.CC_Columns - 1];
				DrarenoBevelPoint safe	=	GearMath.RotatePoint(new DrarenoBevelPoint(refPoint.X + refPoint.I * prbDia,
					refPoint.Y + refPoint.J * prbDia, refPoint.Z, 0, 0, 0), toothAngle + concaveAngle);
				DrarenoBevelPoint safePoint = new DrarenoBevelPoint(safe.X, safe.Y, safe.Z + clearanceDist, 0.0, 0.0, 0.0,
					0, 0, PointType.MovePoint, FlankMode.BothFlanks, toothNo);
				nominal.SafeMovePoints.Add(safePoint);

				if (isDebug)
				{
					foreach (DrarenoBevelPoint p in nominal.ConvexPoints)
						debugFileStream.WriteLine("{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},CV,{6}", p.X, p.Y, p.Z, p.I, p.J, p.K, toothNo);
					foreach (DrarenoBevelPoint p in nominal.ConcavePoints)
						debugFileStream.WriteLine("{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},CC,{6}", p.X, p.Y, p.Z, p.I, p.J, p.K, toothNo);
				}
				topo.NominalData.Add(nominal);
			}
			if (isDebug)
				debugFileStream.Close();
			return(true);
		}

		/// <summary>
		/// Turns one flank grid about the Z axis into target and sets, per line, a move point off
		/// the first and off the last point of the line along their normals.
		/// </summary>
		private void TurnFlank(DrarenoBevelPoint[,] grid, DrarenoBevelPoint[,] target,
			DrarenoBevelPoint[] startMoves, DrarenoBevelPoint[] endMoves,
			double angle, double standOff, FlankMode flank, int toothNo)
		{
			int		rows	=	grid.GetLength(0);
			int		cols	=	grid.GetLength(1);
			for (int i = 0; i < rows; i++)
			{
				for (int j = 0; j < cols; j++)
				{
					DrarenoBevelPoint p = GearMath.RotatePoint(grid[i, j], angle);
					target[i, j] = new DrarenoBevelPoint(p.X, p.Y, p.Z, p.I, p.J, p.K, i, j, PointType.TouchPoint, flank, toothNo);
				}
				startMoves[i]	=	MovePoint(target[i, 0], standOff, i, 0);
				endMoves[i]		=	MovePoint(target[i, cols - 1], standOff, i, cols - 1);
			}
		}

		private DrarenoBevelPoint MovePoint(DrarenoBevelPoint p, double standOff, int row, int col)
		{
			return new DrarenoBevelPoint(p.X + p.I * standOff, p.Y + p.J * standOff, p.Z + p.K * standOff,
				p.I, p.J, p.K, row, col, PointType.MovePoint, p.Orientation, p.ToothNo);
		}
	}
}
