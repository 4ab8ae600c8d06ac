/*
 * Handles the main window's file and menu commands: closing, saving, saving under a new name,
 * exiting, and switching to the measure or evaluate views, while keeping menu and toolbar
 * visibility in step with whether a file is open. It also fills the cylinder gear definition
 * dialog from the loaded gear and its measurement settings. These methods share form state such as
 * gearType, fileType, isDirty, ActiveFileName and TitleColor, so the order of calls matters:
 * UpdateUIStatus sets TitleColor before the define dialog reads it, and saving under a new name
 * closes and reopens the file so that later code works on the new path. Most commands first return
 * early while a run is executing or the external application is loading.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Reflection;
using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.Gear.CylinderGear.Lib;

namespace RalraNor.Gear
{
    public partial class FormMain : Form
    {
        /*	
        * Set up parameters	
        */
        public void SetupParameterTreePanelVisibility()
        {
            // The stored value must read exactly "True", which is what bool.ToString gives; any
            // other text, including "true" in lower case, unchecks the menu item and hides the
            // docked contents.
            if (regKeys["ShowParametersWindow"].ToString() == "True")
            {
                parametersTreeWindowToolStripMenuItem.Checked = true;
                dockingManagerExtender1.DockingManager.ShowAllContents();
            }
            else
            {
                parametersTreeWindowToolStripMenuItem.Checked = false;
                dockingManagerExtender1.DockingManager.HideAllContents();
            }
        }
        /*	
        * Close Gear File	
        */
        private void CloseGearFile()
        {
            // Nothing is torn down while a run or load is in progress or while the new-file window
            // is open, so the close request is simply dropped in those states.
            if (isExecuting || isPcdmisLoading || isCreateNewFileWindowOpened) return;

            CloseAllOpenedForms();
            CloseActiveFile();

            // This runs while gearType still holds the closing gear's type, so TitleColor is taken
            // from that type and not from None.
            UpdateUIStatus(false);
            // The report viewer keeps its contents in operator mode and is cleared only outside
            // it.
            if (!IsOperatorMode()) ClearReportViewer();
            gearType = GearType.None;
            lblMessage.Text = "";
        }
        public void closeToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            CloseGearFile();
            // The parameter tree panel is hidden even when CloseGearFile returned early because of
            // its busy-state guard.
            HideParameterTreePanel();
        }
        /*
        * Update UI Status
        */
        public void UpdateUIStatus(bool OpenFile)
        {
            // The true and false branches toggle the same set of menu items and toolbar buttons,
            // so a control added to one branch must also be added to the other or it will stay
            // visible after closing.
            if (OpenFile)
            {
                closeToolStripMenuItem.Visible = true;																							
                saveAsToolStripMenuItem.Visible = true;
                saveToolStripMenuItem.Visible = true;
                importToolStripMenuItem.Visible = true;
                exportToolStripMenuItem.Visible = true;
                toolStripMenuItemFile1.Visible = true;
                toolStripMenuItemFile2.Visible = true;
                                                
                tsbSave.Visible = true;
                tsbDefine.Visible = true;
                tsbMeasure.Visible = true;
                tsbAnalyze.Visible = true;
                tsbAlign.Visible = true;
                toolStripSeparatorMain2.Visible = true;
            }
            else
            {
                closeToolStripMenuItem.Visible = false;
                saveAsToolStripMenuItem.Visible = false;
                saveToolStripMenuItem.Visible = false;
                importToolStripMenuItem.Visible = false;
                exportToolStripMenuItem.Visible = false;
                toolStripMenuItemFile1.Visible = false;
                toolStripMenuItemFile2.Visible = false;

                tsbSave.Visible = false;
                tsbDefine.Visible = false;
                tsbMeasure.Visible = false;
                tsbAnalyze.Visible = false;
                tsbAlign.Visible = false;
                toolStripSeparatorMain2.Visible = false;
            }

            // TitleColor is later applied to the define dialog's title label; GearType.None and
            // any unlisted type fall back to the same colour as a cylinder gear.
            switch (gearType)      
            {
                case GearType.CylinderGear:
                    TitleColor = Color.LightSeaGreen; break;
                case GearType.VisionGear:
                    TitleColor = Color.LightBlue; break;
                case GearType.BevelGear:
                    TitleColor = Color.DarkSeaGreen; break;
                case GearType.PortableGear:
                    TitleColor = Color.LightGreen; break;
                default:
                    TitleColor = Color.LightSeaGreen; break;
            }
        }
        /*
        * Save Gear file	
        */
        private void saveToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The save-as dialog is only reachable here once a file is open, since the handler
            // below reads ActiveFileName without any guard.
            if (!isFileOpened) return;

            //0 Open, 1 Created, 2 New, 3 Saved
            ResourceManager subRM = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());

            lblMessage.Text = subRM.GetString("SavingFile");
            tssMessage.Text = subRM.GetString("SavingFile");

            // A file with fileType 0 is written back to its current path; every other file type
            // goes through save as, so the user must pick a path.
            if (fileType == 0)  //Open
            {
                //Save
                SaveFile(ActiveFileName);
                isDirty = false;
                //After
                this.Text = Product + " v" + Version + " - [" + ActiveFileName + "]";
            }
            else  //Other => as saveAs
            {
                // The "SavingFile" message stays on screen while the dialog is open, and the lines
                // after this call reset it to "Idle" whether the user saved or cancelled.
                saveAsToolStripMenuItem_Click(sender, e);
            }
            lblMessage.Text = "";
            tssMessage.Text = subRM.GetString("Idle");
        }
        /*
        * Save as Gear file	
        */
        private void saveAsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            //0 Open, 1 Created, 2 New, 3 Saved
            ResourceManager subRM = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
            // ActiveFileName must be a non-empty path here, because FileInfo rejects an empty
            // string; the split name and folder seed the dialog so it opens at the current file.
            FileInfo fileInfo = new FileInfo(ActiveFileName);

            string filename = fileInfo.Name;
            string foldername = fileInfo.DirectoryName;

            SaveFileDialog fileSelect = new SaveFileDialog();
            fileSelect.InitialDirectory = foldername;
            fileSelect.FileName = filename;
            fileSelect.Filter = "PC-DMIS Gear(*.pdg)|*.pdg";

            // Cancelling the dialog changes nothing: no save is made and isDirty keeps its value.
            if (fileSelect.ShowDialog() == DialogResult.OK)
            {
                string oriFileName = ActiveFileName;
                string newFileName = fileSelect.FileName;

                if (fileType == 0) //Open
                {
                    // CompareTo is case-sensitive, so "C:\A.pdg" and "c:\a.pdg" count as different
                    // paths and take the save, close and reopen route instead of an in-place save.
                    if (newFileName.CompareTo(oriFileName) != 0)
                    {
                        // The file is saved to the new path and then reopened from it, so
                        // ActiveFileName, the title and the item tree all move to the new file; if
                        // OpenFile fails, the form is left in the closed state CloseActiveFile
                        // produced.
                        SaveFile(newFileName);
                        isDirty = false;
                        CloseActiveFile();
                        if (OpenFile(newFileName))
                        {
                            UpdateTitle(ActiveFileName);
                            UpdateItemsTree();
                            isDirty = false;
                            UpdateUIStatus(true);
                        }
                    }
                    else
                    {
                        // The same path was chosen, so this reduces to a plain save and the window
                        // title is rebuilt in the same "v<Version> - [<name>]" form.
                        SaveFile(ActiveFileName);
                        isDirty = false;
                        //After
                        this.Text = Product + " v" + Version + " - [" + ActiveFileName + "]";
                    }
                }
                else //Other
                {
                    SaveFile(newFileName);
                    isDirty = false;
                    CloseActiveFile();
                    if (OpenFile(newFileName))
                    {
                        // Once reopened from disk, the file counts as an opened file, so a later
                        // plain Save writes in place instead of showing the dialog again.
                        fileType = 0;
                        UpdateTitle(ActiveFileName);
                        UpdateItemsTree();
                        isDirty = false;
                        UpdateUIStatus(true);
                    }
                }
            }
        }
        /// <summary>
        /// Resets Product to its fixed value and rebuilds the window caption.
        /// </summary>
        public void UpdateTitle(string ActiveFileName)
        {
            Product = "PC-DMIS GEAR";
            // The emptiness test reads the parameter, which shadows the field of the same name,
            // while the bracketed name in the caption is read from this.ActiveFileName.
            if (ActiveFileName.Trim() == string.Empty)
            {
                this.Text = Product + " v" + Version;
            }
            else
            {
                this.Text = Product + " v" + Version + " - [" + this.ActiveFileName + "]";
            }
        }
        /*
        * Exit Application	
        */
        private void ExitGearApp()
        {
            // Exit is refused during a run or load, just as closing is.
            if (isExecuting || isPcdmisLoading) return;

            if (bCreateLogFile && logWriter != null)
                logWriter.WriteLine("Call menuItemFileExit_Click() to exit gear application.");

            // The sub-window maximized state is written before anything is torn down, so the next
            // start can restore it.
            WriteOptionsValue("SubWindowMaximized", isSubWindowMaximized.ToString());

            CloseGearFile();

            // The COM-related references are dropped only after CloseGearFile, which may still
            // need them while closing the file.
            pcdMachine = null;
            pcdMatrix = null;
            currentMatrix = null;
            pcdEvents = null;

            if (timerMain != null)
            {
                timerMain.Stop();
                timerMain = null;
            }
            // Registry settings are restored before Quit is called on the external application
            // object.
            SetCurrentRegistrySettings(pcdApplication, false);
            if (pcdApplication != null)
            {
                pcdApplication.Quit();
            }
            // ReleaseComObject is called only when the object really is a COM wrapper; the forced
            // collection and WaitForPendingFinalizers that follow let any other wrappers still
            // waiting for finalization release their COM references before the process ends.
            if (pcdApplication != null && System.Runtime.InteropServices.Marshal.IsComObject(pcdApplication))
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pcdApplication);
            }
            pcdApplication = null;
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            // The log is closed last, after the steps that may still write to it.
            if (bCreateLogFile && logWriter != null)
            {
                logWriter.Close();
                logWriter = null;
            }
            // The executable path is read before Application.Exit so a restart can launch the same
            // program.
            string theExePath = Application.ExecutablePath;
            Application.Exit();
            // A restart starts a new maximized instance before this process ends.
            if (isGoingToRestart)
            {
                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                proc.StartInfo.FileName = theExePath;
                proc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                proc.Start();
            }
            //Fix up for issue of Gear application not close the process when it exits
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
        public void exitToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            ExitGearApp();
        }
        public void measureGearToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // Clicking Measure while its toolbar button is already checked does nothing, so the
            // measure form is not rebuilt over itself.
            if (isExecuting || isPcdmisLoading || !isFileOpened || (tsbMeasure.Checked == true)) return;

            if (bCreateLogFile)
            {
                logWriter.WriteLine("User click [MEASURE] to setup measurement parameters.");
            }

            CloseAllOpenedForms();
            // Other open forms are closed first, and then only the Measure button is left checked.
            SetMeasureButtonInToolbarChecked();
            
            ShowMeasureForm();

            // The report window is looked up by its caption and renamed only once; bInitPageViewer
            // is cleared after the first attempt even if FindWindow found no window.
            if (bInitPageViewer)
            {
                this.hWndReportWindow = FindWindow(null, "Quindos PageViewer");
                SetWindowText((IntPtr)hWndReportWindow, "Gear Report Window ");
                bInitPageViewer = false;
            }
        }
        public void evaluateGearToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // Same guard as Measure, keyed on the Analyze button so that a repeat click is
            // ignored.
            if (isExecuting || isPcdmisLoading || !isFileOpened || (tsbAnalyze.Checked == true)) return;

            if (bCreateLogFile)
            {
                logWriter.WriteLine("User click [ANALYSIS] to setup measurement parameters.");
            }

            CloseAllOpenedForms();
            SetEvaluateButtonInToolbarChecked();
            
            ShowEvalWindow();
            
            // The evaluate and measure paths share bInitPageViewer, so whichever of them runs
            // first performs the one-time retitling.
            if (bInitPageViewer)
            {
                this.hWndReportWindow = FindWindow(null, "Quindos PageViewer");
                SetWindowText((IntPtr)hWndReportWindow, "Gear Report Window ");
                bInitPageViewer = false;
            }
        }

        /* 
        * Clear state of each button 
        */
        public void ResetToolbarCheckedState()
        {
            // Unchecks all five mode buttons; each Set...Checked helper below calls this first so
            // that exactly one mode button ends up checked, which the measure and evaluate guards
            // depend on.
            tsbDefine.Checked = false;
            tsbAlign.Checked = false;
            tsbMeasure.Checked = false;
            tsbAnalyze.Checked = false;            
            tsbNew.Checked = false;
        }

        private void SetDefineButtonInToolbarChecked()
        {
            ResetToolbarCheckedState();
            tsbDefine.Checked = true;
        }

        private void SetAlignButtonInToolbarChecked()
        {
            ResetToolbarCheckedState();
            tsbAlign.Checked = true;
        }

        private void SetMeasureButtonInToolbarChecked()
        {
            ResetToolbarCheckedState();
            tsbMeasure.Checked = true;
        }

        private void SetEvaluateButtonInToolbarChecked()
        {
            ResetToolbarCheckedState();
            tsbAnalyze.Checked = true;
        }

        private void SetNewButtonInToolbarChecked()
        {
            ResetToolbarCheckedState();
            tsbNew.Checked = true;
        }

        private void InitializeDefineDialog()
        {
            ResourceManager subRM = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
            // The status label is set for every gear type; with GearType.None neither dialog is
            // opened and only the message changes.
            lblMessage.Text = subRM.GetString("DefineGear");

            // Vision and portable gears share the cylinder gear dialog; a bevel gear gets its own.
            if (gearType == GearType.CylinderGear || gearType == GearType.VisionGear || gearType == GearType.PortableGear)
                InitializeDefineCylinderGearDialog();
            if (gearType == GearType.BevelGear)
                InitializeDefineBevelGearDialog();
        }

        /*
        * Initialize Define Cylinder Gear
        */
        private void InitializeDefineCylinderGearDialog()
        {
            // An existing dialog is reused only while isDefineWindowOpened is still true;
            // otherwise a new one is built and marked open.
            if (frmCYGDefine == null || isDefineWindowOpened == false)
            {
                frmCYGDefine = new FormCYGDefine(this);
                isDefineWindowOpened = true;
            }

            // Vision gears have no helix page, so that tab is removed, and its initializer is
            // skipped below; this leaves the dialog with one tab fewer.
            if (gearType == GearType.VisionGear)
            {
                //Close the helix page.
                frmCYGDefine.tabCtrlParams.TabPages.Remove(frmCYGDefine.tabPageHelix);
            }

            frmCYGDefine.lblTitle.BackColor = TitleColor;
            InitializeBasicParamsOfCylinderGear();
            InitializePitchRunoutPageOfCylinderGear();
            InitializeProfilePageOfCylinderGear();

            if (gearType != GearType.VisionGear)
                InitializeHelixLeadPageOfCylinderGear();

            InitializeTipRootCirclePageOfCylinderGear();
            InitializePlotInfoOfCylinderGear();
            // ActivePageIndex is applied only when it fits the current tab count; with the helix
            // tab removed, an index equal to the last original page is ignored and the default tab
            // stays selected.
            if (ActivePageIndex < frmCYGDefine.tabCtrlParams.TabPages.Count && ActivePageIndex >= 0)
                frmCYGDefine.tabCtrlParams.SelectedIndex = ActivePageIndex;
            // IsDirty is cleared after all fields are filled, so the loaded values are not counted
            // as user edits.
            frmCYGDefine.IsDirty = false;

            if (isSubWindowMaximized)
                frmCYGDefine.WindowState = FormWindowState.Maximized;
            else
                frmCYGDefine.WindowState = FormWindowState.Normal;
            frmCYGDefine.Show();
        }

        /*
        * Basic parameters
        */
        private void InitializeBasicParamsOfCylinderGear()
        {
            // Decimal values are shown with four places, so a module of 2.5 appears as "2.5000";
            // the tooth count and grade are shown without formatting.
            frmCYGDefine.txtCYGTeethNumber.Text = cylinderGear.BasicParams.ToothNum.ToString();
            frmCYGDefine.txtCYGNormModule.Text = string.Format("{0:F4}", cylinderGear.BasicParams.NormModule);
            frmCYGDefine.txtHelixAngle.Text = string.Format("{0:F4}", cylinderGear.BasicParams.HelixAngle);
            frmCYGDefine.txtCYGPressAngle.Text = string.Format("{0:F4}", cylinderGear.BasicParams.PressAngle);
            frmCYGDefine.txtCYGFaceWidth.Text = string.Format("{0:F4}", cylinderGear.BasicParams.FaceWidth);
            frmCYGDefine.txtCYGAddenModifier.Text = string.Format("{0:F4}", cylinderGear.BasicParams.AddendumModifier);
            // The two "complete gear" radio buttons are driven in opposite directions from
            // IsSegmentGear, so a segment gear checks No and a full gear checks Yes.
            frmCYGDefine.rdoCompleteGearYes.Checked = !cylinderGear.BasicParams.IsSegmentGear;
            frmCYGDefine.rdoCompleteGearNo.Checked = cylinderGear.BasicParams.IsSegmentGear;
            frmCYGDefine.txtPartialTeethRange.Text = cylinderGear.BasicParams.SegmentIntervalsToothNo;
            // This is called only once the tooth count and segment fields hold the loaded gear's
            // values.
            frmCYGDefine.InitializeTeethNumberListForEachPage();
            // A standard outside the four listed cases leaves the radio buttons as they were.
            switch (cylinderGear.BasicParams.QualityStandard)
            {
                case CYGQualityStandard.AGMA:
                    frmCYGDefine.rdoAGMA.Checked = true; break;
                case CYGQualityStandard.DIN:
                    frmCYGDefine.rdoDIN.Checked = true; break;
                case CYGQualityStandard.ISO:
                    frmCYGDefine.rdoISO.Checked = true; break;
                case CYGQualityStandard.JIS:
                    frmCYGDefine.rdoJIS.Checked = true; break;
            }
            frmCYGDefine.txtGrade.Text = cylinderGear.BasicParams.QualityGrade.ToString();
            // Spur gears check only the spur button; for other gear types a direction that is
            // neither Left nor Right checks no helix button.
            if (cylinderGear.BasicParams.GearType == CYGearType.Spur)
            {
                frmCYGDefine.rdoSpur.Checked = true;
            }
            else
            {
                if (cylinderGear.BasicParams.HelixDirection == CYGearHelixDirection.Left)
                    frmCYGDefine.rdoLeftHelix.Checked = true;
                else if (cylinderGear.BasicParams.HelixDirection == CYGearHelixDirection.Right)
                    frmCYGDefine.rdoRightHelix.Checked = true;
            }
            // Orientation and unit follow the same pattern: an unlisted value leaves that group
            // unchanged.
            switch (cylinderGear.BasicParams.Orientation)
            {
                case CYGearOrientation.External:
                    frmCYGDefine.rdoExtGear.Checked = true; break;
                case CYGearOrientation.Internal:
                    frmCYGDefine.rdoIntGear.Checked = true; break;
            }
            switch (cylinderGear.BasicParams.Unit)
            {
                case CYGearUnit.mm:
                    frmCYGDefine.rdoMM.Checked = true; break;
                case CYGearUnit.inch:
                    frmCYGDefine.rdoInch.Checked = true; break;
            }
        }

        /*
        * Pitch & Runout parameters
        */
        private void InitializePitchRunoutPageOfCylinderGear()
        {
            // A ResourceManager over "Gear.strings" in this assembly supplies localized labels; a
            // missing key gives null, which string concatenation treats as empty, so the label
            // would show just ":".
            ResourceManager subRM = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());

            frmCYGDefine.chkCYGPitchMeasureNow.Checked = mesCylGear.measFeatures.featPitch.MeasureNow;
            // The diameter label's wording follows how involute positions are entered (diameter,
            // roll length or roll angle); any other input type keeps the previous label text.
            if (cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.Diameter)
            {
                frmCYGDefine.lblCYGPitchMeasDiam.Text = subRM.GetString("InputTypeDiam") + ":";
            }
            else if (cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.RollLength)
            {
                frmCYGDefine.lblCYGPitchMeasDiam.Text = subRM.GetString("InputTypeRollLength") + ":";
            }
            else if (cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.RollAngle)
            {
                frmCYGDefine.lblCYGPitchMeasDiam.Text = subRM.GetString("InputTypeRollAngle") + ":";
            }
            // Numbers are shown with ToString in the current culture, so 12.5 appears as "12,5"
            // under a culture that uses a comma as the decimal separator.
            frmCYGDefine.txtCYGPitchMeasDiam.Text = mesCylGear.measFeatures.featPitch.MeasDiameter.ToString();
            frmCYGDefine.txtCYGPitchMeasZCoord.Text = mesCylGear.measFeatures.featPitch.MeasZCoord.ToString();

            //Plot magn
            frmCYGDefine.txtCYGPlotMagnPitchErr.Text = mesCylGear.measFeatures.featPitch.EvaParams.PlotMagnPitch.ToString();
            frmCYGDefine.txtCYGPlotMagnRunoutErr.Text = mesCylGear.measFeatures.featPitch.EvaParams.PlotMagnRunout.ToString();

            //CYGPitchEval
            frmCYGDefine.txtCYGPitchEvalTolCumError.Text = mesCylGear.measFeatures.featPitch.EvaParams.TolCumPitchError.ToString();
            frmCYGDefine.txtCYGPitchEvalTolCumKTeethPitchError.Text = mesCylGear.measFeatures.featPitch.EvaParams.TolCumKTeethPitchError.ToString();
            // Assigning NumericUpDown.Value throws ArgumentOutOfRangeException when the stored K
            // value lies outside the control's Minimum and Maximum.
            frmCYGDefine.numCYGPitchEvalKValue.Value = mesCylGear.measFeatures.featPitch.EvaParams.TolCumKValue;
            frmCYGDefine.txtCYGPitchEvalTolIndError.Text = mesCylGear.measFeatures.featPitch.EvaParams.TolIndPitchError.ToString();
            frmCYGDefine.txtCYGPitchEvalTolAdjError.Text = mesCylGear.measFeatures.featPitch.EvaParams.TolAdjPitchError.ToString();
            frmCYGDefine.txtCYGPitchEvalTolRunout.Text = mesCylGear.measFeatures.featPitch.EvaParams.TolRunout.ToString();


            frmCYGDefine.chkCYGPitchEvalThickSpaceWidth.Checked = mesCylGear.measFeatures.featPitch.EvaParams.EvalThicknessSpaceWidth;
            frmCYGDefine.txtCYGPitchEvalThickNominal.Text = mesCylGear.measFeatures.featPitch.EvaParams.ThickNom.ToString();
            frmCYGDefine.txtCYGPitchEvalThickMax.Text = mesCylGear.measFeatures.featPitch.EvaParams.ThickMax.ToString();
            frmCYGDefine.txtCYGPitchEvalThickMin.Text = mesCylGear.measFeatures.featPitch.EvaParams.ThickMin.ToString();

            frmCYGDefine.chkCYGPitchEvalDimOverBalls.Checked = mesCylGear.measFeatures.featPitch.EvaParams.EvalDimensionOverBalls;
            frmCYGDefine.txtCYGPitchEvalBallSize.Text = mesCylGear.measFeatures.featPitch.EvaParams.BallSize.ToString();
            frmCYGDefine.txtCYGPitchEvalMaxDimOverBall.Text = mesCylGear.measFeatures.featPitch.EvaParams.MaxOverBall.ToString();
            frmCYGDefine.txtCYGPitchEvalMinDimOverBall.Text = mesCylGear.measFeatures.featPitch.EvaParams.MinOverBall.ToString();

            frmCYGDefine.chkCYGPitchEvalSpanOverTeeth.Checked = mesCylGear.measFeatures.featPitch.EvaParams.EvalSpanOverTeeth;
            // The span count is raised to at least 2: a stored 0 or 1 shows as 2, while 5 shows as
            // 5; the clamped value appears only in the control and is not written back to the
            // stored settings.
            if (mesCylGear.measFeatures.featPitch.EvaParams.SpanedTeethNumber < 2)
                frmCYGDefine.numCYGPitchEvalNumberSpanOverTeeth.Value = 2;
            else
                frmCYGDefine.numCYGPitchEvalNumberSpanOverTeeth.Value = mesCylGear.measFeatures.featPitch.EvaParams.SpanedTeethNumber;
            frmCYGDefine.txtCYGPitchEvalMaxSpanOverTeeth.Text = mesCylGear.measFeatures.featPitch.EvaParams.SpanMax.ToString();
            frmCYGDefine.txtCYGPitchEvalMinSpanOverTeeth.Text = mesCylGear.measFeatures.featPitch.EvaParams.SpanMin.ToString();

            frmCYGDefine.chkPitchDrawGridLine.Checked = mesCylGear.measFeatures.featPitch.ReportSetting.IsGridLineDrawn;
        }

        /*
        * Profile parameters
        */
        private void InitializeProfilePageOfCylinderGear()
        {
            // Builds the same localized label text as the pitch page, but for the start and end of
            // both the measuring and the evaluation range.
            ResourceManager subRM = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
            frmCYGDefine.chkCYGProfileMeasureNow.Checked = mesCylGear.measFeatures.featProfile.MeasureNow;

            if (cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.Diameter)
            {
                // Each label reads "<Start or End> <input type> (<NearRoot or NearTip>):", so the
                // start always refers to the root side and the end to the tip side.
                frmCYGDefine.lblCYGProfileMeasStartDiam.Text = subRM.GetString("Start") + " " + subRM.GetString("InputTypeDiam") + " (" + subRM.GetString("NearRoot") + "):";
                frmCYGDefine.lblCYGProfileMeasEndDiam.Text = subRM.GetString("End") + " " + subRM.GetString("InputTypeDiam") + " (" + subRM.GetString("NearTip") + "):";
                frmCYGDefine.lblCYGProfileEvalStartRange.Text = subRM.GetString("Start") + " " + subRM.GetString("InputTypeDiam") + " (" + subRM.GetString("NearRoot") + "):";
                frmCYGDefine.lblCYGProfileEvalEndRange.Text = subRM.GetString("End") + " " + subRM.GetString("InputTypeDiam") + " (" + subRM.GetString("NearTip") + "):";
            }
            else if (cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.RollLength)
            {
                frmCYGDefine.lblCYGProfileMeasStartDiam.Text = subRM.GetString("Start") + " " + subRM.GetString("InputTypeRollLength") + " (" + subRM.GetString("NearRoot") + "):";
                frmCYGDefine.lblCYGProfileMeasEndDiam.Text = subRM.GetString("End") + " " + subRM.GetString("InputTypeRollLength") + " (" + subRM.GetString("NearTip") + "):";
                frmCYGDefine.lblCYGProfileEvalStartRange.Text = subRM.GetString("Start") + " " + subRM.GetString("InputTypeRollLength") + " (" + subRM.GetString("NearRoot") + "):";
                frmCYGDefine.lblCYGProfileEvalEndRange.Text = subRM.GetString("End") + " " + subRM.GetString("InputTypeRollLength") + " (" + subRM.GetString("NearTip") + "):";
            }
            else if (cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.RollAngle)
            {
                frmCYGDefine.lblCYGProfileMeasStartDiam.Text = subRM.GetString("Start") + " " + subRM.GetString("InputTypeRollAngle") + " (" + subRM.GetString("NearRoot") + "):";
                frmCYGDefine.lblCYGProfileMeasEndDiam.Text = subRM.GetString("End") + " " + subRM.GetString("InputTypeRollAngle") + " (" + subRM.GetString("NearTip") + "):";
                frmCYGDefine.lblCYGProfileEvalStartRange.Text = subRM.GetString("Start") + " " + subRM.GetString("InputTypeRollAngle") + " (" + subRM.GetString("NearRoot") + "):";
                frmCYGDefine.lblCYGProfileEvalEndRange.Text = subRM.GetString("End") + " " + subRM.GetString("InputTypeRollAngle") + " (" + subRM.GetString("NearTip") + "):";
            }

            // Setting SelectedIndex throws if the stored index is outside the combo box items;
            // only index 1 also fills the explicit teeth list text, shortened by
            // ShortenTeethListString.
            frmCYGDefine.cboCYGProfileTeethNumber.SelectedIndex = mesCylGear.measFeatures.featProfile.SelectedTeethIndex;
            if (mesCylGear.measFeatures.featProfile.SelectedTeethIndex == 1)
            {
                frmCYGDefine.txtCYGProfileTeethList.Text = frmCYGDefine.ShortenTeethListString(mesCylGear.measFeatures.featProfile.TeethList);
            }
            // Left, Right and Both map to combo indexes 0, 1 and 2; any other flank value leaves
            // the selection unchanged.
            switch (mesCylGear.measFeatures.featProfile.MeasFlank)
            {
                case GearFlanks.Left: frmCYGDefine.cboCYGProfileFlanks.SelectedIndex = 0; break;
                case GearFlanks.Right: frmCYGDefine.cboCYGProfileFlanks.SelectedIndex = 1; break;
                case GearFlanks.Both: frmCYGDefine.cboCYGProfileFlanks.SelectedIndex = 2; break;
            }
            frmCYGDefine.txtCYGProfileMeasStartDiam.Text = mesCylGear.measFeatures.featProfile.StartDiameter.ToString();
            frmCYGDefine.txtCYGProfileMeasEndDiam.Text = mesCylGear.measFeatures.featProfile.EndDiameter.ToString();
            frmCYGDefine.txtCYGProfileMeasZCoord.Text = mesCylGear.measFeatures.featProfile.ZCoordMeas.ToString();

            //CYGProfileEval
            frmCYGDefine.txtCYGProfileEvalStartRange.Text = mesCylGear.measFeatures.featProfile.EvaParams.StartEvalRange.ToString();
            frmCYGDefine.txtCYGProfileEvalEndRange.Text = mesCylGear.measFeatures.featProfile.EvaParams.EndEvalRange.ToString();

            frmCYGDefine.txtCYGProfileEvalTolTotalDev.Text = mesCylGear.measFeatures.featProfile.EvaParams.TolTotalDev.ToString();
            frmCYGDefine.txtCYGProfileEvalTolAngDev.Text = mesCylGear.measFeatures.featProfile.EvaParams.TolAngleDev.ToString();
            frmCYGDefine.txtCYGProfileEvalTolFormDev.Text = mesCylGear.measFeatures.featProfile.EvaParams.TolFormDev.ToString();
            frmCYGDefine.txtCYGProfileEvalTolProfError.Text = mesCylGear.measFeatures.featProfile.EvaParams.TolProfError.ToString();
            frmCYGDefine.txtCYGProfileEvalMagnRange.Text = mesCylGear.measFeatures.featProfile.EvaParams.MagnRange.ToString();
            frmCYGDefine.txtCYGProfileEvalMagnDev.Text = mesCylGear.measFeatures.featProfile.EvaParams.MagnDev.ToString();

            frmCYGDefine.txtCYGProfileEvalMaxCrown.Text = mesCylGear.measFeatures.featProfile.EvaParams.MaxCrown.ToString();
            frmCYGDefine.txtCYGProfileEvalMinCrown.Text = mesCylGear.measFeatures.featProfile.EvaParams.MinCrown.ToString();
            frmCYGDefine.chkCYGProfileEvalCrown.Checked = mesCylGear.measFeatures.featProfile.EvaParams.EvalCrown;
            frmCYGDefine.chkProfDrawGridLine.Checked = mesCylGear.measFeatures.featProfile.ReportSetting.IsGridLineDrawn;

            //Profile Report Plot
            frmCYGDefine.chkProfileDrawKChart.Checked = mesCylGear.measFeatures.featProfile.ReportSetting.IsKChartDrawn;
            // isProfileStandardKChart is true only for StandardKChart; every other chart type
            // counts as the modified kind.
            frmCYGDefine.isProfileStandardKChart = mesCylGear.measFeatures.featProfile.ReportSetting.TypeOfKChart == KChartType.StandardKChart ? true : false;
            // These K chart and tip tolerance values go into dialog fields, not into controls, and
            // are not displayed here.
            frmCYGDefine.arrayProfileModKChart = mesCylGear.measFeatures.featProfile.ReportSetting.ModKChartItems;
            frmCYGDefine.useProfileTipModified = mesCylGear.measFeatures.featProfile.ReportSetting.IsProfileTipKChartModified;
            frmCYGDefine.DiamOD = mesCylGear.measFeatures.featProfile.ReportSetting.DiamOD;
            frmCYGDefine.DiamA = mesCylGear.measFeatures.featProfile.ReportSetting.DiamA;
            frmCYGDefine.TotalProfileTipTol = mesCylGear.measFeatures.featProfile.ReportSetting.TotalTolTip;
            frmCYGDefine.OffsetProfileTipTol = mesCylGear.measFeatures.featProfile.ReportSetting.OffsetTolTip;
            frmCYGDefine.KChartSettingProfile = mesCylGear.measFeatures.featProfile.KChartSetting;

            //ScanDensity/ScanSpeed
            this.frmCYGDefine.measFeature.featProfile.ScanDensity = mesCylGear.measFeatures.featProfile.ScanDensity;
            this.frmCYGDefine.measFeature.featProfile.ScanSpeed = mesCylGear.measFeatures.featProfile.ScanSpeed;                    
        }
    }
}
