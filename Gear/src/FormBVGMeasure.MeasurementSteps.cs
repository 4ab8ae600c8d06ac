/*
 * Builds and runs a spiral bevel gear measurement on a PC-DMIS CMM from this form.
 * StartMeasurement chains bool-returning steps and stops at the first one that returns false. The
 * methods reach shared state through the MDI parent FormMain: the gear list, the measurement
 * features, the tip list, the PC-DMIS application object and the status flags. The tip methods
 * give nominal or measured points a probe tip, and the AssignTipObjTo methods copy nominal tips
 * onto the measured points at the same index. ExecuteProcess runs the part program on a worker
 * thread while the UI thread shows progress, and CreateProgramForTopo recreates the topography
 * part program file from freshly calculated nominal points.
 */
using System;
using System.IO;
using System.Collections;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using PCDLRN;
using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.Gear.SpiralBevelGear.DrarenoServer;

namespace RalraNor.Gear
{
	public partial class FormBVGMeasure : System.Windows.Forms.Form
	{
		/// <summary>
		/// Last step of StartMeasurement. When chkMeasure is checked it reports the end of
		/// measurement and closes every open part program; otherwise it reports only that the part
		/// program was generated and closes nothing.
		/// </summary>
		private void PromptMeasurementComplete()
		{
			// The form must be an MDI child of FormMain, or this cast throws or leaves frmMain
			// null.
			FormMain frmMain = (FormMain)this.MdiParent;
			// Strings come from the "Gear.strings" resources embedded in the executing assembly;
			// GetString returns null for a key that is not found.
			ResourceManager myResources = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());

			if (chkMeasure.Checked )  // only see this dialog when user really want to measure
			{
				MessageBox.Show(myResources.GetString("EndMeasurement"),
					"PC-DMIS GEAR", MessageBoxButtons.OK, MessageBoxIcon.Information);
				frmMain.pcdApplication.PartPrograms.CloseAll();
			}
			else
			{
				MessageBox.Show(myResources.GetString("EndGeneratePP"),
					"PC-DMIS GEAR", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Puts this form's topography and pitch features into the shared measFeatures, so later
		/// steps such as CreateProgramForTopo read these same objects. It also resets the point
		/// counter, the master flank (to convex), the error flag and the status text, so it has to
		/// run before ReadyToMeasureGear and the steps after it.
		/// </summary>
		private void InitializeMeasurement()
		{
			FormMain frmMain = (FormMain)this.MdiParent;
			ResourceManager myResources = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());

			frmMain.mesBevel.measFeatures.featTopograph = this.featTopograph;
			frmMain.mesBevel.measFeatures.featPitch = this.featPitch;
			// Records the tip that is active when the run starts.
			this.firstTipName = currentTipName;
			PointCount = 0;
			MasterFlankType = (int)FlankMode.ConvexFlank;
			frmMain.errorStatus = false;
			frmMain.updateMessage = myResources.GetString("Ready");
		}

		/// <summary>
		/// Start to measure gear...
		/// </summary>
		private void StartMeasurement()
		{
			// The clearance check runs before InitializeMeasurement, so a failed check leaves the
			// shared state as it was. Each later step returns false to end the run at once, and
			// PromptMeasurementComplete is reached only when every step succeeds.
			if (!VerifyClearanceHeightSafty())
				return;

			InitializeMeasurement();

			if (!ReadyToMeasureGear())
				return;

			if (!FillTipDataList())
				return;

			// Clocking-point alignment runs only for a real measurement; in generate-only mode the
			// program is built without it.
			if (chkMeasure.Checked && !AlignGearByClockingPoints())
				return;

			if (!GenerateProgram())
				return;

			if (!MeasureGear())
				return;

			PromptMeasurementComplete();
		}


		/// <summary>
		/// Returns the first machine named exactly "CMM1" (case-sensitive comparison). Returns null
		/// if the application or its Machines collection is null, if the collection is empty, or if
		/// no machine has that name.
		/// </summary>
		private Machine GetActiveMachine(PCDLRN.Application app)
		{
			if (app == null || app.Machines == null || app.Machines.Count <= 0)
				return null;

			Machine mac = null;

			int iCount = app.Machines.Count;

			// The Machines collection is read from 1 to Count inclusive, so Item is used with
			// 1-based indexes here.
			for (int i = 1; i <= app.Machines.Count; i++)
			{
				mac = app.Machines.Item(i);

				if (mac.Name == "CMM1")
				{
					return mac;
				}
			}

			return null;
		}

		/// <summary>
		/// Computes the z component of the cross product of the normal (I,J,0) and the position
		/// (X,Y,0). Example: position (10,0) with normal (0,1) gives 0*0 - 1*10 = -10, which is
		/// left; normal (0,-1) gives +10, which is not left. A z of exactly zero counts as not
		/// left.
		/// </summary>
		private bool IsPointOnLeftFlank(DrarenoBevelPoint point)
		{
			double z = point.I * point.Y - point.J * point.X;

			if (z < 0)
				return true;

			return false;
		}
		/// <summary>
		/// Projects both positions onto the XY plane and normalizes them, then uses the sign of the
		/// z component of p1 x p2. Example: p1=(1,0), p2=(0,1) gives z=+1, which is
		/// counterclockwise, so the result is false. A z that is not positive returns true.
		/// </summary>
		private bool IsInClockwise(DrarenoBevelPoint point1,DrarenoBevelPoint point2)
		{
			double[] p1 = new double[]{point1.X,point1.Y,0};
			double[] p2 = new double[]{point2.X,point2.Y,0};

			GearMath.Normalize(ref p1);
			GearMath.Normalize(ref p2);
			// p1 = p1 X p2
			GearMath.Cross(ref p1,p2);

			GearMath.Normalize(ref p1);
			if(p1[2] > 0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		/// <summary>
		/// Moves a direction vector into part coordinates. I,J,K go into a PointData as X,Y,Z,
		/// which the DmisMatrix transforms machine-to-part with no plane projection. The result is
		/// written back into the ref vector and normalized to unit length.
		/// </summary>
		private void MachineToPart(ref Vector vector, DmisMatrix Matrix)
		{
			Type type = null;
			object obj = null;
			// Get the PointData type and create a data object
			type = typeof(PointData);
			obj = Activator.CreateInstance(type);
			PointData objPoint = obj as PointData;

			objPoint.X = vector.I;
			objPoint.Y = vector.J;
			objPoint.Z = vector.K;

			Matrix.TransformDataForward(ref objPoint,
				ENUM_TRANSFORMATION_TYPES.MACHINE_TO_PART,
				ENUM_PLANE_TYPE.PLANE_NONE );
			vector.I = objPoint.X;
			vector.J = objPoint.Y;
			vector.K = objPoint.Z;

			vector.Normalize();
		}

		/// <summary>
		/// Reads the first entry of the shared bevelGears list; this throws if the list is empty or
		/// that entry is not a BevelGear.
		/// </summary>
		private BevelGear GetCurrentGear()
		{
			FormMain frmMain = (FormMain)this.MdiParent;
			return (BevelGear)frmMain.bevelGears[0];
		}

		/// <summary>
		/// Drops the directory, then splits the file name at its first dot only. Example:
		/// "C:\probes\TIP2BY20.PRB" gives "TIP2BY20", and "a.b.prb" gives "a". A name with no dot
		/// comes back whole.
		/// </summary>
		private string GetFileNameFromFull(string FullName)
		{
			char[] delim = {'.'};
			FileInfo fInfo = new FileInfo(FullName);
			String[] names = fInfo.Name.Split(delim,2);
			return names[0];
		}

		/// <summary>
		/// Refresh repaints the label right away instead of waiting for the message loop.
		/// </summary>
		private void ShowMessageInPanel(string msg)
		{
			FormMain frmMain = (FormMain)this.MdiParent;
			frmMain.lblMessage.Text = msg;
			frmMain.lblMessage.Refresh();
		}

		/// <summary>
		/// Linear search over TipList that compares names in upper case, so case is ignored. Every
		/// element must be a ProbeTip, or the cast throws; a null TipName throws on ToUpper.
		/// </summary>
		private bool CheckTipValid(string TipName,ArrayList TipList)
		{
			string sName = TipName.ToUpper();
			for (int i = 0; i < TipList.Count; i++)
			{
				ProbeTip tip = (ProbeTip)TipList[i];
				string curName = tip.Name.ToUpper();
				if ( curName == sName )
					return true;
			}

			return false;
		}

		// return true, if two points are on the same flank, otherwise return false
		public bool SameFlankTwoClockingPoints(DrarenoBevelPoint pt1,DrarenoBevelPoint pt2)
		{
			// Both points are classified by the sign test in IsPointOnLeftFlank, so a point whose
			// test value is exactly zero is grouped with the non-left points.
			bool isPt1OnLeft = IsPointOnLeftFlank(pt1);
			bool isPt2OnLeft = IsPointOnLeftFlank(pt2);
			return (isPt1OnLeft == isPt2OnLeft);
		}
	
		/// <summary>
		/// Runs on the UI thread and blocks until the worker thread finishes, while keeping the UI
		/// responsive. The caller reads frmMain.isSuccessful afterwards. prtWrapper must already be
		/// set, for example by CreateProgramForTopo.
		/// </summary>
		private void ExecuteProcess(string ExecuteProcessMessage)
		{
			FormMain frmMain = (FormMain)this.MdiParent;

			// set the PC-DMIS execute visible status
			frmMain.pcdApplication.ActivePartProgram.ExecuteDialogVisible = frmMain.isPcdmisVisible;

			frmMain.frmReadXYZ = new FormReadXYZ(frmMain);
			frmMain.frmReadXYZ.SetExecutionMessage(ExecuteProcessMessage);
			frmMain.frmReadXYZ.SetError(false);
			frmMain.frmReadXYZ.StartUpdate();

			// Both flags are set before the thread starts. If isExecuting were set after Start, a
			// fast worker could clear it first, this line would then set it back to true, and the
			// wait loop below would never end.
			frmMain.isExecuting = true;
			frmMain.isSuccessful = false;

			// Create and start a thread to run the ExecutingPartProgram method.
			ThreadStart work = new ThreadStart( ExecutingPartProgram );
			// A new Thread is a foreground thread by default, so the process stays alive until the
			// part program execution returns.
			Thread trd = new Thread(  work );
			trd.Start( );

			// Until the thread is resumed call events that wait for a user's input.
			// These methods will take effect only when the PC-DMIS is executing.
			// At the same time, the isExecuting flag must be TRUE
			while( frmMain.isExecuting )
			{
				// Each pass copies the latest status text, XYZ readouts and error flag into the
				// progress form, then DoEvents handles pending UI messages. The loop has no sleep,
				// so it runs continuously until the worker clears isExecuting.
				frmMain.frmReadXYZ.SetStatusMessage( frmMain.updateMessage,
					frmMain.tssUpdateX.Text,
					frmMain.tssUpdateY.Text,
					frmMain.tssUpdateZ.Text);

				frmMain.frmReadXYZ.SetError( frmMain.errorStatus );

				System.Windows.Forms.Application.DoEvents();
			}

			// The worker has finished at this point, so the progress form is stopped, closed and
			// released.
			frmMain.frmReadXYZ.StopUpdate();
			frmMain.frmReadXYZ.Close();
			frmMain.frmReadXYZ = null;

			frmMain.pcdApplication.ActivePartProgram.ExecuteDialogVisible = true;

		}

		/// <summary>
		/// Worker-thread body started by ExecuteProcess.
		/// </summary>
		private void ExecutingPartProgram()
		{
			FormMain frmMain = (FormMain)this.MdiParent;

			// set the PC-DMIS execute visible status
			this.prtWrapper.partProgram.ExecuteDialogVisible = frmMain.isPcdmisVisible;

			prtWrapper.Execute();

			// set it to true when execute completely, in order to hidden any dialog boxes which
			// PC-DMIS might pop out
			this.prtWrapper.partProgram.ExecuteDialogVisible = true;

			// isSuccessful is written before isExecuting is cleared below, so the waiting UI loop
			// never sees the run as finished with a stale result.
			if (this.prtWrapper.partProgram.ExecutionWasCancelled)
				frmMain.isSuccessful = false;
			else
				frmMain.isSuccessful = true;

			frmMain.isExecuting = false;
		}

		/// <summary>
		/// Pitch uses one point per flank, so only element [0,0] of each tooth's convex and concave
		/// nominal matrices gets a tip. In single-tip mode every such point shares the same
		/// TipList[0] object.
		/// </summary>
		public void AssignTipForPitch(ref Pitch pitch,ArrayList TipList, bool isUsingSingleTip)
		{
			FormMain frmMain = (FormMain)this.MdiParent;
			int nToothNumber = ((BevelGear)frmMain.bevelGears[0]).BasicParams.ToothNum;
			bool isConvexOnRightSide = ((BevelGear)frmMain.bevelGears[0]).BasicParams.IsConvexOnRightSide;
			// TipList[0] is read in both modes, so an empty list throws here even when best tips
			// are calculated.
			ProbeTip sigleTip = (ProbeTip)TipList[0];

			PointsMatrix nominalMatrix;
			DrarenoBevelPoint[,] nominalConvexPoints,nominalConcavePoints;
			DrarenoBevelPoint point;

			for (int i = 0; i < pitch.NominalData.Count; i++)
			{
				nominalMatrix = (PointsMatrix)pitch.NominalData[i];
				// Retrieve points from PointsMatrix
				nominalConvexPoints = nominalMatrix.ConvexPoints;
				nominalConcavePoints = nominalMatrix.ConcavePoints;

				point = nominalConvexPoints[0,0];
				if (!isUsingSingleTip)
				{
					// The point picks its own tip from the list, using the tooth count and which
					// side the convex flank is on.
					point.CalcBestTip(TipList,nToothNumber,isConvexOnRightSide);
				}
				else
				{
					point.Tip = sigleTip;
				}


				point = nominalConcavePoints[0,0];
				if (!isUsingSingleTip)
				{
					point.CalcBestTip(TipList,nToothNumber,isConvexOnRightSide);
				}
				else
				{
					point.Tip = sigleTip;
				}
			}
		}
		
		/// <summary>
		/// Unlike the pitch and topography variants, this walks MeasuredData. It covers every
		/// convex cell (CV_Rows x CV_Columns) and every concave cell (CC_Rows x CC_Columns) of each
		/// tooth matrix.
		/// </summary>
		public void AssignTipForMasterFlank(ref MasterFlank master,ArrayList TipList,bool isUsingSingleTip)
		{
			FormMain frmMain = (FormMain)this.MdiParent;
			int nToothNumber = ((BevelGear)frmMain.bevelGears[0]).BasicParams.ToothNum;
			bool isConvexOnRightSide = ((BevelGear)frmMain.bevelGears[0]).BasicParams.IsConvexOnRightSide;
			ProbeTip sigleTip = (ProbeTip)TipList[0];

			PointsMatrix measuredMatrix;
			DrarenoBevelPoint[,] measuredConvexPoints,measuredConcavePoints;
			DrarenoBevelPoint point;

			for (int i = 0; i < master.MeasuredData.Count; i++)
			{
				measuredMatrix = (PointsMatrix)master.MeasuredData[i];
				// Retrieve points from PointsMatrix
				measuredConvexPoints = measuredMatrix.ConvexPoints;
				measuredConcavePoints = measuredMatrix.ConcavePoints;

				// Assign tip to measured points
				for (int nCVIndex = 0;nCVIndex < measuredMatrix.CV_Rows; nCVIndex++)
				{
					for (int nCHIndex = 0; nCHIndex < measuredMatrix.CV_Columns; nCHIndex++)
					{
						point = measuredConvexPoints[nCVIndex, nCHIndex];
						if (!isUsingSingleTip)
						{
							point.CalcBestTip(TipList,nToothNumber,isConvexOnRightSide);
						}
						else
						{
							point.Tip = sigleTip;
						}
					}
				}


				for (int nCCIndex = 0; nCCIndex < measuredMatrix.CC_Rows; nCCIndex++)
				{
					for(int nCCHIndex = 0; nCCHIndex < measuredMatrix.CC_Columns; nCCHIndex++)
					{
						point = measuredConcavePoints[nCCIndex,nCCHIndex];
						if (!isUsingSingleTip)
						{
							point.CalcBestTip(TipList,nToothNumber,isConvexOnRightSide);
						}
						else
						{
							point.Tip = sigleTip;
						}
					}
				}
			}
		}

		/// <summary>
		/// Despite the "measured" variable names, this fills the tips of topo.NominalData;
		/// AssignTipObjToMeasTopo later copies them to the measured points. The loop bounds come
		/// from each matrix's own CV and CC dimensions.
		/// </summary>
		public void AssignTipForTopo(ref Topograph topo,ArrayList TipList,bool isUsingSingleTip)
		{
			FormMain frmMain = (FormMain)this.MdiParent;
			int nToothNumber = ((BevelGear)frmMain.bevelGears[0]).BasicParams.ToothNum;
			bool isConvexOnRightSide = ((BevelGear)frmMain.bevelGears[0]).BasicParams.IsConvexOnRightSide;
			ProbeTip sigleTip = (ProbeTip)TipList[0];

			PointsMatrix measuredMatrix;
			DrarenoBevelPoint[,] measuredConvexPoints, measuredConcavePoints;
			DrarenoBevelPoint point;

			for (int i = 0; i < topo.NominalData.Count; i++)
			{
				measuredMatrix = (PointsMatrix)topo.NominalData[i];
				// Retrieve points from PointsMatrix
				measuredConvexPoints = measuredMatrix.ConvexPoints;
				measuredConcavePoints = measuredMatrix.ConcavePoints;

				// Assign tip to measured points
				for (int nCVIndex = 0; nCVIndex < measuredMatrix.CV_Rows; nCVIndex++)
				{
					for (int nCHIndex = 0; nCHIndex < measuredMatrix.CV_Columns; nCHIndex++)
					{
						point = measuredConvexPoints[nCVIndex, nCHIndex];
						if (!isUsingSingleTip)
						{
							point.CalcBestTip(TipList,nToothNumber,isConvexOnRightSide);
						}
						else
						{
							point.Tip = sigleTip;
						}
					}
				}


				for (int nCCIndex = 0; nCCIndex < measuredMatrix.CC_Rows; nCCIndex++)
				{
					for(int nCCHIndex = 0; nCCHIndex < measuredMatrix.CC_Columns; nCCHIndex++)
					{
						point = measuredConcavePoints[nCCIndex,nCCHIndex];
						if (!isUsingSingleTip)
						{
							point.CalcBestTip(TipList,nToothNumber,isConvexOnRightSide);
						}
						else
						{
							point.Tip = sigleTip;
						}
					}
				}
			}
		}
		/// <summary>
		/// Copies each nominal tip onto the measured point at the same tooth index, row and column.
		/// Only the flanks selected in the shared featTopograph.Flank are copied, and that mode is
		/// read from FormMain, not from the topo argument. The loop bounds are topo's line and
		/// column counts, so each matrix must be at least that large and its nominal tips must
		/// already be set.
		/// </summary>
		private void AssignTipObjToMeasTopo(ref Topograph topo)
		{
			FormMain frmMain = (FormMain)this.MdiParent;

			// topo.NominalData与topo.MeasuredData个数相同
			ArrayList nominalTopoArray = topo.NominalData;
			ArrayList measuredTopoArray = topo.MeasuredData;

			ProbeTip tip;
			PointsMatrix nominalMatrix = null;
			PointsMatrix measuredMatrix = null;

			DrarenoBevelPoint[,] nominalConvexPoints = null, measuredConvexPoints = null;
			DrarenoBevelPoint[,] nominalConcavePoints = null, measuredConcavePoints = null;

			for (int nIndex = 0; nIndex < topo.MeasuredData.Count; nIndex++ )
			{
				nominalMatrix = (PointsMatrix)nominalTopoArray[nIndex];
				measuredMatrix = (PointsMatrix)measuredTopoArray[nIndex];

				if (frmMain.mesBevel.measFeatures.featTopograph.Flank == FlankMode.BothFlanks ||
					frmMain.mesBevel.measFeatures.featTopograph.Flank == FlankMode.ConvexFlank)
				{
					// Retrieve points from PointsMatrix
					nominalConvexPoints = nominalMatrix.ConvexPoints;
					measuredConvexPoints = measuredMatrix.ConvexPoints;

					//
					// Left Flank
					//
					for (int nCVIndex = 0; nCVIndex < topo.ConvexLinesNum; nCVIndex++)
					{
						for (int nCHIndex = 0; nCHIndex < topo.ConvexColumnsNum; nCHIndex++)
						{
							// A new ProbeTip with the same name, direction and diameter, so
							// measured and nominal points do not share one tip object.
							tip = new ProbeTip( nominalConvexPoints[nCVIndex, nCHIndex].Tip.Name,
								nominalConvexPoints[nCVIndex, nCHIndex].Tip.I,
								nominalConvexPoints[nCVIndex, nCHIndex].Tip.J,
								nominalConvexPoints[nCVIndex, nCHIndex].Tip.K,
								nominalConvexPoints[nCVIndex, nCHIndex].Tip.Diameter);
							
							measuredConvexPoints[nCVIndex,nCHIndex].Tip = tip;
						}
					}

				}

				if (frmMain.mesBevel.measFeatures.featTopograph.Flank == FlankMode.BothFlanks ||
					frmMain.mesBevel.measFeatures.featTopograph.Flank == FlankMode.ConcaveFlank)
				{
					// Retrieve points from PointsMatrix
					nominalConcavePoints = nominalMatrix.ConcavePoints;
					measuredConcavePoints = measuredMatrix.ConcavePoints;

					//
					// Right Flank
					//
					for (int nCVIndex = 0; nCVIndex < topo.ConcaveLinesNum; nCVIndex++)
					{
						for (int nCHIndex = 0; nCHIndex < topo.ConcaveColumnsNum; nCHIndex++)
						{
							tip = new ProbeTip( nominalConcavePoints[nCVIndex, nCHIndex].Tip.Name,
								nominalConcavePoints[nCVIndex, nCHIndex].Tip.I,
								nominalConcavePoints[nCVIndex, nCHIndex].Tip.J,
								nominalConcavePoints[nCVIndex, nCHIndex].Tip.K,
								nominalConcavePoints[nCVIndex, nCHIndex].Tip.Diameter);
							
							measuredConcavePoints[nCVIndex,nCHIndex].Tip = tip;
						}
					}

				}
			}

		}
		/// <summary>
		/// Same copy as the topography version, but only element [0,0] of each flank, and always
		/// for both flanks. AssignTipForPitch must have set the nominal [0,0] tips first, or
		/// reading .Tip fails.
		/// </summary>
		private void AssignTipObjToMeasPitch(ref Pitch pitch)
		{
			// topo.NominalData与topo.MeasuredData个数相同
			ArrayList nominalTopoArray = pitch.NominalData;
			ArrayList measuredTopoArray = pitch.MeasuredData;

			ProbeTip tip;
			PointsMatrix nominalMatrix = null;
			PointsMatrix measuredMatrix = null;

			DrarenoBevelPoint[,] nominalConvexPoints = null, measuredConvexPoints = null;
			DrarenoBevelPoint[,] nominalConcavePoints = null, measuredConcavePoints = null;

			for (int nIndex = 0; nIndex < pitch.MeasuredData.Count; nIndex++ )
			{
				nominalMatrix = (PointsMatrix)nominalTopoArray[nIndex];
				measuredMatrix = (PointsMatrix)measuredTopoArray[nIndex];

				// Retrieve points from PointsMatrix
				nominalConvexPoints = nominalMatrix.ConvexPoints;
				nominalConcavePoints = nominalMatrix.ConcavePoints;
				
				measuredConvexPoints = measuredMatrix.ConvexPoints;
				measuredConcavePoints = measuredMatrix.ConcavePoints;

				//
				// For both convex and concave - One tip only, cause this is pitch
				//
				tip = new ProbeTip( nominalConvexPoints[0,0].Tip.Name,
					nominalConvexPoints[0,0].Tip.I,
					nominalConvexPoints[0,0].Tip.J,
					nominalConvexPoints[0,0].Tip.K,
					nominalConvexPoints[0,0].Tip.Diameter);
							
				measuredConvexPoints[0,0].Tip = tip;

				tip = new ProbeTip( nominalConcavePoints[0,0].Tip.Name,
					nominalConcavePoints[0,0].Tip.I,
					nominalConcavePoints[0,0].Tip.J,
					nominalConcavePoints[0,0].Tip.K,
					nominalConcavePoints[0,0].Tip.Diameter);
							
				measuredConcavePoints[0,0].Tip = tip;
			}

		}
		/// <summary>
		/// Builds the topography part program. It closes open programs, replaces the file at
		/// txtTopoFile, opens a new program on "CMM1" with the chosen probe file, clears earlier
		/// results, calculates nominal points, assigns tips, optionally logs them and adds the
		/// commands. The program is then closed, and the method returns false only if creating the
		/// commands fails.
		/// </summary>
		private bool CreateProgramForTopo()
		{
			FormMain frmMain = (FormMain)this.MdiParent;
			BevelGear gear = (BevelGear)frmMain.bevelGears[0];
			Topograph topo = frmMain.mesBevel.measFeatures.featTopograph;
			ResourceManager myResources = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());

			string gearName;
			if (frmMain.mesBevel.measParams.UseDiffPrb4Topo)
				gearName = GetFileNameFromFull(frmMain.mesBevel.measParams.TopoProbeFile);
			else
				gearName = GetFileNameFromFull(frmMain.mesBevel.measParams.ProbeFile);

			GearBevelTopographyDRARENO server = null;
			object objValue;
			string strValue = "";

			if (frmMain.bCreateLogFile)
				frmMain.logWriter.WriteLine("Call MeasureTopography()");
			// All part programs are closed before the existing file at this path is deleted below.
			frmMain.pcdApplication.PartPrograms.CloseAll();
			if (frmMain.bCreateLogFile)
				frmMain.logWriter.WriteLine("Close all opened part program.");

			string partProgramPath = txtTopoFile.Text;
			if (frmMain.bCreateLogFile)
				frmMain.logWriter.WriteLine("\t\tCreating a new part program to measure topography...");
			if (File.Exists(partProgramPath))
				File.Delete(partProgramPath);
			string probeFile = "";
			if (frmMain.mesBevel.measParams.UseDiffPrb4Topo)
				probeFile = frmMain.mesBevel.measParams.TopoProbeFile;
			else
				probeFile = frmMain.mesBevel.measParams.ProbeFile;
			// A gear unit of inch maps to INCH; any other unit maps to MM. The probe file follows
			// the UseDiffPrb4Topo choice made above.
			actPartProgram = frmMain.pcdApplication.PartPrograms.Add(
				partProgramPath, gear.BasicParams.Unit == BevelUnit.inch ? UNITTYPE.INCH : UNITTYPE.MM, "CMM1",probeFile);
			
			// The "WarnLoadProbe" registry entry must be present, or ToString throws. After
			// ToLower, "true" (in any case) sets 0 and any other value sets 1.
			objValue = frmMain.regKeys["WarnLoadProbe"];
			strValue = objValue.ToString();
			strValue = strValue.ToLower();
			actPartProgram.PartProgramSettings.WarnLoadProbe = ( strValue == "true" ? 0 : 1 );

			// prtWrapper is the field that ExecutingPartProgram later runs.
			this.prtWrapper = new PartProgramWrapper(this.actPartProgram, false);

			if (frmMain.bCreateLogFile)
				frmMain.logWriter.WriteLine("Topography program is being created");
			server = new GearBevelTopographyDRARENO(true);

			// Clear former measured data
			if (frmMain.mesBevel.measFeatures.featTopograph.MeasuredData == null)
				frmMain.mesBevel.measFeatures.featTopograph.MeasuredData = new ArrayList();
			// Created if missing and then emptied, so points from a previous run cannot mix with
			// the new ones.
			frmMain.mesBevel.measFeatures.featTopograph.MeasuredData.Clear();

			server.isDebug = frmMain.isDebug;
			// Fills the shared topograph by ref with nominal points, using the clearance distance,
			// probe diameter and the two flank angles.
			server.CalcPoints((BevelGear)frmMain.bevelGears[0],
				frmMain.mesBevel.measParams.ClearanceDistance,
				frmMain.mesBevel.measParams.ProbeDiam, this.convexAngle, this.concaveAngle,
				ref frmMain.mesBevel.measFeatures.featTopograph);

			// This must follow CalcPoints, because it walks the NominalData that CalcPoints just
			// produced. With multiple tips unchecked, every point gets TipList[0].
			AssignTipForTopo(ref frmMain.mesBevel.measFeatures.featTopograph,
				frmMain.TipList,
				!chkUseMultipleTips.Checked);

			// Logs each tooth's nominal points, convex flank first and then concave, one
			// X,Y,Z,I,J,K line per point with four decimals. Row and column counts come from the
			// topograph's line and column numbers.
			if (frmMain.bCreateLogFile)
			{
				frmMain.logWriter.WriteLine("\t\tNominal Data:");
				for (int nIndex = 0; nIndex < frmMain.mesBevel.measFeatures.featTopograph.NominalData.Count;nIndex++)
				{
					frmMain.logWriter.WriteLine("\t\tTooth No.[{0}] - Convex Flank:", ((PointsMatrix)frmMain.mesBevel.measFeatures.featTopograph.NominalData[nIndex]).ToothNo);
					for (int nConvex = 0; nConvex < frmMain.mesBevel.measFeatures.featTopograph.ConvexLinesNum;nConvex++)
					{
						for (int nConVSec = 0; nConVSec < frmMain.mesBevel.measFeatures.featTopograph.ConvexColumnsNum;nConVSec++)
						{
							frmMain.logWriter.WriteLine("\t\t\t{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4}",
								((PointsMatrix)frmMain.mesBevel.measFeatures.featTopograph.NominalData[nIndex]).ConvexPoints[nConvex, nConVSec].X,
								((PointsMatrix)frmMain.mesBevel.measFeatures.featTopograph.NominalData[nIndex]).ConvexPoints[nConvex, nConVSec].Y,
								((PointsMatrix)frmMain.mesBevel.measFeatures.featTopograph.NominalData[nIndex]).ConvexPoints[nConvex, nConVSec].Z,
								((PointsMatrix)frmMain.mesBevel.measFeatures.featTopograph.NominalData[nIndex]).ConvexPoints[nConvex, nConVSec].I,
								((PointsMatrix)frmMain.mesBevel.measFeatures.featTopograph.NominalData[nIndex]).ConvexPoints[nConvex, nConVSec].J,
								((PointsMatrix)frmMain.mesBevel.measFeatures.featTopograph.NominalData[nIndex]).ConvexPoints[nConvex, nConVSec].K);
						}
					}
					frmMain.logWriter.WriteLine("");
					frmMain.logWriter.WriteLine("\t\tTooth No.[{0}] - Concave Flank:", ((PointsMatrix)frmMain.mesBevel.measFeatures.featTopograph.NominalData[nIndex]).ToothNo);
					for (int nConcave = 0; nConcave < frmMain.mesBevel.measFeatures.featTopograph.ConcaveLinesNum;nConcave++)
					{
						for (int nConCSec = 0; nConCSec < frmMain.mesBevel.measFeatures.featTopograph.ConcaveColumnsNum;nConCSec++)
						{
							frmMain.logWriter.WriteLine("\t\t\t{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4}",
								((PointsMatrix)frmMain.mesBevel.measFeatures.featTopograph.NominalData[nIndex]).ConcavePoints[nConcave, nConCSec].X,
								((PointsMatrix)frmMain.mesBevel.measFeatures.featTopograph.NominalData[nIndex]).ConcavePoints[nConcave, nConCSec].Y,
								((PointsMatrix)frmMain.mesBevel.measFeatures.featTopograph.NominalData[nIndex]).ConcavePoints[nConcave, nConCSec].Z,
								((PointsMatrix)frmMain.mesBevel.measFeatures.featTopograph.NominalData[nIndex]).ConcavePoints[nConcave, nConCSec].I,
								((PointsMatrix)frmMain.mesBevel.measFeatures.featTopograph.NominalData[nIndex]).ConcavePoints[nConcave, nConCSec].J,
								((PointsMatrix)frmMain.mesBevel.measFeatures.featTopograph.NominalData[nIndex]).ConcavePoints[nConcave, nConCSec].K);
						}
					}
					frmMain.logWriter.WriteLine("");
				}
			}

			// The status label is repainted before the command generation, which may take some
			// time.
			frmMain.lblMessage.Text = myResources.GetString("CreateTopoProg");
			frmMain.lblMessage.Refresh();

			// If building the commands fails, the error is shown, and on OK all programs are
			// closed, the label is cleared and the run ends with false.
			if(!CreateTopographyProgram(this.prtWrapper))
			{
				// stop in the error
				if ( MessageBox.Show(myResources.GetString("StopInTopography"), myResources.GetString("Error"),
					MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
				{
					frmMain.pcdApplication.PartPrograms.CloseAll();
					frmMain.lblMessage.Text = "";
					return false;
				}
			}

			if (frmMain.bCreateLogFile)
				frmMain.logWriter.WriteLine("Topography part program is created successfully!");

			// The program is closed even on success; the created file stays at partProgramPath.
			frmMain.pcdApplication.PartPrograms.CloseAll();
			if (frmMain.bCreateLogFile)
				frmMain.logWriter.WriteLine("\t\tComplete to create the part program for topography measurement...");

			return true;
		}
	}
}
