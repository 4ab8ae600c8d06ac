using System;
using System.Collections;

//////////////////////////////////////////////////////////////////////
//////////////////// class PointsMatrix //////////////////////////////////
//////////////////////////////////////////////////////////////////////
namespace RalraNor.Gear.SpiralBevelGear.Lib
{
	[Serializable]
	public class PointsMatrix
	{
		private int rowConvexNum; // number of rows in Convex matrix
		private int colConvexNum; // number of columns in Convex matrix
		private int rowConcaveNum; // number of rows in Concave matrix
		private int colConcaveNum; // number of columns in Concave matrix
		private int toothNo; // number of tooth that matrix belongs

		private DrarenoBevelPoint[,] convexPoints = null;
		private DrarenoBevelPoint[,] concavePoints = null;

		// contain the starting point for each line of points in convex matrix
		// it may be center point ( 2k + 1 lines ) or end point ( 2k lines )
		private DrarenoBevelPoint[] startCVMovePoints = null;

		// contain the ending point for each line of points in convex matrix
		private DrarenoBevelPoint[] endCVMovePoints = null;

		// contain the starting point for each line of points in concave matrix
		// it may be center point ( 2k + 1 lines ) or end point ( 2k lines )
		private DrarenoBevelPoint[] startCCMovePoints = null;

		// contain the ending point for each line of points in concave matrix
		private DrarenoBevelPoint[] endCCMovePoints = null;

		// contain the minimal safe move points
		private ArrayList safeMovePoints = new ArrayList(); // contains MovePoint

		// CLASS PROPERTIES

		public int CV_Rows {
    get {
      return rowConvexNum;
    }
    set {
      rowConvexNum = value;
    }
  }

		public int CV_Columns {
    get {
      return colConvexNum;
    }
    set {
      colConvexNum = value;
    }
  }

		public int CC_Rows {
    get {
      return rowConcaveNum;
    }
    set {
      rowConcaveNum = value;
    }
  }

		public int CC_Columns {
    get {
      return colConcaveNum;
    }
    set {
      colConcaveNum = value;
    }
  }

		public int ToothNo {
    get {
      return toothNo;
    }
    set {
      toothNo = value;
    }
  }

		public DrarenoBevelPoint[,] ConvexPoints {
    get {
      return convexPoints;
    }
    set {
      convexPoints = value;
    }
  }

		public DrarenoBevelPoint[,] ConcavePoints {
    get {
      return concavePoints;
    }
    set {
      concavePoints = value;
    }
  }

		public DrarenoBevelPoint[] StartCVMovePoints {
    get {
      return startCVMovePoints;
    }
    set {
      startCVMovePoints = value;
    }
  }

		public DrarenoBevelPoint[] EndCVMovePoints {
    get {
      return endCVMovePoints;
    }
    set {
      endCVMovePoints = value;
    }
  }

		public DrarenoBevelPoint[] StartCCMovePoints {
    get {
      return startCCMovePoints;
    }
    set {
      startCCMovePoints = value;
    }
  }

		public DrarenoBevelPoint[] EndCCMovePoints {
    get {
      return endCCMovePoints;
    }
    set {
      endCCMovePoints = value;
    }
  }

		public ArrayList SafeMovePoints {
    get {
      return safeMovePoints;
    }
    set {
      safeMovePoints = value;
    }
  }

		// CONSTRUCTORS

		public PointsMatrix(int rowCV, 
		                    int colCV, 
		                    int rowCC, 
		                    int colCC)
		{
			rowConvexNum = rowCV;
			colConvexNum = colCV;
			rowConcaveNum = rowCC;
			colConcaveNum = colCC;

			convexPoints = new DrarenoBevelPoint[rowCV, colCV];
			concavePoints = new DrarenoBevelPoint[rowCC, colCC];

			startCVMovePoints = new DrarenoBevelPoint[rowCV];
			endCVMovePoints = new DrarenoBevelPoint[rowCV];
			startCCMovePoints = new DrarenoBevelPoint[rowCC];
			endCCMovePoints = new DrarenoBevelPoint[rowCC];
		}
		public PointsMatrix(int ToothNo,
		                    int rowCV, 
		                    int colCV, 
		                    int rowCC, 
		                    int colCC)
		{
			toothNo = ToothNo;
			rowConvexNum = rowCV;
			colConvexNum = colCV;
			rowConcaveNum = rowCC;
			colConcaveNum = colCC;

			convexPoints = new DrarenoBevelPoint[rowCV, colCV];
			concavePoints = new DrarenoBevelPoint[rowCC, colCC];

			startCVMovePoints = new DrarenoBevelPoint[rowCV];
			endCVMovePoints = new DrarenoBevelPoint[rowCV];
			startCCMovePoints = new DrarenoBevelPoint[rowCC];
			endCCMovePoints = new DrarenoBevelPoint[rowCC];
		}

		// CLASS METHODS
		public void AddPoints(FlankMode flank,
		                      int row, 
		                      int col, 
		                      DrarenoBevelPoint point)
		{
			AddPts(flank, row, col, point);
		}

		/// <summary>
		/// Any other flank mode, such as both flanks, is silently ignored.
		/// </summary>
		private void AddPts(FlankMode flank,
		                    int row, 
		                    int col, 
		                    DrarenoBevelPoint point)
		{
			// add convex flank point
			if ((flank == FlankMode.ConvexFlank))
			{
				this.convexPoints[row, col] = point;
				return;
			}

			// add concave flank point
			if ((flank == FlankMode.ConcaveFlank))
			{
				this.concavePoints[row, col] = point;
				return;
			}
		}

		/// <summary>
		/// Shallow copy: new arrays and list, but the same DrarenoBevelPoint objects, so editing a
		/// point through the clone also changes the original.
		/// </summary>
		public PointsMatrix Clone()
		{
			PointsMatrix points = new PointsMatrix(this.ToothNo,
			                                       this.CV_Rows, 
			                                       this.CV_Columns, 
			                                       this.CC_Rows, 
			                                       this.CC_Columns);

			// first clone collections that contain betterment points
			points.startCVMovePoints = (DrarenoBevelPoint[])this.startCVMovePoints.Clone();
			points.endCVMovePoints = (DrarenoBevelPoint[])this.endCVMovePoints.Clone();
			points.startCCMovePoints = (DrarenoBevelPoint[])this.startCCMovePoints.Clone();
			points.endCCMovePoints = (DrarenoBevelPoint[])this.endCCMovePoints.Clone();
			points.safeMovePoints = (ArrayList)this.safeMovePoints.Clone();

			// second clone betterment points of ConvexFlank, ConcaveFlank
			points.convexPoints = (DrarenoBevelPoint[,])this.convexPoints.Clone();
			points.concavePoints = (DrarenoBevelPoint[,])this.concavePoints.Clone();

			return points;
		}

		/// <summary>
		/// Returns null for a flank mode that is neither convex nor concave; indices out of range
		/// throw.
		/// </summary>
		public DrarenoBevelPoint GetPoint(FlankMode flank, int row, int col)
		{
			return this.GetPt(flank, row, col);
		}

		private DrarenoBevelPoint GetPt(FlankMode flank, int row, int col)
		{
			if ((flank == FlankMode.ConvexFlank))
			{
				return convexPoints[row, col];
			}

			if ((flank == FlankMode.ConcaveFlank))
			{
				return concavePoints[row, col];
			}

			return null;
		}
	}
}
