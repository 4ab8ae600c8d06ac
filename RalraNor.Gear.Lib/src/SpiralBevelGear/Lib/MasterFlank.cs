/*
 * Stores a nominal point grid for a convex and a concave flank and moves it to and from a
 * fixed-layout text coordinate list. Constructors that take a file name parse it at once:
 * ReadGleasonFile gets each flank's row and column counts from ReadGearRowNCol, then that many
 * point lines from ReadFlankData, and lays them row by row into a new PointsMatrix kept as
 * NominalPointsMatrix. ExportGleasonData writes the same layout back for the flanks chosen by
 * Flanks, then general gear data from a BasicParam. InvertVector and the unit conversions change
 * the grid's points in place.
 */
using System;
using System.Collections;
using System.IO;
using System.Globalization;
namespace RalraNor.Gear.SpiralBevelGear.Lib
{
	/// <summary>
	/// Being Serializable, an instance is saved with its whole grid, measured data and settings, so
	/// the types it holds must be serializable too for that to work.
	/// </summary>
	[Serializable]
	public class MasterFlank
	{
		#region "****************CLASS FIELDS*******************"

		private string name;

		private MasterFlankStep step;

		private FlankMode flanks = FlankMode.BothFlanks;

		// file name from which nominal data has been extracted
		private string fileGleason = "";

		// application wether CALCULATE or IMPORT nominal data
		private GenerateMode modeGenerate = GenerateMode.Calculate;

		// number of calculated teeth
		private int numTeeth = 4;

		/// <summary>
		/// Starts as one entry of 0; the long constructor stores the caller's array itself, so
		/// later changes to that array show up here.
		/// </summary>
		private int[] teethNumbers = new int[1];

		// convex line numbers
		private int numLinesConvex = 9;

		// convex column numbers
		private int numColumnsConvex = 5;

		// reference point of line convex
		private int refPointRowConvex = 5;

		// reference point of column convex
		private int refPointColConvex = 3;

		// concave line numbers
		private int numLinesConcave = 9;

		// concave column numbers
		private int numColumnsConcave = 5;

		// reference point of line concave
		private int refPointRowConcave = 5;

		// reference point of column concave
		private int refPointColConcave = 3;

		/// <summary>
		/// Null until a file is parsed or the property is set. InvertVector and the unit
		/// conversions do nothing while it is null, but the export reads its sizes and points, so
		/// it must be set for any flank Flanks selects.
		/// </summary>
		private PointsMatrix nomPointsMatrix;

		private ArrayList measuredData = new ArrayList();

		private int selectedTeethIndex = 0;

		private string strTeethList = String.Empty;

		#endregion

		#region "*******)************CLASS CONSTRUCTORS***********"

		/// <summary>
		/// Leaves the grid null and the file name empty, so set NominalPointsMatrix before
		/// exporting.
		/// </summary>
		public MasterFlank()
		{
		}
		/// <summary>
		/// Type is not used; the grid is taken entirely from the file (a flank it lacks stays
		/// empty).
		/// </summary>
		public MasterFlank(string FileName, MasterFlankType Type)
		{
			fileGleason = FileName;

			// Parsing runs inside the constructor, so a missing file or an unreadable count or
			// number makes construction throw.
			this.ImportGleasonData(FileName);
		}
		/// <summary>
		/// The int[] parameter becomes TeethNumbers while TeethNumber keeps its default of 4. Of
		/// the layout values passed here, the export uses only the two reference points; grid sizes
		/// for reading and writing come from the file and NominalPointsMatrix, so they can differ
		/// from the stored values.
		/// </summary>
		public MasterFlank(string FileName, GenerateMode modeGenerate, int[] numTeeth, int numLinesConvex, int numColumnsConvex, int refPointRowConvex, int refPointColConvex, int numLinesConcave, int numColumnsConcave, int refPointRowConcave, int refPointColConcave)
		{
			this.fileGleason = FileName;
			this.modeGenerate = modeGenerate;
			this.teethNumbers = numTeeth;
			this.numLinesConvex = numLinesConvex;
			this.numColumnsConvex = numColumnsConvex;
			this.refPointRowConvex = refPointRowConvex;
			this.refPointColConvex = refPointColConvex;
			this.numLinesConcave = numLinesConcave;
			this.numColumnsConcave = numColumnsConcave;
			this.refPointRowConcave = refPointRowConcave;
			this.refPointColConcave = refPointColConcave;

			this.ImportGleasonData(FileName);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Property of the master flank name
		/// </summary>
		public string Name {
    get {
      return name;
    }
    set {
      name = value;
    }
  }

		/// <summary>
		/// Property of the master flank step. Possible values are *Sample*, *Real* 
		/// definet in appropriatte enum MasterFlankStep. If the current master flank
		/// is used as SAMPLE flank then its step is set to SAMPLE. If the master flank
		/// is used in current specification then its step is set to REAL
		/// </summary>
		public MasterFlankStep Step {
    get {
      return step;
    }
    set {
      step = value;
    }
  }

		/// <summary>
		/// Chooses which flank blocks the export writes; reading ignores it and always looks for
		/// both.
		/// </summary>
		public FlankMode Flanks {
    get {
      return flanks;
    }
    set {
      flanks = value;
    }
  }

		public string GleasonFile {
    get {
      return fileGleason;
    }
    set {
      fileGleason = value;
    }
  }

		public PointsMatrix NominalPointsMatrix {
    get {
      return nomPointsMatrix;
    }
    set {
      nomPointsMatrix = value;
    }
  }

		public GenerateMode GenerationMode {
    get {
      return modeGenerate;
    }
    set {
      modeGenerate = value;
    }
  }

		public int TeethNumber {
    get {
      return numTeeth;
    }
    set {
      numTeeth = value;
    }
  }

		public int[] TeethNumbers {
    get {
      return teethNumbers;
    }
    set {
      teethNumbers = value;
    }
  }

		public int ConvexLinesNum {
    get {
      return numLinesConvex;
    }
    set {
      numLinesConvex = value;
    }
  }

		public int ConvexColumnsNum {
    get {
      return numColumnsConvex;
    }
    set {
      numColumnsConvex = value;
    }
  }

		/// <summary>
		/// Written into the convex export header as '(line, column)', which is (5, 3) with the
		/// defaults.
		/// </summary>
		public int ConvexRefPointLine {
    get {
      return refPointRowConvex;
    }
    set {
      refPointRowConvex = value;
    }
  }

		public int ConvexRefPointColumn {
    get {
      return refPointColConvex;
    }
    set {
      refPointColConvex = value;
    }
  }

		public int ConcaveLinesNum {
    get {
      return numLinesConcave;
    }
    set {
      numLinesConcave = value;
    }
  }

		public int ConcaveColumnsNum {
    get {
      return numColumnsConcave;
    }
    set {
      numColumnsConcave = value;
    }
  }

		public int ConcaveRefPointLine {
    get {
      return refPointRowConcave;
    }
    set {
      refPointRowConcave = value;
    }
  }

		public int ConcaveRefPointColumn {
    get {
      return refPointColConcave;
    }
    set {
      refPointColConcave = value;
    }
  }

		public ArrayList MeasuredData {
    get {
      return measuredData;
    }
    set {
      measuredData = value;
    }
  }

		public int SelectedTeethIndex {
    get {
      return selectedTeethIndex;
    }
    set {
      selectedTeethIndex = value;
    }
  }

		public string TeethList {
    get {
      return strTeethList;
    }
    set {
      strTeethList = value;
    }
  }

		#endregion

		#region Methods of Class MasterFlank

		// this method exports Gleason data into file
		public bool ExportGleasonData(string FileName, BasicParam param)
		{
			return this.WriteGleasonFile(FileName, param);
		}
		/// <summary>
		/// Writes one block per flank chosen by Flanks, convex first, each a framed header then one
		/// line per grid point, followed by [General gear data], [Root Data] and [Face Data]
		/// sections from param. Both param and NominalPointsMatrix are dereferenced without checks,
		/// and file errors surface as exceptions, never as a false result.
		/// </summary>
		private bool WriteGleasonFile(string FileName, BasicParam param)
		{
			// CreateText replaces any existing file at this path with an empty one.
			StreamWriter writer = File.CreateText(FileName);
			// file Gleason
			// only CALCULATE mode (theoretical) will be write
			//
			if ((this.Flanks == FlankMode.BothFlanks) || (this.Flanks == FlankMode.ConvexFlank))
			{
				// convex flank will be exported

				string strDate = String.Format("{0}.{1}.{2}", DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year);
				string strTime = String.Format("{0}:{1}:{2}", DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
				string strRefPoint = String.Format("({0}, {1})", this.ConvexRefPointLine, this.ConvexRefPointColumn);
				string strUnit = param.Unit == BevelUnit.mm ? "mm" : "inch";

				string strTeeth = String.Format("* PART # :                        NUMBER OF TEETH % Z ! {0}         *", param.ToothNum);
				string strGear = String.Format("* GEAR                           GEAR THEORETICAL {0}       *", strDate);
				string strDifAngle = String.Format("* DIFF. ANG: % DEDI ! {0:F4}     REF. PT.: ! {1}               *", param.DifferenceAngle, strRefPoint);
				// Rows go after NUMBER COLUMNS and columns after NUMBER LINES. ReadGearRowNCol
				// takes the 5th whitespace-separated token as rows and the 9th as columns, so a 9
				// by 5 grid is written as '! 9 ... ! 5' and read back as 9 rows and 5 columns;
				// keep the words before each number unchanged or the token positions shift.
				string strNumberColumnsRows = String.Format("* NUMBER COLUMNS: ! {0}             NUMBER LINES: ! {1}                *", this.NominalPointsMatrix.CV_Rows, this.NominalPointsMatrix.CV_Columns);
				string strInfoDateTime = String.Format("* DATE: {0}            TIME: {1}          UNITS: {2}    *", strDate, strTime, strUnit);

				writer.WriteLine("********************************************************************");
				writer.WriteLine("*                      NOMINAL - COORDINATE - LIST   FILE:         *");
				// 'CONVEXE' still contains 'GEAR CONVEX', the substring the reader searches for,
				// so this line marks the convex block.
				writer.WriteLine("*                      *** GEAR CONVEXE ***                        *");
				writer.WriteLine("*------------------------------------------------------------------*");
				writer.WriteLine(strTeeth);
				writer.WriteLine(strGear);
				writer.WriteLine(strDifAngle);
				writer.WriteLine("*------------------------------------------------------------------*");
				writer.WriteLine(strNumberColumnsRows);
				writer.WriteLine("*------------------------------------------------------------------*");
				writer.WriteLine(strInfoDateTime);
				writer.WriteLine("********************************************************************");
				writer.WriteLine("* J  I     X         Y         Z         XN         YN         ZN  *");
				// The reader takes point lines right after the first line with a long run of '='
				// that follows the flank marker, so nothing may sit between this separator and the
				// points.
				writer.WriteLine("*==================================================================*");

				for (int j = 0; j < this.NominalPointsMatrix.CV_Rows; j++)
				{
					for (int i = 0; i < this.NominalPointsMatrix.CV_Columns; i++)
					{
						DrarenoBevelPoint point = this.NominalPointsMatrix.ConvexPoints[j, i];

						// Invariant culture gives '.' decimals, which the reader parses with the
						// same culture; coordinates get six decimals and normal components four.
						writer.WriteLine(String.Format(CultureInfo.InvariantCulture, " {0}  {1}    {2:F6}    {3:F6}  {4:F6}  {5:F4}  {6:F4}  {7:F4}", 
						                 j + 1, 
						                 i + 1, 
						                 point.X, 
						                 point.Y, 
						                 point.Z, 
						                 point.I, 
						                 point.J, 
						                 point.K));
					}
				}
			}

			// The reader scans from the top of the file for each marker, so the order of the two
			// blocks does not matter to it.
			if ((this.Flanks == FlankMode.BothFlanks) || (this.Flanks == FlankMode.ConcaveFlank))
			{
				// concave flank will be exported

				string strDate = String.Format("{0}.{1}.{2}", DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year);
				string strTime = String.Format("{0}:{1}:{2}", DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
				string strRefPoint = String.Format("({0}, {1})", this.ConcaveRefPointLine, this.ConcaveRefPointColumn);
				string strUnit = param.Unit == BevelUnit.mm ? "mm" : "inch";

				string strTeeth = String.Format("* PART # :                        NUMBER OF TEETH % Z ! {0}         *", param.ToothNum);
				string strGear = String.Format("* GEAR                           GEAR THEORETICAL {0}       *", strDate);
				string strDifAngle = String.Format("* DIFF. ANG: % DEDI ! {0:F4}     REF. PT.: ! {1}               *", param.DifferenceAngle, strRefPoint);
				string strNumberColumnsRows = String.Format("* NUMBER COLUMNS: ! {0}             NUMBER LINES: ! {1}                *", this.NominalPointsMatrix.CC_Rows, this.NominalPointsMatrix.CC_Columns);
				string strInfoDateTime = String.Format("* DATE: {0}            TIME: {1}          UNITS: {2}    *", strDate, strTime, strUnit);

				writer.WriteLine("********************************************************************");
				writer.WriteLine("*                      NOMINAL - COORDINATE - LIST   FILE:         *");
				writer.WriteLine("*                      *** GEAR CONCAVE ***                        *");
				writer.WriteLine("*------------------------------------------------------------------*");
				writer.WriteLine(strTeeth);
				writer.WriteLine(strGear);
				writer.WriteLine(strDifAngle);
				writer.WriteLine("*------------------------------------------------------------------*");
				writer.WriteLine(strNumberColumnsRows);
				writer.WriteLine("*------------------------------------------------------------------*");
				writer.WriteLine(strInfoDateTime);
				writer.WriteLine("********************************************************************");
				writer.WriteLine("* J  I     X         Y         Z         XN         YN         ZN  *");
				writer.WriteLine("*==================================================================*");

				for (int j = 0; j < this.NominalPointsMatrix.CC_Rows; j++)
				{
					for (int i = 0; i < this.NominalPointsMatrix.CC_Columns; i++)
					{
						DrarenoBevelPoint point = this.NominalPointsMatrix.ConcavePoints[j, i];

						writer.WriteLine(String.Format(CultureInfo.InvariantCulture, " {0}  {1}    {2:F6}    {3:F6}  {4:F6}  {5:F4}  {6:F4}  {7:F4}", 
						                 j + 1, 
						                 i + 1, 
						                 point.X, 
						                 point.Y, 
						                 point.Z, 
						                 point.I, 
						                 point.J, 
						                 point.K));
					}
				}
			}

			// ReadGleasonFile never reads the lines from here on; it stops after each block's
			// point lines.
			writer.WriteLine("");
			writer.WriteLine("[General gear data]");

			string strDefinition;

			// Module for 'mm', Diametral pitch for 'inches'
			if (param.Unit == BevelUnit.mm)
			{
				// These values use the current culture's number format, unlike the point lines.
				// For mm the module is written and Diametral Pitch is 0; for other units Module is
				// 0 and the same NormModule number goes under Diametral Pitch without conversion.
				strDefinition = String.Format("Module= {0:F4}", param.NormModule);
				writer.WriteLine(strDefinition);
				strDefinition = String.Format("Diametral Pitch= 0");
				writer.WriteLine(strDefinition);
			}
			else
			{
				strDefinition = String.Format("Module= 0");
				writer.WriteLine(strDefinition);
				strDefinition = String.Format("Diametral Pitch= {0:F4}", param.NormModule);
				writer.WriteLine(strDefinition);
			}

			// write MeanSpiralAngle
			strDefinition = String.Format("Spiral Angle= {0:F4}", param.MeanSpiralAngle);
			writer.WriteLine(strDefinition);

			// write Pitch Angle
			strDefinition = String.Format("Pitch Angle= {0:F4}", (param.ConePitch.halfAngle * 2));
			// The cone holds a half angle and the file gets it doubled, so a half angle of 30 is
			// written as 60 with four decimals; root and face angles below follow the same rule.
			writer.WriteLine(strDefinition);

			writer.WriteLine("");
			writer.WriteLine("[Root Data]");

			// write Root Angle
			strDefinition = String.Format("Root Angle= {0:F4}", (param.ConeRoot.halfAngle * 2));
			writer.WriteLine(strDefinition);

			writer.WriteLine("");
			writer.WriteLine("[Face Data]");

			// write Face Angle
			strDefinition = String.Format("Face Angle= {0:F4}", (param.ConeFace.halfAngle * 2));
			writer.WriteLine(strDefinition);

			writer.WriteLine("");

			writer.Close();

			return true;
		}

		// this method reads from file Gleason data, calculates (imports) nominal results 
		// and fills out member NominalPointsMatrix
		public void ImportGleasonData(string FileName)
		{
			// Builds a new grid and replaces NominalPointsMatrix only when the whole parse
			// succeeds; point objects of a previous grid are left as they were.
			this.ReadGleasonFile(FileName);
		}

		/// <summary>
		/// Negates the normal components I, J and K of every point on both flanks in place, leaving
		/// X, Y and Z alone; a second call restores the original direction. PointsMatrix.Clone
		/// shares point objects, so clones of this grid see the change too.
		/// </summary>
		public void InvertVector()
		{
			if (this.NominalPointsMatrix != null)
			{
				for (int i = 0; i < this.NominalPointsMatrix.CV_Rows; i++)
				{
					for (int j = 0; j < this.NominalPointsMatrix.CV_Columns; j++)
					{
						this.NominalPointsMatrix.ConvexPoints[i, j].I *= -1;
						this.NominalPointsMatrix.ConvexPoints[i, j].J *= -1;
						this.NominalPointsMatrix.ConvexPoints[i, j].K *= -1;
					}
				}

				for (int i = 0; i < this.NominalPointsMatrix.CC_Rows; i++)
				{
					for (int j = 0; j < this.NominalPointsMatrix.CC_Columns; j++)
					{
						this.NominalPointsMatrix.ConcavePoints[i, j].I *= -1;
						this.NominalPointsMatrix.ConcavePoints[i, j].J *= -1;
						this.NominalPointsMatrix.ConcavePoints[i, j].K *= -1;
					}
				}
			}
		}

		/// <summary>
		/// Divides X, Y and Z of every point by 25.4, so 50.8 becomes 2; normal components are
		/// directions and are not scaled. Nothing records the current unit, so each call divides
		/// again.
		/// </summary>
		public void ConvertToINCH()
		{
			if (this.NominalPointsMatrix != null)
			{
				for (int i = 0; i < this.NominalPointsMatrix.CV_Rows; i++)
				{
					for (int j = 0; j < this.NominalPointsMatrix.CV_Columns; j++)
					{
						this.NominalPointsMatrix.ConvexPoints[i, j].X /= 25.4;
						this.NominalPointsMatrix.ConvexPoints[i, j].Y /= 25.4;
						this.NominalPointsMatrix.ConvexPoints[i, j].Z /= 25.4;
					}
				}

				for (int i = 0; i < this.NominalPointsMatrix.CC_Rows; i++)
				{
					for (int j = 0; j < this.NominalPointsMatrix.CC_Columns; j++)
					{
						this.NominalPointsMatrix.ConcavePoints[i, j].X /= 25.4;
						this.NominalPointsMatrix.ConcavePoints[i, j].Y /= 25.4;
						this.NominalPointsMatrix.ConcavePoints[i, j].Z /= 25.4;
					}
				}
			}
		}
		/// <summary>
		/// Multiplies X, Y and Z by 25.4, undoing one ConvertToINCH call; normals are left as they
		/// are.
		/// </summary>
		public void ConvertToMM()
		{
			if (this.NominalPointsMatrix != null)
			{
				for (int i = 0; i < this.NominalPointsMatrix.CV_Rows; i++)
				{
					for (int j = 0; j < this.NominalPointsMatrix.CV_Columns; j++)
					{
						this.NominalPointsMatrix.ConvexPoints[i, j].X *= 25.4;
						this.NominalPointsMatrix.ConvexPoints[i, j].Y *= 25.4;
						this.NominalPointsMatrix.ConvexPoints[i, j].Z *= 25.4;
					}
				}

				for (int i = 0; i < this.NominalPointsMatrix.CC_Rows; i++)
				{
					for (int j = 0; j < this.NominalPointsMatrix.CC_Columns; j++)
					{
						this.NominalPointsMatrix.ConcavePoints[i, j].X *= 25.4;
						this.NominalPointsMatrix.ConcavePoints[i, j].Y *= 25.4;
						this.NominalPointsMatrix.ConcavePoints[i, j].Z *= 25.4;
					}
				}
			}
		}
		/// <summary>
		/// Opens the file four times, once per size or grid read. A flank whose block the file
		/// lacks gets an empty (0 x 0) grid.
		/// </summary>
		private void ReadGleasonFile(string FileName)
		{
			ArrayList convexPoints = null;
			ArrayList concavePoints = null;

			// convex information
			//
			int ConvexLinesNum = 0;
			int ConvexColumnsNum = 0;

			// concave information
			//
			int ConcaveLinesNum = 0;
			int ConcaveColumnsNum = 0;

			// Counts come first because ReadFlankData needs rows times columns to know how many
			// lines to read after the separator.
			this.ReadGearRowNCol(FileName, FlankMode.ConvexFlank, ref ConvexLinesNum, ref ConvexColumnsNum);
			this.ReadGearRowNCol(FileName, FlankMode.ConcaveFlank, ref ConcaveLinesNum, ref ConcaveColumnsNum);

			convexPoints = this.ReadFlankData(FileName, 
			                             FlankMode.ConvexFlank, 
			                             ConvexLinesNum, 
			                             ConvexColumnsNum);

			concavePoints = this.ReadFlankData(FileName, 
			                              FlankMode.ConcaveFlank, 
			                              ConcaveLinesNum, 
			                              ConcaveColumnsNum);

			// construction of matrix of points for convex block
			DrarenoBevelPoint[,] tempConvex = new DrarenoBevelPoint[ConvexLinesNum, ConvexColumnsNum];
			DrarenoBevelPoint[,] tempConcave = new DrarenoBevelPoint[ConcaveLinesNum, ConcaveColumnsNum];

			// The flat lists are in file order, so k fills the grid row by row: in a 9 by 5 grid
			// the seventh point (k = 6) lands at [1, 1]. If the file holds fewer point lines than
			// rows times columns, the list is short and this indexing throws
			// ArgumentOutOfRangeException.
			int k = 0;

			for (int i = 0; i < ConvexLinesNum; i++)
			{
				for (int j = 0; j < ConvexColumnsNum; j++)
				{
					tempConvex[i, j] = (DrarenoBevelPoint)convexPoints[k++];
				}
			}

			k = 0;
			for (int i = 0; i < ConcaveLinesNum; i++)
			{
				for (int j = 0; j < ConcaveColumnsNum; j++)
				{
					tempConcave[i, j] = (DrarenoBevelPoint)concavePoints[k++];
				}
			}

			// The tooth number is 0; the move-point arrays this constructor sizes from the row
			// counts keep null entries, and its point arrays are replaced just below.
			PointsMatrix matrix = new PointsMatrix(0, 
			                                       ConvexLinesNum, 
			                                       ConvexColumnsNum, 
			                                       ConcaveLinesNum, 
			                                       ConcaveColumnsNum);

			matrix.ConvexPoints = tempConvex;
			matrix.ConcavePoints = tempConcave;

			matrix.CV_Rows = ConvexLinesNum;
			matrix.CV_Columns = ConvexColumnsNum;
			matrix.CC_Rows = ConcaveLinesNum;
			matrix.CC_Columns = ConcaveColumnsNum;

			// Assigned last, so a parse that throws leaves any previous grid in place.
			this.nomPointsMatrix = matrix;
		}

		/// <summary>
		/// Scans for the flank marker, then for the first later line holding both NUMBER COLUMNS
		/// and NUMBER LINES, and writes its counts into Row and Col. It returns true in every case,
		/// including when the marker is missing and the counts stay 0.
		/// </summary>
		private bool ReadGearRowNCol(string FileName, FlankMode mode, ref int Row, ref int Col)
		{
			string strFind;

			if (mode == FlankMode.ConvexFlank)
				strFind = "GEAR CONVEX";
			else
				strFind = "GEAR CONCAVE";

			string str;
			bool loop = true;

			StreamReader sr = File.OpenText(FileName);

			while (loop)
			{
				str = sr.ReadLine();

				// ReadLine returns null at end of file: a file without this flank's block (one
				// exported with a single flank) leaves Row and Col at 0.
				if (str == null)
					break;
				// A substring match, so the exported 'GEAR CONVEXE' line satisfies the convex
				// search.
				if (str.IndexOf(strFind, 0, str.Length) != -1)
				{
					while (loop)
					{
						str = sr.ReadLine();
						if (str.IndexOf("NUMBER COLUMNS", 0, str.Length) != -1 
						    && str.IndexOf("NUMBER LINES", 0, str.Length) != -1)
						{
							str = str.Trim();
							// Splitting on single spaces leaves empty strings between runs of
							// spaces; DeleteSpace drops them so each count sits at a fixed token
							// index.
							string[] sSpltLine = str.Split(new char[] {' '});
							string[] sSpltLine2 = DeleteSpace(sSpltLine);

							Row = Convert.ToInt32(sSpltLine2[4]);
							Col = Convert.ToInt32(sSpltLine2[8]);
							// Clearing loop ends both the inner and the outer loop, so only the
							// first count line after the first marker is used.
							loop = false;
						}
					}
				}
			}

			sr.Close();

			return true;
		}

		private ArrayList ReadFlankData(string FileName, FlankMode mode, int LineNum, int ColNum)
		{
			string strFind;

			if (mode == FlankMode.ConvexFlank)
				strFind = "GEAR CONVEX";
			else
				strFind = "GEAR CONCAVE";

			ArrayList flankPoints = new ArrayList();
			int item = 0;
			int index = 0;

			double x, y, z, i, j, k;

			string str;
			bool loop = true;
			bool loop2 = true;

			StreamReader sr = System.IO.File.OpenText(FileName);
			while (loop)
			{
				str = sr.ReadLine();
				// A file without this flank's block gives no points.
				if (str == null)
					break;
				if (str.IndexOf(strFind, 0, str.Length) != -1)
				{
					while (loop2)
					{
						str = sr.ReadLine();
						if (str.IndexOf("===================================", 0, str.Length) != -1)
						{
							// With a count of 0 no lines are read; because lines past the end are
							// skipped, the list can come back shorter than the count.
							for (int n = 0; n < (LineNum * ColNum); n++)
							{
								str = sr.ReadLine();
								// skip when the end of the file has been reached
								if (str != null)
								{
									str = str.Trim();
									// Commas also separate fields, so values must use '.'
									// decimals; Convert parses with the invariant culture.
									string[] sSpltLine = str.Split(new char[] {' ', ','});
									string[] sSpltLine2 = this.DeleteSpace(sSpltLine);

									// Fields are, in order, J, I, X, Y, Z and the normal's I, J,
									// K, with J and I 1-based as the export writes them.
									item = Convert.ToInt32(sSpltLine2[0]);
									index = Convert.ToInt32(sSpltLine2[1]);
									x = Convert.ToDouble(sSpltLine2[2], CultureInfo.InvariantCulture);
									y = Convert.ToDouble(sSpltLine2[3], CultureInfo.InvariantCulture);
									z = Convert.ToDouble(sSpltLine2[4], CultureInfo.InvariantCulture);
									i = Convert.ToDouble(sSpltLine2[5], CultureInfo.InvariantCulture);
									j = Convert.ToDouble(sSpltLine2[6], CultureInfo.InvariantCulture);
									k = Convert.ToDouble(sSpltLine2[7], CultureInfo.InvariantCulture);

									flankPoints.Add(
											new DrarenoBevelPoint(x, y, z, i, j, k, item, index, PointType.TouchPoint, mode, 0));
								}
							}
							loop2 = false;
							loop = false;
						}
					}
				}
			}

			sr.Close();

			return flankPoints;
		}

		// this method deletes spaces from the input data after data was read from a file
		private string[] DeleteSpace(string[] str)
		{
			// Copies the non-empty strings in order into a compact array, so ['*', '', 'NUMBER']
			// becomes ['*', 'NUMBER'].
			string[] strTemp = new string[str.Length];
			int i = 0;
			for (int j = 0; j < str.Length; j++)
			{
				if (str[j] != "")
				{
					strTemp[i] = str[j];
					i++;
				}
			}
			string[] ss = new string[i];
			for (int j = 0; j < i; j++)
			{
				ss[j] = strTemp[j];
			}
			return ss;
		}
		#endregion
	}
}
