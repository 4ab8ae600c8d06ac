/*
 * Turns a spiral bevel gear's master-flank data and two reference points into per-tooth nominal
 * pitch touch points and approach points, then compares measured points against those nominals to
 * produce index, pitch, adjacent-pitch, spacing, runout and tooth-thickness results. CalcPoints
 * passes through CalculatePoints to MeasuredPoints. MeasuredPoints calls CalculatedSafeMovePoints
 * once for all teeth, then DefineToothPitchPoint and CalculatedToothMovePoints for each tooth, and
 * fills pitch.NominalData with one PointsMatrix per tooth in tooth order. CalculateDeviations
 * expects NominalData and MeasuredData to hold one such matrix per tooth; it flattens both into
 * row lists, runs EvaluatePitchData and copies the results and flank tolerances into
 * pitch.DeviationData. Every per-tooth point is a rotation about the Z axis, by -360/ToothNum
 * degrees per tooth plus a flank angle.
 */
using System;
using System.IO;
using System.Collections;
using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear.SpiralBevelGear.DrarenoServer
{
	/// <summary>
	/// Calculates the pitch measurement points and evaluates the pitch deviations.
	/// </summary>
	/// 
	[Serializable]
	public class GearBevelPitchDRARENO : GearBevelServerDRARENO
	{
		/// <summary>
		/// Filled only by BasicParameters from a text file; the point and deviation methods read
		/// gear parameters from the BevelGear passed to them.
		/// </summary>
		private BasicParam			basicParameters;
		private Pitch				pitch;
		ArrayList					points			=	new ArrayList(); 
		ArrayList					moveCCPoints	=	new ArrayList();
		ArrayList					moveCVPoints	=	new ArrayList();

		private bool			status;
		/// <summary>
		/// When true, MeasuredPoints writes each tooth's nominal convex and concave touch point to
		/// a debug text file.
		/// </summary>
		public	  bool			isDebug;

		/// <summary>
		/// Starts with empty parameter and pitch objects and keeps the caller's status flag.
		/// </summary>
		public GearBevelPitchDRARENO(bool status)
		{
			basicParameters	=	new BasicParam();
			pitch			=	new Pitch();
			this.status		=	status;
		}

    /// <summary>
    /// Public entry for nominal point generation: pp supplies the master-grid positions of the
    /// pitch point, and its NominalData is replaced with one PointsMatrix per tooth.
    /// </summary>
    public bool CalcPoints(BevelGear bvGear, double clearanceDist, double prbDia,double cvAngle,double ccAngle, DrarenoBevelPoint refCVPoint, DrarenoBevelPoint refCCPoint, ref Pitch pp)
    {
			return CalculatePoints(bvGear, clearanceDist, prbDia, cvAngle, ccAngle, refCVPoint, refCCPoint, ref pp);
    }

/// <summary>
/// Calculate the Flank Points to be Generated based on the type of Flank that has be selected.
/// </summary>
/// <param name="bvGear" type="RalraNor.Gear.SpiralBevelGear.Lib.BevelGear"> 
///    <para>
///         The BevelGear object.
///    </para>
/// </param>
/// <param name="ccAngle" type="double">
///    <para>
///         This gives the rotation angle for the concave flank.
///    </para>
/// </param>
/// <param name="cvAngle" type="double">
///    <para>
///         This gives the rotation angle for the convex flank.
///    </para>
/// </param>
/// <param name="clearanceDist" type="double">
///    <para>
///         This is the distance of the safe move point away from the pitch point, 
///         depending on the Scan Axial Direction (ScanOctant).
///         The clearrance is with regards to the  Concave Direction
///    </para>
/// </param>
/// <param name="refCCPoint" type="RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint">
///    <para>
///         This is the reference point on the gear for measuring the gear concave flank.(Unidirectional)
///    </para>
/// </param>
/// <param name="refCVPoint" type="RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint">
///    <para>
///         This is the reference point on the gear for measuring the gear convex flank.(Unidirectional)
///    </para>
/// </param>
/// <returns>
///    <para>type="bool"</para>
///    <para>True if all points are calculated without incident,false otherwise.</para>
/// </returns>
		private bool CalculatePoints(BevelGear bvGear, double clearanceDist, 
			double prbDia,double cvAngle, double ccAngle,  
			DrarenoBevelPoint refCVPoint, DrarenoBevelPoint refCCPoint, 
			ref Pitch pp)
		{
			// Always true and passed down; the debug file itself is governed by isDebug, not by
			// this flag.
			bool	debugFlag	=	true;
			return (MeasuredPoints(bvGear, clearanceDist, cvAngle, ccAngle,
				refCVPoint, refCCPoint ,ref pp ,debugFlag, prbDia));			 
		}

		/// <summary>
		/// Calculate the CNC Points to be use for Pitch Measurements fro the Gear Flank
		/// </summary>
		private bool MeasuredPoints(BevelGear bvGear, double clearanceDist, double cvAngle, double ccAngle, 
			DrarenoBevelPoint refCVPoint, DrarenoBevelPoint refCCPoint ,ref Pitch pp ,bool debugFlag, double prbDia)
		{
			// Gear geometry comes from bvGear here, not from the basicParameters field.
			BasicParam			bp					=	bvGear.BasicParams;		
			MasterFlank			masterFlk			=	bvGear.MasterFlk;
			int					startTooth			=	0;
			// Teeth are looped 0-based from startTooth up to but not including ToothNum, so every
			// tooth gets exactly one entry.
			int					endTooth			=	bp.ToothNum;
			// A value of 1 for these gives each per-tooth PointsMatrix a single-cell grid for each
			// flank, holding only the pitch point.
			int					concaveRow			=	1;
			int					concaveColumn		=	1;
			int					convexRow			=	1;
			int					convexColumn		=	1;

			// reference point
			int					nonmoveCCLowRow		=	4;
			// The initial values are overwritten below by the grid positions taken from pp.
			int					nonmoveCCLowColumn	=	2;
			int					nonmoveCVHighRow	=	4;
			int					nonmoveCVHighColumn	=	2;

			int					intRefRowCC = pp.ColInMasterGridConvex;
			int					intRefColumnCC = pp.ColInMasterGridConcave;
			int					intRefRowCV = pp.RowInMasterGridConcave;
			int					intRefColumnCV = pp.RowInMasterGridConvex;
			PitchPointDefMode	Mode	=	pp.PitchDefMode;
			double				Radius	=	pp.RadiusOnPitchPoint;
			double				ZCoord	=	pp.ZCoordOnPitchPoint;
			double				concaveAngle=	0.0;
			double				convexAngle=	0.0;
			// The grid positions in pp are 1-based, so 1 is subtracted to index the master-flank
			// arrays; for example RowInMasterGridConcave 5 becomes row index 4.
			nonmoveCCLowRow		=	pp.RowInMasterGridConcave-1;
			nonmoveCCLowColumn	=	pp.ColInMasterGridConcave-1;
			nonmoveCVHighRow	=	pp.RowInMasterGridConvex-1;
			nonmoveCVHighColumn	=	pp.ColInMasterGridConvex-1;

			ArrayList			moveCCPoints		=	new ArrayList();
			ArrayList			moveCVPoints		=	new ArrayList();
			// Both safe points and approach points are taken from the master flank's nominal grid,
			// so that grid must cover the rows computed above.
			PointsMatrix		masterMatrix		=	masterFlk.NominalPointsMatrix;

			// File.CreateText below takes a relative name, so the debug file lands in the current
			// working directory and replaces any earlier copy.
			StreamWriter		debugFileStream		=	null;

			PointsMatrix		nominalPitchPointsMatrix;
			PointsMatrix		nominalPtsMatrixCC	=	masterFlk.NominalPointsMatrix;
			DrarenoBevelPoint[]	movementPoints		=	null;

			// Returns before any debug file is created or NominalData is cleared, so a gear with
			// no teeth leaves pp untouched.
			if (bp.ToothNum < 1)
				return(false);

            // Create the debug file
			if(isDebug)
				debugFileStream = File.CreateText("Debug_PitchNomPoints.txt");

      // Splits the two rotation angles symmetrically about their mean: with cvAngle 10 and ccAngle
      // 4 the mean is 7, giving convexAngle 3 and concaveAngle -3.
      double prbMargin	=	(cvAngle + ccAngle) / 2.0;
			convexAngle = (cvAngle - prbMargin);
			concaveAngle = (ccAngle - prbMargin);
			// Safe points are computed once for the whole gear from the concave reference row, one
			// per tooth in tooth order, so entry tno belongs to tooth tno+1; an empty list comes
			// back if a rotated point falls on the Y axis.
			moveCCPoints =  CalculatedSafeMovePoints(true, bvGear, bp.ToothNum, 0, bp.ToothNum, 
				clearanceDist, nonmoveCCLowRow, nonmoveCVHighRow, concaveAngle, convexAngle, debugFlag, prbDia);

			// Clearing first keeps a repeated call from appending a second set of teeth after the
			// first.
			pp.NominalData.Clear();
			// Each pass builds the nominal data of tooth tno+1, the 1-based number stored in every
			// point and matrix.
			for(int tno=startTooth;tno<endTooth;tno++)				
			{
				nominalPitchPointsMatrix	=	new PointsMatrix(tno+1,concaveRow,concaveColumn,convexRow,convexColumn);
				DrarenoBevelPoint[,] concavePointsInUse		=	new DrarenoBevelPoint[1,1];
				DrarenoBevelPoint[,] convexPointsInUse		=	new DrarenoBevelPoint[1,1];

				// Determine the actual nominal points From the nominal points matrix, to use for useful data.
			
				DrarenoBevelPoint[]	nominalPoints		=	DefineToothPitchPoint( masterMatrix, refCVPoint, refCCPoint, Mode, nonmoveCCLowRow, nonmoveCCLowColumn, 
					nonmoveCVHighRow, nonmoveCVHighColumn, 	Radius, ZCoord, bp.ToothNum, tno+1, concaveAngle, convexAngle);

				// nominalPoints holds the concave point at 0 and the convex point at 1, each
				// rotated onto this tooth; they are copied into new touch points tagged with
				// flank, grid position and tooth number.
				concavePointsInUse[0,0]	=	new DrarenoBevelPoint(nominalPoints[0].X,nominalPoints[0].Y,nominalPoints[0].Z,
					nominalPoints[0].I, nominalPoints[0].J, nominalPoints[0].K,nonmoveCCLowRow,nonmoveCCLowColumn,PointType.TouchPoint,FlankMode.ConcaveFlank,tno+1);
			
				convexPointsInUse[0,0]=	new DrarenoBevelPoint(nominalPoints[1].X,nominalPoints[1].Y,nominalPoints[1].Z,
					nominalPoints[1].I, nominalPoints[1].J, nominalPoints[1].K,nonmoveCCLowRow,nonmoveCVHighColumn,PointType.TouchPoint,FlankMode.ConvexFlank,tno+1);

				if(isDebug)
				{
					// Each debug line holds X, Y, Z, I, J, K with four decimals followed by the
					// flank tag, the convex point first.
					debugFileStream.WriteLine("{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},CV",convexPointsInUse[0,0].X,
						  convexPointsInUse[0,0].Y,convexPointsInUse[0,0].Z,convexPointsInUse[0,0].I,convexPointsInUse[0,0].J,convexPointsInUse[0,0].K);
					debugFileStream.WriteLine("{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},CC",concavePointsInUse[0,0].X,
						concavePointsInUse[0,0].Y,concavePointsInUse[0,0].Z,concavePointsInUse[0,0].I,concavePointsInUse[0,0].J,concavePointsInUse[0,0].K);
				}			

				//  Since the whole flank is tranformed, the nominal points I, Ik, Ixj direction
				//  are all shifted.  Since the concave and convex points are on the same flank, they consequently
				//  have same transformation.  This is used to create the moving points on the master flank.
				//  For left concave master flank Points,the moving points is calculated with a positive x-axis move and a
				//  negative y-axis move


				// Maintain a common "safe points for concave and convex flank for each tooth  
				nominalPitchPointsMatrix.ConcavePoints	=	concavePointsInUse;
				// The single safe point of this tooth is shared by both flanks.
				nominalPitchPointsMatrix.ConvexPoints	=	convexPointsInUse;
				nominalPitchPointsMatrix.SafeMovePoints.Add((DrarenoBevelPoint)moveCCPoints[tno]);		

				// Maintain a set of move points for the flank to be use for initial moves

				movementPoints	=	CalculatedToothMovePoints(masterMatrix,nonmoveCCLowRow,0,
					nonmoveCVHighRow,0,bp.ToothNum, tno+1, concaveAngle, 
					convexAngle, clearanceDist, bp, prbDia);

				// Start and end move points reference the same object, so approach and retreat on
				// each flank pass through one point; movementPoints holds the concave approach at
				// 0 and the convex one at 1.
				nominalPitchPointsMatrix.StartCCMovePoints[0]		=	movementPoints[0];
				nominalPitchPointsMatrix.EndCCMovePoints[0]		=	nominalPitchPointsMatrix.StartCCMovePoints[0];
				nominalPitchPointsMatrix.StartCVMovePoints[0]		=	movementPoints[1];
				nominalPitchPointsMatrix.EndCVMovePoints[0]		=	nominalPitchPointsMatrix.StartCVMovePoints[0];
				// Matrices are appended in tooth order, which GetPitchNominalPointList relies on
				// when it reads entry i as tooth i+1.
				pp.NominalData.Add(nominalPitchPointsMatrix);
			}
			if(isDebug)
				debugFileStream.Close();
			return(true);
		}
		

		/// <summary>
		/// Builds the two approach points of one tooth: the master grid point of each flank is
		/// pushed out along its normal by prbDia in X and Y, rotated onto the tooth, then moved
		/// away from the flank along the face cone direction. Returns the concave point at 0 and
		/// the convex point at 1; an early return leaves the missing entries null.
		/// </summary>
		private DrarenoBevelPoint[] CalculatedToothMovePoints(PointsMatrix ptsMatrix, int intRefRowCC, int intRefColumnCC, 
			int intRefRowCV, int intRefColumnCV, int intTeethNum, int intToothNo, double concaveAngle, double convexAngle,
			double clearanceDist, BasicParam bb, double prbDia)
		{
			double PI = System.Math.PI;
			double Radtol = 0.0000001;
			double Angle;
			double X, Y, Z, I, J, K;
			double U, V, W;

			DrarenoBevelPoint[] points = new DrarenoBevelPoint[2];
			DrarenoBevelPoint[] TempPoints = new DrarenoBevelPoint[2];
			// Adds the tooth's index angle to both flank angles; with 20 teeth, tooth 3 adds -36
			// degrees.
			concaveAngle += -360.0 / intTeethNum * (intToothNo - 1);
			convexAngle += -360.0 / intTeethNum * (intToothNo - 1);


			// Tranform CC Points
			Angle = concaveAngle;
			Angle = Angle * PI / 180.0;
			// Only X and Y are offset along the normal, by the full prbDia; Z keeps the grid
			// value.
			X = ptsMatrix.ConcavePoints[intRefRowCC, intRefColumnCC].X + prbDia * ptsMatrix.ConcavePoints[intRefRowCC, intRefColumnCC].I;
			Y = ptsMatrix.ConcavePoints[intRefRowCC, intRefColumnCC].Y + prbDia * ptsMatrix.ConcavePoints[intRefRowCC, intRefColumnCC].J;
			// Standard rotation of (X, Y) about the Z axis by Angle radians; Z is unchanged by
			// this rotation.
			U = X * System.Math.Cos(Angle) - Y * System.Math.Sin(Angle);
			V = X * System.Math.Sin(Angle) + Y * System.Math.Cos(Angle);
			W = ptsMatrix.ConcavePoints[intRefRowCC, intRefColumnCC].Z;
			// The normal is rotated by the same angle so it stays perpendicular to the rotated
			// flank.
			X = ptsMatrix.ConcavePoints[intRefRowCC, intRefColumnCC].I;
			Y = ptsMatrix.ConcavePoints[intRefRowCC, intRefColumnCC].J;
			I = X * System.Math.Cos(Angle) - Y * System.Math.Sin(Angle);
			J = X * System.Math.Sin(Angle) + Y * System.Math.Cos(Angle);
			K = ptsMatrix.ConcavePoints[intRefRowCC, intRefColumnCC].K;
			TempPoints[0] = new DrarenoBevelPoint(U, V, W, I, J, K, intRefRowCC, intRefColumnCC, PointType.TouchPoint, FlankMode.ConcaveFlank, intToothNo);

			// Calculate Init Move Points
			double halfAngle = bb.ConeFace.halfAngle * PI / 180.0;
			// Calculate Init Move Points of CC
			X = TempPoints[0].X;
			Y = TempPoints[0].Y;
			// The polar angle below divides Y by X, so a point within Radtol of the Y axis ends
			// the method with both entries still null.
			if (System.Math.Abs(X) < Radtol)
			{
				return (points);
			}
			// Calculate Radial Angle
			double angle = System.Math.Atan(System.Math.Abs(Y / X));
			angle = angle * 180.0 / PI;
			if (Y > 0.0 && X < 0.0)
				angle = 180.0 - angle;
			if (Y < 0.0 && X < 0.0)
				angle = 180.0 + angle;
			if (Y < 0.0 && X > 0.0)
				angle = 360.0 - angle;
			angle = angle * PI / 180.0;
			// Radius that a cone with the face half angle and its apex at zCoordOfApex has at the
			// point's Z; for half angle 60, apex Z 40 and point Z 0 this is 40 times tan 60, about
			// 69.28.
			double dt2 = (bb.ConeFace.zCoordOfApex - TempPoints[0].Z) * System.Math.Tan(halfAngle);
			// Current distance of the rotated point from the Z axis.
			double rad = System.Math.Sqrt(X * X + Y * Y);


			// The move distance is clearanceDist plus the probe radius plus the radial gap to the
			// face cone times cos of the half angle, applied radially by its cos and axially by
			// its sin; with rad 50, dt2 69.28, half angle 60, clearance 2 and prbDia 2 the
			// distance is 12.64, giving radius 56.32 and a Z rise of about 10.95.
			X = (rad + (clearanceDist + prbDia / 2.0 + (dt2 - rad)
				* System.Math.Cos(halfAngle)) * System.Math.Cos(halfAngle)) * System.Math.Cos(angle);
			Y = (rad + (clearanceDist + prbDia / 2.0 + (dt2 - rad)
				* System.Math.Cos(halfAngle)) * System.Math.Cos(halfAngle)) * System.Math.Sin(angle);
			Z = TempPoints[0].Z + (clearanceDist + prbDia / 2.0 + (dt2 - rad)
				* System.Math.Cos(halfAngle)) * System.Math.Sin(halfAngle);
			// Move points carry no direction and column 0, and are typed as MovePoint so they are
			// not taken as touch points.
			points[0] = new DrarenoBevelPoint(X, Y, Z, 0.0, 0.0, 0.0, intRefRowCC, 0, PointType.MovePoint, FlankMode.ConcaveFlank, intToothNo);

			// Tranform CV Points
			Angle = convexAngle;
			// The convex approach point repeats the concave steps with convexAngle and the convex
			// grid point.
			Angle = Angle * PI / 180.0;
			X = ptsMatrix.ConvexPoints[intRefRowCV, intRefColumnCV].X + prbDia * ptsMatrix.ConvexPoints[intRefRowCV, intRefColumnCV].I;
			Y = ptsMatrix.ConvexPoints[intRefRowCV, intRefColumnCV].Y + prbDia * ptsMatrix.ConvexPoints[intRefRowCV, intRefColumnCV].J;
			U = X * System.Math.Cos(Angle) - Y * System.Math.Sin(Angle);
			V = X * System.Math.Sin(Angle) + Y * System.Math.Cos(Angle);
			W = ptsMatrix.ConvexPoints[intRefRowCV, intRefColumnCV].Z;
			X = ptsMatrix.ConvexPoints[intRefRowCV, intRefColumnCV].I;
			Y = ptsMatrix.ConvexPoints[intRefRowCV, intRefColumnCV].J;
			I = X * System.Math.Cos(Angle) - Y * System.Math.Sin(Angle);
			J = X * System.Math.Sin(Angle) + Y * System.Math.Cos(Angle);
			K = ptsMatrix.ConvexPoints[intRefRowCV, intRefColumnCV].K;
			TempPoints[1] = new DrarenoBevelPoint(U, V, W, I, J, K, intRefRowCV, intRefColumnCV, PointType.TouchPoint, FlankMode.ConvexFlank, intToothNo);

			// Calculate Init Move Points
			halfAngle = bb.ConeFace.halfAngle * PI / 180.0;

			X = TempPoints[1].X;
			Y = TempPoints[1].Y;
			// Leaving here returns the concave move point with a null convex entry.
			if (System.Math.Abs(X) < Radtol)
			{
				return (points);
			}
			// Calculate Radial Angle
			angle = System.Math.Atan(System.Math.Abs(Y / X));
			angle = angle * 180.0 / PI;
			if (Y > 0.0 && X < 0.0)
				angle = 180.0 - angle;
			if (Y < 0.0 && X < 0.0)
				angle = 180.0 + angle;
			if (Y < 0.0 && X > 0.0)
				angle = 360.0 - angle;
			angle = angle * PI / 180.0;
			dt2 = (bb.ConeFace.zCoordOfApex - TempPoints[1].Z) * System.Math.Tan(halfAngle);
			rad = System.Math.Sqrt(X * X + Y * Y);
			X = (rad + (clearanceDist + prbDia / 2.0 + (dt2 - rad)
				* System.Math.Cos(halfAngle)) * System.Math.Cos(halfAngle)) * System.Math.Cos(angle);
			Y = (rad + (clearanceDist + prbDia / 2.0 + (dt2 - rad)
				* System.Math.Cos(halfAngle)) * System.Math.Cos(halfAngle)) * System.Math.Sin(angle);
			Z = TempPoints[1].Z + (clearanceDist + prbDia / 2.0 + (dt2 - rad)
				* System.Math.Cos(halfAngle)) * System.Math.Sin(halfAngle);
			points[1] = new DrarenoBevelPoint(X, Y, Z, 0.0, 0.0, 0.0, intRefRowCV, 0, PointType.MovePoint, FlankMode.ConvexFlank, intToothNo);
			return (points);
		}

		/// <summary>
		/// Produces one safe point per tooth from intStartTooth up to but not including
		/// intEndTooth: the last grid column of the chosen flank's reference row is offset by
		/// prbDia along its normal in X and Y, rotated onto the tooth, and lifted in Z by
		/// clearanceDist times sin of the face half angle. The list is returned empty if any
		/// rotated point lies on the Y axis.
		/// </summary>
		private ArrayList CalculatedSafeMovePoints(bool ccMove, BevelGear bvGear, int intTeethNum, 
			int intStartTooth, int intEndTooth, double clearanceDist, int intRefRowCC, 
			int intRefRowCV, double concaveAngle, double convexAngle, bool debugFlag, double prbDia)
		{
			double PI		=	System.Math.PI;
			double Radtol	=	0.0000001;
			BasicParam bp	=	bvGear.BasicParams;
			MasterFlank	masterFlk	=	bvGear.MasterFlk;

			// initialise the return array, points
			ArrayList points = new ArrayList(); 

			{
				double Angle;
				DrarenoBevelPoint[,] concaveInUse;
				DrarenoBevelPoint[,] convexInUse;

				PointsMatrix	masterMatrix	=	masterFlk.NominalPointsMatrix;
				concaveInUse	=	masterFlk.NominalPointsMatrix.ConcavePoints;			
				convexInUse		=	masterFlk.NominalPointsMatrix.ConvexPoints;	

				points.Clear();

				// Face cone half angle in radians, used only for the Z lift.
				double tempAngle = bp.ConeFace.halfAngle * PI / 180.0;

				DrarenoBevelPoint	refPoint = new DrarenoBevelPoint();
				if (ccMove)
				{
					// The reference point is the last column of the reference row on the selected
					// flank.
					refPoint = concaveInUse[intRefRowCC, masterMatrix.CC_Columns - 1];
				}
				else
				{
					refPoint = convexInUse[intRefRowCV, masterMatrix.CV_Columns - 1];
				}
				// tno is 0-based here, so the tooth angle uses tno directly where the other
				// methods use the tooth number minus 1.
				for (int tno = intStartTooth;tno< intEndTooth;tno++)
				{
					Angle			=	0;
					if (ccMove)
					{
						// Example: with 20 teeth, tno 2 and concaveAngle -3 the rotation is -39
						// degrees.
						Angle = -360.0 / intTeethNum * tno + concaveAngle;
					}
					else
					{
						Angle = -360.0 / intTeethNum * tno + convexAngle;
					}
					// One turn is added or removed when the magnitude reaches 360; for example
					// -372 becomes -12, which leaves the rotation itself unchanged.
					if (System.Math.Abs(Angle) >= 360.0)
					{
						if (Angle < 0.0)
							Angle += 360.0;
						else
							Angle -= 360.0;
					}
					Angle = Angle * PI / 180.0;
					
					double X0, Y0, U, V, temp;
					// Get the point on the same circle where safty check point is located
					X0 = refPoint.X + refPoint.I * prbDia;
					Y0 = refPoint.Y + refPoint.J * prbDia;
					U = X0 * System.Math.Cos(Angle) - Y0 * System.Math.Sin(Angle);
					V = X0 * System.Math.Sin(Angle) + Y0 * System.Math.Cos(Angle);

					// A point within Radtol of the Y axis discards the points already built and
					// returns an empty list.
					if (System.Math.Abs(U) < Radtol)
					{
						points.Clear();
						return points;
					}
					temp = System.Math.Atan(System.Math.Abs(V / U));
					temp = temp * 180.0 / PI;
					if (V > 0.0 && U < 0.0)
						temp = 180.0 - temp;
					if (V < 0.0 && U < 0.0)
						temp = 180.0 + temp;
					if (V < 0.0 && U > 0.0)
						temp = 360.0 - temp;
					double zDistFromApex = bp.ConeFace.zCoordOfApex;
					double zDepth = System.Math.Abs(refPoint.Z);
					double tanHalfAngle = System.Math.Tan(bp.ConeFace.halfAngle * PI / 180.0);

					// calculate where the move should stop
					DrarenoBevelPoint	pt = new DrarenoBevelPoint();
					temp = temp * PI / 180.0;
					pt.X	=	U;
					pt.Y	=	V;
					// X and Y stay on the rotated circle; only Z moves away from the reference
					// point.
					pt.Z	=	refPoint.Z + clearanceDist * Math.Sin(tempAngle);
					pt.I	=	0;
					pt.J	=	0;
					pt.K	=	0;
					// Stored as a MovePoint for both flanks with the 1-based tooth number.
					points.Add(new DrarenoBevelPoint(pt.X, pt.Y, pt.Z, pt.I, pt.J, pt.K, 0, 0, PointType.MovePoint, FlankMode.BothFlanks, tno + 1));
				}
			}
			return points;
		}
		


		/// <summary>
		/// Rotates the caller's concave and convex reference points, position and normal, about the
		/// Z axis by each flank angle plus the tooth's index angle. Returns the concave point at 0
		/// and the convex point at 1, each tagged with the given grid row and column.
		/// </summary>
		private DrarenoBevelPoint[] DefineToothPitchPoint(PointsMatrix ptsMatrix,
			DrarenoBevelPoint refCVPoint, DrarenoBevelPoint refCCPoint,
			PitchPointDefMode Mode, int intRefRowCC, int intRefColumnCC, int intRefRowCV, int intRefColumnCV,
			double Radius,double ZCoord, int intTeethNum, int intToothNo,
			double concaveAngle, double convexAngle)
		{
			double			PI			=	System.Math.PI;
			double			X,Y,Z,I,J,K,U,V,W,temp;

			DrarenoBevelPoint[]	points	=	new DrarenoBevelPoint[2];

			// Tooth 1 adds nothing; every later tooth adds one more -360/ToothNum step.
			concaveAngle += -360.0 / intTeethNum * (intToothNo - 1);
			convexAngle  += -360.0 / intTeethNum * (intToothNo-1);

			// Tranform CC Points
			double Angle = concaveAngle;
			Angle = Angle * PI / 180.0;
			X = refCCPoint.X;
			Y =	refCCPoint.Y;
			Z = refCCPoint.Z;
			I = refCCPoint.I;
			J = refCCPoint.J;
			K = refCCPoint.K;

			U = X * System.Math.Cos(Angle) - Y * System.Math.Sin(Angle);
			V = X * System.Math.Sin(Angle) + Y * System.Math.Cos(Angle);
			W = Z;

			
			temp = I * System.Math.Cos(Angle) - J * System.Math.Sin(Angle);
			J = I * System.Math.Sin(Angle) + J * System.Math.Cos(Angle);
			I = temp;

			points[0] = new DrarenoBevelPoint(U,V,W,I,J,K,intRefRowCC, intRefColumnCC, PointType.TouchPoint, FlankMode.ConcaveFlank, intToothNo);

			// Tranform CV Points
			Angle = convexAngle;
			Angle = Angle * PI / 180.0;
			X = refCVPoint.X;
			Y =	refCVPoint.Y;
			Z = refCVPoint.Z;
			I = refCVPoint.I;
			J = refCVPoint.J;
			K = refCVPoint.K;

			U = X * System.Math.Cos(Angle) - Y * System.Math.Sin(Angle);
			V = X * System.Math.Sin(Angle) + Y * System.Math.Cos(Angle);
			W = Z;
			
			temp = I * System.Math.Cos(Angle) - J * System.Math.Sin(Angle);
			J = I * System.Math.Sin(Angle) + J * System.Math.Cos(Angle);
			I = temp;

			points[1] = new DrarenoBevelPoint(U,V,W,I,J,K,intRefRowCV, intRefColumnCV, PointType.TouchPoint, FlankMode.ConvexFlank, intToothNo);
			return(points);
		}

		/// <summary>
		/// Loads 20 gear parameters from BasicP.txt in the working directory into the
		/// basicParameters field. Returns false if fewer than 20 values are read, leaving the field
		/// unchanged.
		/// </summary>
		private bool BasicParameters()
		{
			string	file								=	"BasicP";
			string	extention							=	".txt";

			file											+=	extention;

			// Opening the file throws if it does not exist, so the method cannot return false for
			// a missing file.
			StreamReader	inFileStream				=	File.OpenText(file);

			bool	isReading							=	true;
			double[] basicParaArr						=	new double[50];
			int												itemNo = 0;

			while(isReading)
			{
				// Each line is expected as a label and a value separated by a comma; only the
				// second field is kept.
				string	line							=	inFileStream.ReadLine();
				if (line != null)
				{
				// remove \t\r\n
					line									=	line.Trim();
					
					// get each item used by the gear file
					string[]	items					=	line.Split(new char[] {','});
					int count							=	items.Length;
					// A line without a comma ends reading, so later lines are ignored even if the
					// file continues.
					if (count >= 2)
					{
						// save item values in points array
						basicParaArr[itemNo++] = System.Convert.ToDouble(items[1]);
					}
					else
					{
						isReading						=	false;
					}
				}
				else 
				{
					isReading							=	false;
				}
			}
			inFileStream.Close();

			// Values are taken by position: 0 to 5 are the face, pitch and root cone half angle
			// and apex Z, and 13 is the tooth count.
			if (itemNo >= 20)
			{
				basicParameters.ConeFace.halfAngle		=	basicParaArr[0];
				basicParameters.ConeFace.zCoordOfApex	=	basicParaArr[1];
				basicParameters.ConePitch.halfAngle		=	basicParaArr[2];
				basicParameters.ConePitch.zCoordOfApex	=	basicParaArr[3];
				basicParameters.ConeRoot.halfAngle		=	basicParaArr[4];
				basicParameters.ConeRoot.zCoordOfApex	=	basicParaArr[5];
				// 0 gives the internal orientation and any other value the external one.
				if((int)basicParaArr[6] == 0)
					basicParameters.Orientation				=	GearOrientation.Internal;
				else
					basicParameters.Orientation				=	GearOrientation.External;
				basicParameters.CorrectionValue				=	basicParaArr[7];
				basicParameters.DifferenceAngle				=	basicParaArr[8];
				basicParameters.MeanSpiralAngle				=	basicParaArr[9];
				basicParameters.MountingDist				=	basicParaArr[10];
				basicParameters.NormModule					=	basicParaArr[11];
				basicParameters.OuterPitchConeDist			=	basicParaArr[12];
				// The cast truncates, so a tooth count of 24.9 in the file becomes 24.
				basicParameters.ToothNum					=	(int)basicParaArr[13];
				basicParameters.ToothThickness.ChordalThick	=	basicParaArr[14];
				basicParameters.ToothThickness.CircularThick=	basicParaArr[15];
				basicParameters.ToothThickness.DistToApex	=	basicParaArr[16];
				basicParameters.ToothThickness.RadCircularThick	=	basicParaArr[17];
				basicParameters.ToothThickness.ZCoordCircularThick	=	basicParaArr[18];
				basicParameters.ToothWidth					=	basicParaArr[19];
			}
			else
				return(false);
	
			return(true);
		}

		/// <summary>
		/// Collects the measured concave and convex pitch points of all teeth.
		/// </summary>
		/// <param name="gearObject" type="RalraNor.Gear.SpiralBevelGear.Lib.BevelGear">
		///    <para>
		///         The BevelGear object.
		///    </para>
		/// </param>
		/// <returns>
		///    <para>type="double[,]"</para>
		///    <para>The point list, or null if measured points are missing.</para>
		/// </returns>
		private double[,]	GetPitchActualPointList(BevelGear gearObject, Pitch pitch)
		{
			// Flattens the measured pitch points into 2 rows per tooth with columns X, Y, Z, I, J,
			// K; returns null when there is no measured data or any tooth lacks a concave or
			// convex point.
			double[,]				datalist	=	new double[2*gearObject.BasicParams.ToothNum,6];
			bool					convexLFlag	=	gearObject.BasicParams.IsConvexOnRightSide;
			int						toothNum	=	gearObject.BasicParams.ToothNum;
			int						pointNo		=	0;

			// MeasuredData is read by index up to ToothNum, so when it is not empty it must hold
			// at least one matrix per tooth.
			if (pitch.MeasuredData.Count == 0)
				return(null);
			
			for (int i = 0;i<toothNum;i++)
			{
				// Only the single grid cell [0,0] of each tooth is used.
				DrarenoBevelPoint	ccPoint		=	((PointsMatrix)pitch.MeasuredData[i]).ConcavePoints[0,0];
				DrarenoBevelPoint	cvPoint		=	((PointsMatrix)pitch.MeasuredData[i]).ConvexPoints[0,0];

				if (ccPoint == null || cvPoint == null)
					return(null);

				// Each tooth fills two rows, 2i and 2i+1, the left flank first: which flank that
				// is depends on which side the convex flank is on.
				if (!convexLFlag)
				{
					// With the convex flank not on the right, the convex point fills the first row
					// of the tooth.
					datalist[pointNo,0]	=	cvPoint.X;
					datalist[pointNo,1]	=	cvPoint.Y;
					datalist[pointNo,2]	=	cvPoint.Z;
					datalist[pointNo,3]	=	cvPoint.I;
					datalist[pointNo,4]	=	cvPoint.J;
					datalist[pointNo,5]	=	cvPoint.K;
					pointNo++;

					datalist[pointNo,0]	=	ccPoint.X;
					datalist[pointNo,1]	=	ccPoint.Y;
					datalist[pointNo,2]	=	ccPoint.Z;
					datalist[pointNo,3]	=	ccPoint.I;
					datalist[pointNo,4]	=	ccPoint.J;
					datalist[pointNo,5]	=	ccPoint.K;
					pointNo++;
				}
				else
				{
					datalist[pointNo,0]	=	ccPoint.X;
					datalist[pointNo,1]	=	ccPoint.Y;
					datalist[pointNo,2]	=	ccPoint.Z;
					datalist[pointNo,3]	=	ccPoint.I;
					datalist[pointNo,4]	=	ccPoint.J;
					datalist[pointNo,5]	=	ccPoint.K;
					pointNo++;

					datalist[pointNo,0]	=	cvPoint.X;
					datalist[pointNo,1]	=	cvPoint.Y;
					datalist[pointNo,2]	=	cvPoint.Z;
					datalist[pointNo,3]	=	cvPoint.I;
					datalist[pointNo,4]	=	cvPoint.J;
					datalist[pointNo,5]	=	cvPoint.K;
					pointNo++;
				}
			}

			return(datalist);
		}

		/// <summary>
		/// Collects the nominal concave and convex pitch points of all teeth.
		/// </summary>
		/// <param name="gearObject" type="RalraNor.Gear.SpiralBevelGear.Lib.BevelGear">
		///    <para>
		///         The BevelGear object.
		///    </para>
		/// </param>
		/// <returns>
		///    <para>type="double[,]"</para>
		///    <para>The point list.</para>
		/// </returns>
		private double[,]	GetPitchNominalPointList(BevelGear gearObject, Pitch pitch)
		{
			// Same layout as the measured list, built from NominalData; it has no null checks and
			// expects the matrices created by MeasuredPoints.
			double[,]				datalist	=	new double[2*gearObject.BasicParams.ToothNum,6];
			bool					convexLFlag	=	gearObject.BasicParams.IsConvexOnRightSide;
			int						toothNum	=	gearObject.BasicParams.ToothNum;
			int						pointNo		=	0;
			
			for (int i = 0;i<toothNum;i++)
			{
				// NominalData entry i is tooth i+1 because MeasuredPoints appends in tooth order.
				DrarenoBevelPoint	ccPoint		=	((PointsMatrix)pitch.NominalData[i]).ConcavePoints[0,0];
				DrarenoBevelPoint	cvPoint		=	((PointsMatrix)pitch.NominalData[i]).ConvexPoints[0,0];

				if (!convexLFlag)
				{
					datalist[pointNo,0]	=	cvPoint.X;
					datalist[pointNo,1]	=	cvPoint.Y;
					datalist[pointNo,2]	=	cvPoint.Z;
					datalist[pointNo,3]	=	cvPoint.I;
					datalist[pointNo,4]	=	cvPoint.J;
					datalist[pointNo,5]	=	cvPoint.K;
					pointNo++;

					datalist[pointNo,0]	=	ccPoint.X;
					datalist[pointNo,1]	=	ccPoint.Y;
					datalist[pointNo,2]	=	ccPoint.Z;
					datalist[pointNo,3]	=	ccPoint.I;
					datalist[pointNo,4]	=	ccPoint.J;
					datalist[pointNo,5]	=	ccPoint.K;
					pointNo++;
				}
				else
				{
					datalist[pointNo,0]	=	ccPoint.X;
					datalist[pointNo,1]	=	ccPoint.Y;
					datalist[pointNo,2]	=	ccPoint.Z;
					datalist[pointNo,3]	=	ccPoint.I;
					datalist[pointNo,4]	=	ccPoint.J;
					datalist[pointNo,5]	=	ccPoint.K;
					pointNo++;

					datalist[pointNo,0]	=	cvPoint.X;
					datalist[pointNo,1]	=	cvPoint.Y;
					datalist[pointNo,2]	=	cvPoint.Z;
					datalist[pointNo,3]	=	cvPoint.I;
					datalist[pointNo,4]	=	cvPoint.J;
					datalist[pointNo,5]	=	cvPoint.K;
					pointNo++;
				}
			}

			return(datalist);
		}

		/// <summary>
		/// Determines the concave side of the gear, which picks the tolerances of the left and right
		/// flanks.
		/// </summary>
		/// <param name="gearObject" type="RalraNor.Gear.SpiralBevelGear.Lib.BevelGear">
		///    <para>
		///         The BevelGear object.
		///    </para>
		/// </param>
		/// <returns>
		///    <para>type="bool"</para>
		///    <para>True if the concave flank is on the right side.</para>
		/// </returns>
		private bool IsConcaveOnRightSide(BevelGear gearObject)
		{
			// The inverse of IsConvexOnRightSide.
			return(!gearObject.BasicParams.IsConvexOnRightSide);
		}

		/// <summary>
		/// Builds both point lists, evaluates them and copies every result and tolerance into
		/// pitch.DeviationData. Returns false when measured points are missing, in which case
		/// nothing in DeviationData is changed.
		/// </summary>
		public bool CalculateDeviations(BevelGear gearObject, double prbDia, ref Pitch pitch)
		{
			// Pitch cone half angle in degrees, used to set the runout direction.
			double				halfAngle				=	gearObject.BasicParams.ConePitch.halfAngle;
			int					toothNum				=	gearObject.BasicParams.ToothNum;
			double[,]			pitchDevData			=	new double[toothNum,6];
			double[,,]			pitchDevEvaluated		=	new double[2,4,4];
			double[]			actualThick				=	new double[toothNum];
			double[]			runoutEvaluated			=	new double[4];
			double[]			runoutDevData			=	new double[toothNum];
			double[]			actualThickEvaluated	=	new double[9];
			// Both lists already order each tooth's rows left flank first.
			double[,]			actualPitchPoints		=	GetPitchActualPointList(gearObject, pitch);
			double[,]			nominalPitchPoints		=	GetPitchNominalPointList(gearObject, pitch);
			// +1: the point lists already put the left flank of each tooth first, so
			// EvaluatePitchData takes the rows in that order.
			double				loFlag					=   1.0;

			if (actualPitchPoints == null || nominalPitchPoints == null)
				return(false);

			// The evaluated array is indexed [flank, kind, value]: flank 0 left and 1 right, kind
			// 0 total index, 1 pitch, 2 adjacent pitch, 3 spacing range, value 0 the deviation, 1
			// its quality number, 2 the nominal quality.
			if (EvaluatePitchData(gearObject, pitch, ref pitchDevData, ref pitchDevEvaluated, 
				ref actualThick, ref actualThickEvaluated, ref runoutDevData, ref runoutEvaluated,
				toothNum,halfAngle, prbDia, nominalPitchPoints, actualPitchPoints,loFlag))
			{

				//All non-graphical values
				
				//left concave
				pitch.DeviationData.FpLeft					=	pitchDevEvaluated[0,0,0];
				// Second index 1 is the largest single pitch deviation, 2 the largest adjacent
				// pitch change, 3 the range of pitch deviations.
				pitch.DeviationData.fpLeft					=	pitchDevEvaluated[0,1,0];
				pitch.DeviationData.fuLeft					=	pitchDevEvaluated[0,2,0];
				pitch.DeviationData.RpLeft					=	pitchDevEvaluated[0,3,0];
				pitch.DeviationData.FpLeftQact				=	pitchDevEvaluated[0,0,1];
				pitch.DeviationData.fpLeftQact				=	pitchDevEvaluated[0,1,1];
				pitch.DeviationData.fuLeftQact				=	pitchDevEvaluated[0,2,1];
				pitch.DeviationData.RpLeftQact				=	pitchDevEvaluated[0,3,1];
				pitch.DeviationData.FpLeftQnom				=	pitchDevEvaluated[0,0,2];
				pitch.DeviationData.fpLeftQnom				=	pitchDevEvaluated[0,1,2];
				pitch.DeviationData.fuLeftQnom				=	pitchDevEvaluated[0,2,2];
				pitch.DeviationData.RpLeftQnom				=	pitchDevEvaluated[0,3,2];

				// Tolerances follow the flank actually on each side: with the concave flank on the
				// right, the left side takes the convex tolerances and the right side the concave
				// ones.
				if (IsConcaveOnRightSide(gearObject))
				{
					pitch.DeviationData.FpLeftTol				=	pitch.EvaParams.tolPitch.totalIndexVariationCV;
					pitch.DeviationData.fpLeftTol				=	pitch.EvaParams.tolPitch.pitchVariationCV;
					pitch.DeviationData.fuLeftTol				=	pitch.EvaParams.tolPitch.adjacentPitchVariationCV;
					pitch.DeviationData.RpLeftTol				=	pitch.EvaParams.tolPitch.spacingVariationCV;

					pitch.DeviationData.FpRightTol				=	pitch.EvaParams.tolPitch.totalIndexVariationCC;
					pitch.DeviationData.fpRightTol				=	pitch.EvaParams.tolPitch.pitchVariationCC;
					pitch.DeviationData.fuRightTol				=	pitch.EvaParams.tolPitch.adjacentPitchVariationCC; 
					pitch.DeviationData.RpRightTol				=	pitch.EvaParams.tolPitch.spacingVariationCC;
				}
				else 
				{
					pitch.DeviationData.FpLeftTol				=	pitch.EvaParams.tolPitch.totalIndexVariationCC;
					pitch.DeviationData.fpLeftTol				=	pitch.EvaParams.tolPitch.pitchVariationCC;
					pitch.DeviationData.fuLeftTol				=	pitch.EvaParams.tolPitch.adjacentPitchVariationCC;
					pitch.DeviationData.RpLeftTol				=	pitch.EvaParams.tolPitch.spacingVariationCC;

					pitch.DeviationData.FpRightTol				=	pitch.EvaParams.tolPitch.totalIndexVariationCV;
					pitch.DeviationData.fpRightTol				=	pitch.EvaParams.tolPitch.pitchVariationCV;
					pitch.DeviationData.fuRightTol				=	pitch.EvaParams.tolPitch.adjacentPitchVariationCV; 
					pitch.DeviationData.RpRightTol				=	pitch.EvaParams.tolPitch.spacingVariationCV;
				}

				// The runout tolerance is the same whichever side the flanks are on.
				pitch.DeviationData.FrTol						=	pitch.EvaParams.tolRunout.totalRunoutErr;

				// right convex
				//right convex right flank
				pitch.DeviationData.FpRight					=	pitchDevEvaluated[1,0,0];
				pitch.DeviationData.fpRight					=	pitchDevEvaluated[1,1,0];
				pitch.DeviationData.fuRight					=	pitchDevEvaluated[1,2,0];
				pitch.DeviationData.RpRight					=	pitchDevEvaluated[1,3,0];
				pitch.DeviationData.FpRightQact				=	pitchDevEvaluated[1,0,1];
				pitch.DeviationData.fpRightQact				=	pitchDevEvaluated[1,1,1];
				pitch.DeviationData.fuRightQact				=	pitchDevEvaluated[1,2,1];
				pitch.DeviationData.RpRightQact				=	pitchDevEvaluated[1,3,1];
				pitch.DeviationData.FpRightQnom				=	pitchDevEvaluated[1,0,2];
				pitch.DeviationData.fpRightQnom				=	pitchDevEvaluated[1,1,2];
				pitch.DeviationData.fuRightQnom				=	pitchDevEvaluated[1,2,2];
				pitch.DeviationData.RpRightQnom				=	pitchDevEvaluated[1,3,2];

				//the runout
				pitch.DeviationData.Fr						=	runoutEvaluated[0];
				pitch.DeviationData.FrQact					=	runoutEvaluated[1];
				pitch.DeviationData.FrQnom					=	runoutEvaluated[2];

				// Three per-tooth lists: index, pitch and adjacent pitch deviations, each entry
				// pairing the left and right flank value of one tooth with its 0-based index.
				ArrayList	arrlPitchDevs		=	new ArrayList();
				ArrayList	arrlpitchDevs		=	new ArrayList();
				ArrayList	arrlPitchDevsu		=	new ArrayList();

				// variation of runout
				pitch.DeviationData.devFr					=	new double[toothNum];
				pitch.DeviationData.actThick				=	new double[toothNum];
				for (int i = 0;i<toothNum;i++)
				{
					arrlPitchDevs.Add(new PitchDevData(pitchDevData[i,0],pitchDevData[i,3],i));
					arrlpitchDevs.Add(new PitchDevData(pitchDevData[i,1],pitchDevData[i,4],i));
					arrlPitchDevsu.Add(new PitchDevData(pitchDevData[i,2],pitchDevData[i,5],i));
					pitch.DeviationData.devFr[i]			=	runoutDevData[i];
					pitch.DeviationData.actThick[i]			=	actualThick[i];
				}

				pitch.DeviationData.devFpi					=	arrlPitchDevs;
				pitch.DeviationData.devfpi					=	arrlpitchDevs;
				pitch.DeviationData.devfui					=	arrlPitchDevsu;
				
				// variation of the runout evalueated,other properties are already assigned
				pitch.DeviationData.Fr							=	runoutEvaluated[0];
				
				// The tooth numbers of the thickest and thinnest tooth are 1-based.
				pitch.DeviationData.ThickMax						=	actualThickEvaluated[0];
				pitch.DeviationData.devThickMax						=	actualThickEvaluated[1];
				pitch.DeviationData.indexThickMax					=	(int)actualThickEvaluated[2];
				pitch.DeviationData.ThickMin						=	actualThickEvaluated[3];
				pitch.DeviationData.devThickMin						=	actualThickEvaluated[4];
				pitch.DeviationData.indexThickMin					=	(int)actualThickEvaluated[5];
				pitch.DeviationData.ThickAve						=	actualThickEvaluated[6];
				pitch.DeviationData.devThickAve						=	actualThickEvaluated[7];
			}
			else
				return(false);
			return(true);
		}

		/// <summary>
		/// Splits the point rows into left and right flank per tooth, finds for each flank the
		/// angular offset of the measured point from the nominal flank on the measured point's
		/// radius, and turns it into an arc length at radius cy. From these it derives index, pitch
		/// and adjacent pitch deviations, tooth thickness and runout, and looks up quality numbers.
		/// Always returns true once it completes.
		/// </summary>
		private bool	EvaluatePitchData(BevelGear bvGear, Pitch pitch,
			ref double[,] pitchDev, ref double[,,] pitchDevPar,
			ref double[] thickAct, ref double[] thickActPar,
			ref double[] runoutDev, ref double[] runoutDevPar,
			int intToothNum, double pitchHalfAngle,
			double prbDia, double[,] nominalPitchPoints,
			double[,] actualPitchPoints,double lor)
		{
			// pitchDev[intToothNum,6] : index, pitch and adjacent pitch deviations,
			//						0-2: left flank, 3-5: right flank
			// pitchDevPar[2,4,4] : 2: flank, 4: total, pitch, adjacent, spacing, 
			//						4: actual, actual quality, nominal quality
			// thickAct[intToothNum] : actual thickness at measuring circle
			// thickActPar[9]: Max, maxDev, maxNo, min, minDev, minNo, Ave, AveDev, Nom
			// runoutDev[intToothNum]: deviations of runout
			// runoutDevPar[3] : 0: act, 1: actual quality, 2: nominal quality

			double				PI							=	System.Math.PI;
			// Degree and radian conversion factors.
			double				RAD							=	PI / 180;
			double				DEG							=	180 / PI;

			// One row more than there are teeth, so the loops that write row i+1 stay within the
			// arrays.
			int					inspNum						=	intToothNum / 1 + 1;
			double[,]			nomPR						=	new double[inspNum,3];
			double[,]			actPR						=	new double[inspNum,3];
			double[,]			nomPointLI					=	new double[inspNum,6];
			double[,]			nomPointRC					=	new double[inspNum,6];
			double[,]			actPointLI					=	new double[inspNum,6];
			double[,]			actPointRC					=	new double[inspNum,6];

			double[,]			nomPointLIT					=	new double[inspNum,6];
			double[,]			nomPointRCT					=	new double[inspNum,6];

			// "N" marks a gear in millimetres and "Y" any other unit; the flag is passed to the
			// quality lookup.
			string				metricSystem			=	"N";
			if (bvGear.BasicParams.Unit == BevelUnit.mm)
				metricSystem						=	"N";
			else
				metricSystem						=	"Y";

			// get evaluation classes
			int					QClass							=	bvGear.BasicParams.QualityNumber;
			int					StdtNum							=	0;
			
			// Standards other than the three listed leave StdtNum at 0 and follow the first
			// branch.
			switch (bvGear.BasicParams.EvalStandard)
			{

				case EvaluationStandards.AGMA_2009: // ISO
					StdtNum								=	0;
					break;

				case EvaluationStandards.AGMA_390_03A:
					StdtNum								=	1;
					break;

				case EvaluationStandards.DIN_3965:
					StdtNum								=	2;
					break;
			}

			// Pitch evaluation includes four parts: total, adjacent, spacing, runout
			// Tooth geometry information is different for different standard
			// should be converted to comform with the input values when
			// entering the quality parameters.

			// get some parameters
			double				cy					=	0.0;		// correct factor
			// dm is a reference diameter for the quality lookup and cy half of it, the radius that
			// turns angles into arc lengths.
			double				dm					=	0.0;
			double				mn					=	0.0;	//module
			double				ha0					=	bvGear.BasicParams.ConePitch.halfAngle;	// cone angle 
			double				mnCopy				=	0.0;
			double				metricFactor;

			// Stays 1.0 unless a standard and unit combination below replaces it.
			metricFactor					=	1.0;
			mn								=	bvGear.BasicParams.NormModule;
			double				b0	=	bvGear.BasicParams.ToothWidth;
			double				dm0	=	bvGear.BasicParams.OuterPitchConeDist;

			// insure same geometry used by different standard
			if (StdtNum == 2)
			{
				// AGMA(US)
				dm					=	2 * (dm0 - 0.5 * b0) * System.Math.Sin(ha0 * PI/180);
				// dm is twice the cone distance at mid face width times sin of the pitch cone half
				// angle; with 100, face width 30 and 30 degrees it is 85 and cy 42.5, and cy is
				// fixed before any unit conversion.
				cy					=	0.5 * dm;

				if (metricSystem == "Y") 
				{
					// For gears not in millimetres the lookup values are converted here, after cy
					// has been taken in the gear's own units.
					mn				=	25.4 / mn;
					dm				=	25.4 * dm;
				}
			} 
			if (StdtNum == 1)
			{
				// AGMA(Machine tool industry)
				dm					=	2 * (dm0 - 0.5 * b0) * System.Math.Sin(ha0 * PI/180);
				// For this standard mn keeps its input value, and only the copy is converted for
				// gears in millimetres.
				mnCopy				=	mn;
				cy					=	0.5 * dm;

				if (metricSystem == "N")
				{
					dm				=	dm / 25.4;
					mnCopy			=	25.4 / mn;
				}
			}
			if (StdtNum == 0)
			{
				// ISO
				int					mI			=	bvGear.MasterFlk.ConcaveRefPointColumn;
				// The concave reference point of the master flank sets the diameter for this
				// branch.
				int					mJ			=	bvGear.MasterFlk.ConcaveRefPointLine;

				// The master-flank reference column and line are 1-based, so 1 is subtracted to
				// index the point matrix, which is [line, column].
				double				mPx			=	bvGear.MasterFlk.NominalPointsMatrix.ConcavePoints[mJ-1,mI-1].X;
				double				mPy			=	bvGear.MasterFlk.NominalPointsMatrix.ConcavePoints[mJ-1,mI-1].Y;

				// Twice the point's distance from the Z axis; a point at X 30, Y 40 gives dm 100
				// and cy 50.
				dm					=	2 * System.Math.Sqrt(mPx*mPx+mPy*mPy);
				cy					=	0.5 * dm;

				if (metricSystem == "Y")
				{
					dm				=	25.4 * dm;
					mn				=	25.4 / mn;
				}
			}

			double				px1							=	nominalPitchPoints[0,0];
			double				py1							=	nominalPitchPoints[0,1];
			double				px2							=	nominalPitchPoints[0,3];
			double				py2							=	nominalPitchPoints[0,4];
			double				pr;		// pitch radium

			int					i;
			int					j;
			// transform nominal lines into column 0
			for (i = 0; i < intToothNum; i++) 
			{
				// With a positive lor the even row of each tooth is the left flank and the odd row
				// the right one; CalculateDeviations always passes 1.
				if (lor > 0)
				{
					for (j = 0; j < 6; j++)
					{
						nomPointLI[i,j]		=	nominalPitchPoints[2*i+0,j];
						nomPointRC[i,j]		=	nominalPitchPoints[2*i+1,j];
						actPointLI[i,j]		=	actualPitchPoints[2*i+0,j];
						actPointRC[i,j]		=	actualPitchPoints[2*i+1,j];
					}
				}
				else
				{
					for (j = 0; j < 6; j++)
					{
						nomPointLI[i,j]		=	nominalPitchPoints[2*i+1,j];
						nomPointRC[i,j]		=	nominalPitchPoints[2*i+0,j];
						actPointLI[i,j]		=	actualPitchPoints[2*i+1,j];
						actPointRC[i,j]		=	actualPitchPoints[2*i+0,j];
					}
				}

				// normalize normal directions
				double				tmp3		=	System.Math.Sqrt(System.Math.Pow(nomPointLI[i,3],2.0) + System.Math.Pow(nomPointLI[i,4],2.0)
					+ System.Math.Pow(nomPointLI[i,5],2.0));
				// Normals of length 0.1 or less are left as they are; for example (0, 3, 4)
				// becomes (0, 0.6, 0.8).
				if (tmp3 > 0.1)
				{
					nomPointLI[i,3]	=	nomPointLI[i,3] / tmp3;
					nomPointLI[i,4]	=	nomPointLI[i,4] / tmp3;
					nomPointLI[i,5]	=	nomPointLI[i,5] / tmp3;
				}
				tmp3				=	System.Math.Sqrt(System.Math.Pow(nomPointRC[i,3],2.0) + System.Math.Pow(nomPointRC[i,4],2.0)
					+ System.Math.Pow(nomPointRC[i,5],2.0));
				if (tmp3 > 0.1)
				{
					nomPointRC[i,3]	=	nomPointRC[i,3] / tmp3;
					nomPointRC[i,4]	=	nomPointRC[i,4] / tmp3;
					nomPointRC[i,5]	=	nomPointRC[i,5] / tmp3;
				}

			}

			// start angle
			double				tmp1		=	actPointLI[0,0] * actPointLI[1,1] -
				actPointLI[0,1] * actPointLI[1,0]; 

			// Sign of the Z component of the cross product of the first two teeth's measured left
			// points: +1 when tooth 2 lies counterclockwise from tooth 1, -1 when clockwise; with
			// a single tooth the second row is zeros and the sign is 0.
			tmp1					=	System.Math.Sign(tmp1);

			double[]	r_pa				=	new double[3];	// nominal point
			double[]	r_p					=	new double[3];			// nominal point moved by the probe radius
			double[]	r_per				=	new double[3];			// actual point
			double[]	r_nv				=	new double[3];			// direction of normal vector
			double		fac, pk, dist1, dist2;
			double		u, v, w, wv, dist;
			double		ptl;
			double		cosa, cosb, cosc, cosd;
			double		pticontr;

			// index deviations of the left flank
			for (i = 0; i < intToothNum; i++) 
			{
				for (j = 0; j < 3; j++)
				{
					r_per[j]		=	actPointLI[i,j];
					r_pa[j]			=	nomPointLI[i,j];
					r_nv[j]			=	nomPointLI[i,j+3];
					// The nominal point is moved outward by the probe radius along its normal to
					// meet the probe centre.
					r_p[j]			=	nomPointLI[i,j]+0.5*prbDia*nomPointLI[i,j+3];
				}

				// 1.solve the quadratic equation for R1:
				//   R1**2 + B*R1 + C = 0
				//   R1  := R1
				//   B   :=  2(X0*Dx+Y0*Dy-Rz*Dz)/( Dx**2+Dy**2)
				//   C   := [(X0*Dx+Y0*Dy-Rz*Dz)**2
				//   -(X0**2+Y0**2)*(Dx**2+Dy**2)]/( Dx**2+Dy**2)
				fac					=	r_p[0]*r_nv[0] +
					r_p[1]*r_nv[1] +
					r_p[2]*r_nv[2] - r_per[2]*r_nv[2];
				// Radius of the measured point about the Z axis; the nominal flank line is
				// intersected with this circle.
				pr					=	System.Math.Sqrt(r_per[0]*r_per[0] + r_per[1]*r_per[1]);
				pk					=	r_nv[0]*r_nv[0] +
					r_nv[1]*r_nv[1];

				// At the measured Z the plane through r_p with normal r_nv gives the line nx*x +
				// ny*y = fac; substituting y into x*x + y*y = pr*pr gives the quadratic whose
				// roots are dist1 plus or minus sqrt(dist1*dist1 - dist2).
				dist1				=	fac*r_nv[0]/pk;
				dist2				=	(fac*fac - pr*pr*r_nv[1]*r_nv[1]) / pk;

				// u and v are the two X intersections; if the line misses the circle the root's
				// argument is negative and Math.Sqrt returns NaN.
				u					=	dist1 + System.Math.Sqrt(dist1*dist1 - dist2);
				v					=	dist1 - System.Math.Sqrt(dist1*dist1 - dist2);

				// Y of each intersection follows from the line equation, which divides by the
				// normal's Y component.
				w					=	(-r_nv[0]*u + fac) / r_nv[1];
				wv					=	(-r_nv[0]*v + fac) / r_nv[1];

				// Distances from the probe-centre point to both intersections; the nearer one is
				// taken as the nominal flank position.
				dist1				=	System.Math.Sqrt(System.Math.Pow(r_p[0]-u,2.0) + System.Math.Pow(r_p[1]-w,2.0) +
					System.Math.Pow(r_p[2]-r_per[2],2.0));
				dist2				=	System.Math.Sqrt(System.Math.Pow(r_p[0]-v,2.0) + System.Math.Pow(r_p[1]-wv,2.0) +
					System.Math.Pow(r_p[2]-r_per[2],2.0));

				// absolute value of rotated radius
				pr					=	System.Math.Sqrt(r_per[0]*r_per[0]+r_per[1]*r_per[1]);

				// Polar angle of the measured point in degrees, 0 to 360: Acos gives 0 to 180 and
				// a negative Y mirrors it, so (0, -5) gives 270.
				cosa			=	System.Math.Acos(r_per[0] /  pr) * DEG;
				if (r_per[1] < 0) 
				{
					cosa = 360 - cosa;
				}

				// Polar angles of both intersection points, found the same way.
				cosb			=	System.Math.Acos(u / pr) * DEG;
				if (w < 0) 
				{
					cosb		=	360 - cosb;
				}

				cosc			=	System.Math.Acos(v / pr) * DEG;
				if (wv < 0) 
				{
					cosc		=	360 - cosc;
				}

				// The intersection nearer to the probe centre is used.
				if (dist1 < dist2 ) 
				{
					cosd		=	cosb;
				} 
				else 
				{
					cosd		=	cosc;
				}

				// Wraps the signed angle between the measured point and the nominal flank into
				// -180..180. For example, cosa 359 and cosd 1 give IEEERemainder(358, 360) = -2
				// degrees.
				ptl				=	System.Math.IEEERemainder((cosa - cosd), 360.0);

				// calculate deviations of index
				pticontr			=	tmp1 * ptl * RAD * cy;
				nomPR[i,0]		=	pticontr;

				// Rotating the nominal point and normal by the negated offset gives the positions
				// used for thickness and runout.
				ptl				=	-ptl*RAD;

				nomPointLIT[i,0]	=	r_pa[0] * System.Math.Cos(ptl) -
					r_pa[1] * System.Math.Sin(ptl);
				nomPointLIT[i,1]	=	r_pa[0] * System.Math.Sin(ptl) +
					r_pa[1] * System.Math.Cos(ptl);	
				nomPointLIT[i,2]	=	r_pa[2];	
				nomPointLIT[i,3]	=	r_nv[0] * System.Math.Cos(ptl) -
					r_nv[1] * System.Math.Sin(ptl);
				nomPointLIT[i,4]	=	r_nv[0] * System.Math.Sin(ptl) +
					r_nv[1] * System.Math.Cos(ptl);
				nomPointLIT[i,5]	=	r_nv[2];
			}

			// deviations relative to the first tooth
			double		firstDev		=	nomPR[0,0];
			for (i = 0; i < intToothNum; i++) 
			{
				nomPR[i,0]		=	nomPR[i,0] - firstDev;
			}
			// pitch deviations
			for (i = 0; i < intToothNum; i++) 
			{
				// Pitch deviation of tooth i+1 is its index minus that of tooth i; the final pass
				// writes the spare row, which is ignored.
				nomPR[i+1,1]	=	nomPR[i+1,0] - nomPR[i,0];
			}
			// Tooth 1 wraps round to the last tooth: with index values 0, 0.01 and -0.02 the pitch
			// deviations are 0.02, 0.01 and -0.03, which sum to 0.
			nomPR[0,1]		=	nomPR[0,0] - nomPR[intToothNum-1,0];
			// adjacent pitch deviations
			for (i = 0; i < intToothNum; i++) 
			{
				// Adjacent pitch deviation is the change in pitch deviation between neighbouring
				// teeth.
				nomPR[i+1,2]	=	nomPR[i+1,1] - nomPR[i,1];
			}
			// Tooth 1 wraps again: with pitch deviations 0.02, 0.01, -0.03 the adjacent values are
			// 0.05, -0.01, -0.04.
			nomPR[0,2]		=	nomPR[0,1] - nomPR[intToothNum-1,1];

			// Sentinels for the running maximum and minimum of the left-flank values.
			double		TotalPitchCC1		=	-1000000;
			double		SpacingPitchCC1		=	-1000000;
			double		AdjecentPitchCC1	=	-1000000;
			double		TotalPitchCC2	=	1000000;
			double		SpacingPitchCC2	=	1000000;
			for (i = 0; i < intToothNum; i++) 
			{
				TotalPitchCC1	=	System.Math.Max(nomPR[i,0], TotalPitchCC1);
				TotalPitchCC2	=	System.Math.Min(nomPR[i,0], TotalPitchCC2);

				SpacingPitchCC1	=	System.Math.Max(nomPR[i,1], SpacingPitchCC1);
				SpacingPitchCC2	=	System.Math.Min(nomPR[i,1], SpacingPitchCC2);

				AdjecentPitchCC1	=	System.Math.Max(System.Math.Abs(nomPR[i,2]), AdjecentPitchCC1);
			} //end of for i
			// Total index deviation is the range of index values; for 0, 0.01 and -0.02 it is
			// 0.03.
			double			TotalPitchCCDevation	=	TotalPitchCC1 - TotalPitchCC2;
			// The largest absolute pitch deviation; for 0.02, 0.01 and -0.03 it is 0.03.
			double			SpacingPitchCCDevation	=	System.Math.Max(System.Math.Abs(SpacingPitchCC1),System.Math.Abs(SpacingPitchCC2));
			double			AdjecentPitchCCDevation	=	AdjecentPitchCC1;
			// The range of pitch deviations; for the same values it is 0.05.
			double			OrginalSpacingPitchCC	=	SpacingPitchCC1 - SpacingPitchCC2;

			// index deviations of the right flank
			for (i = 0; i < intToothNum; i++) 
			{
				// The right flank repeats the left-flank steps; its results go into actPR while
				// nomPR holds the left flank's.
				for (j = 0;j<3; j++)
				{
					r_per[j]			=	actPointRC[i,j];
					r_pa[j]				=	nomPointRC[i,j];
					r_nv[j]				=	nomPointRC[i,j+3];
					r_p[j]				=	nomPointRC[i,j] +
						0.5 * prbDia * nomPointRC[i,j+3];
				}
				// solve the quadratic equation for R1:
				// R1**2 + B*R1 + C = 0
				// R1  := R1
				// B   :=  2(X0*Dx+Y0*Dy-Rz*Dz)/( Dx**2+Dy**2)
				// C   := [(X0*Dx+Y0*Dy-Rz*Dz)**2
				//-(X0**2+Y0**2)*(Dx**2+Dy**2)]/( Dx**2+Dy**2)

				fac		=	r_p[0]*r_nv[0] +
					r_p[1]*r_nv[1] +
					r_p[2]*r_nv[2] - r_per[2]*r_nv[2];

				// Same intersection of the nominal flank line with the measured radius, here for
				// the right flank.
				pr		=	System.Math.Sqrt(r_per[0]*r_per[0] + r_per[1]*r_per[1]);
				pk		=	r_nv[0]*r_nv[0] +
					r_nv[1]*r_nv[1];

				dist1	=	fac*r_nv[0]/pk;
				dist2	=	(fac*fac - pr*pr*r_nv[1]*r_nv[1]) / pk;

				u	=	dist1 + System.Math.Sqrt(dist1*dist1 - dist2);
				v	=	dist1 - System.Math.Sqrt(dist1*dist1 - dist2);

				w	=	(-r_nv[0]*u + fac) / r_nv[1];
				wv	=	(-r_nv[0]*v + fac) / r_nv[1];

				dist1	=	System.Math.Sqrt(System.Math.Pow((r_p[0]-u),2.0) + System.Math.Pow((r_p[1]-w),2.0) + System.Math.Pow((r_p[2]-r_per[2]),2.0));
				dist2	=	System.Math.Sqrt(System.Math.Pow((r_p[0]-v),2.0) + System.Math.Pow((r_p[1]-wv),2.0) + System.Math.Pow((r_p[2]-r_per[2]),2.0));

				// absolute value of rotated radius
				pr		=	System.Math.Sqrt(r_per[0]*r_per[0]+r_per[1]*r_per[1]);

				cosa	=	System.Math.Acos(r_per[0] /  pr) * DEG;
				if (r_per[1] < 0) 
				{
					cosa	=	360 - cosa;
				}

				cosb	=	System.Math.Acos(u / pr) * DEG;
				if (w < 0) 
				{
					cosb	=	360 - cosb;
				}

				cosc	=	System.Math.Acos(v / pr) * DEG;
				if (wv < 0) 
				{
					cosc	=	360 - cosc;
				}

				if (dist1 < dist2 ) 
				{
					cosd	=	cosb;
				} 
				else 
				{
					cosd	=	cosc;
				}

				// Wrapped into -180 to 180 degrees as on the left flank.
				ptl		=	System.Math.IEEERemainder((cosa - cosd), 360.0);

				// calculate deviations of index
				pticontr		=	tmp1 * ptl * RAD * cy;
				// The same sign tmp1 from the left flank is applied, so both flanks use one
				// direction convention.
				actPR[i,0]		=	pticontr;

				ptl		=	-ptl*RAD;

				nomPointRCT[i,0]	=	r_pa[0] * System.Math.Cos(ptl) -
					r_pa[1] * System.Math.Sin(ptl);
				nomPointRCT[i,1]	=	r_pa[0] * System.Math.Sin(ptl) +
					r_pa[1] * System.Math.Cos(ptl);
				nomPointRCT[i,2]	=	r_pa[2];
				nomPointRCT[i,3]	=	r_nv[0] * System.Math.Cos(ptl) -
					r_nv[1] * System.Math.Sin(ptl);
				nomPointRCT[i,4]	=	r_nv[0] * System.Math.Sin(ptl) +
					r_nv[1] * System.Math.Cos(ptl);
				nomPointRCT[i,5]	=	r_nv[2];
			}

			// deviations relative to the first tooth
			firstDev		=	actPR[0,0];
			// Right-flank index deviations are also relative to tooth 1.
			for (i = 0; i < intToothNum; i++) 
			{
				actPR[i,0]		=	actPR[i,0] - firstDev;
			}
			// pitch deviations
			for (i = 0; i < intToothNum; i++) 
			{
				actPR[i+1,1]	=	actPR[i+1,0] - actPR[i,0];
			}
			actPR[0,1]		=	actPR[0,0] - actPR[intToothNum-1,0];
			// adjacent pitch deviations
			for (i = 0; i < intToothNum; i++) 
			{
				actPR[i+1,2]	=	actPR[i+1,1] - actPR[i,1];
			}
			actPR[0,2]		=	actPR[0,1] - actPR[intToothNum-1,1];

			// Sentinels for the running maximum and minimum of the right-flank values.
			double		TotalPitchCV1		=	-1000000;
			double		SpacingPitchCV1		=	-1000000;
			double		AdjecentPitchCV1	=	-1000000;
			double		TotalPitchCV2	=	1000000;
			double		SpacingPitchCV2	=	1000000;
			for (i = 0; i < intToothNum; i++) 
			{
				TotalPitchCV1	=	System.Math.Max(actPR[i,0], TotalPitchCV1);
				TotalPitchCV2	=	System.Math.Min(actPR[i,0], TotalPitchCV2);

				SpacingPitchCV1	=	System.Math.Max(actPR[i,1], SpacingPitchCV1);
				SpacingPitchCV2	=	System.Math.Min(actPR[i,1], SpacingPitchCV2);

				AdjecentPitchCV1	=	System.Math.Max(System.Math.Abs(actPR[i,2]), AdjecentPitchCV1);
			}
			// Same four summaries as for the left flank.
			double			TotalPitchCVDevation	=	TotalPitchCV1 - TotalPitchCV2;
			double			SpacingPitchCVDevation	=	System.Math.Max(System.Math.Abs(SpacingPitchCV1),System.Math.Abs(SpacingPitchCV2));
			double			AdjecentPitchCVDevation	=	AdjecentPitchCV1;
			double			OrginalSpacingPitchCV	=	SpacingPitchCV1 - SpacingPitchCV2;

			for (i = 0; i < intToothNum; i++) 
			{
				// Columns 0 to 2 come from the left flank and 3 to 5 from the right, in tooth
				// order.
				pitchDev[i,0]		=	nomPR[i,0];
				pitchDev[i,1]		=	nomPR[i,1];
				pitchDev[i,2]		=	nomPR[i,2];
				pitchDev[i,3]		=	actPR[i,0];
				pitchDev[i,4]		=	actPR[i,1];
				pitchDev[i,5]		=	actPR[i,2];
			}

			pitchDevPar[0,0,0]		=	TotalPitchCCDevation;
			pitchDevPar[0,1,0]		=	SpacingPitchCCDevation;
			pitchDevPar[0,2,0]		=	AdjecentPitchCCDevation;
			pitchDevPar[0,3,0]		=	OrginalSpacingPitchCC;
			pitchDevPar[1,0,0]		=	TotalPitchCVDevation;
			pitchDevPar[1,1,0]		=	SpacingPitchCVDevation;
			pitchDevPar[1,2,0]		=	AdjecentPitchCVDevation;
			pitchDevPar[1,3,0]		=	OrginalSpacingPitchCV;

			// actual thickness calculation
			for (i = 0; i < intToothNum; i++) 
			{
				// Thickness of each tooth is the straight-line distance between its rotated left
				// and right nominal points.
				thickAct[i]			=	System.Math.Sqrt(System.Math.Pow(nomPointLIT[i,0]-nomPointRCT[i,0],2.0)+
					System.Math.Pow(nomPointLIT[i,1]-nomPointRCT[i,1],2.0)+
					System.Math.Pow(nomPointLIT[i,2]-nomPointRCT[i,2],2.0));
			}
			
			// Sentinels assume thickness values between -10000 and 10000.
			double		thickMax				=	-10000;
			double		thickMin				=	10000;
			double		actualThickSum				=	0;
			int			thickMaxNo				=	0;
			int			thickMinNo				=	0;
			double		thickAve				=	0;
			double		nominalActualTooth	=	pitch.EvaParams.ThickNom;
			for (i = 0; i < intToothNum; i++) 
			{
				// Strict comparisons keep the first tooth on a tie; the stored tooth number is
				// 1-based.
				if (thickAct[i] > thickMax) 
				{
					thickMax			=	thickAct[i];
					thickMaxNo			=	i + 1;
				}
				if (thickAct[i] < thickMin) 
				{
					thickMin			=	thickAct[i];
					thickMinNo			=	i + 1;
				}
				actualThickSum			+=	thickAct[i];
			}
			// Average over all teeth; the deviations below are taken from the nominal thickness in
			// the evaluation parameters.
			thickAve				=	actualThickSum/intToothNum;
			thickActPar[0]		=	thickMax;
			thickActPar[1]		=	(thickMax-nominalActualTooth);
			thickActPar[2]		=	thickMaxNo;

			thickActPar[3]		=	thickMin;
			thickActPar[4]		=	(thickMin-nominalActualTooth);
			thickActPar[5]		=	thickMinNo;

			thickActPar[6]		=	thickAve;
			thickActPar[7]		=	(thickAve-nominalActualTooth);
			thickActPar[8]		=	nominalActualTooth;
			// pitch runout calculation

			// need to detect which is concave flank
			double[]	startPF	= new double[6];
			double[]	endPF	= new double[6];
			double[]	r_PR	= new double[3];
			double[]	r_PC	= new double[3];
			// The reference gap runs from the left point of one end tooth to the right point of
			// the other end tooth, chosen by the tooth direction sign.
			if (tmp1 > 0)
			{
				for (i=0; i<6; i++)
				{
					startPF[i]		=	nomPointLIT[intToothNum-1,i];
					endPF[i]			=	nomPointRCT[0,i];
				}
			} 
			else 
			{
				for (j=0; j<6; j++)
				{
					startPF[j]		=	nomPointLIT[0,j];
					endPF[j]			=	nomPointRCT[intToothNum-1,j];
				}
			} //end if

			// direction of center line
			double						midX				=	0.5 * (startPF[0] + endPF[0]);
			double						midY				=	0.5 * (startPF[1] + endPF[1]);

			double						rPr					=	System.Math.Sqrt(midX * midX + midY * midY);				

			// Unit vector whose X and Y part points radially through the midpoint, tilted by the
			// pitch cone half angle.
			r_PC[0]					=	(midX / rPr) * System.Math.Cos(pitchHalfAngle * RAD);
			r_PC[1]					=	(midY / rPr) * System.Math.Cos(pitchHalfAngle * RAD);
			r_PC[2]					=	System.Math.Sin(pitchHalfAngle * RAD);
  
			// direction of reference line
			for (i = 0; i < 3; i++) 
			{
				// Unit vector along the reference gap, from the end point to the start point.
				r_PR[i]				=	startPF[i] - endPF[i];
			}

			// Normalising fails for a zero-length gap, when the two end points coincide.
			double						rad						=	System.Math.Sqrt(r_PR[0] * r_PR[0] + r_PR[1] * r_PR[1] + r_PR[2] * r_PR[2]);
			r_PR[0]					=	r_PR[0] / rad;
			r_PR[1]					=	r_PR[1] / rad;
			r_PR[2]					=	r_PR[2] / rad;

			// Projections of both flank normals onto the cone and gap directions.
			double		pcEnd			=	r_PC[0] * endPF[3] + r_PC[1] * endPF[4] + r_PC[2] * endPF[5];
			double		pcStart			=	r_PC[0] * startPF[3] + r_PC[1] * startPF[4] + r_PC[2] * startPF[5];
			double		prEnd			=	r_PR[0] * endPF[3] + r_PR[1] * endPF[4] + r_PR[2] * endPF[5];
			double		prStart			=	r_PR[0] * startPF[3] + r_PR[1] * startPF[4] + r_PR[2] * startPF[5];
			// Scales a change in gap length into a runout value, from the ratio of the two
			// projections at each end of the gap.
			double		runoutFactor	=	-1 / (pcEnd / prEnd - pcStart / prStart);
			double		refDist			=	System.Math.Sqrt(System.Math.Pow(startPF[0]-endPF[0],2.0) + System.Math.Pow(startPF[1]-endPF[1],2.0) +
				System.Math.Pow(startPF[2]-endPF[2],2.0));

			// Tooth 1 is the runout reference and keeps 0.
			runoutDev[0]		=	0;
			if (tmp1 > 0)
			{
				// Each later tooth compares the gap between the left flank of the previous tooth
				// and the right flank of this one with the reference gap.
				for (i = 1; i < intToothNum; i++) 
				{
					dist			=	System.Math.Sqrt(System.Math.Pow(nomPointLIT[i-1,0]-nomPointRCT[i,0],2.0) +
						System.Math.Pow(nomPointLIT[i-1,1]-nomPointRCT[i,1],2.0) +
						System.Math.Pow(nomPointLIT[i-1,2]-nomPointRCT[i,2],2.0));
					runoutDev[i]	=	(dist - refDist) * runoutFactor;
				}
			}
			else
			{
				// With the other direction the gap is taken between this tooth's left flank and
				// the previous tooth's right flank.
				for (i = 1; i < intToothNum; i++) 
				{
					dist			=	System.Math.Sqrt(System.Math.Pow(nomPointLIT[i,0]-nomPointRCT[i-1,0],2.0) +
						System.Math.Pow(nomPointLIT[i,1]-nomPointRCT[i-1,1],2.0) +
						System.Math.Pow(nomPointLIT[i,2]-nomPointRCT[i-1,2],2.0));
					runoutDev[i]	=	(dist - refDist) * runoutFactor;
				}
			}

			// find max and min values
			double			fra			=	-10000;
			double			fri			=	+10000;

			for (i = 0; i < intToothNum; i++) 
			{
				fra				=	System.Math.Max(runoutDev[i],fra);
				fri				=	System.Math.Min(runoutDev[i],fri);
			}
			double		runout			=	fra - fri;

			// Each lookup fills a quality number and a second value; only the quality numbers are
			// stored.
			int				ptic1No				=	0;
			int				ptic2No				=	0;
			int				ptil1No				=	0;
			int				ptil2No				=	0;
			int				ptir1No				=	0;
			int				ptir2No				=	0;
			int				ptiu1No				=	0;
			int				ptiu2No				=	0;
			int				frar				=	0;
			double			ptic1				=	0;
			double			ptic2				=	0;
			double			ptil1				=	0;
			double			ptil2				=	0;
			double			ptir1				=	0;
			double			ptir2				=	0;
			double			ptiu1				=	0;
			double			ptiu2				=	0;
			// The unit factor depends on both standard and unit; with the factor 1000 below,
			// deviations are scaled before the quality lookup.
			double			frarTol				=	0;

			// metricFactor converts the deviations to the units of the standard
			if (StdtNum == 2 && metricSystem == "Y")
				metricFactor					=	25.4;
			if (StdtNum == 1 && metricSystem == "Y")
				metricFactor					=	10.0;
			if (StdtNum == 1 && metricSystem == "N")
				metricFactor					=	0.3937007874015748;
			if (StdtNum == 0 && metricSystem == "Y")
				metricFactor					=	25.4;

			// With a negative quality class no lookup runs, so quality entries stay 0 and
			// runoutDevPar keeps zeros, including its runout value.
			if (QClass >= 0) 
			{
				// All lookups share the reference diameter and module prepared above.
				DrarenoBevelQualityNumber			qn				=	new DrarenoBevelQualityNumber();
				string							qs				=	"Q";
				// Each call names the deviation kind, from the spacing ("fp") to the runout
				// ("Fr").
				qn.GearBVTolQua(ref ptic1No, ref ptic1, StdtNum, qs, "fp", SpacingPitchCCDevation*1000*metricFactor, dm, mn, mnCopy, metricSystem);
				qn.GearBVTolQua(ref ptic2No, ref ptic2, StdtNum, qs, "Fp", TotalPitchCCDevation*1000*metricFactor, dm, mn, mnCopy, metricSystem);
				qn.GearBVTolQua(ref ptil1No, ref ptil1, StdtNum, qs, "fu", AdjecentPitchCCDevation*1000*metricFactor, dm, mn, mnCopy, metricSystem);
				qn.GearBVTolQua(ref ptil2No, ref ptil2, StdtNum, qs, "Rp", OrginalSpacingPitchCC*1000*metricFactor, dm, mn, mnCopy, metricSystem);
				qn.GearBVTolQua(ref ptir1No, ref ptir1, StdtNum, qs, "fp", SpacingPitchCVDevation*1000*metricFactor, dm, mn, mnCopy, metricSystem);
				qn.GearBVTolQua(ref ptir2No, ref ptir2, StdtNum, qs, "Fp", TotalPitchCVDevation*1000*metricFactor, dm, mn, mnCopy, metricSystem);
				qn.GearBVTolQua(ref ptiu1No, ref ptiu1, StdtNum, qs, "fu", AdjecentPitchCVDevation*1000*metricFactor, dm, mn, mnCopy, metricSystem);
				qn.GearBVTolQua(ref ptiu2No, ref ptiu2, StdtNum, qs, "Rp", OrginalSpacingPitchCV*1000*metricFactor, dm, mn, mnCopy, metricSystem);
				qn.GearBVTolQua(ref frar, ref frarTol, StdtNum, qs, "Fr", runout*1000*metricFactor, dm, mn, mnCopy, metricSystem);
				// The total index quality goes into kind 0 and the pitch quality into kind 1,
				// matching the deviation layout.
				pitchDevPar[0,0,1]		=	ptic2No;
				pitchDevPar[0,1,1]		=	ptic1No;
				pitchDevPar[0,2,1]		=	ptil1No;
				pitchDevPar[0,3,1]		=	ptil2No;

				pitchDevPar[1,0,1]		=	ptir2No;
				pitchDevPar[1,1,1]		=	ptir1No;
				pitchDevPar[1,2,1]		=	ptiu1No;
				pitchDevPar[1,3,1]		=	ptiu2No;

				// The nominal quality column is the gear's quality class for every kind and flank.
				pitchDevPar[0,0,2]		=	pitchDevPar[0,1,2]	=	pitchDevPar[0,2,2]	=	pitchDevPar[0,3,2]	=	QClass;
				pitchDevPar[1,0,2]		=	pitchDevPar[1,1,2]	=	pitchDevPar[1,2,2]	=	pitchDevPar[1,3,2]	=	QClass;

				// Runout and its quality are stored only here, inside the quality branch.
				runoutDevPar[0]		=	runout;
				runoutDevPar[1]		=	frar;	
				runoutDevPar[2]		=	QClass;
			}
			return(true);
		}
	}
}
