/*
 * Maps between GearLanguages values and culture names, puts a chosen culture with '.' decimals on
 * the current thread, handles PCDLRN application events, starts and shows the measuring
 * application, and builds the parameter tree. The tree holds up to three root nodes: gear, then
 * measurement, then evaluation. UpdateItemsTree and the AddItemsToTree overloads add them in that
 * order, and the ClearTree overloads remove them by those positions. The event handlers write
 * shared fields such as updateMessage, errorStatus and the emo dialog handles. StartPcdmis must
 * run first: until it sets pcdApplication, GetPCDVersion returns 0 and SetPcdVisible does nothing.
 */
using System;
using System.Windows.Forms;
using System.IO;
using RalraNor.Gear.CylinderGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Lib;
using MagicLibrary;
using System.Threading;
using System.Globalization;
using HASPSERVLib;

namespace RalraNor.Gear
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        #region Form Methods

        /// <summary>
        /// Turns a culture name into a GearLanguages value by exact, case-sensitive match. Both the
        /// empty case and the default give English, so an unknown name such as "en-US" or "zh-CN"
        /// also comes back as English. It is the inverse of GetCultureStringFromLanguageItem for
        /// every language listed here.
        /// </summary>
        private GearLanguages GetLanguageItemFromCultureString(string strCulture)
        {
            GearLanguages releaseLang = GearLanguages.English;
            switch (strCulture)
            {
                case "":
                    {
                        releaseLang = GearLanguages.English;
                        break;
                    }
                case "zh-CHS":
                    {
                        releaseLang = GearLanguages.Chinese;
                        break;
                    }
                case "de-DE":
                    {
                        releaseLang = GearLanguages.German;
                        break;
                    }
                case "es-ES":
                    {
                        releaseLang = GearLanguages.Spanish;
                        break;
                    }
                case "fr-FR":
                    {
                        releaseLang = GearLanguages.French;
                        break;
                    }
                case "ja-JP":
                    {
                        releaseLang = GearLanguages.Japanese;
                        break;
                    }
                case "pl-PL":
                    {
                        releaseLang = GearLanguages.Polish;
                        break;
                    }
                default:
                    {
                        releaseLang = GearLanguages.English;
                        break;
                    }
            }
            return releaseLang;
        }

        /// <summary>
        /// Gives the culture name passed to SetCultureToCurrentAssembly for a language. English and
        /// any unlisted value share the same result, so a round trip through
        /// GetLanguageItemFromCultureString always lands back on English for them.
        /// </summary>
        private string GetCultureStringFromLanguageItem(GearLanguages language)
        {
            string strLang = "";

            switch (language)
            {
                case GearLanguages.English:
                    {
                        strLang = "";
                        break;
                    }
                case GearLanguages.Chinese:
                    {
                        strLang = "zh-CHS";
                        break;
                    }
                case GearLanguages.German:
                    {
                        strLang = "de-DE";
                        break;
                    }
                case GearLanguages.Spanish:
                    {
                        strLang = "es-ES";
                        break;
                    }
                case GearLanguages.French:
                    {
                        strLang = "fr-FR";
                        break;
                    }
                case GearLanguages.Japanese:
                    {
                        strLang = "ja-JP";
                        break;
                    }
                case GearLanguages.Polish:
                    {
                        strLang = "pl-PL";
                        break;
                    }
                default:
                    {
                        strLang = "";
                        break;
                    }
            }

            return strLang;
        }

        /*begin language methods*/

        //This function set the culture ID to current assembly
        private void SetCultureToCurrentAssembly(string CultureString)
        {
            // A new CultureInfo is writable, so its NumberFormat can be changed below. An unknown
            // name makes this constructor throw CultureNotFoundException, which is not caught
            // here.
            CultureInfo ci = new CultureInfo(CultureString);

            ci.NumberFormat.NumberDecimalSeparator = ".";
            ci.NumberFormat.NumberGroupSeparator = ",";

            // Only the calling thread changes. CurrentUICulture is what ResourceManager.GetString
            // uses in the AddItemsToTree methods, so the tree labels follow the chosen language.
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
        }
        /*end language methods*/

        #endregion Form Methods

        #region Event Handlers

        private void operatorModeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Runs the close handler first, so the open gear document is handled before the main
            // form is hidden and operator mode takes over.
            closeToolStripMenuItem_Click(sender, e);
            this.Hide();
            OperModeOn = true;

            // The flag is kept both in the in-memory regKeys table and in the stored options, so
            // operator mode can be restored on the next start.
            regKeys["LastOperatorMode"] = "True";
            WriteOptionsValue("LastOperatorMode", "True");

            // The operator form is created once, with this form as its owner, and then reused each
            // time this menu item is chosen.
            if (frmOperMain == null)
            {
                frmOperMain = new FormOperModeMain(this);
            }

            frmOperMain.Show();

        }
        #endregion

        #region PCDMIS FUNCTIONS

        public void ApplicationEvents_OnOpenRemotePanelDialog(PCDLRN.PartProgram PartProg, int DialogId, int hWnd, string Message, int BtnId1, int BtnId2, int BtnId3, int BtnId4, int DefaultBtn)
        {

            // Only the execute-options dialog is recorded. Other dialogs leave the stored emo
            // handles as they were, so the handles always refer to the last execute-options dialog
            // that opened.
            if (DialogId == IDD_EXECUTE_OPTIONS)
            {
                //Store these handles so the HitCancel macro can 
                //get access to them
                emohWnd = hWnd;  //hWnd of the modal dialog
                emoBtn1 = BtnId1;//Handle of the Continue button
                emoBtn2 = BtnId2;//Handle of the Stop Execution button
                emoBtn3 = BtnId3;
                emoBtn4 = BtnId4;
            }
        }

        public void ApplicationEvents_OnOpenRemotePanelDialog2(PCDLRN.PartProgram PartProg, int DialogId, int hWnd, string Message, int BtnId1, int BtnId2, int BtnId3, int BtnId4, int BtnId5, int DefaultBtn)
        {
        }

        //for when a macro result returns an error
        public void PartProgram_OnExecuteDialogErrorMsg(string ErrorMsg)
        {
            //WHEN AN ERROR IS FOUND IN PCD WHILE THE READ XYZ FORM IS OPEN,
            //STORE THE MESSAGE AND SET THE ERROR CODE ON
            if (this.frmReadXYZ != null)
            {

                // An error that arrives while frmReadXYZ is null is dropped. Otherwise it
                // overwrites updateMessage, the same field that status updates write, and raises
                // errorStatus for the XYZ reading code to check.
                updateMessage = ErrorMsg;
                errorStatus = true;

            }

        }

        public void ApplicationEvents_OnUpdateStatusMessage(string Msg)
        {
            // Each status message replaces the previous one, so only the latest is kept.
            updateMessage = Msg;

            // When bCreateLogFile is set, logWriter must already be open, or this line throws.
            if (bCreateLogFile) logWriter.WriteLine("\t\tApplicationEvents_OnUpdateStatusMessage() is called.  Message = {0}", Msg);
        }

        public double GetPCDVersion()
        {
            //returns the PCD version
            double version = 0;

            if (null != pcdApplication)
            {
                string pcdisVerStr = pcdApplication.VersionString;
                char[] delim = { ' ' };

                string[] strSplit = pcdisVerStr.Split(delim);

                version = System.Convert.ToDouble(strSplit[0]);
            }

            return version;
            
        }

        /// <summary>
        /// Invokes the PCDMIS application method to set pcdmis visibility on or off
        /// </summary>
        /// <param name="visible">[bool] Sets pcdmis visibility to visible</param>
        public void SetPcdVisible(bool visible)
        {
            if (null != this.pcdApplication)
            {
                // Maximize is called both when showing and when hiding, so the window is already
                // maximized the next time it is made visible.
                pcdApplication.Visible = visible;

                //When we do this we want PCD to be maximized.
                pcdApplication.Maximize();

                if (null != pcdApplication.ActivePartProgram)
                {
                    // The execute dialog's visibility follows the main window's, but only when a
                    // part program is open.
                    pcdApplication.ActivePartProgram.ExecuteDialogVisible = visible;
                }
            }
        }
        #endregion


        #region Methods

        /// <summary>
        /// returns the pcdmis machine named CMM1
        /// returns null if no such machine is loaded into pcdmis
        /// </summary>
        /// <returns>PCDMIS Machine</returns>
        private PCDLRN.Machine GetActiveMachine(PCDLRN.Application app)
        {
            // Scans the application's machine collection and returns the first machine whose name
            // is exactly "CMM1" (case-sensitive). It returns null when the application, its
            // collection or any matching entry is missing.
            if ((null != app) && (null != app.Machines) && (app.Machines.Count > 0))
            {
                PCDLRN.Machine mach = null;
                int cnt = app.Machines.Count;

                // The machine collection is 1-based, so the loop runs from 1 through Count
                // inclusive.
                for (int i = 1; i <= app.Machines.Count; i++)
                {
                    mach = app.Machines.Item(i);
                    if (mach.Name == "CMM1")
                        return mach;
                }
                return null;
            }
            else
                return null;
        }

        //
        // Start PCDMIS
        //
        private void StartPcdmis()
        {
            Type t = null;
            object o = null;

            try
            {
                // Mono has no COM activation: the PC-DMIS stand-in's class is created directly.
                t = typeof(PCDLRN.Application);
                
                // Create the file
                if (this.PortableModeOn || !this.OnlineMode)
                {
                    // The path is joined to the file name with no separator added, so dir must
                    // already end with a directory separator.
                    string dir = SOLLETIXPath.GetLastPCDSystemHiddenDataPath();
                    // The startup options file is overwritten each time, and it is written only in
                    // portable or offline mode. When neither mode is on, any file left from an
                    // earlier run stays as it was.
                    StreamWriter strmW = new StreamWriter(dir + "AutomationStartupOptions.txt");

                    if (this.PortableModeOn)
                    {
                        string portableMachString;

                        //We will only support the following
                        switch (this.PortableMacType)
                        {
                            case PortableMachineType.AXILA:
                                portableMachString = "AXILA";
                                break;
                            case PortableMachineType.FARO:
                                portableMachString = "FARO";
                                break;
                            case PortableMachineType.LEICA:
                                portableMachString = "LEICA";
                                break;
                            case PortableMachineType.LEICARIO:
                                portableMachString = "LEICARIO";
                                break;
                            case PortableMachineType.LEICATPS:
                                portableMachString = "LEICATPS";
                                break;
                            case PortableMachineType.ROMER:
                                portableMachString = "ROMER";
                                break;
                            case PortableMachineType.ROMERRDS:
                                portableMachString = "ROMERRDS";
                                break;
                            case PortableMachineType.SMXLASER:
                                portableMachString = "SMXLASER";
                                break;
                            default:
                                portableMachString = "ROMER";
                                break;
                        }
                        strmW.Write("/portable:" + portableMachString + " ");
                    }

                    // The offline switch comes after any portable switch on the same line, and it
                    // is the only part written with WriteLine.
                    if (!this.OnlineMode)
                        strmW.WriteLine("/f ");

                    // The file is closed before the application is created, so its contents are
                    // complete on disk when the application starts.
                    strmW.Close();

                }

                // CreateInstance starts the measuring software. An exception is shown to the user
                // and not rethrown.
                o = Activator.CreateInstance(t);
            }
            catch (Exception e)
            {
                // On failure the user sees only the message. Because o stays null, pcdApplication
                // becomes null below.
                MessageBox.Show(e.Message);
            }

            // The 'as' cast gives null when creation failed, so every later use of pcdApplication
            // checks it for null.
            this.pcdApplication = o as PCDLRN.Application;

            //set pcdmis to invisible when the program is starting
            if (null != pcdApplication)
            {
                // The application starts hidden. SetPcdVisible shows it later.
                pcdApplication.Visible = false;
            }
            // Both loading flags are set whether or not creation succeeded, so pcdApplication, not
            // isPcdmisLoaded, shows whether the application exists.
            this.isPcdmisLoaded = true;
            this.isPcdmisLoading = false;
        }

        public void ClearTree()
        {
            // Removes every root node. UpdateItemsTree calls this before rebuilding.
            this.tvwParams.Nodes.Clear();
        }

        public void ClearTree(RalraNor.Gear.SpiralBevelGear.Lib.BevelGear bvGear)
        {
            // the bevel tree is only one node and is stored at tree index 0
            if (this.tvwParams.Nodes.Count > 0)
            {
                // Removing index 0 shifts the remaining roots down by one, so the measurement node
                // then sits at index 0 and the index-based overloads below would miss it.
                this.tvwParams.Nodes.RemoveAt(0);
            }
        }

        /// <summary>
        /// This overload works the same way as the bevel overload. The gear argument is not read
        /// and only chooses the overload.
        /// </summary>
        public void ClearTree(RalraNor.Gear.CylinderGear.Lib.CylGear cylGear)
        {
            // the cylinder tree is only one node and is stored at tree index 0
            if (this.tvwParams.Nodes.Count > 0)
            {
                this.tvwParams.Nodes.RemoveAt(0);
            }
        }

        /// <summary>
        /// Assumes the measurement node is the second root. It removes index 1 only when at least
        /// two roots exist.
        /// </summary>
        public void ClearTree(Measure mesBVGear)
        {
            //if node measure exists remove node
            if (this.tvwParams.Nodes.Count > 1)
            {
                this.tvwParams.Nodes.RemoveAt(1);
            }
        }

        /// <summary>
        /// Assumes the evaluation node is the third root. It removes index 2 only when all three
        /// roots exist.
        /// </summary>
        public void ClearTree(Analysis evaBVGear)
        {
            //if node evaluate exists remove node
            if (this.tvwParams.Nodes.Count > 2)
            {
                this.tvwParams.Nodes.RemoveAt(2);
            }
        }
        /// <summary>
        /// Builds the caption as Product, " v", Version and the file name in brackets. A '*' after
        /// the name marks unsaved changes, for example "Gear v1 - [part.xml*]".
        /// </summary>
        public void UpdateCaption()
        {
            //this is the window caption
            if (this.isDirty)
            {
                this.Text = this.Product + " v" + this.Version + " - [" + this.ActiveFileName + "*]";
            }
            else
                this.Text = this.Product + " v" + this.Version + " - [" + this.ActiveFileName + "]";
        }

        /// <summary>
        /// Rebuilds the tree from scratch. Roots are appended in gear, measurement, evaluation
        /// order, which the index-based ClearTree overloads assume. If a middle object is null,
        /// later roots move up; for example, with no mesBevel the evaluation node lands at index 1.
        /// </summary>
        public void UpdateItemsTree()
        {
            //calls the treeview and updates it according to the type of gear
            this.ClearTree();
            // For bevel gears only the first entry of bevelGears is shown. An empty list gives the
            // placeholder three-node skeleton instead. Gear types that are not handled here leave
            // the tree empty.
            if (gearType == RalraNor.Gear.SpiralBevelGear.Lib.GearType.BevelGear)
            {
                if (bevelGears.Count > 0)
                {
                    RalraNor.Gear.SpiralBevelGear.Lib.BevelGear bvgear = (RalraNor.Gear.SpiralBevelGear.Lib.BevelGear)bevelGears[0];

                    if (null != bvgear) { this.AddItemsToTree(bvgear, false); }
                    if (null != mesBevel) { this.AddItemsToTree(mesBevel, false); }
                    if (null != evaBevel) { this.AddItemsToTree(evaBevel, false); }
                }
                else
                {
                    this.AddItemsToTree();
                }
            }
            else if (gearType == RalraNor.Gear.SpiralBevelGear.Lib.GearType.CylinderGear || gearType == RalraNor.Gear.SpiralBevelGear.Lib.GearType.VisionGear ||
                gearType == RalraNor.Gear.SpiralBevelGear.Lib.GearType.PortableGear)
            {
                if (null != cylinderGear)
                {
                    this.AddItemsToTree(cylinderGear, false);
                }
                if (null != mesCylGear)
                {
                    // The cylinder measurement and analysis overloads are called without the flag
                    // argument that the other calls pass.
                    this.AddItemsToTree(mesCylGear);
                }
                if (null != evaCylGear)
                {
                    this.AddItemsToTree(evaCylGear);
                }
            }
        }

        /// <summary>
        /// Create the list structure of the Bevel gear
        /// </summary>
        public void AddItemsToTree()
        {

            // Builds placeholder roots that show only labels with no values: Gear (name, type,
            // geometry), Measurement (parameters, features) and Evaluate (plot information,
            // features). They are added at root indices 0, 1 and 2 in that order.
            TreeNode tnGear, tnMeasure, tnEvaluate, tnTemp;

            // Labels come from the "Gear.strings" resources of this assembly, for the current UI
            // culture. A missing key gives null, which concatenates as an empty string.
            System.Resources.ResourceManager resManager = new System.Resources.ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());

            // Every ImageIndex below is a position in imageListTreeView, which must hold at least
            // 12 images because index 11 is the highest used.
            this.tvwParams.ImageList = this.imageListTreeView;

            //define
            string sTemp = "";

            //localization
            //Gear
            sTemp = resManager.GetString("Gear");

            tnGear = new TreeNode(sTemp);
            tnGear.ExpandAll();

            tnGear.ImageIndex = 1;
            tnGear.SelectedImageIndex = 1;

            //Name
            sTemp = resManager.GetString("Name");
            tnTemp = new TreeNode(sTemp + " : ");
            tnGear.Nodes.Add(tnTemp);

            //GearType
            sTemp = resManager.GetString("GearType");
            tnTemp = new TreeNode(sTemp + " : ");

            tnTemp.ImageIndex = 7;
            tnTemp.SelectedImageIndex = 7;

            tnGear.Nodes.Add(tnTemp);

            //Geometry parameters
            sTemp = resManager.GetString("GeometryParameters");
            tnTemp = new TreeNode(sTemp);

            tnTemp.ImageIndex = 10;
            tnTemp.SelectedImageIndex = 10;

            tnGear.Nodes.Add(tnTemp);

            this.tvwParams.Nodes.Add(tnGear);

            //Measurement
            sTemp = resManager.GetString("Measurement");
            tnMeasure = new TreeNode(sTemp);
            tnMeasure.ExpandAll();
            tnMeasure.ImageIndex = 2;
            tnMeasure.SelectedImageIndex = 2;

            //Parameters
            sTemp = resManager.GetString("Parameters");
            tnTemp = new TreeNode(sTemp);
            tnTemp.ImageIndex = 8;
            tnTemp.SelectedImageIndex = 8;
            tnMeasure.Nodes.Add(tnTemp);

            //Features
            sTemp = resManager.GetString("Features");
            tnTemp = new TreeNode(sTemp);
            tnTemp.ImageIndex = 11;
            tnTemp.SelectedImageIndex = 11;
            tnMeasure.Nodes.Add(tnTemp);

            this.tvwParams.Nodes.Add(tnMeasure);

            //Evaluate
            sTemp = resManager.GetString("Evaluate");
            tnEvaluate = new TreeNode(sTemp);
            tnEvaluate.ExpandAll();
            tnEvaluate.ImageIndex = 3;
            tnEvaluate.SelectedImageIndex = 3;

            //PlotInformation
            sTemp = resManager.GetString("PlotInformation");
            tnTemp = new TreeNode(sTemp);
            tnTemp.ImageIndex = 9;
            tnTemp.SelectedImageIndex = 9;
            tnEvaluate.Nodes.Add(tnTemp);

            //Features
            sTemp = resManager.GetString("Features");
            tnTemp = new TreeNode(sTemp);
            tnTemp.ImageIndex = 11;
            tnTemp.SelectedImageIndex = 11;
            tnEvaluate.Nodes.Add(tnTemp);

            this.tvwParams.Nodes.Add(tnEvaluate);


        }

        /// <summary>
        /// Create the list structure of the Cylinder gear
        /// </summary>
        public void AddItemsToTree(CYGAnalysis evalGear)
        {

            // Builds only the evaluation root and appends it after any roots already in the tree.
            // It reads mesCylGear and evaCylGear rather than its argument, so both fields must be
            // non-null or a NullReferenceException follows.
            System.Resources.ResourceManager resManager = new System.Resources.ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());

            TreeNode tnEvaluate, tnPitchRunout, tnProfile, tnHelix,
                     tnPlotInfo, tnTempA, tnTempB, tnTempC;
            string sTemp = "";

            CYGPitch CylGearPitch = mesCylGear.measFeatures.featPitch;
            CYGProfile CylGearProfile = mesCylGear.measFeatures.featProfile;
            CYGHelix CylGearHelix = mesCylGear.measFeatures.featHelix;
            // The plot information comes from the form's evaCylGear field. The tolerance and range
            // values come from the measurement features of mesCylGear.
            RalraNor.Gear.SpiralBevelGear.Lib.PlotInformation plotInfo = evaCylGear.plotInfo;

            this.tvwParams.ImageList = this.imageListTreeView;


            //Evaluate
            sTemp = resManager.GetString("Evaluate");
            tnEvaluate = new TreeNode(sTemp);
            tnEvaluate.ExpandAll();
            tnEvaluate.ImageIndex = 3;
            tnEvaluate.SelectedImageIndex = 3;

            //PlotInformation
            sTemp = resManager.GetString("PlotInformation");
            tnPlotInfo = new TreeNode(sTemp);
            tnPlotInfo.ImageIndex = 9;
            tnPlotInfo.SelectedImageIndex = 9;
            tnPlotInfo.ExpandAll();

            //ProgramNumber
            sTemp = resManager.GetString("ProgramNumber");
            // Each value uses ToString with the current culture, so decimals print with the '.'
            // set by SetCultureToCurrentAssembly.
            tnTempA = new TreeNode(sTemp + " : " + plotInfo.ProgramNo.ToString());
            tnPlotInfo.Nodes.Add(tnTempA);

            //SerialNumber
            sTemp = resManager.GetString("SerialNumber");
            tnTempA = new TreeNode(sTemp + " : " + plotInfo.SerialNumber.ToString());
            tnPlotInfo.Nodes.Add(tnTempA);

            //Inspector
            sTemp = resManager.GetString("Inspector");
            tnTempA = new TreeNode(sTemp + " : " + plotInfo.Inspector.ToString());
            tnPlotInfo.Nodes.Add(tnTempA);

            //MachineID
            sTemp = resManager.GetString("MachineID");
            tnTempA = new TreeNode(sTemp + " : " + plotInfo.MachineID.ToString());
            tnPlotInfo.Nodes.Add(tnTempA);

            //DrawingNo
            sTemp = resManager.GetString("DrawingNo");
            tnTempA = new TreeNode(sTemp + " : " + plotInfo.DrawingNo.ToString());
            tnPlotInfo.Nodes.Add(tnTempA);

            //PartMachNo
            sTemp = resManager.GetString("PartMachNo");
            tnTempA = new TreeNode(sTemp + " : " + plotInfo.PartNumber.ToString());
            tnPlotInfo.Nodes.Add(tnTempA);

            // The plot-information node holds six entries and is the first child of the evaluation
            // root.
            tnEvaluate.Nodes.Add(tnPlotInfo);


            //Features
            sTemp = resManager.GetString("Features");
            // The tnPlotInfo variable is reused for the Features node. The plot-information node
            // was already attached above, so it stays in the tree.
            tnPlotInfo = new TreeNode(sTemp);
            tnPlotInfo.ImageIndex = 11;
            tnPlotInfo.SelectedImageIndex = 11;
            tnPlotInfo.ExpandAll();

            //Pitch_Runout
            sTemp = resManager.GetString("Pitch_Runout");
            // The pitch and runout group shows twelve values from the pitch evaluation parameters.
            tnPitchRunout = new TreeNode(sTemp);

            //PlotMagnificationforPitcErrors
            sTemp = resManager.GetString("PlotMagnificationforPitcErrors");
            tnTempB = new TreeNode(sTemp + " : " + CylGearPitch.EvaParams.PlotMagnPitch.ToString());
            tnPitchRunout.Nodes.Add(tnTempB);

            //PlotMagnificationforRunout
            sTemp = resManager.GetString("PlotMagnificationforRunout");
            tnTempB = new TreeNode(sTemp + " : " + CylGearPitch.EvaParams.PlotMagnRunout.ToString());
            tnPitchRunout.Nodes.Add(tnTempB);

            //ToleranceofCumulativePitchError
            sTemp = resManager.GetString("ToleranceofCumulativePitchError");
            tnTempB = new TreeNode(sTemp + " : " + CylGearPitch.EvaParams.TolCumPitchError.ToString());
            tnPitchRunout.Nodes.Add(tnTempB);

            //ToleranceforIndividualPitchError
            sTemp = resManager.GetString("ToleranceforIndividualPitchError");
            tnTempB = new TreeNode(sTemp + " : " + CylGearPitch.EvaParams.TolIndPitchError.ToString());
            tnPitchRunout.Nodes.Add(tnTempB);

            //ToleranceforAdjacentPitchError
            sTemp = resManager.GetString("ToleranceforAdjacentPitchError");
            tnTempB = new TreeNode(sTemp + " : " + CylGearPitch.EvaParams.TolAdjPitchError.ToString());
            tnPitchRunout.Nodes.Add(tnTempB);

            //ToleranceforRunout
            sTemp = resManager.GetString("ToleranceforRunout");
            tnTempB = new TreeNode(sTemp + " : " + CylGearPitch.EvaParams.TolRunout.ToString());
            tnPitchRunout.Nodes.Add(tnTempB);

            //BallSize
            sTemp = resManager.GetString("BallSize");
            tnTempB = new TreeNode(sTemp + " : " + CylGearPitch.EvaParams.BallSize.ToString());
            tnPitchRunout.Nodes.Add(tnTempB);

            //MinimumDimensionoverBalls
            sTemp = resManager.GetString("MinimumDimensionoverBalls");
            tnTempB = new TreeNode(sTemp + " : " + CylGearPitch.EvaParams.MinOverBall.ToString());
            tnPitchRunout.Nodes.Add(tnTempB);

            //MaximumDimensionoverBalls
            sTemp = resManager.GetString("MaximumDimensionoverBalls");
            tnTempB = new TreeNode(sTemp + " : " + CylGearPitch.EvaParams.MaxOverBall.ToString());
            tnPitchRunout.Nodes.Add(tnTempB);

            //ToothSpaceThicknessNominal
            sTemp = resManager.GetString("ToothSpaceThicknessNominal");
            tnTempB = new TreeNode(sTemp + " : " + CylGearPitch.EvaParams.ThickNom.ToString());
            tnPitchRunout.Nodes.Add(tnTempB);

            //ToothSpaceThicknessMinimum
            sTemp = resManager.GetString("ToothSpaceThicknessMinimum");
            tnTempB = new TreeNode(sTemp + " : " + CylGearPitch.EvaParams.ThickMin.ToString());
            tnPitchRunout.Nodes.Add(tnTempB);

            //ToothSpaceThicknessMaximum
            sTemp = resManager.GetString("ToothSpaceThicknessMaximum");
            tnTempB = new TreeNode(sTemp + " : " + CylGearPitch.EvaParams.ThickMax.ToString());
            tnPitchRunout.Nodes.Add(tnTempB);

            tnPlotInfo.Nodes.Add(tnPitchRunout);


            //Profile
            sTemp = resManager.GetString("Profile");
            // The profile group shows eight values from the profile evaluation parameters.
            tnProfile = new TreeNode(sTemp);

            //StartofEvaluationRange
            sTemp = resManager.GetString("StartofEvaluationRange");
            tnTempA = new TreeNode(sTemp + " : " + CylGearProfile.EvaParams.StartEvalRange.ToString());
            tnProfile.Nodes.Add(tnTempA);

            //EndofEvaluationRange
            sTemp = resManager.GetString("EndofEvaluationRange");
            tnTempA = new TreeNode(sTemp + " : " + CylGearProfile.EvaParams.EndEvalRange.ToString());
            tnProfile.Nodes.Add(tnTempA);

            //MagnificationofDeviations
            sTemp = resManager.GetString("MagnificationofDeviations");
            tnTempA = new TreeNode(sTemp + " : " + CylGearProfile.EvaParams.MagnDev.ToString());
            tnProfile.Nodes.Add(tnTempA);

            //MagnificationofRange
            sTemp = resManager.GetString("MagnificationofRange");
            tnTempA = new TreeNode(sTemp + " : " + CylGearProfile.EvaParams.MagnRange.ToString());
            tnProfile.Nodes.Add(tnTempA);

            //ToleranceofProfileAngleDev
            sTemp = resManager.GetString("ToleranceofProfileAngleDev");
            tnTempA = new TreeNode(sTemp + " : " + CylGearProfile.EvaParams.TolAngleDev.ToString());
            tnProfile.Nodes.Add(tnTempA);

            //ToleranceofTotalProfileDev
            sTemp = resManager.GetString("ToleranceofTotalProfileDev");
            tnTempA = new TreeNode(sTemp + " : " + CylGearProfile.EvaParams.TolTotalDev.ToString());
            tnProfile.Nodes.Add(tnTempA);

            //ToleranceofProfileFormDev
            sTemp = resManager.GetString("ToleranceofProfileFormDev");
            tnTempA = new TreeNode(sTemp + " : " + CylGearProfile.EvaParams.TolFormDev.ToString());
            tnProfile.Nodes.Add(tnTempA);

            //ToleranceofProfileError
            sTemp = resManager.GetString("ToleranceofProfileError");
            tnTempA = new TreeNode(sTemp + " : " + CylGearProfile.EvaParams.TolProfError.ToString());
            tnProfile.Nodes.Add(tnTempA);

            tnPlotInfo.Nodes.Add(tnProfile);


            //Helix_Lead
            sTemp = resManager.GetString("Helix_Lead");
            // The helix group uses the same eight value kinds as the profile group, read from the
            // helix parameters. The lead-error label shows TolHelixError.
            tnHelix = new TreeNode(sTemp);

            //StartofEvaluationRange
            sTemp = resManager.GetString("StartofEvaluationRange");
            tnTempA = new TreeNode(sTemp + " : " + CylGearHelix.EvaParams.StartEvalRange.ToString());
            tnHelix.Nodes.Add(tnTempA);

            //EndofEvaluationRange
            sTemp = resManager.GetString("EndofEvaluationRange");
            tnTempA = new TreeNode(sTemp + " : " + CylGearHelix.EvaParams.EndEvalRange.ToString());
            tnHelix.Nodes.Add(tnTempA);

            //MagnificationofDeviations
            sTemp = resManager.GetString("MagnificationofDeviations");
            tnTempA = new TreeNode(sTemp + " : " + CylGearHelix.EvaParams.MagnDev.ToString());
            tnHelix.Nodes.Add(tnTempA);

            //MagnificationofRange
            sTemp = resManager.GetString("MagnificationofRange");
            tnTempA = new TreeNode(sTemp + " : " + CylGearHelix.EvaParams.MagnRange.ToString());
            tnHelix.Nodes.Add(tnTempA);

            //ToleranceofHelixAngleDev
            sTemp = resManager.GetString("ToleranceofHelixAngleDev");
            tnTempA = new TreeNode(sTemp + " : " + CylGearHelix.EvaParams.TolAngleDev.ToString());
            tnHelix.Nodes.Add(tnTempA);

            //ToleranceofTotalHelixDev
            sTemp = resManager.GetString("ToleranceofTotalHelixDev");
            tnTempA = new TreeNode(sTemp + " : " + CylGearHelix.EvaParams.TolTotalDev.ToString());
            tnHelix.Nodes.Add(tnTempA);

            //ToleranceofHelixFormDev
            sTemp = resManager.GetString("ToleranceofHelixFormDev");
            tnTempA = new TreeNode(sTemp + " : " + CylGearHelix.EvaParams.TolFormDev.ToString());
            tnHelix.Nodes.Add(tnTempA);

            //ToleranceofLeadError
            sTemp = resManager.GetString("ToleranceofLeadError");
            tnTempA = new TreeNode(sTemp + " : " + CylGearHelix.EvaParams.TolHelixError.ToString());
            tnHelix.Nodes.Add(tnTempA);

            tnPlotInfo.Nodes.Add(tnHelix);

            // The Features node becomes the second child of the evaluation root, after the
            // plot-information node.
            tnEvaluate.Nodes.Add(tnPlotInfo);
            this.tvwParams.Nodes.Add(tnEvaluate);
        }

        #endregion     
    }
}
