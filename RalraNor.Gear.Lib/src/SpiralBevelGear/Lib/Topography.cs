using System;
using System.Collections;
using System.Security.Permissions;

namespace RalraNor.Gear.SpiralBevelGear.Lib {
    // Data structure which holds topo deviations so they can be read by chart class
	[Serializable]
	public class TopographyDevInfo {		
        // nomGrid[0] = tooth#, nomGrid[1] = RowNo, nomGrid[2] = ColNo
        private double[,] nomGrid;	
		/// <summary>
		/// The layout is [tooth, row, col]. Row and column counts come from the line and column
		/// settings of the convex or concave flank on Topograph.
		/// </summary>
		private double[,,] pts_L;		// All left flank deviation points in [tooth#][row] [col] 		
		private double[,,] pts_R;		// All right flank deviation points in [tooth#][row] [col]  
		/// <summary>
		/// The layout is [tooth, point, point type, angle].
		/// </summary>
		private double[,,,] spikes_R;   // Points planted withing spike window right flank [tooth#][point#][pt type][angle]
		private double[,,,] spikes_L;   // Points planted withing spike window left flank [tooth#][point#][pt type][angle]    
		private double[] nomPointCV;    // Coordinates of relevant points in the CC hand master's convex	flank roll direction [ptCnt, x, y, z]
		private double[] nomPointCC;    // Coordinates of relevant points in the CC hand master's concave	flank roll direction
		/// <summary>
		/// The first index is point type 0 or 1 and the second is flank 0 or 1.
		/// </summary>
		private double[,,] devTol;      // Intersection between tol planes and deviation paths [ptType 0/1][flank 0/1][pt#][xyz]
		
        public TopographyDevInfo() {
		}

        public double[,] NomGrid {
            get { return nomGrid; }
            set { nomGrid = value; }
        }

        public double[,,] Pts_L {
			get { return pts_L; }
			set { pts_L = value; }
		}

        public double[,,] Pts_R {
			get { return pts_R; }
			set { pts_R = value; }
		}

        public double[,,,] Spikes_R {
            get { return spikes_R; }
            set { spikes_R = value; }
        }

        public double[,,,] Spikes_L {
            get { return spikes_L; }
            set { spikes_L = value; }
        }

        public double[] NomPointCV {
			get { return nomPointCV; }
			set { nomPointCV = value; }
		}

        public double[] NomPointCC {
			get { return nomPointCC; }
			set { nomPointCC = value; }
		}

        public double[,,] DevTol {
            get { return devTol; }
            set { devTol = value; }
        }
	}

	/// <summary>
	/// Holds a topography setup for a spiral bevel gear. Unlike the CYG classes it uses default
	/// [Serializable], so a field added or renamed here changes the stored layout, and there is no
	/// schema version to guard it.
	/// </summary>
	[Serializable]
	public class Topograph {
        private FlankMode modeMeasFlank = FlankMode.BothFlanks;

        private int selectedTeethIndex = 4;
        private string strTeethList = "";
        
        private int numTeeth;                           // Total # of teeth
        /// <summary>
        /// Starts as a one-element array holding tooth 0, never null.
        /// </summary>
        private int[] teethNumbers = new int[1];		// An array of desired teeth
        private bool isMeasured;                        // Scanning performed or not
        private bool measureNow = true;					// A flag which determines if the scanning will be actually performed or not
     
        private int numLinesConvex = 9;                 // User defined # of lines/rows
        private int numColumnsConvex = 5;               // User defined # of cols
        /// <summary>
        /// The defaults of 9 lines and 5 columns put the reference point at row 5, column 3, the
        /// middle of the grid, which suggests counting from 1.
        /// </summary>
        private int refPointRowConvex = 5;				// row location for the reference (master plane) point
        private int refPointColConvex = 3;				// col location for the reference (master plane) point
        
        private int numLinesConcave = 9;                // User defined # of lines/rows
        private int numColumnsConcave = 5;              // User defined # of cols
        private int refPointRowConcave = 5;				// row location for the reference (master plane) point
        private int refPointColConcave = 3;				// col location for the reference (master plane) point

        private ArrayList safeMovePoints = new ArrayList(); // Safe-move points

        private bool deleteLinesInMasterFlank;			// Delete lines in master flank before scanning
        /// <summary>
        /// Face and root trim columns; toe and heel trim rows. These are counts, so 0 removes
        /// nothing.
        /// </summary>
        private int delOnFace = 0;						// Number of columns to delete on face
        private int delOnRoot = 0;						// Number of columns to delete on dedendum/root
        private int delOnToe = 0;						// Number of rows to delete on toe
        private int delOnHeel = 0;						// Number of rows to delete on heel

        private ArrayList measuredData = new ArrayList();                   // The collected measurement data  Dim [0..row#][0..col#] as ptrToPt
        private ArrayList nominalData = new ArrayList();                    // The collected nominal data  Dim [0..2][0..row#][0..col#]
        
        private TopographyDevInfo deviationData = new TopographyDevInfo();	// under analysis

        /// <summary>
        /// Not set by this class; callers use it to tell whether EvalParams still holds its initial
        /// values.
        /// </summary>
        private bool isEvalParamsInited;
        
        public TopographEvalParams EvalParams = new TopographEvalParams();     // Contains tol planes and also evaluation parameters

        public FlankMode Flank {
            get { return modeMeasFlank; }
            set { modeMeasFlank = value; }
        }

        public bool MeasureNow {
            get { return measureNow; }
            set { measureNow = value; }
        }

        public int TeethNumber {
            get { return numTeeth; }
            set { numTeeth = value; }
        }

        public int[] TeethNumbers {
            get { return teethNumbers; }
            set { teethNumbers = value; }
        }

        public int ConvexLinesNum {
            get { return numLinesConvex; }
            set { numLinesConvex = value; }
        }

        public int ConvexColumnsNum {
            get { return numColumnsConvex; }
            set { numColumnsConvex = value; }
        }

        public int ConvexRefPointLine {
            get { return refPointRowConvex; }
            set { refPointRowConvex = value; }
        }

        public int ConvexRefPointColumn {
            get { return refPointColConvex; }
            set { refPointColConvex = value; }
        }

        public int ConcaveLinesNum {
            get { return numLinesConcave; }
            set { numLinesConcave = value; }
        }

        public int ConcaveColumnsNum {
            get { return numColumnsConcave; }
            set { numColumnsConcave = value; }
        }

        public int ConcaveRefPointLine {
            get { return refPointRowConcave; }
            set { refPointRowConcave = value; }
        }

        public int ConcaveRefPointColumn {
            get { return refPointColConcave; }
            set { refPointColConcave = value; }
        }

        public bool IsMeasured {
            get { return isMeasured; }
            set { isMeasured = value; }
        }

        public ArrayList SafeMovePoints {
            get { return safeMovePoints; }
            set { safeMovePoints = value; }
        }

        public bool DeleteLines {
            get { return deleteLinesInMasterFlank; }
            set { deleteLinesInMasterFlank = value; }
        }

        public int DeleteOnFace {
            get { return delOnFace; }
            set { delOnFace = value; }
        }

        public int DeleteOnRoot {
            get { return delOnRoot; }
            set { delOnRoot = value; }
        }

        public int DeleteOnToe {
            get { return delOnToe; }
            set { delOnToe = value; }
        }

        public int DeleteOnHeel {
            get { return delOnHeel; }
            set { delOnHeel = value; }
        }
        
        public ArrayList MeasuredData {
            get { return measuredData; }
            set { measuredData = value; }
        }

        public ArrayList NominalData {
            get { return nominalData; }
            set { nominalData = value; }
        }

        public TopographyDevInfo DeviationData {
            get { return deviationData; }
            set { deviationData = value; }
        }

        public bool IsEvalParamsInited {
            get { return isEvalParamsInited; }
            set { isEvalParamsInited = value; }
        }

        public int SelectedTeethIndex {
            get { return selectedTeethIndex; }
            set { selectedTeethIndex = value; }
        }
        public string TeethList {
            get { return strTeethList; }
            set { strTeethList = value; }
        }

        /// <summary>
        /// True once at least one point has been stored, whatever IsMeasured says. Throws if
        /// MeasuredData has been set to null.
        /// </summary>
        public bool HasMeasurementData {
            get { return this.MeasuredData.Count>0; }
        }

        public Topograph() {
		}
        /// <summary>
        /// Keeps the caller's list by reference, with no copy, so later changes on either side are
        /// shared.
        /// </summary>
        public Topograph(ArrayList measuredData) {
            this.measuredData = measuredData;
		}
	}
}
