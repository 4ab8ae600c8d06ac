/*
 * Reads gear measurement point files from the working directory into DrarenoPoint objects, with
 * one reader class per kind of measurement, each deriving from an empty base class. Each reader
 * opens a text file whose name is a fixed prefix, usually followed by a tooth number. It trims
 * each line, splits it on commas and decides by field count what the line is. Six fields give a
 * touch point, seven fields carry a flag where 0 marks a move point, and any other count ends
 * reading. The profile and flank readers fill lists, the pitch reader alternates left and right
 * per line, and the master and topography readers fill a row-by-column grid sized by a header
 * line. Results live in instance fields exposed by getters that return those same objects: lists
 * are cleared and refilled in place, while grids are reallocated by header-based reads.
 */
using System;
using System.Globalization;
using System.IO;
using System.Collections;

namespace RalraNor.Gear.Drareno
{

	/// <summary>
	/// Base type of every reader class here; it holds no state or behaviour, so any reader can be
	/// held through this type.
	/// </summary>
	public class GearBevelDRARENO
	{
		public GearBevelDRARENO()
		{
		}

	
	}

	/// <summary>
	/// Reads one tooth's profile file, keeping touch points in profilePoints and move points in
	/// movePoints; the left and right readers differ only in the orientation stamped on each point
	/// and in when the lists are cleared.
	/// </summary>
	public class GearBevelProfileDRARENO : GearBevelDRARENO
	{
		/// <summary>
		/// First move point of the last read; the ArrayList indexer throws
		/// ArgumentOutOfRangeException when that read found no move point.
		/// </summary>
		public DrarenoPoint StartMovePoint
		{
			get
			{
				return(DrarenoPoint)movePoints[0];
			}
		}

		/// <summary>
		/// Needs at least two move-point lines in the last file, so a file with only one throws
		/// here; move points past the second are stored but not reachable through these getters.
		/// </summary>
		public DrarenoPoint EndMovePoint
		{
			get
			{
				return(DrarenoPoint)movePoints[1];
			}
		}

		/// <summary>
		/// Returns the live list, not a copy: the next read clears and refills this same object, so
		/// a caller holding it sees the new tooth's points.
		/// </summary>
		public ArrayList MeasPoints
		{
			get
			{
				return profilePoints;
			}
		}

		ArrayList profilePoints= new ArrayList();
		/// <summary>
		/// Filled only from seven-field lines whose flag is 0, in file order; StartMovePoint and
		/// EndMovePoint index into it.
		/// </summary>
		ArrayList movePoints = new ArrayList();

		

		public GearBevelProfileDRARENO()	{}


		/// <summary>
		/// Always returns true; a missing file or an unparsable number surfaces as an exception
		/// from LeftPoints rather than as a false result.
		/// </summary>
		private bool CalcLeftPoints(int toothNo)	{ 
			LeftPoints(toothNo);	return true;}
		private bool CalcRightPoints(int toothNo)	{
			RightPoints(toothNo);	return true;}

		
		/// <summary>
		/// Clears both lists before opening the file, so when the file is missing the instance is
		/// left with no points rather than the previous tooth's.
		/// </summary>
		private void LeftPoints(int toothNo)
		{
			profilePoints.Clear();
			movePoints.Clear();

			string fileName = "Porfile_n";
			string extName=".txt";
			
			// Tooth number 3 gives the relative name Porfile_n3.txt, which File.OpenText resolves
			// against the process's current directory.
			fileName= fileName + Convert.ToString(toothNo) + extName;
			
			StreamReader Sr = File.OpenText(fileName);
			do
			{
				string readStr = Sr.ReadLine();
				if(readStr != null)
				{	
					// Only the whole line is trimmed; a blank line splits into one empty field,
					// falls into the final else and ends reading, so a blank line acts as the end
					// of the data.
					readStr = readStr.Trim();
					
					string[] parts = readStr.Split(new Char[]{','});
					int limit = parts.Length;
					// Six values become a touch point. Only this branch passes the invariant
					// culture, with a dot as decimal separator; the seven-field branches and the
					// other readers use the current culture.
					if(limit == 6)
					{
						 profilePoints.Add(new DrarenoPoint(Convert.ToDouble(parts[0], CultureInfo.InvariantCulture), Convert.ToDouble(parts[1], CultureInfo.InvariantCulture), 
							           Convert.ToDouble(parts[2], CultureInfo.InvariantCulture), Convert.ToDouble(parts[3], CultureInfo.InvariantCulture),
							           Convert.ToDouble(parts[4], CultureInfo.InvariantCulture), Convert.ToDouble(parts[5], CultureInfo.InvariantCulture),
							           PointTag.TouchPoint, OrientationTag.Left, toothNo));
		
					}
					else if(limit == 7)
					{
						
						// The seventh field is a flag parsed as Int16: 0 sends the point to
						// movePoints, and any other value, such as 1 or 2, makes it a touch point.
						// Text that is not an integer throws FormatException, and a value outside
						// -32768 to 32767 throws OverflowException.
						int temp = Convert.ToInt16(parts[6]);
					    if (temp == 0)
					    {
						     movePoints.Add(new DrarenoPoint(Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
							           Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
							           Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							           PointTag.MovePoint, OrientationTag.Left, toothNo));
					    }
					   else
					   {
						    profilePoints.Add(new DrarenoPoint(Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
							           Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
							           Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							           PointTag.TouchPoint, OrientationTag.Left, toothNo));
		
					   }

					}
					else
						break;
						
				}
				else
					break;
			}
			while(true);
			// Reached after end of file or after the first line whose field count is not six or
			// seven; lines after such a line are never read.
			Sr.Close();

			
		}

		/// <summary>
		/// Same parsing as LeftPoints but with Right orientation. The file is opened before the
		/// lists are cleared, so a missing file throws with the previous tooth's points still in
		/// place.
		/// </summary>
		private void RightPoints(int toothNo)
		{
			string fileName = "Porfile_n";
			string extName=".txt";


			fileName= fileName + Convert.ToString(toothNo) + extName;
			StreamReader Sr = File.OpenText(fileName);
			profilePoints.Clear();
			movePoints.Clear();

			do
			{
				string readStr = Sr.ReadLine();
				if(readStr != null)
				{
					readStr = readStr.Trim();
					string[] parts = readStr.Split(new Char[]{','});
					int limit = parts.Length;
					if(limit == 6)
					{
						profilePoints.Add(new DrarenoPoint(Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
							           Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
							           Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							           PointTag.TouchPoint, OrientationTag.Right, toothNo));
	
					}
					else if(limit == 7)
					{
						
						int temp = Convert.ToInt16(parts[6]);
						if (temp == 0)
						{ 
							movePoints.Add(new DrarenoPoint(Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
							           Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
							           Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							           PointTag.MovePoint, OrientationTag.Right, toothNo));
						}
						else
						{
							profilePoints.Add(new DrarenoPoint(Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
								Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
								Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
								PointTag.TouchPoint, OrientationTag.Right, toothNo));
						}

					}
					else
						break;
						
				}
					
				else
					break;
			}
			while(true);
			Sr.Close();
		}
	}

	/// <summary>
	/// Reads the single file Pitch_n.txt, which carries no tooth number, into one flat list in
	/// which successive lines alternate between left and right orientation.
	/// </summary>
	public class GearBevelPitchDRARENO : GearBevelDRARENO
	{
		/// <summary>
		/// Number of touch points from the last read; move points are in Points but are not counted
		/// here.
		/// </summary>
		private int count=0;
		public int Count
		{
			get
			{
				return count;
			}
		}
		/// <summary>
		/// Live list; each point's ToothNo holds its running position in the file, not a tooth
		/// number.
		/// </summary>
		public ArrayList Points
		{
			get
			{
				return pitchPoints;
			}
		}

		ArrayList pitchPoints = new ArrayList();

		public GearBevelPitchDRARENO()	{}

		
		private bool CalcPoints()	
		{ 
			PitchPoints();	return true;
		}

		/// <summary>
		/// Clears the list before opening the file but resets count only after it opens, so a
		/// missing file leaves an empty list with the previous count.
		/// </summary>
		private void PitchPoints()
		{
			string fileName = "Pitch_n";
			string extName=".txt";
			fileName += extName;
			pitchPoints.Clear();
			
			
			StreamReader Sr = File.OpenText(fileName);
			count = 0;
			// Starts on Left and flips after every accepted line, whatever its flag. Flags 0,1,1,0
			// give index 0 Left move, 1 Right touch, 2 Left touch and 3 Right move, with count
			// ending at 2.
			bool orient = true;
			int index = 0;
			do
			{
				string readStr = Sr.ReadLine();
				if(readStr != null)
				{
					readStr = readStr.Trim();
					string[] parts = readStr.Split(new Char[]{','});
					int limit = parts.Length;
					// Only seven-field lines are accepted; a six-field line, a blank line or any
					// other count ends reading.
					if(limit == 7)
					{
						int temp = Convert.ToInt16(parts[6]);
						if (temp == 0)
						{
							if(orient)
							{
								// index++ passes the current value and then increments it, and
								// every accepted line adds exactly one point, so each point's list
								// position equals its stored ToothNo.
								pitchPoints.Add(new DrarenoPoint(Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
									Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
									Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
									PointTag.MovePoint, OrientationTag.Left, index++));
							}
							else
							{
									pitchPoints.Add(new DrarenoPoint(Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
										Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
										Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
										PointTag.MovePoint, OrientationTag.Right, index++));
							}
						}
						else
						{
							if(orient)
							{
									pitchPoints.Add(new DrarenoPoint(Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
										Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
										Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
										PointTag.TouchPoint, OrientationTag.Left, index++));
							}
							else
							{
									pitchPoints.Add(new DrarenoPoint(Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
										Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
										Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
										PointTag.TouchPoint, OrientationTag.Right, index++));
							}
							count += 1;
						}

						// Toggled after both branches, so move lines and touch lines alike take a
						// slot in the left/right alternation.
						if (orient)
							orient = false;
						else
							orient = true;

					}
					else
						break;	
				}
				else
					break;
			}
			while(true);
			Sr.Close();
		}
	}

	/// <summary>
	/// Flank counterpart of the profile reader: same line format, flags and lists, read from
	/// Flank_n followed by the tooth number and .txt. Both sides clear the lists before opening the
	/// file.
	/// </summary>
	public class GearBevelFlankDRARENO : GearBevelDRARENO
	{
		public ArrayList MeasPoints
		{
			get
			{
				return flankPoints;
			}
		}

		/// <summary>
		/// Needs the last read to have found at least one move point, else the indexer throws.
		/// </summary>
		public DrarenoPoint StartMovePoint
		{
			get
			{
				return(DrarenoPoint)movePoints[0];
			}
		}

		public DrarenoPoint EndMovePoint
		{
			get
			{
				return(DrarenoPoint)movePoints[1];
			}
		}

		ArrayList flankPoints = new ArrayList();
		ArrayList movePoints = new ArrayList();
		public GearBevelFlankDRARENO()	{}


		/// <summary>
		/// Both wrappers always return true; failures arrive as exceptions from the readers.
		/// </summary>
		private bool CalcLeftPoints(int toothNo)	{ 
			LeftPoints(toothNo);	return true;}
		private bool CalcRightPoints(int toothNo)	{
			RightPoints(toothNo);	return true;}
		
		private void LeftPoints(int toothNo)
		{
			string fileName = "Flank_n";
			string extName=".txt";
			fileName= fileName + Convert.ToString(toothNo) + extName;
			flankPoints.Clear();
			movePoints.Clear();
			
			
			StreamReader Sr = File.OpenText(fileName);
			do
			{
				string readStr = Sr.ReadLine();
				if(readStr != null)
				{	
					readStr = readStr.Trim();
					
					string[] parts = readStr.Split(new Char[]{','});
					int limit = parts.Length;
					if(limit == 6)
					{
						flankPoints.Add(new DrarenoPoint(Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
							           Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
							           Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							           PointTag.TouchPoint, OrientationTag.Left, toothNo));
		
					}
					else if(limit == 7)
					{
						
						// Flag 0 marks a move point and any other integer a touch point, as in the
						// profile reader.
						int temp = Convert.ToInt16(parts[6]);
					    if (temp == 0)
					    {
						     movePoints.Add(new DrarenoPoint(Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
							           Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
							           Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							           PointTag.MovePoint, OrientationTag.Left, toothNo));
					     }
					    else
					    {
						    flankPoints.Add(new DrarenoPoint(Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
							           Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
							           Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							           PointTag.TouchPoint, OrientationTag.Left, toothNo));
		
						}

					}
					else
						break;
						
				}
				else
					break;
			}
			while(true);
			Sr.Close();

		}

		/// <summary>
		/// Mirror of LeftPoints with Right stamped on every point.
		/// </summary>
		private void RightPoints(int toothNo)
		{
			string fileName = "Flank_n";
			string extName=".txt";
			fileName= fileName + Convert.ToString(toothNo) + extName;
			flankPoints.Clear();
			movePoints.Clear();
			StreamReader Sr = File.OpenText(fileName);
			do
			{
				string readStr = Sr.ReadLine();
				if(readStr != null)
				{
					readStr = readStr.Trim();
					string[] parts = readStr.Split(new Char[]{','});
					int limit = parts.Length;
					if(limit == 6)
					{
						flankPoints.Add(new DrarenoPoint(Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
							           Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
							           Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							           PointTag.TouchPoint, OrientationTag.Right, toothNo));
	
					}
					else if(limit == 7)
					{
						
						int temp = Convert.ToInt16(parts[6]);
						if (temp == 0)
						{ 
							movePoints.Add(new DrarenoPoint(Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
							           Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
							           Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							           PointTag.MovePoint, OrientationTag.Right, toothNo));
						}
						else
						{
							flankPoints.Add(new DrarenoPoint(Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
								Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
								Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
								PointTag.TouchPoint, OrientationTag.Right, toothNo));
						}

					}
					else
						break;
						
				}
					
				else
					break;
			}
			while(true);
			Sr.Close();

		}
	}

	/// <summary>
	/// Mutable record for one point from a measurement file: six numbers in file field order, a
	/// tooth number, a side and a kind.
	/// </summary>
	public class DrarenoPoint
	{
		
		/// <summary>
		/// x, y, z, i, j and k take the six numeric fields of a line in order; no reader here
		/// computes or changes them.
		/// </summary>
		double x;
		double y;
		double z;
		double i;
		double j;
		double k;
		
		/// <summary>
		/// Holds the tooth number passed to a reader, the running index in the pitch reader, and 0
		/// in the master file-name readers.
		/// </summary>
		int toothNo;
		OrientationTag oTag;
		PointTag pTag;

		public double X {set{x = value;}get{return x;}}
		public double Y {set{y = value;}get{return y;}}
		public double Z {set{z = value;}get{return z;}}
		public double I {set{i = value;}get{return i;}}
		public double J {set{j = value;}get{return j;}}
		public double K {set{k = value;}get{return k;}}
		public PointTag Type {set{pTag = value;}get{return pTag;}}
		public OrientationTag Orientation {set{oTag = value;}get{return oTag;}}
		public int ToothNo {set{toothNo = value;}get{return toothNo;}}		
		

		/// <summary>
		/// Leaves every number and ToothNo at 0 and both tags at their zero values, Left and
		/// TouchPoint.
		/// </summary>
		public DrarenoPoint(){}

		/// <summary>
		/// The parameter order puts the point kind before the side, with the tooth number last.
		/// </summary>
		public DrarenoPoint( double x, double y, double z, double i, double j, double k,
			PointTag pTag, OrientationTag oTag, int toothNo)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.i = i;
			this.j = j;
			this.k = k;
			this.toothNo = toothNo;
			this.pTag = pTag;
			this.oTag = oTag;
		}

	}

	

	/// <summary>
	/// Reads one tooth's master grid from a file whose first line gives rows and columns; the point
	/// lines after it fill the grid row by row. The file-name overloads instead write explicitly
	/// indexed points into the grid that is already allocated.
	/// </summary>
	public class GearBevelMasterDRARENO : GearBevelDRARENO
	{
		/// <summary>
		/// Null until a header-based read allocates it; the file-name readers only write into it.
		/// </summary>
		private DrarenoPoint[,] masterPoints;
		private int row;
		private int col;
		/// <summary>
		/// Rows times columns after a read, not the number of cells actually filled; unfilled cells
		/// stay null.
		/// </summary>
		private int count;
		ArrayList movePoints = new ArrayList();
		
		public int Row
		{
			get
			{
				return row;
			}
		}
		public int Col
		{
			get
			{
				return col;
			}
		}

		public int Count
		{
			get
			{
				return count;
			}
		}
		
		public DrarenoPoint[,] MeasPoints
		{
			get
			{
				return masterPoints;
			}
		}
		
		/// <summary>
		/// Move points come only from the tooth-number readers; the file-name readers clear
		/// movePoints, so this getter throws after them.
		/// </summary>
		public DrarenoPoint StartMovePoint
		{
			get
			{
				return(DrarenoPoint)movePoints[0];
			}
		}

		public DrarenoPoint EndMovePoint
		{
			get
			{
				return(DrarenoPoint)movePoints[1];
			}
		}
		public GearBevelMasterDRARENO()	{}
		
		private bool CalcLeftPoints(int toothNo)	{ LeftPoints(toothNo);	return true;}
		private bool CalcRightPoints(int toothNo)	{ RightPoints(toothNo);	return true;}
		/// <summary>
		/// These overloads differ from the ones above only by parameter type; passing a string
		/// selects the indexed eight-field format.
		/// </summary>
		private bool CalcLeftPoints(string fileName)	{ LeftPoints(fileName);	return true;}
		private bool CalcRightPoints(string fileName)	{ RightPoints(fileName);	return true;}

		/// <summary>
		/// A header of 2,3 allocates a 2 by 3 grid with count 6, and touch lines then fill [0,0],
		/// [0,1], [0,2], [1,0] and so on. Move-point lines do not advance the position.
		/// </summary>
		private void LeftPoints(int toothNo)
		{
	
			string fileName = "Master_n";
			string extName=".txt";
			count = 0;
			
			fileName= fileName + Convert.ToString(toothNo) + extName;
			int rowCount, colCount;
			StreamReader Sr = File.OpenText(fileName);
			string readStr;
			readStr = Sr.ReadLine();
			movePoints.Clear();
			colCount = 0;
			rowCount = 0;
			// For an empty file nothing is allocated: the grid, Row and Col keep their values from
			// the previous read, while count stays 0.
			if(readStr != null)
			{	
				readStr = readStr.Trim();
					
				string[] parts = readStr.Split(new Char[]{','});
				count = parts.Length;
				// Any header other than exactly two fields gives an empty 0 by 0 grid with no
				// points; the reader is closed here because the method returns early.
				if(count == 2)
				{
					// Header values parse as Int16, and a negative value makes the array
					// allocation throw OverflowException.
					rowCount = Convert.ToInt16(parts[0]);
					colCount = Convert.ToInt16(parts[1]);
					row = rowCount;
					col = colCount;
					count = rowCount * colCount;
					masterPoints = new DrarenoPoint[row, col];
					
				}
				else
				{
					Sr.Close();
					rowCount = 0;
					colCount = 0;
					row = rowCount;
					col = colCount;
					count = rowCount * colCount;
					masterPoints = new DrarenoPoint[row, col];
					return;
				}
			}
			bool isCount = true;
			int i = 0;
			int j = 0;
			while(isCount)
			{
				readStr = Sr.ReadLine();
				if(readStr != null)
				{	
					readStr = readStr.Trim();
					
					string[] parts = readStr.Split(new Char[]{','});
					// count is reused here to hold the field count of each line. It is set back to
					// rows times cols after each line, so after reading it holds the grid size.
					count = parts.Length;
					if(count == 6)
					{
						// j++ moves to the next column after the write. With more touch points
						// than rows times columns, i reaches the row count and the next write
						// throws IndexOutOfRangeException.
						masterPoints[i, j++] = new DrarenoPoint( Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
							           Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
							           Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							           PointTag.TouchPoint, OrientationTag.Left, toothNo);
		
					}
					else if (count == 7)
					{
						int temp = Convert.ToInt16(parts[6]);
						if (temp == 0)
						{
							movePoints.Add(new DrarenoPoint( Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
							       Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
							       Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							       PointTag.MovePoint, OrientationTag.Left, toothNo));
						}
						else
						{
							masterPoints[i, j++] = new DrarenoPoint( Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
							           Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
							           Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							           PointTag.TouchPoint, OrientationTag.Left, toothNo);
						}
						
					}
					else
						isCount = false;

					count = rowCount * colCount;
					// Wraps to the next row once the current row holds colCount points. This runs
					// even on the line that ends the loop.
					if (j >= colCount)
					{
						i++;
						j = 0;
					}
				}
					
				else
					isCount = false;
			}
			Sr.Close();
		}
		/// <summary>
		/// Mirror of LeftPoints(int) with Right orientation; the previous move points are cleared
		/// only after the file opens.
		/// </summary>
		private void RightPoints(int toothNo)
		{
			string fileName = "Master_n";
			string extName=".txt";
			count = 0;
			
			fileName= fileName + Convert.ToString(toothNo) + extName;
			int rowCount, colCount;
			StreamReader Sr = File.OpenText(fileName);
			string readStr;
			readStr = Sr.ReadLine();
			movePoints.Clear();
			colCount = 0;
			rowCount = 0;
			if(readStr != null)
			{	
				readStr = readStr.Trim();
					
				string[] parts = readStr.Split(new Char[]{','});
				count = parts.Length;
				if(count == 2)
				{
					rowCount = Convert.ToInt16(parts[0]);
					colCount = Convert.ToInt16(parts[1]);
					row = rowCount;
					col = colCount;
					count = rowCount * colCount;
					masterPoints = new DrarenoPoint[row, col];
					
				}
				else
				{
					Sr.Close();
					rowCount = 0;
					colCount = 0;
					row = rowCount;
					col = colCount;
					count = rowCount * colCount;
					masterPoints = new DrarenoPoint[row, col];
					return;
				}
			}
			bool isCount = true;
			int i = 0;
			int j = 0;
			while(isCount)
			{
				readStr = Sr.ReadLine();
				if(readStr != null)
				{	
					readStr = readStr.Trim();
					
					string[] parts = readStr.Split(new Char[]{','});
					count = parts.Length;
					if(count == 6)
					{
						masterPoints[i, j++] = new DrarenoPoint( Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
							           Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
							           Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							           PointTag.TouchPoint, OrientationTag.Right, toothNo);
		
					}
					else if (count == 7)
					{
						int temp = Convert.ToInt16(parts[6]);
						if (temp == 0)
						{
							movePoints.Add(new DrarenoPoint( Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
							       Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
							       Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							       PointTag.MovePoint, OrientationTag.Right, toothNo));
						}
						else
						{
							masterPoints[i, j++] = new DrarenoPoint( Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
							           Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
							           Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							           PointTag.TouchPoint, OrientationTag.Right, toothNo);
						}
						
					}
					else
						isCount = false;

					count = rowCount * colCount;
					if (j >= colCount)
					{
						i++;
						j = 0;
					}
				}
					
				else
					isCount = false;
			}
			Sr.Close();
		}

		

		/// <summary>
		/// Reads eight-field lines of row, column and six point values, so a line starting 1,2
		/// writes cell [1,2]. The grid must already exist and be large enough: a null grid throws
		/// NullReferenceException and an index out of range throws IndexOutOfRangeException. Lines
		/// may come in any order, cells not named keep their earlier points, and every point gets
		/// tooth number 0.
		/// </summary>
		private void LeftPoints(string fileName)
		{
			StreamReader Sr = File.OpenText(fileName);
			int toothNo = 0;
			
			bool isCnt = true;
			movePoints.Clear();
			count = 0;
			while(isCnt)
			{
				string readStr = Sr.ReadLine();
				if(readStr != null)
				{	
					readStr = readStr.Trim();
					string[] parts = readStr.Split(new Char[]{','});
					int limit = parts.Length;
					if(limit == 8)
					{
						// Row and Col are overwritten on every line with the indices read, and are
						// set back to the grid size after the loop.
						col = Convert.ToInt16(parts[1]);
						row = Convert.ToInt16(parts[0]);
						
						masterPoints[row, col] =
							new DrarenoPoint( Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]), 
							   Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							   Convert.ToDouble(parts[6]), Convert.ToDouble(parts[7]),
							   PointTag.TouchPoint, OrientationTag.Left, toothNo);
						
						
						
					}
					else
						isCnt = false;
				}
					
				else
					isCnt = false;
			}
			Sr.Close();
			// Count is the grid size, rows times columns.
			if (masterPoints != null)
			{
				row = masterPoints.GetLength(0);
				col = masterPoints.GetLength(1);
			}
			count = col * row;
		}

		/// <summary>
		/// Same as LeftPoints(string) with Right orientation; count is not reset first but is
		/// recomputed from the grid dimensions at the end, so it ends up the same.
		/// </summary>
		private void RightPoints(string fileName)
		{
			movePoints.Clear();
			StreamReader Sr = File.OpenText(fileName);
			int toothNo = 0;
			
			bool isCnt = true;
			while(isCnt)
			{
				string readStr = Sr.ReadLine();
				if(readStr != null)
				{	
					readStr = readStr.Trim();
					string[] parts = readStr.Split(new Char[]{','});
					int limit = parts.Length;
					if(limit == 8)
					{
						col = Convert.ToInt16(parts[1]);
						row = Convert.ToInt16(parts[0]);
						
						masterPoints[row, col] =
							new DrarenoPoint( Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]), 
							   Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							   Convert.ToDouble(parts[6]), Convert.ToDouble(parts[7]),
							   PointTag.TouchPoint, OrientationTag.Right, toothNo);

						
						
						
					}
					else
						isCnt = false;
				}
					
				else
					isCnt = false;
			}
			Sr.Close();
			if (masterPoints != null)
			{
				row = masterPoints.GetLength(0);
				col = masterPoints.GetLength(1);
			}
			count = col * row;
		}


	}

	/// <summary>
	/// Same header, grid format and fill order as the master tooth-number readers, read from
	/// Topography_n followed by the tooth number; it has no file-name overload.
	/// </summary>
	public class GearBevelTopographyDRARENO : GearBevelDRARENO
	{
		private int row;
		private int col;
		private int count;
		/// <summary>
		/// Reallocated by every read of a non-empty file, so a caller holding an earlier grid keeps
		/// it unchanged.
		/// </summary>
		private DrarenoPoint[,] topographyPoints;
		ArrayList movePoints = new ArrayList();
		
		public int Row
		{
			get
			{
				return row;
			}
		}
		public int Col
		{
			get
			{
				return col;
			}
		}

		public int Count
		{
			get
			{
				return count;
			}
		}
		
		
		public DrarenoPoint StartMovePoint
		{
			get
			{
				return(DrarenoPoint)movePoints[0];
			}
		}

		public DrarenoPoint EndMovePoint
		{
			get
			{
				return(DrarenoPoint)movePoints[1];
			}
		}
		public DrarenoPoint[,] MeasPoints
		{
			get
			{
				return topographyPoints;
			}
		}
		public GearBevelTopographyDRARENO()	{}
		
		private bool CalcLeftPoints(int toothNo)	{ LeftPoints(toothNo);	return true;}
		private bool CalcRightPoints(int toothNo)	{ RightPoints(toothNo);	return true;}
		

		/// <summary>
		/// Clears the move points before opening the file, whereas RightPoints clears them only
		/// after the file opens.
		/// </summary>
		private void LeftPoints(int toothNo)
		{
			movePoints.Clear();
			string fileName = "Topography_n";
			string extName=".txt";
			
			fileName= fileName + Convert.ToString(toothNo) + extName;
			count = 0;
			int rowCount, colCount;
			StreamReader Sr = File.OpenText(fileName);
			string readStr;
			readStr = Sr.ReadLine();
		
			colCount = 0;
			rowCount = 0;
			if(readStr != null)
			{	
				readStr = readStr.Trim();
					
				string[] parts = readStr.Split(new Char[]{','});
				count = parts.Length;
				// Any header other than two fields gives a 0 by 0 grid with count 0, and the early
				// return skips the point lines.
				if(count == 2)
				{
					rowCount = Convert.ToInt16(parts[0]);
					colCount = Convert.ToInt16(parts[1]);
					row = rowCount;
					col = colCount;
					count = rowCount * colCount;
					topographyPoints = new DrarenoPoint[row, col];
					
				}
				else
				{
					Sr.Close();
					rowCount = 0;
					colCount = 0;
					row = rowCount;
					col = colCount;
					count = rowCount * colCount;
					topographyPoints = new DrarenoPoint[row, col];
					return;
				}
			}
			bool isCount = true;
			int i = 0;
			int j = 0;

			while(isCount)
			{
				readStr = Sr.ReadLine();
				if(readStr != null)
				{	
					readStr = readStr.Trim();
					
					string[] parts = readStr.Split(new Char[]{','});
					// As in the master reader, count holds the field count of each parsed line and
					// is set back to the grid size after it.
					count = parts.Length;
					if(count == 6)
					{
						// Fills row by row; a file with more touch points than the header allows
						// throws IndexOutOfRangeException once i reaches the row count.
						topographyPoints[i, j++] = new DrarenoPoint( Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
							           Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
							           Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							           PointTag.TouchPoint, OrientationTag.Left, toothNo);
		
					}
					else if (count == 7)
					{
						int temp = Convert.ToInt16(parts[6]);
						if (temp == 0)
						{
							movePoints.Add(new DrarenoPoint( Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
							       Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
							       Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							       PointTag.MovePoint, OrientationTag.Left, toothNo));
						}
						else
						{
							topographyPoints[i, j++] = new DrarenoPoint( Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
							           Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
							           Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							           PointTag.TouchPoint, OrientationTag.Left, toothNo);
						}
						
					}
					else
						isCount = false;

					count = rowCount * colCount;
					// Moves to column 0 of the next row once colCount touch points have been
					// placed in the current one.
					if (j >= colCount)
					{
						i++;
						j = 0;
					}
				}
					
				else
					isCount = false;
			}
			Sr.Close();
		}

		/// <summary>
		/// Mirror of LeftPoints with Right orientation and the same overflow rule for the grid.
		/// </summary>
		private void RightPoints(int toothNo)
		{
			string fileName = "Topography_n";
			string extName=".txt";
			
			fileName= fileName + Convert.ToString(toothNo) + extName;
			count = 0;
			int rowCount, colCount;
			StreamReader Sr = File.OpenText(fileName);
			string readStr;
			readStr = Sr.ReadLine();
			movePoints.Clear();
		
			colCount = 0;
			rowCount = 0;
			if(readStr != null)
			{	
				readStr = readStr.Trim();
					
				string[] parts = readStr.Split(new Char[]{','});
				count = parts.Length;
				if(count == 2)
				{
					rowCount = Convert.ToInt16(parts[0]);
					colCount = Convert.ToInt16(parts[1]);
					row = rowCount;
					col = colCount;
					count = rowCount * colCount;
					topographyPoints = new DrarenoPoint[row, col];
					
				}
				else
				{
					Sr.Close();
					rowCount = 0;
					colCount = 0;
					row = rowCount;
					col = colCount;
					count = rowCount * colCount;
					topographyPoints = new DrarenoPoint[row, col];
					return;
				}
			}
			bool isCount = true;
			int i = 0;
			int j = 0;
			while(isCount)
			{
				readStr = Sr.ReadLine();
				if(readStr != null)
				{	
					readStr = readStr.Trim();
					
					string[] parts = readStr.Split(new Char[]{','});
					count = parts.Length;
					if(count == 6)
					{
						topographyPoints[i, j++] = new DrarenoPoint( Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
							           Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
							           Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							           PointTag.TouchPoint, OrientationTag.Right, toothNo);
		
					}
					else if (count == 7)
					{
						int temp = Convert.ToInt16(parts[6]);
						if (temp == 0)
						{
							movePoints.Add(new DrarenoPoint( Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
							       Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
							       Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							       PointTag.MovePoint, OrientationTag.Right, toothNo));
						}
						else
						{
							topographyPoints[i, j++] = new DrarenoPoint( Convert.ToDouble(parts[0]), Convert.ToDouble(parts[1]), 
							           Convert.ToDouble(parts[2]), Convert.ToDouble(parts[3]),
							           Convert.ToDouble(parts[4]), Convert.ToDouble(parts[5]),
							           PointTag.TouchPoint, OrientationTag.Right, toothNo);
						}
						
					}
					else
						isCount = false;

					count = rowCount * colCount;
					if (j >= colCount)
					{
						i++;
						j = 0;
					}
				}
					
				else
					isCount = false;
			}
			Sr.Close();
		}
	}

	/// <summary>
	/// Side stamped on each point; Left is the value of a DrarenoPoint made by the parameterless
	/// constructor.
	/// </summary>
	public enum OrientationTag
	{
		Left = 0,
		Right = 1
	}

	/// <summary>
	/// The file flag is not cast to this enum: flag 0 yields MovePoint (1), and any other flag
	/// yields TouchPoint (0).
	/// </summary>
	public enum PointTag
	{
		TouchPoint = 0,
		MovePoint = 1
	}


}
