/*
 * Represents one acquired point on a bevel tooth flank: a position, an i, j, k triple, its row and
 * column in the acquisition grid, a point type, a flank, a tooth number and a probe tip diameter.
 * CalcBestTip turns the point by half of 360/toothNum, then picks from a list of probe tips the
 * one whose 2D angle to that turned position is smallest, and stores it in Tip. The class is
 * marked Serializable without custom code, so the formatter copies all its fields, including Tip.
 */
using System;
using System.Collections;
namespace RalraNor.Gear.SpiralBevelGear.Lib {

	[Serializable]
	public class DrarenoBevelPoint
	{
		private double x, y, z;
		private double i, j, k;
		
		private int row, col;	// The current acq. row & column
		
		private PointType pTag; // Type of point: CONTACT, etc.
        private FlankMode oTag; // Which flank was measured to get this point
		
        // Tooth # to which this point belongs
        // toothNo = 0 ---> Unknown/Not Yet Assigned    
        private int toothNo;
        private double tipDiam;            // probe tip diameter
        
        /// <summary>
        /// Set only by CalcBestTip in this class; it is null until that method runs, and null again
        /// if no tip is found.
        /// </summary>
        public ProbeTip Tip;
        
        public double TipDiam {
            get { return tipDiam; }
            set { tipDiam = value; }
        }

        public double X {
            get { return x;}
            set { x = value;}
        }

        public double Y {
            get { return y;}
            set { y = value;}
        }

        public double Z {
            get { return z;}
            set { z = value;}
        }

        public double I {
            get { return i;}
            set { i = value;}
        }

        public double J {
            get { return j;}
            set { j = value;}
        }

        public double K {
            get { return k;}
            set { k = value;}
        }

        public int Col {
            get { return col;}
            set { col = value;}
        }

        public int Row {
            get { return row;}
            set { row = value;}
        }
        
        public PointType Type {
            get { return pTag;}
            set { pTag = value;}
        }

        public FlankMode Orientation {
            get { return oTag;}
            set { oTag = value;}
        }

        public int ToothNo {
            get { return toothNo; }
            set { toothNo = value; }
        }

        public DrarenoBevelPoint() {
        }
		
        /// <summary>
        /// Row, column, tags and tip diameter stay at their zero defaults; the toothNo assignment
        /// repeats the default.
        /// </summary>
        public DrarenoBevelPoint(double x, double y, double z, double i, double j, double k) {
            this.x = x;
			this.y = y;
			this.z = z;
			this.i = i;
			this.j = j;
			this.k = k;
            toothNo = 0;
        }

        public DrarenoBevelPoint(double x, double y, double z, double i, double j, double k, double tipDiam) {
            this.x = x;
			this.y = y;
			this.z = z;
			this.i = i;
			this.j = j;
			this.k = k;
			this.tipDiam = tipDiam;
            toothNo = 0;
        }

        /// <summary>
        /// This constructor does not set tipDiam, which stays 0.
        /// </summary>
        public DrarenoBevelPoint(double x, double y, double z, double i, double j, double k,
           int row, int col, PointType pTag, FlankMode oTag, int toothNo) {
           
            this.x = x;
            this.y = y;
            this.z = z;
            this.i = i;
            this.j = j;
            this.k = k;

            this.row = row;
            this.col = col;
            
            this.toothNo = toothNo;

            this.pTag = pTag;
            this.oTag = oTag;
        }

        /// <summary>
        /// isConvexOnRightSide picks the sign of the rotation: with toothNum 20, the point turns by
        /// +9 or -9, half of 360/20. The double literal makes the division floating-point, so there
        /// is no integer truncation.
        /// </summary>
        public void CalcBestTip(ArrayList tipList, int toothNum, bool isConvexOnRightSide) {
            DrarenoBevelPoint rotatedPt = null;
            if (isConvexOnRightSide) {
                rotatedPt = GearMath.RotatePoint(this, 180.0 / toothNum);
            }
            else {
                rotatedPt = GearMath.RotatePoint(this, -180.0 / toothNum);
            }

            Vector ptVec = new Vector(rotatedPt.x, rotatedPt.y, rotatedPt.z);
            ptVec.Normalize();

            ProbeTip bestTip = null;
            double minAngle = 360.0;
            double angle = 0.0;

            // The loop starts at index 1, so the tip at index 0 is never picked. With fewer than
            // two tips the loop does not run and Tip becomes null.
            for (int i = 1; i < tipList.Count; i++) {
                ProbeTip tip = (ProbeTip)tipList[i];
                angle = tip.AngleBetween2D(ptVec);
                angle = Math.Abs(angle);
                // Strict less-than keeps the earlier tip on a tie. Because minAngle starts at 360,
                // any tip with an absolute angle under 360 replaces the empty choice.
                if (angle < minAngle) {
                    minAngle = angle;
                    bestTip = tip;
                }
            }

            this.Tip = bestTip;        
        }
    }
}
