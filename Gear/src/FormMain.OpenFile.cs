/*
 * Loads a saved gear file into the main form and opens the dialog for measuring a bevel gear's
 * master flank. OpenFile reads three objects from the file in a fixed order: a schema number, a
 * gear type, then the analysis object for that type. It fills the shared fields that the rest of
 * the form reads, such as the analysis, measurement and gear objects, the opened flag and the
 * active file name. GearFileBinder limits which types that read may create. The master-flank
 * helpers all use the first entry of bevelGears and the current bevel measurement, so they depend
 * on a bevel file being loaded first.
 */
using System;
using System.Resources;
using System.Reflection;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using RalraNor.Gear.CylinderGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Lib;
using System.Collections;
using System.Windows.Forms;

namespace RalraNor.Gear
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns true when the file was read and the form state was replaced, and false after it
        /// has shown an error or a refusal message to the user.
        /// </summary>
        public bool OpenFile(string FileName)
        {
            // Messages come from the Gear.strings resources in this assembly, so they match the
            // user's UI culture.
            ResourceManager manager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            // A path that does not exist is reported as a failed open before any stream is
            // created.
            if (!File.Exists(FileName))
            {
                MessageBox.Show(manager.GetString("FailToOpenGearFile"), manager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
            {
                IFormatter formatter = new BinaryFormatter();
                // The binder sees every type name in the stream before an object is built, and
                // throws for any type it does not allow, so the whole read fails.
                formatter.Binder = new GearFileBinder();
                // FileShare.Read lets other readers open the file while it is loaded, but blocks
                // writers.
                Stream strm = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                try
                {
                    // The read order must match the order used to write the file: first a boxed
                    // int, then the GearType, then one analysis object. If the first object is not
                    // an int, the cast throws and the catch below reports it.
                    SchemaNumber = (int)formatter.Deserialize(strm);
                    // The gear type decides both whether the file may be opened and which analysis
                    // type is read next.
                    gearType = (GearType)formatter.Deserialize(strm);

                    /* The licence refusals of File > Open */
                    string refusal = null;
                    if (gearType == GearType.CylinderGear && !isModGearOK) refusal = "NoModGearHX";
                    if (gearType == GearType.VisionGear && !isModVisionGearOK) refusal = "NoModGearVision";
                    if (gearType == GearType.PortableGear && !isModPortableGearOK) refusal = "NoModGearPortable";
                    if (gearType == GearType.BevelGear && !isModBevelGearOK) refusal = "NoModGearBV";
                    // A refused file is closed and the method returns before any analysis object
                    // is read, so the fields of the gear that was open before stay as they were.
                    if (refusal != null)
                    {
                        strm.Close();
                        MessageBox.Show(manager.GetString(refusal), "PC-DMIS Gear");
                        return false;
                    }

                    // Cylinder, vision and portable files share one layout, a CYGAnalysis object.
                    // The measurement and the gear are reached through it, not read on their own.
                    if (gearType == GearType.CylinderGear || gearType == GearType.VisionGear || gearType == GearType.PortableGear)
                    {
                        evaCylGear = (CYGAnalysis)formatter.Deserialize(strm);
                        mesCylGear = evaCylGear.cylMeasure;
                        cylinderGear = mesCylGear.cylGear;

                        // A file with no involute input type gets the default stored under
                        // InvoluteRegionInputType in regKeys. Convert.ToInt32 turns that stored
                        // value into the enum.
                        if (cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.None)
                        {
                            object obj = regKeys["InvoluteRegionInputType"];
                            cylinderGear.BasicParams.InvoluteDefineType = (InvoluteInputType)Convert.ToInt32(obj);
                        }
                        isFileOpened = true;
                        // The status bar shows the unit of the loaded gear, using the MM or INCH
                        // resource string.
                        tssUnits.Text = manager.GetString(cylinderGear.BasicParams.Unit == CYGearUnit.mm ? "MM" : "INCH");
                    }
                    // A bevel file holds one Analysis object. Its gear is put in a new list as the
                    // only entry, because the master-flank code always reads bevelGears[0].
                    if (gearType == GearType.BevelGear)
                    {
                        evaBevel = (Analysis)formatter.Deserialize(strm);
                        mesBevel = evaBevel.bvMeasure;
                        bevelGears = new System.Collections.ArrayList();
                        bevelGears.Add(mesBevel.bvGear);
                        isFileOpened = true;
                        tssUnits.Text = manager.GetString(mesBevel.bvGear.BasicParams.Unit == BevelUnit.mm ? "MM" : "INCH");
                    }

                    strm.Close();
                    // The active file name is only changed after the whole read has succeeded.
                    ActiveFileName = FileName;
                }
                catch (Exception Err)
                {
                    // Any read, cast or binder failure ends up here. The exception's own message
                    // is shown and false is returned.
                    MessageBox.Show(Err.Message, manager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Resolves each type named in a gear file, and refuses any type outside a short allowed
        /// set by throwing SerializationException.
        /// </summary>
        internal sealed class GearFileBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // The type is looked up from its name and assembly. Passing false makes the lookup
                // return null instead of throwing, and a null result is refused the same way as a
                // type that is not allowed.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowedType(type))
                {
                    throw new SerializationException("Type not permitted in gear file: " + typeName);
                }
                return type;
            }

            /// <summary>
            /// Allows a type from the form's assembly or from the two gear libraries. It also
            /// allows a core-library type in the System, System.Collections or
            /// System.Collections.Generic namespace, as long as it is not a delegate.
            /// </summary>
            private static bool IsAllowedType(Type type)
            {
                // An array is judged by its element type. For example, CylGear[] is allowed
                // because CylGear is, and the rank of the array does not matter.
                if (type.IsArray)
                {
                    return IsAllowedType(type.GetElementType());
                }
                // A closed generic is allowed only if every type argument passes. The generic
                // definition is then checked too, so List<CylGear> needs both CylGear and List<>
                // to pass.
                if (type.IsGenericType && !type.IsGenericTypeDefinition)
                {
                    foreach (Type arg in type.GetGenericArguments())
                    {
                        if (!IsAllowedType(arg)) return false;
                    }
                    type = type.GetGenericTypeDefinition();
                }
                Assembly asm = type.Assembly;
                if (asm == typeof(FormMain).Assembly || asm == typeof(CYGAnalysis).Assembly || asm == typeof(CylGear).Assembly)
                {
                    return true;
                }
                // Types from any other assembly are refused. So are delegate types and the holder
                // type that carries serialized delegates, even though these live in the core
                // library.
                if (asm != typeof(object).Assembly || typeof(Delegate).IsAssignableFrom(type) || type.FullName == "System.DelegateSerializationHolder")
                {
                    return false;
                }
                return type.Namespace == "System" || type.Namespace == "System.Collections" || type.Namespace == "System.Collections.Generic";
            }
        }

        /// <summary>
        /// Returns true only when the UsePointNumberToDefScan value in regKeys reads "true",
        /// ignoring case. Any other text, such as "1" or "yes", returns false.
        /// </summary>
        public bool UsePointNumber()
        {
            bool bOpt = false;
            object obj = regKeys["UsePointNumberToDefScan"];
            string str = obj.ToString();
            str = str.ToLower();
            if (str == "true")
            {
                bOpt = true;
            }
            else
            {
                bOpt = false;
            }
            return bOpt;
        }

        /// <summary>
        /// Returns the bevel gear that OpenFile put at index 0. It assumes the list exists and is
        /// not empty.
        /// </summary>
        private BevelGear GetBevelGearObject()
        {
            return (BevelGear)bevelGears[0];
        }

        public bool IsOperatorMode()
        {
            return OperModeOn;
        }

        /// <summary>
        /// Master-flank data counts as imported only when the grid has been created and the nominal
        /// point matrix is set. If either is missing, it returns false.
        /// </summary>
        private bool WasMasterFlankDataImported()
        {
            BevelGear bGear = GetBevelGearObject();
            return bGear.IsMasterGridCreated && bGear.MasterFlk.NominalPointsMatrix != null;
        }

        private void SwitchToMasterFlankMeasurementIfNeeded()
        {
            ResourceManager manager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            // Because of the short-circuit, the Yes/No question is asked only when no master-flank
            // data exists. The dialog opens only if the user answers Yes.
            if (!WasMasterFlankDataImported() && MessageBox.Show(manager.GetString("WarningNoMasterFlankData"),
                    manager.GetString("Question"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                ShowMasterGridForm();
            }
        }

        /// <summary>
        /// Copies the current bevel gear, its master-flank settings and the measurement parameters
        /// into a new non-modal master-flank dialog, then shows it.
        /// </summary>
        public void ShowMasterGridForm()
        {
            ResourceManager manager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            // Each missing prerequisite shows its own error and returns before any dialog is
            // created.
            if (bevelGears == null || bevelGears.Count == 0)
            {
                MessageBox.Show(manager.GetString("NoGearObjectFound"), manager.GetString("Error"));
                return;
            }
            BevelGear bGear = (BevelGear)bevelGears[0];
            int nTeeth = bGear.BasicParams.ToothNum;

            if (mesBevel == null)
            {
                MessageBox.Show(manager.GetString("MeasObjIsNull"), manager.GetString("Error"));
                return;
            }
            FormBVGMasterFlankDataMeasurement bvgMasterFlankMeasure = new FormBVGMasterFlankDataMeasurement(this);
            // The new dialog is stored in frmBVGMasterFlankMeasure, so the rest of the form can
            // reach it while it is open.
            frmBVGMasterFlankMeasure = bvgMasterFlankMeasure;
            bvgMasterFlankMeasure.lblTitle.Text = manager.GetString("MeasureMasterGear");
            bvgMasterFlankMeasure.cboMasterFlankTeethNumber.Items.Clear();
            // The order of these items is what SelectedTeethIndex refers to: 0 is All, 1 is
            // Custom, and 2 to 5 are the fixed counts 1, 2, 4 and 8.
            bvgMasterFlankMeasure.cboMasterFlankTeethNumber.Items.Add(manager.GetString("TeethListItemAll"));
            bvgMasterFlankMeasure.cboMasterFlankTeethNumber.Items.Add(manager.GetString("TeethListItemCustom"));
            bvgMasterFlankMeasure.cboMasterFlankTeethNumber.Items.Add("1");
            bvgMasterFlankMeasure.cboMasterFlankTeethNumber.Items.Add("2");
            bvgMasterFlankMeasure.cboMasterFlankTeethNumber.Items.Add("4");
            bvgMasterFlankMeasure.cboMasterFlankTeethNumber.Items.Add("8");

            bvgMasterFlankMeasure.txtProbeFile.Text = mesBevel.measParams.ProbeFile;
            bvgMasterFlankMeasure.txtAlignmentFile.Text = mesBevel.measParams.AlignmentFile;
            bvgMasterFlankMeasure.txtPrehitDist.Text = mesBevel.measParams.PrehitDist.ToString();
            bvgMasterFlankMeasure.txtRetractDist.Text = mesBevel.measParams.RetractDist.ToString();
            bvgMasterFlankMeasure.txtMoveSpeed.Text = mesBevel.measParams.MoveSpeed.ToString();
            bvgMasterFlankMeasure.txtTouchSpeed.Text = mesBevel.measParams.TouchSpeed.ToString();
            bvgMasterFlankMeasure.txtClearanceDist.Text = mesBevel.measParams.ClearanceDistance.ToString();
            bvgMasterFlankMeasure.txtChangeProbeHeight.Text = mesBevel.measParams.ChangeProbeHeight.ToString();
            bvgMasterFlankMeasure.chkFlyMode.Checked = mesBevel.measParams.FlyMode;
            bvgMasterFlankMeasure.txtFlyRad.Text = mesBevel.measParams.FlyRadius.ToString();
            // The checkbox means the opposite of the stored flag. UseOnlyOneTipAngle set to false
            // shows as multiple tips checked.
            bvgMasterFlankMeasure.chkUseMultipleTips.Checked = !(mesBevel.measParams.UseOnlyOneTipAngle);
            bvgMasterFlankMeasure.txtAngleA.Text = mesBevel.measParams.AngleA.ToString();          
            bvgMasterFlankMeasure.chkProbeHasWrist.Checked = mesBevel.measParams.ProbeHasWrist;
            // Every distance label follows the gear's unit. Any unit other than mm is shown as
            // inches.
            if (bGear.BasicParams.Unit == BevelUnit.mm)
            {
                bvgMasterFlankMeasure.lblPrehitUnit.Text = "mm";
                bvgMasterFlankMeasure.lblRetractUnit.Text = "mm";
                bvgMasterFlankMeasure.lblCheckDistUnit.Text = "mm";
                bvgMasterFlankMeasure.lblSafeHeight.Text = "mm";
                bvgMasterFlankMeasure.lblChangeProbeHeight.Text = "mm";
                bvgMasterFlankMeasure.lblFlyRadUnit.Text = "mm";
            }
            else
            {
                bvgMasterFlankMeasure.lblPrehitUnit.Text = "inches";
                bvgMasterFlankMeasure.lblRetractUnit.Text = "inches";
                bvgMasterFlankMeasure.lblCheckDistUnit.Text = "inches";
                bvgMasterFlankMeasure.lblSafeHeight.Text = "inches";
                bvgMasterFlankMeasure.lblChangeProbeHeight.Text = "inches";
                bvgMasterFlankMeasure.lblFlyRadUnit.Text = "inches";
            }

            // A gear with no master flank yet gets a new MasterFlank for the dialog to edit.
            // Nothing is assigned back to the gear here.
            bvgMasterFlankMeasure.featMasterFlank = bGear.MasterFlk;
            if (bvgMasterFlankMeasure.featMasterFlank == null)
            {
                bvgMasterFlankMeasure.featMasterFlank = new MasterFlank();
            }
            // A blank file name gets a default built from the default gear path and the gear name.
            // For example, a gear named P1 gets DefaultGearPath\P1_MasterFlank.dat.
            if (bvgMasterFlankMeasure.featMasterFlank.GleasonFile.Trim() == string.Empty)
            {
                bvgMasterFlankMeasure.featMasterFlank.GleasonFile = this.DefaultGearPath + "\\" + ((BevelGear)bevelGears[0]).Name + "_MasterFlank.dat";
            }

            bvgMasterFlankMeasure.TotalTeethNum = nTeeth;
            bvgMasterFlankMeasure.cboMasterFlankTeethNumber.SelectedIndex = bvgMasterFlankMeasure.featMasterFlank.SelectedTeethIndex;
            // Index 1 is the Custom entry, so only then is the stored tooth list written into the
            // text box in its shortened form.
            if (bvgMasterFlankMeasure.featMasterFlank.SelectedTeethIndex == 1)
            {
                bvgMasterFlankMeasure.txtMasterFlankTeethNumbers.Text = frmBVGDefine.ShortenTeethListString(bvgMasterFlankMeasure.featMasterFlank.TeethList);
            }

            // Minimum and Maximum are set before Value because a NumericUpDown throws when Value
            // is outside its range. Grid line and column counts can be from 4 to 100.
            bvgMasterFlankMeasure.numMasterLinesNumConvex.Minimum = 4;
            bvgMasterFlankMeasure.numMasterLinesNumConvex.Maximum = 100;
            bvgMasterFlankMeasure.numMasterLinesNumConvex.Value = bvgMasterFlankMeasure.featMasterFlank.ConvexLinesNum;

            bvgMasterFlankMeasure.numMasterColumnsNumConvex.Minimum = 4;
            bvgMasterFlankMeasure.numMasterColumnsNumConvex.Maximum = 100;
            bvgMasterFlankMeasure.numMasterColumnsNumConvex.Value = bvgMasterFlankMeasure.featMasterFlank.ConvexColumnsNum;

            bvgMasterFlankMeasure.numMasterLineRefPointConvex.Minimum = 1;
            // The upper limit of the reference point is the line count just set. With 10 convex
            // lines, for example, the reference line can be from 1 to 10.
            bvgMasterFlankMeasure.numMasterLineRefPointConvex.Maximum = bvgMasterFlankMeasure.numMasterLinesNumConvex.Value;
            bvgMasterFlankMeasure.numMasterLineRefPointConvex.Value = bvgMasterFlankMeasure.featMasterFlank.ConvexRefPointLine;

            bvgMasterFlankMeasure.numMasterColumnRefPointConvex.Minimum = 1;
            bvgMasterFlankMeasure.numMasterColumnRefPointConvex.Maximum = bvgMasterFlankMeasure.numMasterColumnsNumConvex.Value;
            bvgMasterFlankMeasure.numMasterColumnRefPointConvex.Value = bvgMasterFlankMeasure.featMasterFlank.ConvexRefPointColumn;

            // The concave grid uses the same limits as the convex grid, with each reference point
            // tied to its own count.
            bvgMasterFlankMeasure.numMasterLinesNumConcave.Minimum = 4;
            bvgMasterFlankMeasure.numMasterLinesNumConcave.Maximum = 100;
            bvgMasterFlankMeasure.numMasterLinesNumConcave.Value = bvgMasterFlankMeasure.featMasterFlank.ConcaveLinesNum;

            bvgMasterFlankMeasure.numMasterColumnsNumConcave.Minimum = 4;
            bvgMasterFlankMeasure.numMasterColumnsNumConcave.Maximum = 100;
            bvgMasterFlankMeasure.numMasterColumnsNumConcave.Value = bvgMasterFlankMeasure.featMasterFlank.ConcaveColumnsNum;

            bvgMasterFlankMeasure.numMasterLineRefPointConcave.Minimum = 1;
            bvgMasterFlankMeasure.numMasterLineRefPointConcave.Maximum = bvgMasterFlankMeasure.numMasterLinesNumConcave.Value;
            bvgMasterFlankMeasure.numMasterLineRefPointConcave.Value = bvgMasterFlankMeasure.featMasterFlank.ConcaveRefPointLine;

            bvgMasterFlankMeasure.numMasterColumnRefPointConcave.Minimum = 1;
            bvgMasterFlankMeasure.numMasterColumnRefPointConcave.Maximum = bvgMasterFlankMeasure.numMasterColumnsNumConcave.Value;
            bvgMasterFlankMeasure.numMasterColumnRefPointConcave.Value = bvgMasterFlankMeasure.featMasterFlank.ConcaveRefPointColumn;

            bvgMasterFlankMeasure.txtMasterFlankGleasonFileName.Text = bvgMasterFlankMeasure.featMasterFlank.GleasonFile;

            bvgMasterFlankMeasure.cboMasterFlankSelection.Items.Clear();
            // Spiral gears name their flanks convex and concave, and other flank types name them
            // left and right. Either way the three entries keep the same index order.
            if (bGear.BasicParams.TypeOfFlank == FlankType.Spiral)
            {
                bvgMasterFlankMeasure.cboMasterFlankSelection.Items.Add(manager.GetString("BothFlanks"));
                bvgMasterFlankMeasure.cboMasterFlankSelection.Items.Add(manager.GetString("CVFlank"));
                bvgMasterFlankMeasure.cboMasterFlankSelection.Items.Add(manager.GetString("CCFlank"));
            }
            else
            {
                bvgMasterFlankMeasure.cboMasterFlankSelection.Items.Add(manager.GetString("BothFlanks"));
                bvgMasterFlankMeasure.cboMasterFlankSelection.Items.Add(manager.GetString("LFFlank"));
                bvgMasterFlankMeasure.cboMasterFlankSelection.Items.Add(manager.GetString("RTFlank"));
            }
            // The flank mode maps straight to the item index: 0 both, 1 convex or left, 2 concave
            // or right. Any other mode leaves the list with no selection.
            switch (bvgMasterFlankMeasure.featMasterFlank.Flanks)
            {
                case FlankMode.BothFlanks:
                    bvgMasterFlankMeasure.cboMasterFlankSelection.SelectedIndex = 0;
                    break;
                case FlankMode.ConvexFlank:
                    bvgMasterFlankMeasure.cboMasterFlankSelection.SelectedIndex = 1;
                    break;
                case FlankMode.ConcaveFlank:
                    bvgMasterFlankMeasure.cboMasterFlankSelection.SelectedIndex = 2;
                    break;
            }
            // The two settings tabs are renamed with the same convex/concave or left/right labels,
            // so tab 0 always holds the first flank.
            if (bGear.BasicParams.TypeOfFlank == FlankType.Spiral)
            {
                bvgMasterFlankMeasure.tabControlFlankSetting.TabPages[0].Text = manager.GetString("CVFlank");
                bvgMasterFlankMeasure.tabControlFlankSetting.TabPages[1].Text = manager.GetString("CCFlank");
            }
            else
            {
                bvgMasterFlankMeasure.tabControlFlankSetting.TabPages[0].Text = manager.GetString("LFFlank");
                bvgMasterFlankMeasure.tabControlFlankSetting.TabPages[1].Text = manager.GetString("RTFlank");
            }
            // The dialog opens in the same window state the form uses for its other sub-windows.
            if (isSubWindowMaximized)
            {
                bvgMasterFlankMeasure.WindowState = FormWindowState.Maximized;
            }
            else
            {
                bvgMasterFlankMeasure.WindowState = FormWindowState.Normal;
            }
            // Show does not block, so the flag and the prompt below are set while the dialog is
            // already open.
            bvgMasterFlankMeasure.Show();
            this.isMasterFlankMeasureDlgOpened = true;

            lblMessage.Text = manager.GetString("InputMeasParams");
        }
    }
}
