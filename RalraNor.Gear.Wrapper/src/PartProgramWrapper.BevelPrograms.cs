using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using PCDLRN;
using RalraNor.Gear.SpiralBevelGear.Lib;




namespace RalraNor.Gear
{
	/// <summary>
	/// This class is a helper class that wraps around PCDLRN.PartProgram, and has some new 
	/// methods that revolves around generating part programs for master rings, or piniions.
	/// </summary>
	public partial class PartProgramWrapper
	{
		/// <summary>
		/// Insert a manual feature set command an the hit points stored in HitPoints, StartMove and
		/// EndMove points
		/// </summary>
		/// <param name="featID"></param>
		/// <param name="HitPoints"></param>
		/// <param name="StartMovePoints"></param>
		/// <param name="EndMovePoints"></param>
		/// <param name="flankMode"></param>
		/// <param name="rowNum"></param>
		/// <param name="colNum"></param>
		public bool InsertBevelFlankFeatureSetCommand(string featID, DrarenoBevelPoint[,] HitPoints, 
			DrarenoBevelPoint[] StartMovePoints, DrarenoBevelPoint[] EndMovePoints, FlankMode flankMode, 
			int rowNum, int colNum, string firstTipName, bool	UseSingleTipAngle, double ClearProbeDist, bool moveout)
		{
			Commands cmds = partProgram.Commands;
			// If the feature set command cannot be added, nothing is inserted and false is
			// returned. Callers treat false as a stop.
			Command cmd = (Command) cmds.Add(PCDLRN.OBTYPE.I_FEATURE_SET, true);
			if (cmd != null)
			{
				cmd.ID = featID;
				for (int i=0; i<rowNum; i++)
				{
					// every time a feature command is inserted, a move first in at the start the first hit point
					// and a move out at the last point needs to be inserted.	

					if (UseSingleTipAngle)
					{
						// When a single tip angle is used there is never a tip change, so the
						// start move depends only on moveout and on the row being the first.
						if (moveout || i == 0)
						{
							InsertBevelMovePoint(StartMovePoints[i], cmds);
						}					
					}
					else
					{
						if (moveout || i == 0)
						{
							string newTipName = string.Empty;
							// On row 0 the start move is always inserted. On later rows it is
							// inserted only when no tip change is due, because the tip change
							// branch inside the column loop inserts its own approach through
							// StartMovePoints[i].
							if (i == 0 || !NeedChangeTip(HitPoints[i,0], this.currentTipName, out newTipName))
							{
								InsertBevelMovePoint(StartMovePoints[i], cmds);
							}
						}
					}
					for (int j=0; j<colNum; j++)
					{
						// DoEvents keeps the progress form responsive so the stop request can be
						// seen between hits.
						System.Windows.Forms.Application.DoEvents();
						if (!UseSingleTipAngle)
						{
							string newTipName = string.Empty;
							// The tip check runs for every hit, not just the first of a row, so a
							// change can happen partway along a row. NeedChangeTip compares
							// against currentTipName, which is updated below, so the next hit that
							// needs the same tip does not trigger a second change.
							if (NeedChangeTip(HitPoints[i,j], this.currentTipName, out newTipName))
							{
								// Order of the tip change: move to the row start, rise to
								// ClearProbeDist in Z at the same X and Y, change the tip, insert
								// the same clearance point again, then drop back to the row start.
								// The tip is only changed while the probe is lifted clear of the
								// teeth.
								InsertBevelMovePoint(StartMovePoints[i], cmds);

								DrarenoBevelPoint tempPt1 = 
									new DrarenoBevelPoint(StartMovePoints[i].X, StartMovePoints[i].Y, ClearProbeDist,
										StartMovePoints[i].I, StartMovePoints[i].J, StartMovePoints[i].K);

								InsertBevelMovePoint(tempPt1, cmds);

								// This field is shared with the caller, so each later flank and
								// tooth starts from whatever tip the previous feature set left
								// active.
								currentTipName = newTipName;
								InsertTipCommand(currentTipName, false);

								DrarenoBevelPoint tempPt2 = 
									new DrarenoBevelPoint(StartMovePoints[i].X, StartMovePoints[i].Y, ClearProbeDist,
									StartMovePoints[i].I, StartMovePoints[i].J, StartMovePoints[i].K);

								InsertBevelMovePoint(tempPt2, cmds);
								InsertBevelMovePoint(StartMovePoints[i], cmds);
							}
						}

						// insert a Finish Bevel Probe command
						InsertBevelHitPoint(HitPoints[i,j], cmds);

						// The progress bar maximum is the hit count set by the caller, so each hit
						// adds exactly one step. When the user stops, false is returned before the
						// end command is written and before TotalCount is set. Callers then return
						// at once.
						this.frmMsg.progressBarMsg.Value += 1;
						if (this.frmMsg.StopNow)
						{
							return false;
						}
						System.Windows.Forms.Application.DoEvents();
					}

					// When moveout is false, only the first row gets a start move and only the
					// last row gets an end move. The rows in between run from one into the next
					// without retracting.
					if (moveout || i == rowNum-1)
					{
						InsertBevelMovePoint(EndMovePoints[i], cmds);
					}
				}
				// set TotalCount of cmd
				int total = rowNum * colNum;
				cmd.PutText(total.ToString(), PCDLRN.ENUM_FIELD_TYPES.I_FIELD_INT, 0);

				// create an End Feature command (this MUST be done for a "feature" command to work properly)
                Command cmd1 = (Command) cmds.Add(PCDLRN.OBTYPE.ENDEF, true);
				// Marking the feature set start selects it so that the engine treats the whole
				// block, from the set command through the end command, as one unit. The insertion
				// point is then placed after the end command, so anything added later lands
				// outside the block.
				cmd.Mark();					// this is a very important command.  
				cmds.InsertionPointAfter(cmd1);
				return true;
			}
			return false;
		}
		

		/// <summary>
		/// Create a program that recalls the align and inserts the general measurement settings
		/// (touch and move speed, compensation, prehit, retract, check distance, fly mode and manual/DCC mode).
		/// </summary>
		public void	InitRefPointsProgram(MeasParams measParams, bool isDCC)
		{
			FileInfo fileInfo = new FileInfo(measParams.AlignmentFile);
			string str = fileInfo.Name;
			// The name is split only at the first dot. For example, "ALIGN.V2.aln" gives "ALIGN",
			// so anything after the first dot is dropped from the alignment name.
			string[] sss = str.Split(new char[] {'.'}, 2);	// "sss[0]" is the name of the align, w.o. the ext
			string alignmentName = sss[0];
			if (isDCC)
			{
				// In DCC mode the recall uses the fixed id "TEMPALIGN" in place of the alignment
				// file's name.
				InsertAlignmentRecall("TEMPALIGN", "TEMPALIGN", true);		// WE'RE GOING TO HARD CODE THE ALIGN ID AS "TEMPALIGN"
			}
			else
			{
				InsertAlignmentRecall(alignmentName, sss[0], true);
			}
				
			// insert general commands to set touch, move speed, compensation, etc
			InsertTouchSpeedCommand(measParams.TouchSpeed.ToString());
			InsertMoveSpeedCommand(measParams.MoveSpeed.ToString());
			InsertCompensationCommand(false);
			InsertPrehitCommand(measParams.PrehitDist.ToString());
			InsertRetractCommand(measParams.RetractDist.ToString());
			InsertCheckDistCommand(measParams.CheckDist.ToString());
			InsertFlyMode(measParams.FlyMode, measParams.FlyRadius);
			if (isDCC)
			{
				InsertManDCCMode(ManualDCCMode.DCC);
			}
			else
			{
				InsertManDCCMode(ManualDCCMode.Manual);
			}
			
			// Refresh is called after all setup commands have been inserted.
			Refresh();
		}



		/// <summary>
		/// Create a Dcc program that initializes the dcc align, and then is ready to accept
		/// a normal program for the creation of a measured master flank.
		/// </summary>
		public void	CreateMasterFlankFirstManualProgram(MasterFlank masterFlk, MeasParams measParams)
		{
			masterFlank = masterFlk;

			FileInfo fileInfo = new FileInfo(measParams.AlignmentFile);
			string str = fileInfo.Name;
			string[] sss = str.Split(new char[] {'.'}, 2);	// "ss[0]" is the name of the align, w.o. the ext
			string alignmentName = sss[0];
			InsertAlignmentRecall(alignmentName, sss[0], true);
				
			// insert general commands to set touch, move speed, compensation, etc
			InsertCompensationCommand(false);
			
			Refresh();
		}
		

		/// <summary>
		/// Create a DCC program that measures one tooth of a master gear.
		/// </summary>
		/// <param name="masterFlk"></param>
		///<param name="measParams"></param>
		///<param name="ClearProbeDist">Dist in which to move up to before moving across the teeth row by row</param>
		public void CreateMasterFlankDCCOneToothProgram(MasterFlank masterFlk, MeasParams measParams, string firstTipName, 
												bool UseOnlyOneTipAngle, double ClearProbeDist, SpiralBevelType GearType)
		{
			masterFlank = masterFlk;

			FileInfo fileInfo = new FileInfo(measParams.AlignmentFile);
			string str = fileInfo.Name;
			string[] sss = str.Split(new char[] {'.'}, 2);	// "ss[0]" is the name of the align, w.o. the ext
			string alignmentName = sss[0];

			//--------------------
			frmMsg.lblMessage.Text = "Creating part program for master gear measurement...";

			int cnt = 0;
			// The count covers only the flanks that will be probed. It becomes the progress bar
			// maximum, and InsertBevelFlankFeatureSetCommand advances the bar once per hit.
			if (masterFlk.Flanks == FlankMode.BothFlanks)
			{
				cnt = masterFlk.ConvexLinesNum * masterFlk.ConvexColumnsNum + 
					masterFlk.ConcaveLinesNum * masterFlk.ConcaveColumnsNum;
			}
			else if (masterFlk.Flanks == FlankMode.ConvexFlank)
			{
				cnt = masterFlk.ConvexLinesNum * masterFlk.ConvexColumnsNum;
			}
			else if (masterFlk.Flanks == FlankMode.ConcaveFlank)
			{
				cnt = masterFlk.ConcaveLinesNum * masterFlk.ConcaveColumnsNum;
			}

			frmMsg.progressBarMsg.Maximum = cnt;
			frmMsg.progressBarMsg.Minimum = 0;
			frmMsg.progressBarMsg.Value = 0;
			frmMsg.Show();
			//--------------------

			InitCorrectTip(this.currentTipName);

			InsertAlignmentRecall(alignmentName, sss[0], false);
			
			// insert general commands to set touch, move speed, compensation, etc
			InsertTouchSpeedCommand(measParams.TouchSpeed.ToString());
			InsertMoveSpeedCommand(measParams.MoveSpeed.ToString());
			InsertCompensationCommand(false);
			InsertPrehitCommand(measParams.PrehitDist.ToString());
			InsertRetractCommand(measParams.RetractDist.ToString());
			InsertCheckDistCommand(measParams.CheckDist.ToString());
			InsertFlyMode(measParams.FlyMode, measParams.FlyRadius);
			InsertManDCCMode(ManualDCCMode.DCC);

			InsertTipCommand(this.currentTipName, false);

			DrarenoBevelPoint tempDrarenoPoint = new DrarenoBevelPoint();
			// The side ordering decides which flank is probed first. Each branch must keep the
			// same per-flank steps: clearance move, optional tip change, feature set, and move
			// out.
			if (!isConvexOnRightSide)
			{
				if (masterFlk.Flanks == FlankMode.ConvexFlank || masterFlk.Flanks == FlankMode.BothFlanks)
				{
					string featID = "MASTERFLANK_CONVEX_DCCREFPOINTS_0_" + masterFlk.ConvexLinesNum.ToString() + "_" + masterFlk.ConvexColumnsNum.ToString();
					// Only MeasuredData[0] is used here because this program measures a single
					// tooth. The entry is cast to PointsMatrix, so any other type would throw.
					DrarenoBevelPoint[,] rightPoints = ((PointsMatrix)masterFlk.MeasuredData[0]).ConvexPoints;
					DrarenoBevelPoint[]  rightStartMove = ((PointsMatrix)masterFlk.MeasuredData[0]).StartCVMovePoints;
					DrarenoBevelPoint[] rightEndMove = ((PointsMatrix)masterFlk.MeasuredData[0]).EndCVMovePoints;

					// Check if this is the first tip angle to be used - if it isn't, change it to the one needed
					if (!UseOnlyOneTipAngle)
					{
						// The probe rises to ClearProbeDist above the first start point before any
						// tip change, so the change happens clear of the part. The same point is
						// repeated after a change so that the new tip starts from the clearance
						// height.
						tempDrarenoPoint = new DrarenoBevelPoint();
						tempDrarenoPoint.X = rightStartMove[0].X;
						tempDrarenoPoint.Y = rightStartMove[0].Y;
						tempDrarenoPoint.Z = ClearProbeDist;

						InsertMovePoint(tempDrarenoPoint);

						string tempName;
						if (NeedChangeTip(rightPoints[0,0], this.currentTipName, out tempName))
						{
							currentTipName = tempName;
							InsertTipCommand(this.currentTipName, false);
							InsertMovePoint(tempDrarenoPoint);
						}
					}

					// A false result means the user stopped or the command could not be added. The
					// method returns early, leaving the progress form shown and MarkAll not
					// called.
					if (!InsertBevelFlankFeatureSetCommand(featID,
						rightPoints,						
						rightStartMove,
						rightEndMove,
						FlankMode.ConvexFlank,
						masterFlk.ConvexLinesNum, 
						masterFlk.ConvexColumnsNum, firstTipName, UseOnlyOneTipAngle, ClearProbeDist, measParams.MoveOut)) return;

					// Move out at the end of the batch of measurements
					if (!UseOnlyOneTipAngle)
					{
						// This lifts the probe to the clearance height at the end of the flank, so
						// that the next flank or tooth starts from a safe height.
						tempDrarenoPoint.X = rightStartMove[rightEndMove.Length-1].X;
						tempDrarenoPoint.Y = rightStartMove[rightEndMove.Length-1].Y;
						tempDrarenoPoint.Z = ClearProbeDist;
						InsertMovePoint(tempDrarenoPoint);
					}
				}

				if (masterFlk.Flanks == FlankMode.ConcaveFlank || masterFlk.Flanks == FlankMode.BothFlanks)
				{
					string featID = "MASTERFLANK_CONCAVE_DCCREFPOINTS_0_" + masterFlk.ConcaveLinesNum.ToString() + "_" + masterFlk.ConcaveColumnsNum.ToString();
					DrarenoBevelPoint[,] leftPoints = ((PointsMatrix)masterFlk.MeasuredData[0]).ConcavePoints;
					DrarenoBevelPoint[] leftStartMove = ((PointsMatrix)masterFlk.MeasuredData[0]).StartCCMovePoints;
					DrarenoBevelPoint[] leftEndMove = ((PointsMatrix)masterFlk.MeasuredData[0]).EndCCMovePoints;

					// Check if this is the first tip angle to be used - if it isn't, change it to the one needed
					if (!UseOnlyOneTipAngle)
					{
						tempDrarenoPoint = new DrarenoBevelPoint();
						tempDrarenoPoint.X = leftStartMove[0].X;
						tempDrarenoPoint.Y = leftStartMove[0].Y;
						tempDrarenoPoint.Z = ClearProbeDist;
						InsertMovePoint(tempDrarenoPoint);

						string tempName;
						if (NeedChangeTip(leftPoints[0,0], this.currentTipName, out tempName))
						{
							currentTipName = tempName;
							InsertTipCommand(this.currentTipName, false);
							InsertMovePoint(tempDrarenoPoint);
						}
					}

					if (!InsertBevelFlankFeatureSetCommand(featID,
						leftPoints,						
						leftStartMove,
						leftEndMove,
						FlankMode.ConcaveFlank,
						masterFlk.ConcaveLinesNum, 
						masterFlk.ConcaveColumnsNum, firstTipName, UseOnlyOneTipAngle, ClearProbeDist, measParams.MoveOut)) return;

					// Move out at the end of the batch of measurements
					if (!UseOnlyOneTipAngle)
					{
						tempDrarenoPoint.X = leftStartMove[leftEndMove.Length-1].X;
						tempDrarenoPoint.Y = leftStartMove[leftEndMove.Length-1].Y;
						tempDrarenoPoint.Z = ClearProbeDist;
						InsertMovePoint(tempDrarenoPoint);
					}
				}
			}
			else
			{
				// When the convex side is on the right hand side (for a left hand pinion), the concave
				// side of the tooth is probed before the convex side.
				if (masterFlk.Flanks == FlankMode.ConcaveFlank || masterFlk.Flanks == FlankMode.BothFlanks)
				{
					string featID = "MASTERFLANK_CONCAVE_DCCREFPOINTS_0_" + masterFlk.ConcaveLinesNum.ToString() + "_" + masterFlk.ConcaveColumnsNum.ToString();
					DrarenoBevelPoint[,] leftPoints = ((PointsMatrix)masterFlk.MeasuredData[0]).ConcavePoints;
					DrarenoBevelPoint[] leftStartMove = ((PointsMatrix)masterFlk.MeasuredData[0]).StartCCMovePoints;
					DrarenoBevelPoint[] leftEndMove = ((PointsMatrix)masterFlk.MeasuredData[0]).EndCCMovePoints;
					// Check if this is the first tip angle to be used - if it isn't, change it to the one needed
					if (!UseOnlyOneTipAngle)
					{
						tempDrarenoPoint = new DrarenoBevelPoint();
						tempDrarenoPoint.X = leftStartMove[0].X;
						tempDrarenoPoint.Y = leftStartMove[0].Y;
						tempDrarenoPoint.Z = ClearProbeDist;
						InsertMovePoint(tempDrarenoPoint);

						string tempName;
						if (NeedChangeTip(leftPoints[0,0], this.currentTipName, out tempName))
						{
							currentTipName = tempName;
							InsertTipCommand(this.currentTipName, false);
							InsertMovePoint(tempDrarenoPoint);
						}
					}

					if (!InsertBevelFlankFeatureSetCommand(featID,
						leftPoints,						
						leftStartMove,
						leftEndMove,
						FlankMode.ConcaveFlank,
						masterFlk.ConcaveLinesNum, 
						masterFlk.ConcaveColumnsNum, firstTipName, UseOnlyOneTipAngle, ClearProbeDist, measParams.MoveOut)) return;

					// Move out at the end of the batch of measurements
					if (!UseOnlyOneTipAngle)
					{
						tempDrarenoPoint.X = leftStartMove[leftEndMove.Length-1].X;
						tempDrarenoPoint.Y = leftStartMove[leftEndMove.Length-1].Y;
						tempDrarenoPoint.Z = ClearProbeDist;
						InsertMovePoint(tempDrarenoPoint);
					}
				}
			
				if (masterFlk.Flanks == FlankMode.ConvexFlank || masterFlk.Flanks == FlankMode.BothFlanks)
				{
					string featID = "MASTERFLANK_CONVEX_DCCREFPOINTS_0_" + masterFlk.ConvexLinesNum.ToString() + "_" + masterFlk.ConvexColumnsNum.ToString();
					DrarenoBevelPoint[,] rightPoints = ((PointsMatrix)masterFlk.MeasuredData[0]).ConvexPoints;
					DrarenoBevelPoint[]  rightStartMove = ((PointsMatrix)masterFlk.MeasuredData[0]).StartCVMovePoints;
					DrarenoBevelPoint[]  rightEndMove = ((PointsMatrix)masterFlk.MeasuredData[0]).EndCVMovePoints;
					if (!UseOnlyOneTipAngle)
					{
						// Check if this is the first tip angle to be used - if it isn't, change it to the one needed
						tempDrarenoPoint = new DrarenoBevelPoint();
						tempDrarenoPoint.X = rightStartMove[0].X;
						tempDrarenoPoint.Y = rightStartMove[0].Y;
						tempDrarenoPoint.Z = ClearProbeDist;
						InsertMovePoint(tempDrarenoPoint);

						string tempName;
						if (NeedChangeTip(rightPoints[0,0], this.currentTipName, out tempName))
						{
							currentTipName = tempName;
							InsertTipCommand(this.currentTipName, false);
							InsertMovePoint(tempDrarenoPoint);
						}
					}

					if (!InsertBevelFlankFeatureSetCommand(featID,
						rightPoints,						
						rightStartMove,
						rightEndMove,
						FlankMode.ConvexFlank,
						masterFlk.ConvexLinesNum, 
						masterFlk.ConvexColumnsNum, firstTipName, UseOnlyOneTipAngle, ClearProbeDist, measParams.MoveOut)) return;

					// Move out at the end of the batch of measurements
					if (!UseOnlyOneTipAngle)
					{
						tempDrarenoPoint.X = rightStartMove[rightEndMove.Length-1].X;
						tempDrarenoPoint.Y = rightStartMove[rightEndMove.Length-1].Y;
						tempDrarenoPoint.Z = ClearProbeDist;
						InsertMovePoint(tempDrarenoPoint);
					}
				}
			}

			//---------------
			frmMsg.progressBarMsg.Maximum = cnt;
			// The form is hidden only on the normal path. Early returns above skip this line.
			frmMsg.Hide();
			//--------------

			// Mark all the commands in the part program - this is done to ensure that everything is proper
			MarkAll();
		}


		/// <summary>
		/// Create the final DCC program for a master gear measurement - where the align, and one tooth of the gear
		/// has been successfully measured.
		/// </summary>
		public void	CreateMasterFlankFinalDCCProgram(MasterFlank masterFlk, MeasParams measParams, string firstTipName,
				bool UseOnlyOneTipAngle, double ClearProbeDist, FlankType GearType)
		{
			masterFlank = masterFlk;

			FileInfo fileInfo = new FileInfo(measParams.AlignmentFile);
			string str = fileInfo.Name;
			string[] sss = str.Split(new char[] {'.'}, 2);	// "ss[0]" is the name of the align, w.o. the ext
			string alignmentName = sss[0];

			//--------------------
			frmMsg.lblMessage.Text = "Creating part program for master gear measurement...";

			int cnt = 0;
			if (masterFlk.Flanks == FlankMode.BothFlanks)
			{
				// For example, with 3 listed teeth, a 4 by 6 convex grid and a 4 by 5 concave
				// grid, BOTH gives 3 * (24 + 20) = 132 progress steps.
				cnt = masterFlk.TeethNumbers.Length * 
					(masterFlk.ConvexLinesNum * masterFlk.ConvexColumnsNum + 
					masterFlk.ConcaveLinesNum * masterFlk.ConcaveColumnsNum);
			}
			else if (masterFlk.Flanks == FlankMode.ConvexFlank)
			{
				cnt = masterFlk.TeethNumbers.Length * 
					(masterFlk.ConvexLinesNum * masterFlk.ConvexColumnsNum);
			}
			else if (masterFlk.Flanks == FlankMode.ConcaveFlank)
			{
				cnt = masterFlk.TeethNumbers.Length * 
					(masterFlk.ConcaveLinesNum * masterFlk.ConcaveColumnsNum);
			}

			frmMsg.progressBarMsg.Maximum = cnt;
			frmMsg.progressBarMsg.Minimum = 0;
			frmMsg.progressBarMsg.Value = 0;
			frmMsg.Show();
			//--------------------
			
			InitCorrectTip(this.currentTipName);

			InsertAlignmentRecall(alignmentName, sss[0], false);
			
			// insert general commands to set touch, move speed, compensation, etc
			InsertTouchSpeedCommand(measParams.TouchSpeed.ToString());
			InsertMoveSpeedCommand(measParams.MoveSpeed.ToString());
			InsertCompensationCommand(false);
			InsertPrehitCommand(measParams.PrehitDist.ToString());
			InsertRetractCommand(measParams.RetractDist.ToString());
			InsertCheckDistCommand(measParams.CheckDist.ToString());
			InsertFlyMode(measParams.FlyMode, measParams.FlyRadius);
			InsertManDCCMode(ManualDCCMode.DCC);

			InsertTipCommand(this.currentTipName, false);

			DrarenoBevelPoint tempDrarenoPoint = new DrarenoBevelPoint();
			// MeasuredData is indexed in step with TeethNumbers, so entry i must hold the points
			// for tooth TeethNumbers[i].
			for (int i=0; i<masterFlk.TeethNumbers.Length; i++)
			{
				// This is only needed for spiral - the safe move points are in a ArrayList, we move straight through those
				// points with a Bevel Move point command.
				if (GearType == FlankType.Spiral)
				{
					ArrayList safePoints = ((PointsMatrix)masterFlk.MeasuredData[i]).SafeMovePoints;
					InsertBevelMovePointsCommand(safePoints);
				}

				// next insert the measurement of the right and left borders of the teeth
				if (!isConvexOnRightSide)
				{
					if (masterFlk.Flanks == FlankMode.ConvexFlank || masterFlk.Flanks == FlankMode.BothFlanks)
					{
						// The feature id carries the tooth number and the grid size, so each tooth
						// and flank gets its own distinct id.
						string featID = "MASTERFLANK_CONVEX_DCCFINALPOINTS_" + masterFlk.TeethNumbers[i].ToString() + "_" + masterFlk.ConvexLinesNum.ToString() + "_" + masterFlk.ConvexColumnsNum.ToString();
						DrarenoBevelPoint[,] rightPoints = ((PointsMatrix)masterFlk.MeasuredData[i]).ConvexPoints;
						DrarenoBevelPoint[]  rightStartMove = ((PointsMatrix)masterFlk.MeasuredData[i]).StartCVMovePoints;
						DrarenoBevelPoint[]  rightEndMove = ((PointsMatrix)masterFlk.MeasuredData[i]).EndCVMovePoints;

						// Check if this is the first tip angle to be used - if it isn't, change it to the one needed
						if (!UseOnlyOneTipAngle)
						{
							tempDrarenoPoint = new DrarenoBevelPoint();
							tempDrarenoPoint.X = rightStartMove[0].X;
							tempDrarenoPoint.Y = rightStartMove[0].Y;
							tempDrarenoPoint.Z = ClearProbeDist;
							InsertMovePoint(tempDrarenoPoint);

							string tempName;
							if (NeedChangeTip(rightPoints[0,0], this.currentTipName, out tempName))
							{
								currentTipName = tempName;
								InsertTipCommand(this.currentTipName, false);
								InsertMovePoint(tempDrarenoPoint);
							}
						}

						if (!InsertBevelFlankFeatureSetCommand(featID,
							rightPoints,						
							rightStartMove,
							rightEndMove,
							FlankMode.ConvexFlank,
							masterFlk.ConvexLinesNum, 
							masterFlk.ConvexColumnsNum, firstTipName, UseOnlyOneTipAngle, ClearProbeDist, measParams.MoveOut)) return;
						
						// Move out at the end of the batch of measurements
						if (!UseOnlyOneTipAngle)
						{
							tempDrarenoPoint.X = rightStartMove[rightEndMove.Length-1].X;
							tempDrarenoPoint.Y = rightStartMove[rightEndMove.Length-1].Y;
							tempDrarenoPoint.Z = ClearProbeDist;
							InsertMovePoint(tempDrarenoPoint);
						}
					}

					if (masterFlk.Flanks == FlankMode.ConcaveFlank || masterFlk.Flanks == FlankMode.BothFlanks)
					{
						string featID = "MASTERFLANK_CONCAVE_DCCFINALPOINTS_" + masterFlk.TeethNumbers[i].ToString() + "_" + masterFlk.ConcaveLinesNum.ToString() + "_" + masterFlk.ConcaveColumnsNum.ToString();
						DrarenoBevelPoint[,] leftPoints = ((PointsMatrix)masterFlk.MeasuredData[i]).ConcavePoints;
						DrarenoBevelPoint[] leftStartMove = ((PointsMatrix)masterFlk.MeasuredData[i]).StartCCMovePoints;
						DrarenoBevelPoint[] leftEndMove = ((PointsMatrix)masterFlk.MeasuredData[i]).EndCCMovePoints;

						// Check if this is the first tip angle to be used - if it isn't, change it to the one needed
						if (!UseOnlyOneTipAngle)
						{
							tempDrarenoPoint = new DrarenoBevelPoint();
							tempDrarenoPoint.X = leftStartMove[0].X;
							tempDrarenoPoint.Y = leftStartMove[0].Y;
							tempDrarenoPoint.Z = ClearProbeDist;
							InsertMovePoint(tempDrarenoPoint);

							string tempName;
							if (NeedChangeTip(leftPoints[0,0], this.currentTipName, out tempName))
							{
								currentTipName = tempName;
								InsertTipCommand(this.currentTipName, false);
								InsertMovePoint(tempDrarenoPoint);
							}
						}
						
						if (!InsertBevelFlankFeatureSetCommand(featID,
							leftPoints,						
							leftStartMove,
							leftEndMove,
							FlankMode.ConcaveFlank,
							masterFlk.ConcaveLinesNum, 
							masterFlk.ConcaveColumnsNum, firstTipName, UseOnlyOneTipAngle, ClearProbeDist, measParams.MoveOut)) return;

						// Move out at the end of the batch of measurements
						if (!UseOnlyOneTipAngle)
						{
							tempDrarenoPoint.X = leftStartMove[leftEndMove.Length-1].X;
							tempDrarenoPoint.Y = leftStartMove[leftEndMove.Length-1].Y;
							tempDrarenoPoint.Z = ClearProbeDist;
							InsertMovePoint(tempDrarenoPoint);
						}
					}
				}
				else
				{
					// When the convex side is on the right hand side (for a left hand pinion), the concave
					// side of the tooth is probed before the convex side.
					if (masterFlk.Flanks == FlankMode.ConcaveFlank || masterFlk.Flanks == FlankMode.BothFlanks)
					{
						string featID = "MASTERFLANK_CONCAVE_DCCFINALPOINTS_" + masterFlk.TeethNumbers[i].ToString() + "_" + masterFlk.ConcaveLinesNum.ToString() + "_" + masterFlk.ConcaveColumnsNum.ToString();
						DrarenoBevelPoint[,] leftPoints = ((PointsMatrix)masterFlk.MeasuredData[i]).ConcavePoints;
						DrarenoBevelPoint[] leftStartMove = ((PointsMatrix)masterFlk.MeasuredData[i]).StartCCMovePoints;
						DrarenoBevelPoint[] leftEndMove = ((PointsMatrix)masterFlk.MeasuredData[i]).EndCCMovePoints;

						// Check if this is the first tip angle to be used - if it isn't, change it to the one needed
						if (!UseOnlyOneTipAngle)
						{
							tempDrarenoPoint = new DrarenoBevelPoint();
							tempDrarenoPoint.X = leftStartMove[0].X;
							tempDrarenoPoint.Y = leftStartMove[0].Y;
							tempDrarenoPoint.Z = ClearProbeDist;
							InsertMovePoint(tempDrarenoPoint);

							string tempName;
							if (NeedChangeTip(leftPoints[0,0], this.currentTipName, out tempName))
							{
								currentTipName = tempName;
								InsertTipCommand(this.currentTipName, false);
								InsertMovePoint(tempDrarenoPoint);
							}
						}

						if (!InsertBevelFlankFeatureSetCommand(featID,
							leftPoints,						
							leftStartMove,
							leftEndMove,
							FlankMode.ConcaveFlank,
							masterFlk.ConcaveLinesNum, 
							masterFlk.ConcaveColumnsNum, firstTipName, UseOnlyOneTipAngle, ClearProbeDist, measParams.MoveOut)) return;

						// Move out at the end of the batch of measurements
						if (!UseOnlyOneTipAngle)
						{
							tempDrarenoPoint.X = leftStartMove[leftEndMove.Length-1].X;
							tempDrarenoPoint.Y = leftStartMove[leftEndMove.Length-1].Y;
							tempDrarenoPoint.Z = ClearProbeDist;
							InsertMovePoint(tempDrarenoPoint);
						}
					}

					if (masterFlk.Flanks == FlankMode.ConvexFlank || masterFlk.Flanks == FlankMode.BothFlanks)
					{
						string featID = "MASTERFLANK_CONVEX_DCCFINALPOINTS_" + masterFlk.TeethNumbers[i].ToString() + "_" + masterFlk.ConvexLinesNum.ToString() + "_" + masterFlk.ConvexColumnsNum.ToString();
						DrarenoBevelPoint[,] rightPoints = ((PointsMatrix)masterFlk.MeasuredData[i]).ConvexPoints;
						DrarenoBevelPoint[]  rightStartMove = ((PointsMatrix)masterFlk.MeasuredData[i]).StartCVMovePoints;
						DrarenoBevelPoint[]  rightEndMove = ((PointsMatrix)masterFlk.MeasuredData[i]).EndCVMovePoints;

						// Check if this is the first tip angle to be used - if it isn't, change it to the one needed
						if (!UseOnlyOneTipAngle)
						{
							tempDrarenoPoint = new DrarenoBevelPoint();
							tempDrarenoPoint.X = rightStartMove[0].X;
							tempDrarenoPoint.Y = rightStartMove[0].Y;
							tempDrarenoPoint.Z = ClearProbeDist;
							InsertMovePoint(tempDrarenoPoint);

							string tempName;
							if (NeedChangeTip(rightPoints[0,0], this.currentTipName, out tempName))
							{
								currentTipName = tempName;
								InsertTipCommand(this.currentTipName, false);
								InsertMovePoint(tempDrarenoPoint);
							}
						}

						if (!InsertBevelFlankFeatureSetCommand(featID,
							rightPoints,						
							rightStartMove,
							rightEndMove,
							FlankMode.ConvexFlank,
							masterFlk.ConvexLinesNum, 
							masterFlk.ConvexColumnsNum, firstTipName, UseOnlyOneTipAngle, ClearProbeDist, measParams.MoveOut)) return;
						
						// Move out at the end of the batch of measurements
						if (!UseOnlyOneTipAngle)
						{
							tempDrarenoPoint.X = rightStartMove[rightEndMove.Length-1].X;
							tempDrarenoPoint.Y = rightStartMove[rightEndMove.Length-1].Y;
							tempDrarenoPoint.Z = ClearProbeDist;
							InsertMovePoint(tempDrarenoPoint);
						}
					}
				}
			}

			//---------------
			frmMsg.progressBarMsg.Maximum = cnt;
			frmMsg.Hide();
			//--------------

			// Mark all the commands in the part program - this is done to ensure that everything is proper
			MarkAll();
		}

	

		#region Misc Functions

		/// <summary>
		/// Create a bevel align using the given feature IDs, Generic function used for manual 
		/// coordinate generation.
		/// </summary>
		/// <param name="alignName"></param>
		/// <param name="alignID"></param>
		/// <param name="mode"></param>
		/// <param name="featureZaID"></param>
		/// <param name="featureXOID"></param>
		/// <param name="featureYOID"></param>
		/// <param name="featureZOID"></param>
		public void	CreateBevelAlignment(string	alignName, string alignID,  bool display, ManualDCCMode mode, 
			string featureZaID, string featureXOID, string featureYOID, string featureZOID)
		{
			// Write bevel align
			InsertStartupAlign(alignName, alignID, display);
			// Alignment order: level the Z plus axis on the plane feature, translate the X, Y and
			// Z origins, end, and then save under alignID so that it can be recalled later by that
			// id. The mode parameter is not used.
			InsertLevelAlign("ZPLUS", featureZaID);
			InsertTranslateAlign("XAXIS", featureXOID);
			InsertTranslateAlign("YAXIS", featureYOID);
			InsertTranslateAlign("ZAXIS", featureZOID);
			InsertEndAlign();
			InsertSaveAlign(alignID);
		}

		public void	CreateBevelAlignment(string	alignName, string alignID,  bool display, ManualDCCMode mode, 
		string featureZaID, string featureXOID, string featureYOID, string featureZOID, double rotateAngle)
		{
			// Write bevel align
			InsertStartupAlign(alignName, alignID, display);
			InsertLevelAlign("ZPLUS", featureZaID);
			// This overload rotates about X by rotateAngle after levelling and before the origins
			// are translated. The angle is passed as text in the current culture format.
			InsertRotateOffsetAlign("XAXIS", System.Convert.ToString(rotateAngle));
			InsertTranslateAlign("XAXIS", featureXOID);
			InsertTranslateAlign("YAXIS", featureYOID);
			InsertTranslateAlign("ZAXIS", featureZOID);
			InsertEndAlign();
			InsertSaveAlign(alignID);
		}

		/// <summary>
		/// This function will get the PCDMIS Application Object from the part program.
		/// </summary>
		/// <returns></returns>
		public PCDLRN.Application GetPcdmisApplicationObject()
		{
			// The part program's parent is the part programs collection, whose parent is the
			// PCDMIS Application Object.
			return ((PCDLRN.IPartPrograms)((PCDLRN.IPartProgram)this.partProgram).Parent).Parent;
		}
		

		#endregion

	}
}
