/*
 * Manages the active gear file in the main form. It opens and fills the alignment sub-window for
 * the loaded gear type, and on close it asks to save and then drops the per-type gear objects. It
 * also refreshes the status-bar readouts for the active tip, the coordinate system and the probe
 * position. It builds the comma-separated list of teeth to measure, starts the plot server, reads
 * print page settings from regKeys, and routes toolbar clicks to the menu handlers. ShowAlignForm
 * reads mesCylGear, mesBevel and bevelGears, which PromptUserToSaveGearFileIfItIsDirty clears, so
 * the alignment window is only filled from live data while a file is loaded. Shared flags such as
 * isExecuting, isPcdmisLoading, isFileOpened and isAlignWindowOpened decide whether each action
 * runs.
 */
using System;
using System.Resources;
using System.IO;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml.XPath;
using Microsoft.Win32;
using System.Runtime.InteropServices;

using HASPSERVLib;
using PCDLRN;

using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.Gear.CylinderGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Plot;

namespace RalraNor.Gear
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		#region Methods for FormMain implementation
		/// <summary>
		/// Each gear-type branch reuses its alignment form when isAlignWindowOpened is set and the
		/// form field is non-null, and creates a new one otherwise. It then copies the stored
		/// measurement parameters into the form's controls and, when show is true, displays the
		/// form maximized or normal according to isSubWindowMaximized. When show is false the form
		/// is still created and filled, just not displayed.
		/// </summary>
		public void ShowAlignForm(bool show)
		{
			// The resource manager is only read in the bevel branch, for the mm or inch unit
			// labels.
			ResourceManager rs = new System.Resources.ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());

			if (gearType == GearType.PortableGear)
			{
				if (isAlignWindowOpened && (frmPortableAlign != null) )
				{
					if (show) frmPortableAlign.Show();
				}
				else
				{
					// isAlignWindowOpened is one flag shared by all four gear types, not one per
					// form.
					frmPortableAlign = new FormPortableAlign(this);
					isAlignWindowOpened = true;
				}

				FormPortableAlign frmPortable = this.frmPortableAlign;

				//set the type color
				frmPortable.lblTitle.BackColor =  this.TitleColor;

				if(mesCylGear != null) 
				{
					CYGMeasParams measParams = mesCylGear.measParams;
					// Only indices 0 to 2 are applied. Setting SelectedIndex out of range would
					// throw ArgumentOutOfRangeException, so any other stored value keeps the
					// combo's current selection.
					if ((measParams.AlignType <= 2) && (measParams.AlignType >= 0))
					{
						frmPortable.cboGearType.SelectedIndex = measParams.AlignType;
					}

					frmPortable.chkMeasureNow.Checked = measParams.AlignMeasureNow;
					frmPortable.chkGenerate.Checked = measParams.AlignCreateNewPP;
					frmPortable.txtPartProgramName.Text = measParams.AlignPartProgramFile;
					frmPortable.txtAlignmentFile.Text = measParams.AlignmentFile;
					frmPortable.txtProbeFile.Text = measParams.AlignProbeFile;
				}

				// IsDirty is cleared after the controls are filled, so the form starts with the
				// stored values counted as unchanged.
				frmPortable.IsDirty = false;

				if (show)
				{
					if (isSubWindowMaximized)
						this.frmPortableAlign.WindowState = System.Windows.Forms.FormWindowState.Maximized;
					else
						this.frmPortableAlign.WindowState = System.Windows.Forms.FormWindowState.Normal;

					frmPortable.Show();
				}
			}

			if (gearType == GearType.VisionGear)
			{
				if (isAlignWindowOpened && (frmVisionAlign != null) )
				{
					if (show)
					{
						if (isSubWindowMaximized)
							this.frmVisionAlign.WindowState = System.Windows.Forms.FormWindowState.Maximized;
						else
							this.frmVisionAlign.WindowState = System.Windows.Forms.FormWindowState.Normal;

						frmVisionAlign.Show();
					}
				}
				else
				{
					// A vision gear keeps its alignment form in frmVisionAlign, which is separate
					// from frmCYGAlign even though both read mesCylGear.
					frmVisionAlign = new FormVisionAlign(this);
					isAlignWindowOpened = true;
				}

				FormVisionAlign frmCylinderAlign = this.frmVisionAlign;

				//set the type color
				frmCylinderAlign.lblTitle.BackColor = this.TitleColor;

				if(mesCylGear != null) 
				{
					CYGMeasParams measParams = mesCylGear.measParams;

					frmCylinderAlign.chkMeasureNow.Checked = measParams.AlignMeasureNow;
					frmCylinderAlign.chkGenerate.Checked = measParams.AlignCreateNewPP;
					frmCylinderAlign.txtPartProgramName.Text = measParams.AlignPartProgramFile;
					frmCylinderAlign.txtAlignmentFile.Text = measParams.AlignmentFile;
					frmCylinderAlign.txtProbeFile.Text = measParams.AlignProbeFile;

					frmCylinderAlign.chkTopLight.Checked = measParams.TopLightOn;
					frmCylinderAlign.chkBottomLight.Checked = measParams.BottomLightOn;
					frmCylinderAlign.chkRingLight.Checked = measParams.RingLightOn;

					frmCylinderAlign.txtTopLightIntensity.Text = measParams.TopLightIntensity.ToString();
					frmCylinderAlign.txtBottomLightIntensity.Text = measParams.BottomLightIntensity.ToString();
					frmCylinderAlign.txtRingLightIntensity.Text = measParams.RingLightIntensity.ToString();
					frmCylinderAlign.txtOpticalMagnification.Text = measParams.Magnification.ToString();

					// NumericUpDown.Value throws ArgumentOutOfRangeException if the stored point
					// count lies outside the control's Minimum and Maximum.
					frmCylinderAlign.numCirclePointsNum.Value = measParams.alignCirPointNum;
					frmCylinderAlign.txtCircleStartAngle.Text = measParams.alignCirStartAng.ToString();
					frmCylinderAlign.txtCircleEndAngle.Text= measParams.alignCirEndAng.ToString();
					frmCylinderAlign.chkDCCFeatON.Checked = measParams.AlignDccFeatureON;

					// Colors are stored 1-based and the combos are 0-based, so a stored color of 1
					// selects index 0. A stored 0 gives -1, which clears the selection.
					frmCylinderAlign.cboTargetColor.SelectedIndex = measParams.TargetHitColor -1;
					frmCylinderAlign.cboNominalColor.SelectedIndex = measParams.NominalColor - 1;
				}

				frmCylinderAlign.IsDirty = false;

				if (show)
				{
					if (isSubWindowMaximized)
						this.frmVisionAlign.WindowState = System.Windows.Forms.FormWindowState.Maximized;
					else
						this.frmVisionAlign.WindowState = System.Windows.Forms.FormWindowState.Normal;

					frmCylinderAlign.Show();
				}
			}

			//This is a Bevel Gear Machine 
			if (gearType == GearType.BevelGear)
			{
				// The bevel branch casts the first list entry, so bevelGears must hold at least
				// one BevelGear before this is called. Its unit decides the distance labels below.
				BevelGear bevelGear		= (BevelGear)bevelGears[0];

				if (isAlignWindowOpened && (frmBVGAlign != null) )
				{
					if (show)
					{
						if (isSubWindowMaximized) 
							this.frmBVGAlign.WindowState = System.Windows.Forms.FormWindowState.Maximized;
						else
							this.frmBVGAlign.WindowState = System.Windows.Forms.FormWindowState.Normal;
						
						frmBVGAlign.Show();
					}
				}
				else
				{
					frmBVGAlign = new FormBVGAlign(this);
					isAlignWindowOpened = true;
				}

				FormBVGAlign frmBevelAlign = this.frmBVGAlign;

				//set the type color
				frmBevelAlign.lblTitle.BackColor =  TitleColor;

				if (mesBevel != null)
				{
					MeasParams measParams			   = mesBevel.measParams;
        
					frmBevelAlign.txtProgram.Text		= measParams.AlignPartProgram;
					frmBevelAlign.txtAlignFile.Text		= measParams.alnAlignFile;
					frmBevelAlign.txtProbeFile.Text		= measParams.alnProbeFile;
					frmBevelAlign.textMoveSpeed.Text	= measParams.alnMoveSpeed.ToString();
					frmBevelAlign.textTouchSpeed.Text	= measParams.alnTouchSpeed.ToString();
					frmBevelAlign.textPrehitDist.Text	= measParams.alnPrehitDist.ToString();
					frmBevelAlign.textRetractDist.Text	= measParams.alnRetractDist.ToString();
					frmBevelAlign.textCheckDist.Text	= measParams.alnCheckDist.ToString();
					frmBevelAlign.txtClearanceHeight.Text  = measParams.alnClearHeight.ToString();

					frmBevelAlign.txtZAxisID.Text		= measParams.alnZAxisFeat;
					frmBevelAlign.txtXOriginID.Text		= measParams.alnXOrigFeat;
					frmBevelAlign.txtYOriginID.Text		= measParams.alnYOrigFeat;
					frmBevelAlign.txtZOriginID.Text		= measParams.alnZOrigFeat;
					frmBevelAlign.txtZOriginOffSet.Text	= measParams.alnZOffsetDist.ToString();

					frmBevelAlign.comboZAxis.SelectedIndex = measParams.alnZAxis;
					frmBevelAlign.comboXOrigin.SelectedIndex = measParams.alnXOrig;
					frmBevelAlign.comboYOrigin.SelectedIndex = measParams.alnYOrig;
					frmBevelAlign.comboZOrigin.SelectedIndex = measParams.alnZOrig;

					frmBevelAlign.chkFaceRoot.Checked = measParams.alnIsFaceRootConeMeased;
					frmBevelAlign.chkGenerate.Checked = measParams.alnGeneratePP;
					frmBevelAlign.chkMeasure.Checked = measParams.alnMeasurePP;
					frmBevelAlign.faceRootCone = measParams.faceRootCone;

					// Any unit other than mm gets the inch labels.
					if (bevelGear.BasicParams.Unit == BevelUnit.mm)
					{
						frmBevelAlign.lblPrehitUnit.Text = rs.GetString("MM");
						frmBevelAlign.lblRetractUnit.Text = rs.GetString("MM");
						frmBevelAlign.lblCheckDistUnit.Text = rs.GetString("MM");
						frmBevelAlign.lblClearHeightUnit.Text = rs.GetString("MM");
					}
					else
					{
						frmBevelAlign.lblPrehitUnit.Text = rs.GetString("INCH");
						frmBevelAlign.lblRetractUnit.Text = rs.GetString("INCH");
						frmBevelAlign.lblCheckDistUnit.Text = rs.GetString("INCH");
						frmBevelAlign.lblClearHeightUnit.Text = rs.GetString("INCH");
					}

					frmBevelAlign.textPrehitDist.Text = String.Format ("{0}", measParams.alnPrehitDist);
					frmBevelAlign.textRetractDist.Text = String.Format("{0}", measParams.alnRetractDist);
					frmBevelAlign.txtClearanceHeight.Text = String.Format ("{0}", measParams.alnClearHeight);
     
					String Id, Ext;

					// Trimming first means a name made only of spaces counts as empty and leaves
					// txtAlignId unchanged.
					frmBevelAlign.txtAlignFile.Text = frmBevelAlign.txtAlignFile.Text.Trim();
					if (frmBevelAlign.txtAlignFile.Text.Length != 0) 
					{
						// FileInfo resolves a relative name against the current directory, so the
						// text box ends up holding a full path.
						System.IO.FileInfo info = new System.IO.FileInfo(frmBevelAlign.txtAlignFile.Text);
						Ext = info.Extension;
						// Only the length of the extension is used below, so the upper-casing does
						// not affect the result.
						Ext = Ext.ToUpper();
						string szExt = "";

						if (Ext.Length != 0) 
						{
							// For example, with "gear1.aln" the extension ".ALN" has length 4 and
							// Id becomes "gear1". With "part.x.dat" only ".DAT" is removed, giving
							// "part.x".
							Id = info.Name.Remove(info.Name.Length - Ext.Length, Ext.Length);
						} 
						else 
						{
							Id = info.Name;
							// With no extension, ".aln" is appended to the path shown in the text
							// box. For example, "gear1" becomes "<dir>\gear1.aln" and Id stays
							// "gear1".
							szExt = ".aln";
						}
						// Appending ".ALN" and later removing the last 4 characters cancel out, so
						// the net effect is the upper-cased name without its extension:
						// "gear1.aln" gives "GEAR1".
						Id += ".ALN";
						Id = Id.ToUpper();
						frmBevelAlign.txtAlignFile.Text = info.FullName + szExt;                  
						Id = Id.Remove(Id.Length - 4, 4);

						(frmBevelAlign.txtAlignId.Text) = Id;
        
					}
				}

				if (show)
				{
					if (isSubWindowMaximized)
						frmBVGAlign.WindowState = System.Windows.Forms.FormWindowState.Maximized;
					else
						frmBVGAlign.WindowState = System.Windows.Forms.FormWindowState.Normal;

					frmBevelAlign.Show();
				}

				// The flag is set again here, on every call of the bevel branch, whether or not a
				// form was created.
				isAlignWindowOpened = true;
			}

            //This is a Cylinder Gear Machine 
            if (gearType == GearType.CylinderGear)
            {
                if (isAlignWindowOpened && (frmCYGAlign != null))
                {
                    if (show)
                    {
                        if (isSubWindowMaximized)
                            frmCYGAlign.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                        else
                            frmCYGAlign.WindowState = System.Windows.Forms.FormWindowState.Normal;

                        frmCYGAlign.Show();
                    }
                }
                else
                {
                    // The cylinder form is created with this main form as its owner argument, like
                    // the other three alignment forms.
                    frmCYGAlign = new FormCYGAlign(this);
                    isAlignWindowOpened = true;
                }

                FormCYGAlign frmCylinderAlign = this.frmCYGAlign;

                //set the type color
                frmCylinderAlign.lblTitle.BackColor = TitleColor;

                if (mesCylGear != null)
                {
                    CYGMeasParams measParams = mesCylGear.measParams;

                    // Same 0 to 2 guard as the portable branch, to keep an invalid stored type
                    // from throwing on SelectedIndex.
                    if ((measParams.AlignType <= 2) && (measParams.AlignType >= 0))
                    {
                        frmCylinderAlign.cboGearType.SelectedIndex = measParams.AlignType;
                    }

                    frmCylinderAlign.chkMeasure.Checked = measParams.AlignMeasureNow;
                    frmCylinderAlign.txtAlignmentFile.Text = measParams.AlignAlignFile;
                    frmCylinderAlign.txtProbeFile.Text = measParams.AlignProbeFile;
                    frmCylinderAlign.chkUseMultipleTips.Checked = measParams.AlignUseMultipleTips;
                    frmCylinderAlign.txtAAngle.Text = measParams.AlignAAngle.ToString();
                    frmCylinderAlign.chkUseMultipleTipsZPoint.Checked = measParams.AlignUseMultipleTipsZPoint;
                    frmCylinderAlign.txtAAngleZPoint.Text = measParams.AlignAAngleZPoint.ToString();
                    frmCylinderAlign.chkUseMultipleTipsOuterCyl.Checked = measParams.AlignUseMultipleTipsDccCyl;
                    frmCylinderAlign.txtAAngleCyl.Text = measParams.AlignAAngleDccCyl.ToString();
                    frmCylinderAlign.chkProbeHasWrist.Checked = measParams.AlignProbeHasWrist;
                    // Distances and speeds are shown with four decimals, so a stored 2.5 appears
                    // as "2.5000".
                    frmCylinderAlign.txtTouchSpeed.Text = string.Format("{0:F4}", measParams.AlignTouchSpeed);
                    frmCylinderAlign.txtMoveSpeed.Text = string.Format("{0:F4}", measParams.AlignMoveSpeed);
                    frmCylinderAlign.txtPrehitDist.Text = string.Format("{0:F4}", measParams.AlignPrehitDist);
                    frmCylinderAlign.txtRetractDist.Text = string.Format("{0:F4}", measParams.AlignRetractDist);
                    frmCylinderAlign.txtCheckDist.Text = string.Format("{0:F4}", measParams.AlignCheckDist);
                    frmCylinderAlign.txtClearHeight.Text = string.Format("{0:F4}", measParams.AlignClearanceHeight);
                    frmCylinderAlign.txtClearDist.Text = string.Format("{0:F4}", measParams.AlignClearanceDist);
                    frmCylinderAlign.chkFlyMode.Checked = measParams.AlignFlyOn;
                    frmCylinderAlign.txtFlyRad.Text = string.Format("{0:F4}", measParams.AlignFlyRad);
                    frmCylinderAlign.numPlanePointsNum.Value = measParams.alignPlnPointNum;
                    frmCylinderAlign.txtPlaneStartAngle.Text = measParams.alignPlnStartAng.ToString();
                    frmCylinderAlign.txtPlaneEndAngle.Text = measParams.alignPlnEndAng.ToString();
                    frmCylinderAlign.txtPlanDist.Text = measParams.alignPlnDist.ToString();
                    frmCylinderAlign.numCirclePointsNum.Value = measParams.alignCirPointNum;
                    frmCylinderAlign.txtCircleStartAngle.Text = measParams.alignCirStartAng.ToString();
                    frmCylinderAlign.txtCircleEndAngle.Text = measParams.alignCirEndAng.ToString();
                    frmCylinderAlign.txtCirDist.Text = measParams.alignCirDist.ToString();
                    // Index 0 means an external circle and index 1 an internal one. The cylinder
                    // type below uses the same mapping.
                    frmCylinderAlign.cboCircleType.SelectedIndex = measParams.alignIsCircleExt ? 0 : 1;
                    frmCylinderAlign.numCylinderPointsNum.Value = measParams.alignCylPointNum;
                    frmCylinderAlign.txtCylinderStartAngle.Text = measParams.alignCylStartAng.ToString();
                    frmCylinderAlign.txtCylinderEndAngle.Text = measParams.alignCylEndAng.ToString();
                    frmCylinderAlign.cboCylinderType.SelectedIndex = measParams.alignIsCylinderExt ? 0 : 1;
                    // Unlike AlignType, this stored value is used as an index with no range check.
                    frmCylinderAlign.cboRotClockingPnt.SelectedIndex = measParams.AlignRotClockingPnts;
                    frmCylinderAlign.chkFeatMoveClrPlane.Checked = measParams.alignFeatPlaneMove;
                    frmCylinderAlign.chkFeatMoveCircular.Checked = measParams.alignFeatCircleMove;
                    frmCylinderAlign.chkImportInitialAlign.Checked = measParams.AlignImportInitialAln;
                    frmCylinderAlign.txtFirstAlignFileName.Text = measParams.AlignInitialAln;
                    // The initial-alignment group is shown or hidden to match the checkbox value
                    // set on the line above.
                    frmCylinderAlign.grpInitialAlignment.Visible = frmCylinderAlign.chkImportInitialAlign.Checked;
                    frmCylinderAlign.txtClockingPntsRetractDist.Text = string.Format("{0:F4}", measParams.AlignClockingPntsRetract);
                    frmCylinderAlign.txtClockingPntsPrehitDist.Text = string.Format("{0:F4}", measParams.AlignClockingPntsPrehit);
                    frmCylinderAlign.chkDiffPrehitDist.Checked = measParams.AlignUseDifferentPrehitDist;
                    frmCylinderAlign.chkGenerate.Checked = measParams.AlignCreateNewPP;
                    frmCylinderAlign.txtPartProgramName.Text = measParams.AlignPartProgramFile;
                    // This runs after chkGenerate and the part program name are set, so it sees
                    // the final values.
                    frmCylinderAlign.GenerateItemCheckedChanged();
                }

                frmCylinderAlign.IsDirty = false;

                if (show)
                {
                    if (isSubWindowMaximized)
                        this.frmCYGAlign.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                    else
                        this.frmCYGAlign.WindowState = System.Windows.Forms.FormWindowState.Normal;

                    frmCylinderAlign.Show();
                }
            }
		}


		/// <summary>
		/// Builds "{guid}" and opens HKEY_CLASSES_ROOT\CLSID\{guid}\LocalServer32. It reads that
		/// key's default value as the server's executable path and returns that file's directory
		/// with a trailing backslash, for example "C:\Srv\app.exe" gives "C:\Srv\". If a key is
		/// missing, OpenSubKey returns null and the next call on it throws NullReferenceException.
		/// </summary>
		public static string GetPathFromGUID(Guid guid)
		{
			// Guid.ToString() gives the hyphenated form in lower case. Registry key names are
			// case-insensitive, so this still matches keys written in upper case.
			string guidpath=@"{" + guid.ToString() + @"}";
			RegistryKey classesRoot=Registry.ClassesRoot;
			RegistryKey clsidRoot =classesRoot.OpenSubKey("CLSID");
			RegistryKey guidpathKey=clsidRoot.OpenSubKey(guidpath+@"\LocalServer32");
			string path=(string)guidpathKey.GetValue("");

			FileInfo info = new FileInfo(path);
			path = info.DirectoryName + @"\";
			return path;
		}


		/// <summary>
		/// Drops the cylinder model, measurement and evaluation objects. Both cylinder and vision
		/// gear files use these.
		/// </summary>
		private void CleanCylinderGearObjects()
		{
			cylinderGear = null;
			mesCylGear = null;
			evaCylGear = null;
		}

		/// <summary>
		/// The bevel list is emptied in place rather than replaced, so any other holder of the same
		/// list reference also sees it empty.
		/// </summary>
		private void CleanBevelGearObjects()
		{
			bevelGears.Clear();
			mesBevel = null;
			evaBevel = null;
		}

		/// <summary>
		/// Cylinder and vision files prompt when isDirty is set. Bevel files prompt only when the
		/// list is non-empty and dirty. The objects are cleared whatever the user answers. For a
		/// portable gear neither branch runs, so there is no prompt and nothing is cleared.
		/// </summary>
		private void PromptUserToSaveGearFileIfItIsDirty()
		{
			ResourceManager rs = new System.Resources.ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());

			if ((gearType == GearType.CylinderGear) || (gearType == GearType.VisionGear))
			{
				if (isDirty)
				{
					String Message = rs.GetString("DataModSave");
					String Caption = rs.GetString("Save");
					MessageBoxButtons Buttons = MessageBoxButtons.YesNo;
					DialogResult result;
					result = MessageBox.Show(Message, Caption, Buttons, MessageBoxIcon.Question);
					// Saving goes through the menu handler with null sender and args, so it runs
					// while the gear objects still exist, before they are cleared just below.
					if (result == DialogResult.Yes)
						saveToolStripMenuItem_Click(null, null);
				}
				CleanCylinderGearObjects();
			}

			if (gearType == GearType.BevelGear)
			{
				if ((bevelGears.Count > 0) && isDirty)
				{
					{
						String Message = rs.GetString("DataModSave");
						String Caption = rs.GetString("Save");
						MessageBoxButtons Buttons = MessageBoxButtons.YesNo;
						DialogResult result;
						result = MessageBox.Show(Message, Caption, Buttons, MessageBoxIcon.Question);
						if (result == DialogResult.Yes)
							saveToolStripMenuItem_Click(null, null);
					}
				}
				CleanBevelGearObjects();
			}
		}

		/// <summary>
		/// Does nothing while a program is executing, while PC-DMIS is loading, or when no file is
		/// open. The save prompt comes before the tree is cleared, because saving needs the gear
		/// objects that the prompt step then releases.
		/// </summary>
		public void CloseActiveFile()
		{
			if ((!isExecuting) && (!isPcdmisLoading) && (isFileOpened))
			{
				PromptUserToSaveGearFileIfItIsDirty();

				ClearTree();
				InitItemsTree();

				// The report viewer is left as it is in operator mode.
				if (!IsOperatorMode()) ClearReportViewer();
                // Resets the title to the bare product name and version, for example "Gear v1.0",
                // dropping any file name.
                this.Text = this.Product + " v" + this.Version;

				isFileOpened = false;
			}
		}

		public void UpdateActiveTipName()
		{
			tssActiveTip.Text = currentActiveTipName;
		}
        
		public void UpdateCoordName()
		{
			this.tssAlignName.Text = currentCoordName;
		}

		/// <summary>
		/// Formats the probe position to four decimals, in part coordinates when currentMatrix is
		/// set and in machine coordinates otherwise. The values are also copied to the operator
		/// form in operator mode. With no machine, or with PC-DMIS offline, the three fields are
		/// blanked.
		/// </summary>
		private void UpdateStatusXYZ()
		{
			if ((pcdMachine != null) && (isPcdmisOnline))
			{
				PointData Probe = pcdMachine.ProbePosition;
				// TransformDataForward rewrites Probe in place through the ref argument, so the
				// lines below read the transformed point.
				if ((currentMatrix != null)) currentMatrix.TransformDataForward(ref Probe, ENUM_TRANSFORMATION_TYPES.MACHINE_TO_PART, ENUM_PLANE_TYPE.PLANE_NONE);
				this.tssUpdateX.Text = String.Format("{0:F4}", ((PointData)Probe).X);
				this.tssUpdateY.Text = String.Format("{0:F4}", ((PointData)Probe).Y);
				this.tssUpdateZ.Text = String.Format("{0:F4}", ((PointData)Probe).Z);

				if (OperModeOn)
				{
					frmOperMain.strXCoord = String.Format("{0:F4}", ((PointData)Probe).X);
					frmOperMain.strYCoord = String.Format("{0:F4}", ((PointData)Probe).Y);
					frmOperMain.strZCoord = String.Format("{0:F4}", ((PointData)Probe).Z);
				}
				
				// Releases the local reference to the point object returned by ProbePosition.
				Probe = null;
			}
			else
			{
				this.tssUpdateX.Text = "";
				this.tssUpdateY.Text = "";
				this.tssUpdateZ.Text = "";
			}
		}
		#endregion

		#region Methods for Measurement

		/// <summary>
		/// Spreads ToothNumToMeas teeth evenly over ToothNum teeth, numbered from 1, and returns
		/// them comma-separated. With 20 teeth and 4 to measure, OneWidth is 5 and the result is
		/// "1,6,11,16". A count of 1 gives "1", and zero or a negative count gives an empty string,
		/// since the loop does not run.
		/// </summary>
		private String CalcTeethListString (int ToothNumToMeas, int ToothNum)
		{
		
			String sXX ;
			String sList;
			int Dcount;
			double OneWidth;

			// Converting to double first avoids integer division. With 10 teeth and 4 to measure,
			// OneWidth is 2.5 rather than 2.
			OneWidth = ToothNum/Convert.ToDouble(ToothNumToMeas);
			if (ToothNumToMeas > 1)
			{
				sList = "1,";
			}
			else if (ToothNumToMeas ==1)
			{
				sList ="1";
			}
			else
			{
				sList = "";
			}

			for (Dcount=1;Dcount <ToothNumToMeas;Dcount++)
			{
				if (Dcount != (ToothNumToMeas-1))
				{
					// Convert.ToInt32 rounds half to even. With OneWidth 2.5, 3.5 rounds to 4 and
					// 8.5 rounds to 8, so 10 teeth and 4 to measure give "1,4,6,8".
					sXX = String.Format("{0},",Convert.ToInt32(Dcount*OneWidth+1));
				}
				else
				{
					// The last entry gets no trailing comma, so the list never ends with a
					// separator.
					sXX = String.Format("{0}",Convert.ToInt32(Dcount*OneWidth+1));
				}
				sList+=sXX;
			}
			return sList;
		}
        #endregion

		#region ------- Methods for plot service ------
		/// <summary>
		/// Creates the bevel report server only if none is loaded and initializes it only once. It
		/// then sets all three flags, so repeated calls reuse the same server without initializing
		/// it again.
		/// </summary>
		public void StartPlotServer()
		{
			if (bCreateLogFile)
			{
				logWriter.WriteLine("\t\tBegin to start Plot Server.");
			}

			if (!isPlotSvrLoaded)
			{
				svrBevelReport = new BevelReportServer();
			}

			if (!isPlotSvrInited)
			{
				// The server is initialized with the configured plot server path and the current
				// culture.
				svrBevelReport.Initialize(pathPlotServer, culture);
			}

			isPlotSvrLoading = false;
			isPlotSvrLoaded = true;
			isPlotSvrInited = true;
		}

		/// <summary>
		/// Reads eight page settings from regKeys as strings and wraps them in one
		/// PrintPageInformation.
		/// </summary>
		public PrintPageInformation GetPrintPageInformation()
		{
			Object rKey;
			rKey = regKeys["PageSize"];
			string pageSize = rKey.ToString();

			rKey = regKeys["PageOrientation"];
			string pageOrientation = rKey.ToString();

			rKey = regKeys["PageWidth"];
			string width = rKey.ToString();

			rKey = regKeys["PageHeight"];
			string height = rKey.ToString();

			rKey = regKeys["PageMarginLeft"];
			string marginLeft = rKey.ToString();

			rKey = regKeys["PageMarginTop"];
			string marginTop = rKey.ToString();

			rKey = regKeys["PageMarginRight"];
			string marginRight = rKey.ToString();

			rKey = regKeys["PageMarginBottom"];
			string marginBottom = rKey.ToString();

			// The constructor takes the margins in the order left, right, top, bottom, which
			// differs from the order they are read above.
			PrintPageInformation printInfo = new PrintPageInformation(
				pageSize, 
				pageOrientation,
				width,
				height,
				marginLeft,
				marginRight,
				marginTop,
				marginBottom);

			return printInfo;
		}
		#endregion

		#region ------ Event handlers -----------------------
		/// <summary>
		/// Each toolbar button below forwards its sender and args unchanged to the matching menu
		/// handler, so both routes share one implementation.
		/// </summary>
		private void tsbNew_Click(object sender, System.EventArgs e)
		{
			newToolStripMenuItem_Click(sender, e);
		}

		private void tsbOpen_Click(object sender, System.EventArgs e)
		{
			openToolStripMenuItem_Click(sender, e);
		}

		private void tsbSave_Click(object sender, System.EventArgs e)
		{
			saveToolStripMenuItem_Click(sender, e);
		}

		private void tsbProbe_Click(object sender, System.EventArgs e)
		{
			probeCalibrationToolStripMenuItem_Click(sender, e);
		}

		private void tsbAlign_Click(object sender, System.EventArgs e)
		{
			alignGearToolStripMenuItem_Click(sender, e);
		}


		private void tsbMeasure_Click(object sender, System.EventArgs e)
		{
			measureGearToolStripMenuItem_Click(sender, e);
		}

		private void tsbAnalyze_Click(object sender, System.EventArgs e)
		{
			evaluateGearToolStripMenuItem_Click(sender, e);
		}

		private void tsbDefine_Click(object sender, System.EventArgs e)
		{
			defineGearToolStripMenuItem_Click(sender, e);
		}

		private void tsbHelp_Click(object sender, System.EventArgs e)
		{
			contentsAndIndexToolStripMenuItem_Click(sender, e);
		}

		/// <summary>
		/// Flips PC-DMIS visibility and stores it both in regKeys and through WriteOptionsValue. It
		/// then updates the status strip text and icon, using image 2 for visible and image 3 for
		/// hidden.
		/// </summary>
		private void tssPcdmisVisible_Click(object sender, System.EventArgs e)
		{
			isPcdmisVisible = !isPcdmisVisible;
			regKeys["PCDisVisible"] = isPcdmisVisible;
			WriteOptionsValue("PCDisVisible", isPcdmisVisible.ToString());

			ResourceManager rs = new System.Resources.ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());

			if (isPcdmisVisible)
			{
                tssPcdmisVisible.Text = rs.GetString("PCDVISIBLE");
				tssPcdmisVisible.Image = imageListStatusbar.Images[2];
				
			}
			else
			{
				tssPcdmisVisible.Text =  rs.GetString("PCDINVISIBLE");
				tssPcdmisVisible.Image = imageListStatusbar.Images[3];
			}

			// The visibility is only applied to PC-DMIS once it has loaded. Before that, only the
			// stored setting and the status strip change.
			if (isPcdmisLoaded == true)
			{
				SetPcdVisible(isPcdmisVisible);
			}
		}
		#endregion

		#region ------ Other event handlers procs ------------
		private void newToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// if none of proper conditions is met
			//  this method can not continue
			if((isExecuting) || (isPcdmisLoading) || (tsbNew.Checked))
				return;
			//Always try and close any sub-windows that are open...
			CloseAllOpenedForms();
			
			SetNewButtonInToolbarChecked();

			// An open file is closed first, which can prompt the user to save it.
			if (isFileOpened == true)
			{
				CloseActiveFile();
				UpdateUIStatus(false);
			}

			frmNewFile = new FormNewGearFile(this);
			isCreateNewFileWindowOpened = true;

			String gType = "";
			ResourceManager rs = new System.Resources.ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());

			// Entries are added in a fixed order: bevel at 0, cylinder at 1, vision at 2, and
			// portable at 3. Gear types whose module is not available stay listed but get the
			// NotAvailable suffix.
			frmNewFile.cboGearType.Items.Clear();

			gType = rs.GetString("BVGEAR");
			frmNewFile.cboGearType.Items.Add((gType + (isModBevelGearOK ? "" : rs.GetString("NotAvailable"))));
			
			gType = rs.GetString("CYGEAR");
			frmNewFile.cboGearType.Items.Add((gType + (isModGearOK ? "" : rs.GetString("NotAvailable"))));
			
			gType = rs.GetString("VSGEAR");
			frmNewFile.cboGearType.Items.Add((gType + (isModVisionGearOK ? "" : rs.GetString("NotAvailable"))));

			// The portable entry is added only when its module is available, so its NotAvailable
			// suffix is never used.
			if (isModPortableGearOK)
			{
				gType = rs.GetString("PTGEAR");
				frmNewFile.cboGearType.Items.Add((gType + (isModPortableGearOK ? "" : rs.GetString("NotAvailable"))));
			}
		    
			// An index the combo does not have falls back to 0. Index 3 only exists when the
			// portable entry was added.
			int iLastSelectedType = Convert.ToInt32(regKeys["LastSelectedGearType"].ToString());
			if (iLastSelectedType >= frmNewFile.cboGearType.Items.Count) iLastSelectedType = 0;
			frmNewFile.cboGearType.SelectedIndex = iLastSelectedType;

			if (isSubWindowMaximized)
				frmNewFile.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			else
				frmNewFile.WindowState = System.Windows.Forms.FormWindowState.Normal;

			// The form is shown with the same maximized or normal state that ShowAlignForm uses
			// for its sub-windows.
			frmNewFile.Show();
			isCreateNewFileWindowOpened = true;
			// The status message asks the user for the name and parameters of the new gear file.
			lblMessage.Text = rs.GetString("RequireNameParams");
		}
		#endregion
	}
}
