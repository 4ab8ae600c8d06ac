/*
 * Runs the "new gear file" dialog shown inside the main window. The user picks a gear kind in the
 * combo box and types a part name. On OK the form checks the name, asks before overwriting an
 * existing .pdg file and builds the gear and its measurement and analysis objects on the main
 * window. Machine settings come from the main window's regKeys, and bevel data comes from this
 * form's public fields. It then saves the file straight away and hands control back to the main
 * window. Selecting an entry in the combo box already changes the main window's gear type and
 * title colour, even before OK is pressed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Resources;

using RalraNor.Gear.CylinderGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear
{
    public partial class FormNewGearFile : System.Windows.Forms.Form
    {
        /// <summary>
        /// Passed to the bevel gear built on OK as its IsMasterGridCreated value; the cylindrical
        /// branches do not read it.
        /// </summary>
        public bool isMasterGridCreated;
        public int QualGrade;
        public bool isGearParamsDefined;

        /// <summary>
        /// The bevel branch of btnOK_Click hands basicParam, measBVGFeature and masterFlank to the
        /// new bevel gear and its measurement. Values put into these fields before OK is pressed
        /// therefore reach the gear.
        /// </summary>
        public BasicParam basicParam = new BasicParam();
        public MeasFeature measBVGFeature = new MeasFeature();
        public MasterFlank masterFlank = new MasterFlank();
        /// <summary>
        /// Every gear kind assigns this to its analysis object's plotInfo.
        /// </summary>
        public PlotInformation plotInfo = new PlotInformation();

        public EvaluationStandards standard = EvaluationStandards.AGMA_2009; 

        /// <summary>
        /// Makes the form an MDI child of the main window. GetMainWindow casts MdiParent back to
        /// FormMain, so every handler depends on this assignment.
        /// </summary>
        public FormNewGearFile(FormMain main)
        {
            InitializeComponent();
            this.MdiParent = main;

        }

        private void FormNew_Load(object sender, EventArgs e)
        {
            // Stores a boxed bool in Tag, so any code reading it has to cast back to bool.
            txtPartName.Tag = false;    //tag for name changing
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The parent is taken before Close, and the updates after Close go through this stored
            // reference instead of looking it up again.
            FormMain parent = GetMainWindow();
            ResourceManager rm = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());

            // Keeps the child window's state on the parent. A minimized window matches neither
            // branch and leaves the flag as it was.
            if ( this.WindowState == FormWindowState.Maximized )
            {
                parent.isSubWindowMaximized = true;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                parent.isSubWindowMaximized = false;
            }

            Close();

            // Runs after Close and tells the main window that no new-file dialog is open any more.
            // It also clears its reference to this form, resets the toolbar check state and
            // empties the status message.
            parent.isCreateNewFileWindowOpened = false;
            parent.frmNewFile = null;
            parent.ResetToolbarCheckedState();
            parent.lblMessage.Text = "";
        }

        /// <summary>
        /// Order of work: check the name, confirm an overwrite, map the combo index to a gear type,
        /// build that type's model objects, then save, record and close. Every early return leaves
        /// the form open so the user can correct the input.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            FormMain parent = GetMainWindow();
            ResourceManager rm = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());

            parent.lblMessage.Text = "";
            // Trimming means a name made only of spaces counts as empty and is rejected.
            if (txtPartName.Text.Trim() == string.Empty)
            {
                MessageBox.Show(rm.GetString("EmptyGearName"), "PC-DMIS Gear");
                return;
            }

            // The path is the default gear folder, a backslash, the trimmed name and ".pdg". For
            // example, folder "Gears" and name " A1 " give "Gears\A1.pdg".
            if ( File.Exists(parent.DefaultGearPath + "\\" + txtPartName.Text.Trim() + ".pdg"))
            {
                // Answering No returns and keeps the dialog open. Answering Yes goes on, and the
                // later SaveFile writes over the existing file.
                if ( MessageBox.Show(txtPartName.Text.Trim() + ".pdg " + rm.GetString("ReplaceExistingFile"),
                                     rm.GetString("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }               
            }

            parent.ActiveFileName = parent.DefaultGearPath + "\\" + txtPartName.Text.Trim() + ".pdg";

            // The indices must match the item order in cboGearType and the index checks in
            // cboGearType_SelectedIndexChanged. When no entry is selected, SelectedIndex is -1 and
            // falls to the cylindrical type, like index 1.
            switch ( this.cboGearType.SelectedIndex)
            {
                case 0:
                    parent.gearType = GearType.BevelGear;
                    break;

                case 1:
                    parent.gearType = GearType.CylinderGear;
                    break;

                case 2:
                    parent.gearType = GearType.VisionGear;
                    break;

                case 3:
                    parent.gearType = GearType.PortableGear;
                    break;

                default:
                    parent.gearType = GearType.CylinderGear;
                    break;
            }

            // Only indices 0 to 2 are written to the options as the last gear type, so choosing
            // the portable entry (3) does not replace the stored choice.
            if ( this.cboGearType.SelectedIndex < 3)
            {
                parent.WriteOptionsValue("LastSelectedGearType", this.cboGearType.SelectedIndex.ToString());
            }

            // Each gear kind first checks the matching module flag on the parent. The message box
            // has only an OK button, so it returns OK when closed and the handler stops there.
            if ( parent.gearType == GearType.PortableGear )
            {
                if ( !parent.isModPortableGearOK )
                {
                    if ( MessageBox.Show( rm.GetString("NoModGearPortable"), "PC-DMIS Gear") == DialogResult.OK)
                    {
                        return;
                    }
                }

                // The gear is named with the untrimmed text, while the file path above uses the
                // trimmed text.
                CylGear gear = new CylGear( txtPartName.Text );
                object regInputType = parent.regKeys["InvoluteRegionInputType"];
                // Convert.ToInt32 turns a null registry value into 0. A value that is not numeric
                // throws before the cast to the enum.
                gear.BasicParams.InvoluteDefineType = (InvoluteInputType)Convert.ToInt32(regInputType);

                parent.cylinderGear = gear;
                parent.mesCylGear = new CYGMeasure(parent.cylinderGear);
                // A new gear starts with only pitch measurement turned on. Profile and tip/root
                // are off until the user changes them.
                parent.mesCylGear.measFeatures.featPitch.MeasureNow = true;
                parent.mesCylGear.measFeatures.featProfile.MeasureNow = false;
                parent.mesCylGear.measFeatures.featTipRoot.MeasureNow = false;
                parent.evaCylGear = new CYGAnalysis(parent.mesCylGear);
                // This branch takes no probing or scan values from regKeys, so the CYGMeasure
                // keeps the values it had when it was built.
                parent.evaCylGear.plotInfo = this.plotInfo;

                // The unit label on the main window follows the unit of the gear just built.
                if (parent.cylinderGear.BasicParams.Unit == CYGearUnit.mm)
                {                   
                    parent.tssUnits.Text = rm.GetString("MM");
                }
                else
                {                    
                    parent.tssUnits.Text = rm.GetString("INCH");
                }
            }

            if ( parent.gearType== GearType.VisionGear )
            {
                if (!parent.isModVisionGearOK)
                {
                    if (MessageBox.Show(rm.GetString("NoModGearVision"), "PC-DMIS Gear") == DialogResult.OK)
                    {
                        return;
                    }
                }

                CylGear gear = new CylGear(txtPartName.Text);
                object regInputType = parent.regKeys["InvoluteRegionInputType"];
                gear.BasicParams.InvoluteDefineType = (InvoluteInputType)Convert.ToInt32(regInputType);
                parent.cylinderGear = gear;


                // Vision and hypoid use the same registry values for the measurement and the
                // alignment moves.
                parent.mesCylGear = new CYGMeasure(parent.cylinderGear);
                parent.mesCylGear.measParams.PrehitDist = Convert.ToDouble(parent.regKeys["PrehitDistance"]);
                parent.mesCylGear.measParams.RetractDist = Convert.ToDouble(parent.regKeys["RetractDistance"]);
                parent.mesCylGear.measParams.TouchSpeed = Convert.ToDouble(parent.regKeys["TouchSpeed"]);
                parent.mesCylGear.measParams.MoveSpeed = Convert.ToDouble(parent.regKeys["MoveSpeed"]);
                parent.mesCylGear.measParams.ClearanceDistance = Convert.ToDouble(parent.regKeys["ClearDistance"]);
                parent.mesCylGear.measParams.ClearanceHeight = Convert.ToDouble(parent.regKeys["ClearHeight"]);
                parent.mesCylGear.measParams.AlignPrehitDist = Convert.ToDouble(parent.regKeys["PrehitDistance"]);
                parent.mesCylGear.measParams.AlignRetractDist = Convert.ToDouble(parent.regKeys["RetractDistance"]);
                parent.mesCylGear.measParams.AlignTouchSpeed = Convert.ToDouble(parent.regKeys["TouchSpeed"]);
                parent.mesCylGear.measParams.AlignMoveSpeed =  Convert.ToDouble(parent.regKeys["MoveSpeed"]); 
                parent.mesCylGear.measParams.AlignClearanceDist = Convert.ToDouble(parent.regKeys["ClearDistance"]);
                parent.mesCylGear.measParams.AlignClearanceHeight = Convert.ToDouble(parent.regKeys["ClearHeight"]);
                parent.mesCylGear.measFeatures.featProfile.ScanDensity = Convert.ToDouble(parent.regKeys["PointDensity"]);
                parent.mesCylGear.measFeatures.featProfile.ScanSpeed = Convert.ToDouble(parent.regKeys["ScanSpeed"]);

                // Same starting state as the other cylindrical kinds: only pitch is measured.
                parent.mesCylGear.measFeatures.featPitch.MeasureNow = true;           
                parent.mesCylGear.measFeatures.featProfile.MeasureNow = false;
                parent.mesCylGear.measFeatures.featTipRoot.MeasureNow = false;
                parent.evaCylGear = new CYGAnalysis(parent.mesCylGear);
                parent.evaCylGear.plotInfo = this.plotInfo;

                if (parent.cylinderGear.BasicParams.Unit == CYGearUnit.mm)
                {                   
                    parent.tssUnits.Text = rm.GetString("MM");
                }
                else
                {                    
                    parent.tssUnits.Text = rm.GetString("INCH");
                }
            }

            // The most complete cylindrical setup. On top of the vision settings, helix scanning
            // also gets the shared point density and scan speed, and helix is turned off like
            // profile.
            if ( parent.gearType == GearType.CylinderGear )
            {
                if (!parent.isModGearOK)
                {
                    if (MessageBox.Show(rm.GetString("NoModGearHX"), "PC-DMIS Gear") == DialogResult.OK)
                    {
                        return;
                    }
                }
                //CylindricalGear Hypoid Gear
                CylGear gear = new CylGear(txtPartName.Text);

                // As in the other branches, the involute input type comes from the registry
                // through an int cast.
                object regInputType = parent.regKeys["InvoluteRegionInputType"];
                gear.BasicParams.InvoluteDefineType = (InvoluteInputType)Convert.ToInt32(regInputType);

                parent.cylinderGear = gear;

                parent.mesCylGear = new CYGMeasure(parent.cylinderGear);
                parent.mesCylGear.measParams.PrehitDist = Convert.ToDouble(parent.regKeys["PrehitDistance"]);
                parent.mesCylGear.measParams.RetractDist = Convert.ToDouble(parent.regKeys["RetractDistance"]);
                parent.mesCylGear.measParams.TouchSpeed =Convert.ToDouble(parent.regKeys["TouchSpeed"]);
                parent.mesCylGear.measParams.MoveSpeed = Convert.ToDouble(parent.regKeys["MoveSpeed"]);
                parent.mesCylGear.measParams.ClearanceDistance = Convert.ToDouble(parent.regKeys["ClearDistance"]);
                parent.mesCylGear.measParams.ClearanceHeight = Convert.ToDouble(parent.regKeys["ClearHeight"]);
                parent.mesCylGear.measParams.AlignPrehitDist = Convert.ToDouble(parent.regKeys["PrehitDistance"]);
                parent.mesCylGear.measParams.AlignRetractDist = Convert.ToDouble(parent.regKeys["RetractDistance"]);
                parent.mesCylGear.measParams.AlignTouchSpeed = Convert.ToDouble(parent.regKeys["TouchSpeed"]);
                parent.mesCylGear.measParams.AlignMoveSpeed =  Convert.ToDouble(parent.regKeys["MoveSpeed"]); 
                parent.mesCylGear.measParams.AlignClearanceDist = Convert.ToDouble(parent.regKeys["ClearDistance"]);
                parent.mesCylGear.measParams.AlignClearanceHeight = Convert.ToDouble(parent.regKeys["ClearHeight"]);
                parent.mesCylGear.measFeatures.featProfile.ScanDensity = Convert.ToDouble(parent.regKeys["PointDensity"]);
                parent.mesCylGear.measFeatures.featProfile.ScanSpeed = Convert.ToDouble(parent.regKeys["ScanSpeed"]);
                // Helix scan settings are set only in this branch; the vision and portable setups
                // leave them untouched.
                parent.mesCylGear.measFeatures.featHelix.ScanDensity = Convert.ToDouble(parent.regKeys["PointDensity"]);
                parent.mesCylGear.measFeatures.featHelix.ScanSpeed = Convert.ToDouble(parent.regKeys["ScanSpeed"]);

                parent.mesCylGear.measFeatures.featPitch.MeasureNow = true;
                parent.mesCylGear.measFeatures.featProfile.MeasureNow = false;
                parent.mesCylGear.measFeatures.featHelix.MeasureNow = false;
                parent.mesCylGear.measFeatures.featTipRoot.MeasureNow = false;
                parent.evaCylGear = new CYGAnalysis(parent.mesCylGear);
                parent.evaCylGear.plotInfo = this.plotInfo;

                if (parent.cylinderGear.BasicParams.Unit == CYGearUnit.mm)
                {                    
                    parent.tssUnits.Text = rm.GetString("MM");
                }
                else
                {                    
                    parent.tssUnits.Text = rm.GetString("INCH");
                }
            }

            if ( parent.gearType == GearType.BevelGear )
            {
                if (!parent.isModBevelGearOK)
                {
                    if (MessageBox.Show(rm.GetString("NoModGearBV"), "PC-DMIS Gear") == DialogResult.OK)
                    {
                        return;
                    }
                }

                //Spiral Bevel
                BevelGear gear = new BevelGear(txtPartName.Text);
                // Unlike the cylindrical kinds, the bevel gear takes its parameters, master flank
                // and grid flag from this form's fields rather than from defaults.
                gear.BasicParams = this.basicParam;
                gear.MasterFlk = this.masterFlank;
                gear.IsMasterGridCreated = this.isMasterGridCreated;

                // Clearing first makes the new gear the only entry, so index 0, used right after,
                // is always this gear.
                parent.bevelGears.Clear();
                parent.bevelGears.Add(gear);
                parent.mesBevel = new Measure((BevelGear)parent.bevelGears[0]);
                parent.mesBevel.measParams.PrehitDist = Convert.ToDouble(parent.regKeys["PrehitDistance"]);
                parent.mesBevel.measParams.RetractDist = Convert.ToDouble(parent.regKeys["RetractDistance"]);
                parent.mesBevel.measParams.TouchSpeed = Convert.ToDouble(parent.regKeys["TouchSpeed"]);
                parent.mesBevel.measParams.MoveSpeed = Convert.ToDouble(parent.regKeys["MoveSpeed"]);
                parent.mesBevel.measParams.ClearanceDistance = Convert.ToDouble(parent.regKeys["ClearDistance"]);
                // For bevel measurement the ClearHeight registry value goes into ChangeProbeHeight
                // instead of a clearance-height field.
                parent.mesBevel.measParams.ChangeProbeHeight = Convert.ToDouble(parent.regKeys["ClearHeight"]);
                // Replaces the measurement's features with the form's own object, so the features
                // set up for the bevel gear are the ones measured.
                parent.mesBevel.measFeatures = this.measBVGFeature;

                parent.evaBevel = new Analysis(parent.mesBevel);
                parent.evaBevel.plotInfo = this.plotInfo;

                BevelGear bvGear = (BevelGear)parent.bevelGears[0];
                if (bvGear.BasicParams.Unit == BevelUnit.mm)
                {                    
                    parent.tssUnits.Text = rm.GetString("MM");
                }
                else
                {                    
                    parent.tssUnits.Text = rm.GetString("INCH");
                }

                // Logging happens only when the parent turns it on. The {n:F4} formats print four
                // decimals, so 2.5 is written as "2.5000".
                if (parent.bCreateLogFile)
                {

                    parent.logWriter.WriteLine("Open file [{0}]...  [{1}]", parent.DefaultGearPath + gear.Name + ".spb", DateTime.Now.ToString());
                    parent.logWriter.WriteLine("--------------------");
                    parent.logWriter.WriteLine("\tBevelGear.Name = {0}", gear.Name);
                    parent.logWriter.WriteLine("\tBevelGear.BasicParams:");
                    parent.logWriter.WriteLine("\t\tNormModule = {0:F4},    ToothNum = {1},    ToothWidth = {2:F4},    Orientation = {3}", gear.BasicParams.NormModule, gear.BasicParams.ToothNum,
                                                                                                                                                    gear.BasicParams.ToothWidth, gear.BasicParams.Orientation.ToString());
                    parent.logWriter.WriteLine("\t\tOuterPitchConeDist = {0:F4},    MountingDist = {1:F4},    MeanSpiralAngle = {2:F4},    DifferenceAngle = {3:F4}", gear.BasicParams.OuterPitchConeDist, gear.BasicParams.MountingDist,
                                                                                                                                        gear.BasicParams.MeanSpiralAngle, gear.BasicParams.DifferenceAngle);
                    parent.logWriter.WriteLine("\t\tCorrectionValue = {0:F4}", gear.BasicParams.CorrectionValue);
                    parent.logWriter.WriteLine("\t\tConePitch.halfAngle = {0:F4},\tConePitch.zCoordOfApex = {1:F4}", gear.BasicParams.ConePitch.halfAngle, gear.BasicParams.ConePitch.zCoordOfApex);
                    parent.logWriter.WriteLine("\t\tConeFace.halfAngle = {0:F4},\tConeFace.zCoordOfApex = {1:F4}", gear.BasicParams.ConeFace.halfAngle, gear.BasicParams.ConeFace.zCoordOfApex);
                    parent.logWriter.WriteLine("\t\tConeRoot.halfAngle = {0:F4},\tConeRoot.zCoordOfApex = {1:F4}", gear.BasicParams.ConeRoot.halfAngle, gear.BasicParams.ConeRoot.zCoordOfApex);
                    parent.logWriter.WriteLine("\tBevelGear.MasterFlk:");
                    parent.logWriter.WriteLine("\t\tMasterFlk.ConvexLinesNum = {0},    MasterFlk.ConvexColumnsNum = {1}", gear.MasterFlk.ConvexLinesNum, gear.MasterFlk.ConvexColumnsNum);
                    parent.logWriter.WriteLine("\t\tMasterFlk.ConcaveLinesNum = {0},    MasterFlk.ConcaveColumnsNum = {1}", gear.MasterFlk.ConcaveLinesNum, gear.MasterFlk.ConcaveColumnsNum);
                    parent.logWriter.WriteLine("\t\tMasterFlk.ConvexRefPointLine = {0},    MasterFlk.ConvexRefPointColumn = {1}", gear.MasterFlk.ConvexRefPointLine, gear.MasterFlk.ConvexRefPointColumn);
                    parent.logWriter.WriteLine("\t\tMasterFlk.ConcaveRefPointLine = {0},    MasterFlk.ConcaveRefPointColumn = {1}", gear.MasterFlk.ConcaveRefPointLine, gear.MasterFlk.ConcaveRefPointColumn);
                    parent.logWriter.WriteLine("");
                }
            }

            // The file is marked open and dirty, the title and item tree are refreshed, and then
            // the file is saved. The dirty flag is cleared only after SaveFile, so the new file is
            // on disk before any further editing.
            parent.isFileOpened = true;
            parent.isDirty = true;

            parent.UpdateTitle(parent.ActiveFileName);
            parent.UpdateItemsTree();
            parent.SaveFile(parent.ActiveFileName);
            parent.isDirty = false;
            // The new path goes into the recent-files list only after a save has been attempted.
            parent.InsertFileToRecentList(parent.ActiveFileName);

            // Same window-state handling as btnClose_Click, so the next child window can open in
            // the same state.
            if (this.WindowState == FormWindowState.Maximized)
            {
                parent.isSubWindowMaximized = true;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                parent.isSubWindowMaximized = false;
            }

            // After closing, the parent refreshes its UI and the parameter tree panel. It then
            // calls its define-gear menu handler directly, passing on this click's sender and
            // event arguments.
            this.Close();
            parent.isCreateNewFileWindowOpened = false;
            parent.UpdateUIStatus(true);
            parent.SetupParameterTreePanelVisibility();
            parent.defineGearToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Changing the selection updates the parent's gear type at once, before OK. This lets the
        /// title colour and the type shown on the main window follow the selection. The four checks
        /// are separate ifs on fixed indices. Index -1, with nothing selected, matches none of them
        /// and leaves the images and colours unchanged.
        /// </summary>
        private void cboGearType_SelectedIndexChanged(object sender, EventArgs e)
        {
            FormMain parent = GetMainWindow();
            ComboBox cbo = (ComboBox)sender;

            //Spiral Bevel
            if ( cbo.SelectedIndex == 0 )
            {
                parent.gearType = GearType.BevelGear;

                // The gear image is 0 only for the bevel entry; every other entry shows image 1.
                // The machine image is 0 for bevel and cylinder, 1 for vision and 2 for portable.
                this.pictureBoxGearType.Image = this.imageListGearType.Images[0];
                this.pictureBoxMachineType.Image = this.imageListMachineType.Images[0];

                // The chained assignment sets the label colour first and then gives the same
                // colour to the parent's TitleColor.
                parent.TitleColor = this.lblTitle.BackColor = Color.DarkSeaGreen;
            }

            //Hypoid
            if ( cbo.SelectedIndex == 1 )
            {
                parent.gearType = GearType.CylinderGear;

                this.pictureBoxGearType.Image = this.imageListGearType.Images[1];
                this.pictureBoxMachineType.Image = this.imageListMachineType.Images[0];

                // LightSeaGreen matches the label colour the designer sets, so the cylinder entry
                // looks the same as the form's initial state.
                parent.TitleColor = this.lblTitle.BackColor = Color.LightSeaGreen;
            }

            //Vision
            if ( cbo.SelectedIndex == 2 )
            {
                parent.gearType = GearType.VisionGear;

                this.pictureBoxGearType.Image = this.imageListGearType.Images[1];
                this.pictureBoxMachineType.Image = this.imageListMachineType.Images[1];

                parent.TitleColor = this.lblTitle.BackColor = Color.LightBlue;
            }

            //Portable
            if ( cbo.SelectedIndex == 3 )
            {
                parent.gearType = GearType.PortableGear;

                this.pictureBoxGearType.Image = this.imageListGearType.Images[1];
                this.pictureBoxMachineType.Image = this.imageListMachineType.Images[2];

                parent.TitleColor = this.lblTitle.BackColor = Color.LightGreen;
            }
        }

        /// <summary>
        /// Casts MdiParent to FormMain. It returns null if the form has no MDI parent and throws
        /// InvalidCastException if the parent is some other form type.
        /// </summary>
        public FormMain GetMainWindow()
        {
            return (FormMain)this.MdiParent;
        }
    }

}
