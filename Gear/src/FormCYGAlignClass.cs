/*
 * Builds gear alignment routines inside the active PCDLRN part program, driven by this form's
 * fields and the gear and measurement parameters held by the parent FormMain. The three private
 * builders follow the same order. Each removes the first unit command and appends setup commands:
 * tip, fly mode, manual mode, speeds, distances and a clearance plane bound to a CLEARHEIGHT
 * variable. Each then inserts manual alignment features, adds the manual alignment and, in manual
 * mode, the DCC features, then saves an alignment named after the alignment file.
 * CreateWCylFeatures emits a DCC cylinder whose hits are expressions over MANCYL and CSANG, aligns
 * to it, measures a zero point and creates the clocking points. All of them write through the
 * shared prtWrapper, and progress goes to the message form or to the operator form depending on
 * OperModeOn.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using RalraNor.Gear.CylinderGear.Lib ;
using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.TalroTor;
using PCDLRN ;
using Application = System.Windows.Forms.Application;
namespace RalraNor.Gear
{
	public partial class FormCYGAlign : System.Windows.Forms.Form
	{	 
		/// <summary>
		/// Returns the error flag, which starts false and is not changed anywhere in this method,
		/// so every path that does not throw returns false.
		/// </summary>
		private bool CreateExternalSpurAndHelicalAlign()
		{
			// The cast throws if the form is hosted by anything other than a FormMain; all gear
			// data and the PCDLRN application are reached through this parent.
			FormMain mdiMain = (FormMain)this.MdiParent ;
			// Supplies the localized operator messages (MoveMachSafePos, AutoMoveSafePos) from the
			// Gear.strings resources.
			ResourceManager rm = new	ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			CylinderGear.Lib.CylGear cylGear = mdiMain.cylinderGear;
			CYGBasicParam basicParam=cylGear.BasicParams ;
			CYGMeasure measure = mdiMain.mesCylGear;
			CYGMeasParams  measParam = measure.measParams 	;
			bool error = false;
			PCDLRN.Commands commands = null;
			PCDLRN.Command command = null;
            string fileName, progName ;
		  	//get file name without extension
			FileInfo fi = new FileInfo(txtAlignmentFile.Text);
			fileName = fi.Name;
			// Drops the last four characters, expecting a dot plus three-letter extension:
			// "ALIGN1.PRG" becomes "ALIGN1". A name shorter than four characters throws
			// ArgumentOutOfRangeException.
			fileName = fileName.Substring(0, fileName.Length-4);
			progName = fileName ;
			string strTmp ;
			double [] vec = new double [3] ;
			commands = actPrtProgram.Commands;
			// The commands collection is indexed from 1. Only the first unit command found is
			// removed, and the break also stops the loop before it reaches indices that Remove has
			// shifted.
			for (int i=1; i<=commands.Count; i++) 
			{
				command = commands.Item(i) ;
				// if it's unittype command then remove it.
				if (command.Type == OBTYPE.OBUNIT) 
				{
					command.Remove();
					break;
				}				
			}
			// Every command inserted from here on is appended after the existing program content,
			// so the setup commands below run before the alignment features.
			prtWrapper.SetInsertionAtEnd();
			if (chkProbeHasWrist.Checked == true ) 
			{
				// The safe-position prompt for the operator is added only when the wrist checkbox
				// is set.
				strTmp = rm.GetString("MoveMachSafePos");
				prtWrapper.InsertCommentOperatorCommand(strTmp);
			}

			///****** MEASUREMENT PARAMETERS ***************
			//Insert Tip Commmand"
			vec[0] = 0.0 ;
			vec[1] = 0.0;
			vec[2] = 1.0 ; 
			// Starts with the tip pointing along +Z, i.e. (0,0,1); the wrist flag comes from the
			// form checkbox.
			prtWrapper.InsertTipCommand (vec, chkProbeHasWrist.Checked, false);
			prtWrapper.InsertFlyMode (measure.measParams.AlignFlyOn, measure.measParams.AlignFlyRad);
			prtWrapper.InsertManDCCMode(ManualDCCMode.Manual);	

			//Insert Move				
			prtWrapper.InsertMoveSpeedCommand (txtMoveSpeed.Text);
			// The speed and distance fields are passed as the raw text the user typed, with no
			// parsing here.
			prtWrapper.InsertTouchSpeedCommand (txtTouchSpeed.Text);
			prtWrapper.InsertPrehitCommand (txtPrehitDist.Text);
			prtWrapper.InsertRetractCommand (txtRetractDist.Text);
			prtWrapper.InsertCheckDistCommand (txtCheckDist.Text);

			string clearHeightVar = "CLEARHEIGHT";
			// The invariant culture keeps '.' as the decimal point, so 50.5 is written as "50.5"
			// on any locale. The variable must exist before the clear plane below refers to it by
			// name.
			prtWrapper.InsertVariableCommand (clearHeightVar, measParam.AlignClearanceHeight.ToString(CultureInfo.InvariantCulture));	
			// Create and Insert, "Clear Plane", "PUSH"
			prtWrapper.InsertClearPlane(0, clearHeightVar, 0, clearHeightVar, true, true);
			// In normal mode progress goes to the message form's bar; in operator mode both
			// operator bars get the same value. The same switch repeats at 35, 95, 100 and the
			// final reset.
			if (mdiMain.OperModeOn == false)
			{
				prtWrapper.frmMsg.progressBarMsg.Value = 5;
			}
			else
			{
				mdiMain.frmOperMain.toolStripProgressBar1.Value = 5;
				mdiMain.frmOperMain.progressBarMain.Value = 5;
			}
			// Lets the UI repaint the progress bar between the long-running automation calls.
			Application.DoEvents();

			//Insert External Manual Alignment Features 
			InsertExternManualAlignmentFeatures() ;	
			if (mdiMain.OperModeOn == false)
			{
				prtWrapper.frmMsg.progressBarMsg.Value = 35;
			}
			else
			{
				mdiMain.frmOperMain.toolStripProgressBar1.Value = 35;
				mdiMain.frmOperMain.progressBarMain.Value = 35;
			}
			Application.DoEvents();
			// Only an External orientation gives a clockwise traversal; the flag is passed
			// unchanged to the DCC builders.
			bool clockWise = false ;
			if ( basicParam.Orientation == CYGearOrientation.External ) 
			{
				clockWise = true ;
			}
			
			///*** ADD ALIGN	***
			if (AddExternManAlign() == true) 
			{
				// DCC features are added only when the manual alignment was added, but the
				// alignment save and program save below run in either case.
				Application.DoEvents() ;

				// **** AUTO MEAS
				if (isManMode == true)
				{
					// Manual mode adds an operator prompt before the automatic part.
					strTmp = rm.GetString("AutoMoveSafePos");
					prtWrapper.InsertCommentOperatorCommand(strTmp);
					// A spur gear takes the plain DCC routine; every other gear type takes the
					// helix routine.
					if (basicParam.GearType	== CYGearType.Spur ) 
					{
						AddDCCFeaturesAndAlignExtern	(clockWise, false );
					}
					else
					{
						AddDCCFeaturesAndAlignHelixExtern (clockWise, false);
					}
				}
			}
			if (mdiMain.OperModeOn == false)
			{
				prtWrapper.frmMsg.progressBarMsg.Value = 95;
			}
			else
			{
				mdiMain.frmOperMain.toolStripProgressBar1.Value = 95;
				mdiMain.frmOperMain.progressBarMain.Value = 95;
			}
			Application.DoEvents();

			// **** SAVE ALIGNMENT
			prtWrapper.SetInsertionAtEnd();
			// The saved alignment gets the alignment file's base name computed above.
			prtWrapper.InsertSaveAlign(progName);

			// **** UNMARK ALL COMMANDS	
			commands.ClearMarked();
			// Marks are first cleared and then every command is marked before the program is
			// saved.
			commands.MarkAll(true);
			
			// **** SAVE PART PROGRAM	
			actPrtProgram.Save();		
			if (mdiMain.OperModeOn == false)
			{
				prtWrapper.frmMsg.progressBarMsg.Value = 100;
			}
			else
			{
				mdiMain.frmOperMain.toolStripProgressBar1.Value = 100;
				mdiMain.frmOperMain.progressBarMain.Value = 100;
			}

			// **** MARK ALL COMMANDS AGAIN
			PCDLRN.Comment comment = null;
 
			// Scans for commands between a START_UNMARK comment and the next END_UNMARK comment.
			// The flag is set before the check, so the START comment itself is included, and
			// cleared before the check, so the END comment is excluded. Mark() is called only on
			// commands in that range that are currently marked. Without a closing END_UNMARK the
			// range runs to the last command.
			bool beginUnmark = false;
			for (int i=1; i<=commands.Count; i++) 
			{
				command = commands.Item(i) ;
				if ( command.IsComment == true ) 
				{
					comment = command.CommentCommand;
					if (comment.Comment == "START_UNMARK")
					{ 
						beginUnmark = true ;
					}
					if (comment.Comment == "END_UNMARK") 
					{
						beginUnmark = false ;
					}
				}
				if (		beginUnmark == true 
					&&  command.Marked == true	) 
				{
					command.Mark();
				}
			}
            // Resets progress to 0. In normal mode the message form is hidden; in operator mode
            // the bar is hidden and the execution label shown instead.
            if (mdiMain.OperModeOn == false)
            {
                prtWrapper.frmMsg.progressBarMsg.Value = 0;
                prtWrapper.frmMsg.Hide();
            }
            else
            {
                mdiMain.frmOperMain.toolStripProgressBar1.Value = 0;
                mdiMain.frmOperMain.progressBarMain.Value = 0;
                mdiMain.frmOperMain.progressBarMain.Visible = false;
                mdiMain.frmOperMain.lblExecMessage.Visible = true;
            }

			return error ;
		}
		
		/// <summary>
		/// Same sequence as the external builder, with these differences. The circle type combo
		/// sets the traversal direction, and DCC features always use AddDCCFeaturesAndAlignExtern
		/// whatever the gear type. The alignment and program are saved only when the manual
		/// alignment was added. No progress values are set, and the result is always false.
		/// </summary>
		private	bool CreateInternalSpurAlign()
		{
			   	
			FormMain mdiMain = (FormMain)this.MdiParent ;
			ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			CylinderGear.Lib.CylGear cylGear = mdiMain.cylinderGear;
			CYGBasicParam basicParam=cylGear.BasicParams ;
			CYGMeasure measure = mdiMain.mesCylGear ;
			CYGMeasParams 	measParam = measure.measParams 	;
			bool error = false;
			PCDLRN.Commands commands = null;
			PCDLRN.Command command = null;

			string fileName, progName ;
			//get file name without extension
			FileInfo fi = new FileInfo(txtAlignmentFile.Text);
			fileName = fi.Name;
			fileName = fileName.Substring(0, fileName.Length-4);
			progName = fileName ;
			string strTmp ;

			double [] vec = new double [3] ;
			// Fetches the application's PartPrograms collection only if it has not been set yet.
			if ( actPrtsProgram == null ) 
			{
				actPrtsProgram = mdiMain.pcdApplication.PartPrograms;
			}
			// Any GearAlignment.prg in the default gear folder is deleted before the new routine
			// is built; the path is joined with a literal backslash.
			string pathGearAlignment = mdiMain.DefaultGearPath + "\\GearAlignment.prg";
			if (File.Exists(pathGearAlignment ) == true ) 
			{
				File.Delete(pathGearAlignment) ;
			}

			//***************************************
			commands = actPrtProgram.Commands;
			for (int i=1; i<=commands.Count; i++) 
			{
				command = commands.Item(i) ;
				// if it's unittype command than remove it.
				if (command.Type == OBTYPE.OBUNIT) 
				{
					command.Remove();
					break;
				}				
			}
			prtWrapper.SetInsertionAtEnd();
			if (chkProbeHasWrist.Checked == true ) 
			{
				strTmp = rm.GetString("MoveMachSafePos");
				prtWrapper.InsertCommentOperatorCommand(strTmp);
			}

			//Insert Tip Commmand
			vec[0] = 0.0 ;
			vec[1] = 0.0;
			vec[2] = 1.0 ; 
			prtWrapper.InsertTipCommand (vec, chkProbeHasWrist.Checked, false);
			prtWrapper.InsertFlyMode (measure.measParams.AlignFlyOn, measure.measParams.AlignFlyRad);
			prtWrapper.InsertManDCCMode(ManualDCCMode.Manual);	

			//Insert Move				
			prtWrapper.InsertMoveSpeedCommand (txtMoveSpeed.Text);
			prtWrapper.InsertTouchSpeedCommand (txtTouchSpeed.Text);
			prtWrapper.InsertPrehitCommand (txtPrehitDist.Text);
			prtWrapper.InsertRetractCommand (txtRetractDist.Text);
			prtWrapper.InsertCheckDistCommand (txtCheckDist.Text);

			string clearHeightVar = "CLEARHEIGHT";
			prtWrapper.InsertVariableCommand (clearHeightVar, measParam.AlignClearanceHeight.ToString(CultureInfo.InvariantCulture));	
			prtWrapper.InsertClearPlane(0, clearHeightVar, 0, clearHeightVar, true, true);

			//Insert Internal Manual Alignment Features 
			bool clockWise =false ;
			// Combo index 0 means clockwise; any other selection, or none (-1), gives
			// counter-clockwise.
			if (cboCircleType.SelectedIndex == 0) 
			{
				clockWise = true ;
			}
			InsertInternManualAlignmentFeatures (clockWise);

			///*** ADD ALIGN ***
			if (AddExternManAlign() == true) 
			{
				// **** AUTO MEAS
				if (isManMode == true ) 
				{						
					// Move Safe Position 			
					strTmp = rm.GetString("AutoMoveSafePos");
					prtWrapper.InsertCommentOperatorCommand(strTmp);

					AddDCCFeaturesAndAlignExtern (clockWise, false);
				}

				// **** SAVE ALIGNMENT
				prtWrapper.SetInsertionAtEnd();
				// Saving is inside the branch, so a failed manual alignment leaves both the
				// alignment and the program unsaved.
				prtWrapper.InsertSaveAlign(progName);
				actPrtProgram.Save();

				// **** UNMARK ALL COMMANDS			
				commands.ClearMarked();
				commands.MarkAll(true);
			}

			//Mark command which we marked when we construct form.
			PCDLRN.Comment comment = null;
  
			// Same START_UNMARK/END_UNMARK scan as in the external builder, run whether or not the
			// alignment was saved.
			bool beginUnmark = false;
			for (int i=1; i<=commands.Count; i++) 
			{
				command = commands.Item(i) ;
				if ( command.IsComment == true ) 
				{
					comment = command.CommentCommand;
					if (comment.Comment == "START_UNMARK")
					{ 
						beginUnmark = true ;
					}
					if (comment.Comment == "END_UNMARK") 
					{
						beginUnmark = false ;
					}
				}
				if (		beginUnmark == true 
					&&  command.Marked == true	) 
				{
					command.Mark();
				}
			}
			// Only the message form is hidden here; the operator-mode bars are left untouched.
			if (mdiMain.OperModeOn == false) 
			{
				prtWrapper.frmMsg.Hide();
			}
			return error ;
		}

		/// <summary>
		/// Out selects an outer cylinder probed from outside at radius MDIAM; otherwise an inner
		/// cylinder is probed from the centre. Returns false only when the zero vector point cannot
		/// be inserted, leaving the commands already added in place; otherwise true.
		/// </summary>
		public	bool	CreateWCylFeatures	(double	dir, bool Out, bool WShft)
		{	 
			FormMain mdiMain = (FormMain)this.MdiParent;
			CylinderGear.Lib.CylGear cylGear = mdiMain.cylinderGear;
			CYGBasicParam basicParam=cylGear.BasicParams ;
			CYGMeasure measure = mdiMain.mesCylGear ;
			CYGMeasParams 	measParam = measure.measParams 	;
			Command command = null;
			int j;
			int i;
			int k;
			double ag = 0.0;
			string strTmp;
			// Points per ring. The cylinder gets num*2 hits: one ring at the first manual hit's Z
			// and one at the fourth's.
			int num = measure.measParams.alignCylPointNum ;
			double [] innerVec = new double[3] ;
			double [] outerVec   = new double[6] ;
			double startAng, totAng, angInc, stepang;
			innerVec[2] = 1.0;
			outerVec[5] = 1.0; 
			startAng = measure.measParams.alignCylStartAng ;
			totAng =  measure.measParams.alignCylEndAng 	- 
				measure.measParams.alignCylStartAng ;
			stepang = 0.0;
			// A full circle divides by num, so the last hit does not repeat the first. A partial
			// arc divides by num-1, so both end angles are hit. For example 0 to 360 with num 4
			// gives steps of 90 (0, 90, 180, 270), while 0 to 90 with num 4 gives steps of 30 (0,
			// 30, 60, 90). Both values are then scaled by DEG2RAD.
			if (totAng >= 360.0) 
			{
				stepang = (totAng / (num)) * DEG2RAD;
			}
			else
			{
				stepang = (totAng / (num-1)) * DEG2RAD;
			}
			// Every hit expression adds its offset to CSANG, so the start angle can be edited in
			// the part program without rebuilding each hit.
			strTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}", startAng*DEG2RAD);	
			prtWrapper.InsertVariableCommand ("CSANG", strTmp);

			//Outer circle of the gear
			if (Out) 
			{
				strTmp = string.Format(CultureInfo.InvariantCulture, "{0:F4}", ((basicParam.TipCircleDiam/2.0 + System.Convert.ToDouble(txtClearDist.Text)) / Math.Cos(45.0*DEG2RAD)/1.5));
				prtWrapper.InsertVariableCommand("MDIAM", strTmp);	//set master diameter
				prtWrapper.InsertVariableCommand("KVEC", "0.0");
				// Diameter and length are expressions tied to the manual cylinder MANCYL, so the
				// DCC cylinder follows whatever was measured by hand.
				command = prtWrapper.InsertExternalCylinderCommmand (num*2, "DCCCYL", false, true);
				command.SetExpression("MANCYL.D",  FIELD_TYPES.FCYLD, 0);
				command.SetExpression("MANCYL.L",  FIELD_TYPES.FCYLH, 0);
				// Steps past two leading entries to reach the first hit's fields. Every Next()
				// below must match the command's entry layout, or values land in the wrong fields.
				for (j=0; j<2; j++)
				{
					command.Next();
				}
				for (k=0; k<2; k++)
				{
					// Each hit fills five consecutive entries: a move at radius MDIAM, the hit on
					// MANCYL.D/2 with its radial vector, a move at MDIAM, a tip entry and a final
					// move at MDIAM.
					for (i=1; i<=num; i++) 
					{
						// For i=3 and a 30-degree step, the offset is 60 degrees, giving X = MDIAM
						// * COS(CSANG + 60°) written in radians.
						strTmp = string.Format(CultureInfo.InvariantCulture, "MDIAM * COS(CSANG + {0:F4})", ((i-1) * stepang)); 
						command.SetExpression(strTmp, FIELD_TYPES.FX, 0);
						strTmp = string.Format(CultureInfo.InvariantCulture, "MDIAM * SIN(CSANG + {0:F4})", ((i-1) * stepang)); 
						command.SetExpression(strTmp, FIELD_TYPES.FY, 0);
						if (k==0)	
						{
							command.SetExpression("MANCYL.HIT[1].Z", FIELD_TYPES.FZ, 0);
						}
						else 
						{
							command.SetExpression("MANCYL.HIT[4].Z", FIELD_TYPES.FZ, 0);
						}
						command.Next();
						strTmp = string.Format(CultureInfo.InvariantCulture, "(MANCYL.D/2) * COS(CSANG + {0:F4})", ((i-1)*stepang));
						command.SetExpression(strTmp, FIELD_TYPES.FX, 0);
						strTmp = string.Format(CultureInfo.InvariantCulture, "(MANCYL.D/2) * SIN(CSANG + {0:F4})", ((i-1)*stepang));
						command.SetExpression(strTmp, FIELD_TYPES.FY, 0);
						if (k==0)	
						{
							command.SetExpression("MANCYL.HIT[1].Z", FIELD_TYPES.FZ, 0);
						}
						else 
						{
							command.SetExpression("MANCYL.HIT[4].Z", FIELD_TYPES.FZ, 0);
						}
						
						// The hit vector points radially outward, with its K component taken from
						// the KVEC variable set to 0.0 above.
						strTmp = string.Format(CultureInfo.InvariantCulture, "COS(CSANG + {0:F4})", ((i-1)*stepang));
						command.SetExpression(strTmp, FIELD_TYPES.FVEC1, 0);
						strTmp = string.Format(CultureInfo.InvariantCulture, "SIN(CSANG + {0:F4})", ((i-1)*stepang));
						command.SetExpression(strTmp, FIELD_TYPES.FVEC2, 0);
						command.SetExpression("KVEC", FIELD_TYPES.FVEC3, 0);
						command.Next();
						strTmp = string.Format(CultureInfo.InvariantCulture, "MDIAM * COS(CSANG + {0:F4})", ((i-1)*stepang));
						command.SetExpression(strTmp, FIELD_TYPES.FX, 0);
						strTmp = string.Format(CultureInfo.InvariantCulture, "MDIAM * SIN(CSANG + {0:F4})", ((i-1)*stepang));
						command.SetExpression(strTmp, FIELD_TYPES.FY, 0);
						if (k==0)	
						{
							command.SetExpression("MANCYL.HIT[1].Z", FIELD_TYPES.FZ, 0);
						}
						else 
						{
							command.SetExpression("MANCYL.HIT[4].Z", FIELD_TYPES.FZ, 0);
						}
						command.Next();
						if (measure.measParams.AlignUseMultipleTipsDccCyl) 
						{
							// The tip entry uses i times the step rather than i-1, unlike the hit
							// entries.
							ag = measure.measParams.AlignAAngleDccCyl ; 
							if (ag > 0.01) 
							{
								double tmpa ;
								// The tilt is measured from horizontal: an angle of 30 gives tmpa
								// = 60 degrees, so the horizontal part is cos 60 = 0.5 and the
								// vertical part is sin 60 ≈ 0.866.
								tmpa = (90.0 - ag) * DEG2RAD; 
								strTmp = string.Format(CultureInfo.InvariantCulture, "COS(CSANG + {0:F4})*COS({1:F4})",	((i)*stepang), tmpa);
								command.SetExpression(strTmp, FIELD_TYPES.FTIPVEC1, 0);	 
								strTmp = string.Format(CultureInfo.InvariantCulture, "SIN(CSANG + {0:F4})*COS({1:F4})",	((i)*stepang), tmpa);
								command.SetExpression(strTmp, FIELD_TYPES.FTIPVEC2, 0);	 
								strTmp = string.Format(CultureInfo.InvariantCulture, "SIN({0:F4})", tmpa);
								command.SetExpression(strTmp, FIELD_TYPES.FTIPVEC3, 0);	 
							}
							else 
							{
								// An angle of 0.01 or less is treated as zero, giving a purely
								// horizontal radial tip.
								strTmp = string.Format(CultureInfo.InvariantCulture, "COS(CSANG + {0:F4})",	((i)*stepang));
								command.SetExpression(strTmp, FIELD_TYPES.FTIPVEC1, 0);	 
								strTmp = string.Format(CultureInfo.InvariantCulture, "SIN(CSANG + {0:F4})",	((i)*stepang));
								command.SetExpression(strTmp, FIELD_TYPES.FTIPVEC2, 0);	 
								command.SetExpression("0.0", FIELD_TYPES.FTIPVEC3, 0);	 
							}
						}
						else
						{
							// Without multiple tips every hit keeps the (0,0,1) tip.
							command.SetExpression("0.0", FIELD_TYPES.FTIPVEC1, 0);	 
							command.SetExpression("0.0", FIELD_TYPES.FTIPVEC2, 0);	 
							command.SetExpression("1.0", FIELD_TYPES.FTIPVEC3, 0);	 
						}
						command.Next();
						strTmp = string.Format(CultureInfo.InvariantCulture, "MDIAM * COS(CSANG + {0:F4})", ((i-1)*stepang));
						command.SetExpression(strTmp, FIELD_TYPES.FX, 0);
						strTmp = string.Format(CultureInfo.InvariantCulture, "MDIAM * SIN(CSANG + {0:F4})", ((i-1)*stepang));
						command.SetExpression(strTmp, FIELD_TYPES.FY, 0);
						if (k==0)	
						{
							command.SetExpression("MANCYL.HIT[1].Z", FIELD_TYPES.FZ, 0);
						}
						else 
						{
							command.SetExpression("MANCYL.HIT[4].Z", FIELD_TYPES.FZ, 0);
						}
						command.Next();
					}
				}
			}
			else 
			{
				// Inner branch: the probe first moves to the centre at CLEARHEIGHT. Each hit then
				// needs one Next(), plus a second when multiple tips are enabled, to reach its
				// position fields.
				ag = measure.measParams.AlignAAngleDccCyl ; 
				prtWrapper.InsertMovePoint ("0.0", "0.0", "CLEARHEIGHT");
				command = prtWrapper.InsertCylinderCommmand (num*2, "DCCCYL", false, 
					chkUseMultipleTipsOuterCyl.Checked,
					measure.measParams.AlignAAngleDccCyl, true);
				command.SetExpression("MANCYL.D",  FIELD_TYPES.FCYLD, 0);
				command.SetExpression("MANCYL.L",  FIELD_TYPES.FCYLH, 0);
				for (k=0; k<2; k++) 
				{
					for (i=1; i<=num; i++) 
					{
						command.Next();
						if (chkUseMultipleTipsOuterCyl.Checked) 
						{
							command.Next();
						}
						strTmp = string.Format(CultureInfo.InvariantCulture, "(MANCYL.D/2) * COS(CSANG + {0:F4})", ((i-1)*stepang));
						command.SetExpression(strTmp, FIELD_TYPES.FX, 0);
						strTmp = string.Format(CultureInfo.InvariantCulture, "(MANCYL.D/2) * SIN(CSANG + {0:F4})", ((i-1)*stepang));
						command.SetExpression(strTmp, FIELD_TYPES.FY, 0);
						if (k==0)	
						{
							command.SetExpression("MANCYL.HIT[1].Z", FIELD_TYPES.FZ, 0);
						}
						else 
						{
							command.SetExpression("MANCYL.HIT[4].Z", FIELD_TYPES.FZ, 0);
						}
						// Inner hits point toward the axis, so the vector is the negated radial
						// direction with zero K.
						strTmp = string.Format(CultureInfo.InvariantCulture, "-COS(CSANG + {0:F4})", ((i-1) * stepang)); 
						command.SetExpression(strTmp, FIELD_TYPES.FVEC1, 0);
						strTmp = string.Format(CultureInfo.InvariantCulture, "-SIN(CSANG + {0:F4})", ((i-1) * stepang)); 
						command.SetExpression(strTmp, FIELD_TYPES.FVEC2, 0);
						command.SetExpression("0.0", FIELD_TYPES.FVEC3, 0);
					}
				}
			}
			
			// Align the Axis
			prtWrapper.InsertStartAlign("DCCALIGN", string.Empty);	
			// The DCC cylinder alone defines the new alignment: a level on the X axis and origins
			// on Y and Z.
			prtWrapper.InsertLevelAlign("DCCCYL", ENUM_AXIS_TYPE.X_AXIS);	
			prtWrapper.InsertTransAlign("DCCCYL", ENUM_AXIS_TYPE.Y_AXIS);	
			prtWrapper.InsertTransAlign("DCCCYL", ENUM_AXIS_TYPE.Z_AXIS);	
			prtWrapper.InsertEndAlign();	
			prtWrapper.InsertClearPlaneMove();

			// Insert New Tip and Insert Vector Point 
			if (measure.measParams.AlignUseMultipleTipsZPoint) 
			{
				// A tilt angle of 45 gives (0.707, 0, 0.707); an angle of 0.01 or less gives
				// (1,0,0). Without multiple tips the vector stays (0,0,1).
				ag = measure.measParams.AlignAAngleZPoint ; 
				if (ag > 0.01) 
				{										
					innerVec[0] = Math.Cos((90.0 - ag) * DEG2RAD);
					innerVec[1] = 0.0;
					innerVec[2] = Math.Sin((90.0 - ag) * DEG2RAD);
					GearMath.Normalize (ref innerVec);
				}
				else 
				{
					innerVec[0] = 1.0 ;
					innerVec[1] = 0.0;
					innerVec[2] = 0.0;
					GearMath.Normalize (ref innerVec);
				}
			}
			else
			{
				innerVec[0] = 0.0 ;
				innerVec[1] = 0.0;
				innerVec[2] = 1.0;
			}					
			prtWrapper.InsertTipCommand (innerVec, 
				measParam.AlignProbeHasWrist, false);
			// outerVec holds zero coordinates and a (0,0,1) vector in its last three entries; only
			// the point inserted next is bound to ZPOINT expressions.
			prtWrapper.InsertVectorPointArray(outerVec, "DCCZPNT");
			prtWrapper.InsertClearPlaneMove();
			// Add extra stop for outer circle when Creat custom feature ...
			if (Out && 
				measure.measParams.AlignUseMultipleTipsDccCyl && 
				measure.measParams.AlignUseMultipleTipsZPoint) 
			{
				// The extra move to the start angle at radius MDIAM, at clearance height, is added
				// only for an outer cylinder with both multiple-tip options on.
				strTmp = "MDIAM * COS(CSANG)";	
				prtWrapper.InsertMovePoint (strTmp, "MDIAM * SIN(CSANG)", 
					measParam.AlignClearanceHeight.ToString(CultureInfo.InvariantCulture));
			}
			// measure zero point
			command = prtWrapper.InsertVectorPoint(outerVec, "DCCZPNT"); 
			// Position and the FVEC4 to FVEC6 fields are bound to the ZPOINT feature's
			// coordinates.
			if (command != null) 
			{
				command.SetExpression("ZPOINT.X", FIELD_TYPES.FX, 0); 
				command.SetExpression("ZPOINT.X", FIELD_TYPES.FVEC4, 0);  
				command.SetExpression("ZPOINT.Y", FIELD_TYPES.FY, 0); 
				command.SetExpression("ZPOINT.Y", FIELD_TYPES.FVEC5, 0);  
				command.SetExpression("ZPOINT.Z", FIELD_TYPES.FZ, 0); 
				command.SetExpression("ZPOINT.Z", FIELD_TYPES.FVEC6, 0);  
			}
			else
			{
				return false;
			}
			// align the zero point
			prtWrapper.InsertStartAlign("DCCALIGN", string.Empty);	
			// A second alignment takes only the X origin from the zero point, on top of the
			// cylinder alignment.
			prtWrapper.InsertTransAlign("DCCZPNT", ENUM_AXIS_TYPE.X_AXIS);	
			prtWrapper.InsertEndAlign();	
			prtWrapper.InsertClearPlaneMove();	
			if (measure.measParams.AlignUseMultipleTips) 
			{
				// GetProbeVector overwrites innerVec before the tip change for the clocking
				// points.
				GetProbeVector(ref innerVec);
				prtWrapper.InsertTipCommand (innerVec, 
					measParam.AlignProbeHasWrist, false);
			}
			if (chkDiffPrehitDist.Checked ) 
			{
				// The clocking points get their own prehit and retract distances only when the
				// checkbox is set; otherwise the earlier values stay in force.
				prtWrapper.InsertPrehitCommand (txtClockingPntsPrehitDist.Text);
				prtWrapper.InsertRetractCommand (txtClockingPntsRetractDist.Text);
			}
			if (Keyway == false )
			{
				// Both variants create the clocking points under the name INITPNT.
				CreateAlignPnts ("INITPNT", false);
			}
			else
			{
				CreateKeywayPnts ("INITPNT", false) ;
			}
			return true;
		}

		/// <summary>
		/// Same structure as the external spur builder, with these differences. The tip's wrist
		/// flag comes from measParams.ProbeHasWrist, while the safe-position prompt still follows
		/// the checkbox. The cylinder type combo sets the direction, and the cylinder variants of
		/// the alignment routines are used. The save goes through prtWrapper.partProgram, and
		/// saving only happens when the manual alignment was added. No START_UNMARK scan runs here,
		/// and the result is always false.
		/// </summary>
		private bool CreateExternalWithShaftAlign()
		{
			FormMain mdiMain = (FormMain)this.MdiParent ;
			ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			CylinderGear.Lib.CylGear cylGear = mdiMain.cylinderGear;
			CYGBasicParam basicParam=cylGear.BasicParams ;
			CYGMeasure measure = mdiMain.mesCylGear;
			CYGMeasParams 	measParam = measure.measParams 	;
			bool error = false;
			PCDLRN.Commands commands = null;
			PCDLRN.Command command = null;

			string fileName, progName;
			//get file name without extension
			FileInfo fi = new FileInfo(txtAlignmentFile.Text);
			fileName = fi.Name;
			fileName = fileName.Substring(0, fileName.Length-4);
			progName = fileName ;
			string strTmp ;
			double [] vec = new double [3] ;

			if ( actPrtsProgram == null ) 
			{
				actPrtsProgram = mdiMain.pcdApplication.PartPrograms;
			}
			//***************************************
			if (mdiMain.OperModeOn == false )
			{
				prtWrapper.frmMsg.progressBarMsg.Value = 5 ;
			}
			else
			{
				mdiMain.frmOperMain.toolStripProgressBar1.Value = 5;
				mdiMain.frmOperMain.progressBarMain.Value = 5;
			}
			commands = actPrtProgram.Commands;
			// Count is read once; this is fine because the loop breaks right after the only
			// removal.
			int count = commands.Count;
			for (int i=1; i<=count; i++) 
			{
				command = commands.Item(i) ;
				// if it's unittype command than remove it.
				if (command.Type == OBTYPE.OBUNIT) 
				{
					command.Remove();
					break;
				}				
			}
			prtWrapper.SetInsertionAtEnd();
			if (chkProbeHasWrist.Checked == true ) 
			{
				strTmp = rm.GetString("MoveMachSafePos");
				prtWrapper.InsertCommentOperatorCommand(strTmp);
			}

			//Insert Tip Commmand
			vec[0] = 0.0 ;
			vec[1] = 0.0;
			vec[2] = 1.0 ; 
			prtWrapper.InsertTipCommand (vec, measure.measParams.ProbeHasWrist, false);
			prtWrapper.InsertFlyMode (measure.measParams.AlignFlyOn, measure.measParams.AlignFlyRad);
			prtWrapper.InsertManDCCMode(ManualDCCMode.Manual);	

			//Insert Move				
			prtWrapper.InsertMoveSpeedCommand (txtMoveSpeed.Text);
			prtWrapper.InsertTouchSpeedCommand (txtTouchSpeed.Text);
			prtWrapper.InsertPrehitCommand (txtPrehitDist.Text);
			prtWrapper.InsertRetractCommand (txtRetractDist.Text);
			prtWrapper.InsertCheckDistCommand (txtCheckDist.Text);

			string clearHeightVar = "CLEARHEIGHT";
			prtWrapper.InsertVariableCommand (clearHeightVar, measParam.AlignClearanceHeight.ToString(CultureInfo.InvariantCulture));	
			prtWrapper.InsertClearPlane(0, clearHeightVar, 0, clearHeightVar, true, true);

			//Insert External Manual Alignment Features 
			if (mdiMain.OperModeOn == false)
			{
				prtWrapper.frmMsg.progressBarMsg.Value = 15;
			}
			else
			{
				mdiMain.frmOperMain.toolStripProgressBar1.Value = 15;
				mdiMain.frmOperMain.progressBarMain.Value = 15;
			}
			Application.DoEvents();

			bool clockWise = false ;
			// Combo index 0 means clockwise; this value drives both the manual features and the
			// DCC routine.
			if (cboCylinderType.SelectedIndex == 0) 
			{
				clockWise = true ;
			}
			InsertExternWShaftManualAlignmentFeatures (clockWise);	
			if (mdiMain.OperModeOn == false)
			{
				prtWrapper.frmMsg.progressBarMsg.Value = 35;
			}
			else
			{
				mdiMain.frmOperMain.toolStripProgressBar1.Value = 35;
				mdiMain.frmOperMain.progressBarMain.Value = 35;
			}
			Application.DoEvents();

			///*** ADD ALIGN	***
			if (AddExternCylManAlign() == true) 
			{
				if (mdiMain.OperModeOn == false)
				{
					prtWrapper.frmMsg.progressBarMsg.Value = 65;
				}
				else
				{
					mdiMain.frmOperMain.toolStripProgressBar1.Value = 65;
					mdiMain.frmOperMain.progressBarMain.Value = 65;
				}
				Application.DoEvents();
				// **** AUTO MEAS
				if (isManMode == true)
				{						
					// Move Safe Position 
					strTmp = rm.GetString("AutoMoveSafePos");
					prtWrapper.InsertCommentOperatorCommand(strTmp);

					// A spur gear takes the cylinder routine, a helical gear the helix routine
					// (as in CreateExternalSpurAndHelicalAlign).
					if (basicParam.GearType == CYGearType.Spur) 
					{
						AddDCCFeaturesAndAlignCylExtern (clockWise, false);
					}
					else
					{
						AddDCCFeaturesAndAlignHelixCylExtern (clockWise, false);
					}
				}
				if (mdiMain.OperModeOn == false)
				{
					prtWrapper.frmMsg.progressBarMsg.Value = 85;
				}
				else
				{
					mdiMain.frmOperMain.toolStripProgressBar1.Value = 85;
					mdiMain.frmOperMain.progressBarMain.Value = 85;
				}
				Application.DoEvents();

				// **** SAVE ALIGNMENT
				prtWrapper.SetInsertionAtEnd();
				prtWrapper.InsertSaveAlign(progName);
				// Saves through the wrapper's program reference rather than actPrtProgram.
				prtWrapper.partProgram.Save ();

				// **** UNMARK ALL COMMANDS			
				commands.ClearMarked();
				commands.MarkAll(true);
			}

			// In operator mode the bars are left at 100 and stay visible; only normal mode hides
			// its message form.
			if (mdiMain.OperModeOn == false)
			{
				prtWrapper.frmMsg.progressBarMsg.Value = 100;
				prtWrapper.frmMsg.Hide();
			}
			else
			{
				mdiMain.frmOperMain.toolStripProgressBar1.Value = 100;
				mdiMain.frmOperMain.progressBarMain.Value = 100;
			}
			return error ;
		}
	}	// class 
}		// namespace 
