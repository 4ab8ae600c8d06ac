/*
 * Emits a gear measurement program as a sequence of commands through prtWrapper, using gear and
 * measurement settings read from the MDI parent form. It saves a temporary alignment and writes
 * left and right pitch move-point arrays. It then emits a per-tooth while loop that measures the
 * left and right pitch flanks, optionally tip and root points and profile and lead features, and
 * rotates the alignment by one tooth pitch at the end of each pass. Order matters: the alignment
 * ID returned by each InsertSaveAlign is trimmed and recalled at the top of the next pass.
 * CalcIFConditionString builds the tooth-number condition that decides whether the probe returns
 * to the right move point after the right flank.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;

namespace RalraNor.Gear
{
	public partial class FormCYGMeasure : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns true on every path shown; failures surface as exceptions from the casts, parsing
		/// or wrapper calls.
		/// </summary>
		private bool GenerateInternSpurProgram()
		{
			// Supplies the localized text for the per-tooth readout comments emitted below.
			ResourceManager strMgr = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
			// The parent must be a FormMain; otherwise the cast throws before any command is
			// emitted.
			FormMain mdiForm = (FormMain)MdiParent;

			RalraNor.Gear.CylinderGear.Lib.CylGear cylGearObj = mdiForm.cylinderGear;
			RalraNor.Gear.CylinderGear.Lib.CYGBasicParam basicParamsObj = cylGearObj.BasicParams;

			//Measure
			CYGMeasure cylMesureObj = mdiForm.mesCylGear;
			RalraNor.Gear.CylinderGear.Lib.CYGMeasParams generalParams = cylMesureObj.measParams;
			RalraNor.Gear.CylinderGear.Lib.CYGPitch pitchParams = cylMesureObj.measFeatures.featPitch;
			RalraNor.Gear.CylinderGear.Lib.CYGProfile profileParams = cylMesureObj.measFeatures.featProfile;
			RalraNor.Gear.CylinderGear.Lib.CYGHelix leadParams = cylMesureObj.measFeatures.featHelix;
			RalraNor.Gear.CylinderGear.Lib.CYGTipRoot tipRootParams = cylMesureObj.measFeatures.featTipRoot;

			//get RegKeys values
			//"DisplayCurrentToothNumberInPcdmisReadoutWindow"
			object tmpObj = mdiForm.regKeys["DisplayCurrentToothNumberInPcdmisReadoutWindow"];
			// If the stored value is null, ToString throws here.
			string tmpDB_Val = tmpObj.ToString();
			tmpDB_Val = tmpDB_Val.ToLower();
			// The comparison ignores case, so "True" or "TRUE" turns the readout comments on; any
			// other text turns them off.
			bool bReadout = (tmpDB_Val == "true") ? true : false;

			// Angular pitch in degrees, e.g. 40 teeth gives 9 degrees and a half pitch of 4.5
			// degrees, which is used for tip vectors and tip and root points.
			double dToothAngleInDegree = 360.0 / basicParamsObj.ToothNum;

			string strWhile, strOriginalAlignmentID, strALN2, strIFForTipRoot;
			double cos, sin, deltaZ;
			double[] point1 = new double[3] { 0, 0, 0 };
			double[] point2 = new double[3] { 0, 0, 0 };
			double[] point3 = new double[3] { 0, 0, 0 };
			double[] tmpVector = new double[3] { 0, 0, 0 };
			int[,] segRangeArr = null;

			System.IO.FileInfo fileInftmpAlignmentFile = new System.IO.FileInfo(cylMesureObj.measParams.AlignmentFile);
			// Drops the last four characters, e.g. "ALN1.aln" becomes "ALN1"; a name shorter than
			// four characters throws.
			string strOriginalAlignmentFile = fileInftmpAlignmentFile.Name.Remove(fileInftmpAlignmentFile.Name.Length - 4, 4);

			//Create a local alignment to restore after the measurement.
			string strStartAlignmentID = GetAlignID(cylMesureObj.measParams.AlignmentFile);
			// The returned ID is reused as the base for every per-tooth recall and re-save below.
			strOriginalAlignmentID = prtWrapper.InsertSaveAlign("TEMPALN");

			//Insert pitch move points to movepoint array pit_movepoint_left. 
			//Use pit_movepoint_right to store movepoints in radius direction
			double[] pitchMovePoint = new double[6] { 0, 0, 0, 0, 0, 0 };
			string strNameMovepointsLeftSide = "PIT_MOVEPOINT_LEFT";
			string strNameMovepointsRightSide = "PIT_MOVEPOINT_RIGHT";

			// One buffer serves both sides; each result is emitted before the next call overwrites
			// it, index 0 filling the right array and index 1 the left.
			CalculatePitchMovePoint(ref pitchMovePoint, 0, generalParams.ClearanceDistance, -9999.0);
			prtWrapper.InsertPointArray(pitchMovePoint, strNameMovepointsRightSide);

			CalculatePitchMovePoint(ref pitchMovePoint, 1, generalParams.ClearanceDistance, -9999.0);
			prtWrapper.InsertPointArray(pitchMovePoint, strNameMovepointsLeftSide);

			if (pitchParams.MeasureNow)
			{
				prtWrapper.InsertClearPlaneMove();//Safety height

				prtWrapper.InsertVariableCommand("I", "1");
				//Generate while statement
				if (basicParamsObj.IsSegmentGear)
				{
					segRangeArr = GetSegmentRange(basicParamsObj.SegmentIntervalsToothNo);
					// segRangeArr has two columns, so Length / 2 is the row count and the bound is
					// the end of the last range, e.g. rows {1,5},{10,15} give Length 4, row 1 and
					// "I<=15".
					strWhile = string.Format("I<={0}", segRangeArr[(int)segRangeArr.Length / 2 - 1, 1]);
				}
				else
				{
					strWhile = string.Format("I<={0}", basicParamsObj.ToothNum);
				}
				prtWrapper.InsertWhileCommand(strWhile, false);
				// Strips the last four characters of the saved ID before recalling it. Each pass
				// therefore starts in the alignment rotated and saved at the end of the previous
				// pass.
				strOriginalAlignmentID = strOriginalAlignmentID.Substring(0, strOriginalAlignmentID.Length - 4);
				prtWrapper.InsertAlignmentRecall(strOriginalAlignmentID, "TEMPALN", false);

				if (bReadout)
					prtWrapper.InsertCommentReadoutCommand("\"" + strMgr.GetString("MeasuringPitchLeftSideTooth") + " \" + I");


				string strIfCmdString;
				if (basicParamsObj.IsSegmentGear && pitchParams.MeasureNow)
				{
					// Opens an IF that restricts the body to teeth inside the segment ranges; it
					// is closed after the last-tooth check further down.
					strIfCmdString = CreateIfStringforSegment(segRangeArr);
					prtWrapper.InsertIfCommand(strIfCmdString);
					strIfCmdString = CreateIfStringforSegLandF(segRangeArr, true, true);
				}

				// With a single tip, the probe is not reoriented and goes straight to the left
				// move point.
				if(generalParams.UserSingleOneTip == false)
				{
					//Are we useing A angle?
					if (generalParams.AAngle > 0)
					{
						// Tilts the tip in the XZ plane, e.g. AAngle 30 gives (-cos 60, 0, sin 60)
						// = (-0.5, 0, 0.866).
						tmpVector[0] = -Math.Cos((90 - generalParams.AAngle) * DEG2RAD);
						tmpVector[1] = 0;
						tmpVector[2] = Math.Sin((90 - generalParams.AAngle) * DEG2RAD);
						GearMath.Normalize(ref tmpVector);
						// Rotating at clear height and then dropping over the left point at
						// CLEARHEIGHT keeps the tip change away from the part.
						if (generalParams.MoveUpWhenRotatingtip)
						{
							prtWrapper.InsertClearPlaneMove();
							prtWrapper.InsertTipCommand(tmpVector, generalParams.ProbeHasWrist);
							prtWrapper.InsertClearPlaneMove();
							prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]"
													, "PIT_MOVEPOINT_LEFT[2]"
													, "CLEARHEIGHT");
						}
						else
							prtWrapper.InsertTipCommand(tmpVector, generalParams.ProbeHasWrist);
						prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]"
													, "PIT_MOVEPOINT_LEFT[2]"
													, "PIT_MOVEPOINT_LEFT[3]");
					}
					else
					{
						// Points the tip half a pitch below the X axis, e.g. 4.5 degrees gives
						// about (-0.997, -0.078, 0).
						tmpVector[0] = -Math.Cos(dToothAngleInDegree / 2 * DEG2RAD);
						tmpVector[1] = -Math.Sin(dToothAngleInDegree / 2 * DEG2RAD);
						tmpVector[2] = 0;
						GearMath.Normalize(ref tmpVector);
						if (generalParams.MoveUpWhenRotatingtip)
						{
							prtWrapper.InsertClearPlaneMove();
							prtWrapper.InsertTipCommand(tmpVector, generalParams.ProbeHasWrist);
							prtWrapper.InsertClearPlaneMove();
							prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]"
													, "PIT_MOVEPOINT_LEFT[2]"
													, "CLEARHEIGHT");
						}
						else
							prtWrapper.InsertTipCommand(tmpVector, generalParams.ProbeHasWrist);
						prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]"
													, "PIT_MOVEPOINT_LEFT[2]"
													, "PIT_MOVEPOINT_LEFT[3]");
					}
				}
				else
				{
					prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]"
												, "PIT_MOVEPOINT_LEFT[2]"
												, "PIT_MOVEPOINT_LEFT[3]");
				}
				strALN2 = "TFL0PNT";
				// Measures the left flank, after which control returns here for the optional tip
				// and root steps.
				MeasureTFL0Point(strALN2, point2);

				prtWrapper.InsertCommentDocumentCommand("The end of TFL0PNT");

				if (tipRootParams.MeasureNow && tipRootParams.TipTeethNumber != 0)
				{
					// The IF limits the tip measurement to the teeth in TipTeethList for the
					// current I.
					strIFForTipRoot = CreateIfString(true, tipRootParams.TipTeethNumber, tipRootParams.TipTeethList, basicParamsObj.ToothNum);
					prtWrapper.InsertIfCommand(strIFForTipRoot);
					if (bReadout)
						prtWrapper.InsertCommentReadoutCommand("\"" + strMgr.GetString("MeasuringTipTooth") + " \" + I");
					prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]"
										, "PIT_MOVEPOINT_LEFT[2]"
										, "PIT_MOVEPOINT_LEFT[3]");

					//Calculate movepoint for measuring RODPNT & TCZ.
					cos = Math.Cos(dToothAngleInDegree / 2 * DEG2RAD);
					sin = Math.Sin(dToothAngleInDegree / 2 * DEG2RAD);
					deltaZ = 0;

					point1[0] = cos * (tipRootParams.TipDiamCircle / 2);
					point1[1] = sin * (tipRootParams.TipDiamCircle / 2);
					point1[2] = tipRootParams.TipMeasZCoord;
					cos *= -1;
					sin *= -1;

					point1[0] += generalParams.ClearanceDistance * cos;
					point1[1] += generalParams.ClearanceDistance * sin;
					point1[2] += generalParams.ClearanceDistance * deltaZ;
					// E.g. tip diameter 100, a 4.5 degree half pitch and clearance 2 give about
					// (49.85, 3.92) on the circle and (47.85, 3.77) after pull-back.
					prtWrapper.InsertMovePoint(point1);

					strALN2 = "RODPNT";
					MeasureRODPoint(strALN2, dToothAngleInDegree / 2);

					// Leaves by the same approach point and then the left move point before the IF
					// closes.
					prtWrapper.InsertMovePoint(point1);
					prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]"
										, "PIT_MOVEPOINT_LEFT[2]"
										, "PIT_MOVEPOINT_LEFT[3]");
					
					prtWrapper.InsertIfEndCommand();
				}

				if (tipRootParams.MeasureNow && tipRootParams.RootTeethNumber != 0)
				{
					strIFForTipRoot = CreateIfString(true, tipRootParams.RootTeethNumber, tipRootParams.RootTeethList, basicParamsObj.ToothNum);
					prtWrapper.InsertIfCommand(strIFForTipRoot);
					if (bReadout)
						prtWrapper.InsertCommentReadoutCommand("\"" + strMgr.GetString("MeasuringRootTooth") + " \" + I");

					cos = -1;
					sin = 0;
					deltaZ = 0;

					// The root approach lies on the X axis at the tip radius minus clearance, e.g.
					// diameter 100 and clearance 2 give (48, 0, TipMeasZCoord).
					point1[0] = tipRootParams.TipDiamCircle / 2;
					point1[1] = 0;
					point1[2] = tipRootParams.TipMeasZCoord;

					point1[0] += generalParams.ClearanceDistance * cos;
					point1[1] += generalParams.ClearanceDistance * sin;
					point1[2] += generalParams.ClearanceDistance * deltaZ;
					prtWrapper.InsertMovePoint(point1);

					strALN2 = "RRRPNT";
					MeasureRRRPoint(strALN2, dToothAngleInDegree / 2);

					prtWrapper.InsertMovePoint(point1);
					prtWrapper.InsertIfEndCommand();
				}
				if (bReadout)
					prtWrapper.InsertCommentReadoutCommand("\"" + strMgr.GetString("MeasuringPitchRightSideTooth") + " \" + I");

				if(generalParams.UserSingleOneTip == false)
				{
					//Are we useing A angle?
					if (generalParams.AAngle > 0)
					{
						// Same tilt as the left side; without an A angle, only the sign of Y flips
						// so the tip faces the opposite flank.
						tmpVector[0] = -Math.Cos((90 - generalParams.AAngle) * DEG2RAD);
						tmpVector[1] = 0;
						tmpVector[2] = Math.Sin((90 - generalParams.AAngle) * DEG2RAD);
						// Backs out to the left move point before rotating the tip so the tip
						// change happens clear of the tooth.
						prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]"
								, "PIT_MOVEPOINT_LEFT[2]"
								, "PIT_MOVEPOINT_LEFT[3]");
						if (generalParams.MoveUpWhenRotatingtip)
						{
							prtWrapper.InsertClearPlaneMove();
							prtWrapper.InsertTipCommand(tmpVector, generalParams.ProbeHasWrist);
							prtWrapper.InsertClearPlaneMove();
							prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]"
														, "PIT_MOVEPOINT_LEFT[2]"
														, "CLEARHEIGHT");
						}
						else
							prtWrapper.InsertTipCommand(tmpVector, generalParams.ProbeHasWrist);
						prtWrapper.InsertMovePoint("PIT_MOVEPOINT_RIGHT[1]"
							, "PIT_MOVEPOINT_RIGHT[2]"
							, "PIT_MOVEPOINT_RIGHT[3]");
					}
					else
					{
						tmpVector[0] = -Math.Cos(dToothAngleInDegree / 2 * DEG2RAD);
						tmpVector[1] = Math.Sin(dToothAngleInDegree / 2 * DEG2RAD);
						tmpVector[2] = 0;

						prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]"
							, "PIT_MOVEPOINT_LEFT[2]"
							, "PIT_MOVEPOINT_LEFT[3]");
						if (generalParams.MoveUpWhenRotatingtip)
						{
							prtWrapper.InsertClearPlaneMove();
							prtWrapper.InsertTipCommand(tmpVector, generalParams.ProbeHasWrist);
							prtWrapper.InsertClearPlaneMove();
							prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]"
														, "PIT_MOVEPOINT_LEFT[2]"
														, "CLEARHEIGHT");
						}
						else
							prtWrapper.InsertTipCommand(tmpVector, generalParams.ProbeHasWrist);
						prtWrapper.InsertMovePoint("PIT_MOVEPOINT_RIGHT[1]"
							, "PIT_MOVEPOINT_RIGHT[2]"
							, "PIT_MOVEPOINT_RIGHT[3]");
					}
				}

				strALN2 = "TFR0PNT";
				// Measures the right flank.
				MeasureTFR0Point(strALN2, point3);

				string strIfCmdCondition;
				strIfCmdCondition = CalcIFConditionString();
				// An empty condition means no profile or lead teeth are listed, so the extra
				// return move is skipped.
				if (strIfCmdCondition.Trim() != "")
				{
					prtWrapper.InsertIfCommand(strIfCmdCondition);
					prtWrapper.InsertMovePoint("PIT_MOVEPOINT_RIGHT[1]"
												, "PIT_MOVEPOINT_RIGHT[2]"
												, "PIT_MOVEPOINT_RIGHT[3]");
					prtWrapper.InsertIfEndCommand();
				}
				prtWrapper.InsertCommentDocumentCommand("The end of TFR0PNT");


				// check if need to measure left and right profile or not.
				if( (profileParams.MeasureNow && profileParams.TeethNumber != 0) ||
					(leadParams.MeasureNow && leadParams.TeethNumber != 0) )
				{
					//General, profile and lead use the same probe
					//So starting point can have something in common here.
					if (generalParams.UseDiffPrb4ProfNLead == false)
					{
						// The right move point is the shared start for profile and lead when the
						// same probe is used; a separate probe is handled after the pitch loop.
						prtWrapper.InsertMovePoint("PIT_MOVEPOINT_RIGHT[1]"
							, "PIT_MOVEPOINT_RIGHT[2]"
							, "PIT_MOVEPOINT_RIGHT[3]");
						CreateCode4ProfileNLead();
					}
					// Profile and leading use another different probe.
					// Don'q want to enter or exit material twice.
				}

				prtWrapper.InsertMovePoint("PIT_MOVEPOINT_RIGHT[1]"
											, "PIT_MOVEPOINT_RIGHT[2]"
											, "PIT_MOVEPOINT_RIGHT[3]");
				//The end of measurement while loop for measuring pitch
				//Should be a clear plane move.
				//The end of the while command
				if (basicParamsObj.IsSegmentGear)
				{
					// Uses the same last tooth as the while bound, so only the final pass emits
					// the clear plane move.
					strWhile = string.Format("I=={0}", segRangeArr[(int)segRangeArr.Length / 2 - 1, 1]);
				}
				else
				{
					strWhile = string.Format("I=={0}", basicParamsObj.ToothNum);
				}
				prtWrapper.InsertIfCommand(strWhile);
				prtWrapper.InsertClearPlaneMove();
				prtWrapper.InsertIfEndCommand();
				if (basicParamsObj.IsSegmentGear && pitchParams.MeasureNow)
				{
					// Closes the segment-range IF opened at the top of the loop body.
					prtWrapper.InsertIfEndCommand();
				}

				// Starts from the saved alignment, rotates it about +Z by minus one pitch and
				// saves it again. The expression "-360/N" is written as text, so the generated
				// program evaluates it.
				strALN2 = strOriginalAlignmentID + ":TEMPALN";
				prtWrapper.InsertStartupAlign(strALN2, "TEMPALN", true);
				strALN2 = string.Format("-360/{0}", basicParamsObj.ToothNum);
				prtWrapper.InsertRotateOffsetAlign("ZPLUS", strALN2);
				prtWrapper.InsertEndAlign();
				strOriginalAlignmentID = prtWrapper.InsertSaveAlign("TEMPALN");
				strALN2 = "I+1";
				prtWrapper.InsertVariableCommand("I", strALN2);
				prtWrapper.InsertWhileCommand("", true);
				if (generalParams.UseDiffPrb4ProfNLead && ( (profileParams.MeasureNow && profileParams.TeethNumber != 0) ||
					(leadParams.MeasureNow && leadParams.TeethNumber != 0) ) )
				{
					System.IO.FileInfo fileInfProbeA = new System.IO.FileInfo(generalParams.ProbeFile4ProfNLead);
					// Trims the extension the same way as the alignment file name, then loads that
					// probe for a second full loop.
					string strProbeB = fileInfProbeA.Name.Remove(fileInfProbeA.Name.Length - 4, 4);
					prtWrapper.InsertLoadProbe(strProbeB);
					// Resets to the starting alignment so the second loop begins again at tooth 1.
					// Unlike the pitch loop, it runs over all teeth without segment ranges.
					prtWrapper.InsertAlignmentRecall(strOriginalAlignmentFile, strStartAlignmentID, false);
					strOriginalAlignmentID = prtWrapper.InsertSaveAlign("TEMPALN");
					prtWrapper.InsertVariableCommand("I", "1");
					strWhile = string.Format("I<={0}", basicParamsObj.ToothNum);
					prtWrapper.InsertWhileCommand(strWhile, false);

					strOriginalAlignmentID = strOriginalAlignmentID.Substring(0, strOriginalAlignmentID.Length - 4);
					prtWrapper.InsertAlignmentRecall(strOriginalAlignmentID, "TEMPALN", false);
					if(generalParams.UserSingleOneTip == false)
					{
						// For an internal gear, dir flips the X part, e.g. AAngle 30 gives (-0.5,
						// 0, 0.866) instead of (0.5, 0, 0.866), and in the half-pitch case it also
						// flips Y.
						double dir = 1;
						if (basicParamsObj.Orientation == RalraNor.Gear.CylinderGear.Lib.CYGearOrientation.Internal)
							dir = -1;
						if (generalParams.AAngle > 0)
						{
							point1[0] = Math.Cos((90 - generalParams.AAngle) * DEG2RAD)*dir;
							point1[1] = 0;
							point1[2] = Math.Sin((90 - generalParams.AAngle) * DEG2RAD);
							GearMath.Normalize(ref point1);
						}
						else
						{
							point1[0] = Math.Cos(dToothAngleInDegree / 2 * DEG2RAD)*dir;
							point1[1] = Math.Sin(dToothAngleInDegree / 2 * DEG2RAD)*dir;
							point1[2] = 0;
							GearMath.Normalize(ref point1);
						}
						if(generalParams.MoveUpWhenRotatingtip)
						{
							prtWrapper.InsertClearPlaneMove();
							prtWrapper.InsertTipCommand(point1, generalParams.ProbeHasWrist);
							prtWrapper.InsertClearPlaneMove();
						}
						else
							prtWrapper.InsertTipCommand(point1, generalParams.ProbeHasWrist);
					}
					CreateCode4ProfileNLead();

					// Same rotate-and-save step as the pitch loop, so each profile and lead pass
					// starts one tooth further on.
					strALN2 = strOriginalAlignmentID + ":TEMPALN";
					prtWrapper.InsertStartupAlign(strALN2, "TEMPALN", true);
					strALN2 = string.Format("-360/{0}", basicParamsObj.ToothNum);
					prtWrapper.InsertRotateOffsetAlign("ZPLUS", strALN2);
					prtWrapper.InsertEndAlign();
					strOriginalAlignmentID = prtWrapper.InsertSaveAlign("TEMPALN");
					strALN2 = "I+1";
					prtWrapper.InsertVariableCommand("I", strALN2);
					prtWrapper.InsertWhileCommand("", true);
				}
			}//END IF (pitchParams.MeasureNow)
			else if( (profileParams.MeasureNow && profileParams.TeethNumber != 0) ||
					(leadParams.MeasureNow && leadParams.TeethNumber != 0) )
			{
				// Without pitch, profile and lead get their own loop over all teeth. It is built
				// the same way as the separate-probe loop above.
				prtWrapper.InsertVariableCommand("I", "1");
				strWhile = string.Format("I<={0}", basicParamsObj.ToothNum);
				prtWrapper.InsertWhileCommand(strWhile, false);

				strOriginalAlignmentID = strOriginalAlignmentID.Substring(0, strOriginalAlignmentID.Length - 4);
				prtWrapper.InsertAlignmentRecall(strOriginalAlignmentID, "TEMPALN", false);
				if (generalParams.UserSingleOneTip == false)
				{
					double dir = 1;
					if (basicParamsObj.Orientation == RalraNor.Gear.CylinderGear.Lib.CYGearOrientation.Internal)
						dir = -1;
					if (generalParams.AAngle > 0)
					{
						point1[0] = Math.Cos((90 - generalParams.AAngle) * DEG2RAD) * dir;
						point1[1] = 0;
						point1[2] = Math.Sin((90 - generalParams.AAngle) * DEG2RAD);
						GearMath.Normalize(ref point1);
					}
					else
					{
						point1[0] = Math.Cos(dToothAngleInDegree / 2 * DEG2RAD) * dir;
						point1[1] = Math.Sin(dToothAngleInDegree / 2 * DEG2RAD) * dir;
						point1[2] = 0;
						GearMath.Normalize(ref point1);
					}
					if (generalParams.MoveUpWhenRotatingtip)
					{
						prtWrapper.InsertClearPlaneMove();
						prtWrapper.InsertTipCommand(point1, generalParams.ProbeHasWrist);
						prtWrapper.InsertClearPlaneMove();
					}
					else
						prtWrapper.InsertTipCommand(point1, generalParams.ProbeHasWrist);
				}
				CreateCode4ProfileNLead();

				strALN2 = strOriginalAlignmentID + ":TEMPALN";
				prtWrapper.InsertStartupAlign(strALN2, "TEMPALN", true);
				strALN2 = string.Format("-360/{0}", basicParamsObj.ToothNum);
				prtWrapper.InsertRotateOffsetAlign("ZPLUS", strALN2);
				prtWrapper.InsertEndAlign();
				strOriginalAlignmentID = prtWrapper.InsertSaveAlign("TEMPALN");
				strALN2 = "I+1";
				prtWrapper.InsertVariableCommand("I", strALN2);
				prtWrapper.InsertWhileCommand("", true);
			}

			//Recall alignment
			prtWrapper.InsertAlignmentRecall(strOriginalAlignmentFile, strStartAlignmentID, false);

			//do internal calculation
			DoInternalCalculations();

			//Mark All
			prtWrapper.MarkAll();

			return true;
		}

		/// <summary>
		/// Merges the profile and lead tooth lists, drops duplicates and returns "(I &lt;= N)" when
		/// every tooth is covered. Otherwise it returns an OR of equalities, e.g. "1,5" and "5,9"
		/// with 40 teeth give "(I == 1) OR (I == 5) OR (I == 9)"; no teeth gives an empty string.
		/// </summary>
		private string CalcIFConditionString()
		{
			FormMain mdiForm = (FormMain)MdiParent;

			RalraNor.Gear.CylinderGear.Lib.CylGear cylGearObj = mdiForm.cylinderGear;
			RalraNor.Gear.CylinderGear.Lib.CYGBasicParam basicParamsObj = cylGearObj.BasicParams;

			//Measure
			CYGMeasure cylMesureObj = mdiForm.mesCylGear;
			RalraNor.Gear.CylinderGear.Lib.CYGMeasParams generalParams = cylMesureObj.measParams;
			RalraNor.Gear.CylinderGear.Lib.CYGProfile profileParams = cylMesureObj.measFeatures.featProfile;
			RalraNor.Gear.CylinderGear.Lib.CYGHelix leadParams = cylMesureObj.measFeatures.featHelix;


			string strIfCmdCondition = string.Empty, strRightTeeth = string.Empty;
			char[] splitSign = new char[] { ',' };
			// Only MeasureNow is checked here, so a list is included even when its TeethNumber is
			// 0.
			if(profileParams.MeasureNow == true)
			{
				strRightTeeth = strRightTeeth + profileParams.TeethList;
			}

			if(leadParams.MeasureNow == true)
			{
				if(strRightTeeth.Trim() != string.Empty)
					strRightTeeth = strRightTeeth + ",";
				strRightTeeth = strRightTeeth + leadParams.TeethList;
			}

			ArrayList allRightTeethArrList = new ArrayList();
			
			if(strRightTeeth.Trim() != string.Empty)
			{
				string[] allRightTeethSplitArr = strRightTeeth.Split(splitSign);
				int toothNumber = 0;
				bool bExisted = false;
				for(int i = 0;i < allRightTeethSplitArr.Length; i++)
				{
					// Surrounding spaces are accepted by the parse, but an empty or non-numeric
					// entry throws a FormatException.
					toothNumber = Convert.ToInt32(allRightTeethSplitArr[i]);
					bExisted = false;
					// Linear search keeps first-seen order and skips repeats, so the OR list has
					// no duplicate terms.
					for(int j = 0;j < allRightTeethArrList.Count; j++)
					{
						int toothNo = Convert.ToInt32(allRightTeethArrList[j]);
						if(toothNo == toothNumber)
						{
							bExisted = true;
							break;
						}
					}
					if(!bExisted)
					{
						allRightTeethArrList.Add(toothNumber);
					}
				}
			}
			// Compares only the count of distinct entries with ToothNum, not whether each number
			// lies between 1 and ToothNum.
			if(allRightTeethArrList.Count == basicParamsObj.ToothNum)
				strIfCmdCondition = string.Format("(I <= {0})", basicParamsObj.ToothNum);
			else
			{
				for(int i = 0;i < allRightTeethArrList.Count; i++)
				{
					if(i != 0)
						strIfCmdCondition = strIfCmdCondition + " OR ";
					strIfCmdCondition = strIfCmdCondition + string.Format("(I == {0})", allRightTeethArrList[i]);
				}
			}
		 	return strIfCmdCondition;
		}
	}



}
