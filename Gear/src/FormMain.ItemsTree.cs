/*
 * Fills the tvwParams tree view with read-only text rows that describe a measurement setup, a
 * cylinder gear or a spiral bevel gear. Each overload builds a detached root node, hangs labelled
 * rows and sub-branches under it, and attaches that root to tvwParams as its last step. Labels
 * come from the "Gear.strings" resources, except in the cylinder template, which uses English
 * literals. Each value is appended with ToString, so the tree is a snapshot at call time and does
 * not follow later changes to the objects. The gear overloads use beInit to choose between a
 * filled tree and an empty template of the same shape. All overloads share the form's tvwParams
 * and imageListTreeView, and the ImageIndex numbers refer to positions in that image list.
 */
using System;
using System.Windows.Forms;
using RalraNor.Gear.CylinderGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear {
    public partial class FormMain : Form {

        /// <summary>
        /// Builds one "Measurement" root under tvwParams holding a "Parameters" branch and a
        /// "Features" branch. Each call adds another root, because this overload never clears the
        /// tree first.
        /// </summary>
        public void AddItemsToTree(CYGMeasure mesGear) {
            // The base name "Gear.strings" must match the embedded resource name, or every lookup
            // fails and the labels built from them lose their text.
            System.Resources.ResourceManager resourceRM = new System.Resources.ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
            // The ImageIndex numbers set below (2, 8, 6, 5, 4, 11) are positions in
            // imageListTreeView, so reordering that list changes the icons of this tree without
            // any error.
            tvwParams.ImageList = imageListTreeView;
            // strTemp is overwritten before every row and myNode is reassigned after every Add.
            // Reassigning is harmless because Nodes.Add has already stored the node that was just
            // built.
            string strTemp = "";
            TreeNode myNode;

            // GetString returns null for a key that is missing from an otherwise found resource
            // set. String concatenation treats null as empty, so a missing key gives blank label
            // text rather than an exception.
            strTemp = resourceRM.GetString("Measurement");       //"Measurement"
            // The root stays detached until the final Add to tvwParams. If any mesGear member
            // throws while the rows are being built, tvwParams gains no partial root, and only its
            // ImageList has changed.
            TreeNode nodeMeasParamsRoot = new TreeNode(strTemp);
            // ExpandAll runs before the node is in a TreeView, so whether it takes effect depends
            // on WinForms applying the pending expand when the node is attached.
            nodeMeasParamsRoot.ExpandAll();
            // The same index for both states keeps the root's icon unchanged when it is selected.
            // Rows below that never set ImageIndex fall back to the tree view's own default image.
            nodeMeasParamsRoot.ImageIndex = 2;
            nodeMeasParamsRoot.SelectedImageIndex = 2;

            strTemp = resourceRM.GetString("Parameters");     //"Parameters"
            // node_params gathers every setting row. It is attached to the root only after its
            // last row, so the Parameters branch is complete before it becomes visible.
            TreeNode node_params = new TreeNode(strTemp);
            node_params.ImageIndex = 8;
            node_params.SelectedImageIndex = 8;

            strTemp = resourceRM.GetString("PartProgramFile");    //"Part Program File"
            // This is the first dereference of mesGear and measParams, so a null here throws
            // before anything is attached. The row text is label + " : " + value, and a null file
            // name simply adds nothing after the separator.
            myNode = new TreeNode(strTemp + " : " + mesGear.measParams.PartProgramFile);
            myNode.ImageIndex = 6;
            myNode.SelectedImageIndex = 6;
            node_params.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("AlignmentFile");      //"Alignment File Name"
            myNode = new TreeNode(strTemp + " : " + mesGear.measParams.AlignFileName);
            // Only the three file rows get their own icons (6, 5, 4). Every later setting row uses
            // the tree's default image.
            myNode.ImageIndex = 5;
            myNode.SelectedImageIndex = 5;
            node_params.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("ProbeFile");      //"Probe File Name"
            myNode = new TreeNode(strTemp + " : " + mesGear.measParams.ProbeFile);
            myNode.ImageIndex = 4;
            myNode.SelectedImageIndex = 4;
            node_params.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("UseMultipleTips");      //Use Multiple Tips
            // The label asks about multiple tips, so the stored single-tip flag is inverted before
            // display.
            myNode = new TreeNode(strTemp + "? " + (!mesGear.measParams.UserSingleOneTip).ToString());
            node_params.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("AAngle");      //"A Angle"
            // For numeric types, ToString formats with the current culture, so an angle of 1.5 may
            // read "1,5" on a machine with a comma-decimal culture.
            myNode = new TreeNode(strTemp + " : " + mesGear.measParams.AAngle.ToString());
            node_params.Nodes.Add(myNode);
            
            strTemp = resourceRM.GetString("IsAnalogProbe");      //"Use Analog Probe"
            // bool.ToString produces "True" or "False" in English whatever language the resource
            // labels are in, so boolean rows mix languages under a non-English culture.
            myNode = new TreeNode(strTemp + "? " + mesGear.measParams.UseAnalogProbe.ToString());
            node_params.Nodes.Add(myNode);
            
            strTemp = resourceRM.GetString("ProbeHasWrist");      //"Probe Has Wrist"
            myNode = new TreeNode(strTemp + "? " + mesGear.measParams.ProbeHasWrist.ToString());
            node_params.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("TouchSpeed");         //"Touch Speed"
            // Speeds and distances are shown as raw numbers with no unit suffix. The unit is not
            // part of the label text either.
            myNode = new TreeNode(strTemp + " : " + mesGear.measParams.TouchSpeed.ToString());
            node_params.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("MoveSpeed");          //"Move Speed"
            myNode = new TreeNode(strTemp + " : " + mesGear.measParams.MoveSpeed.ToString());
            node_params.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("PrehitDistance");     //"Prehit Distance"
            myNode = new TreeNode(strTemp + " : " + mesGear.measParams.PrehitDist.ToString());
            node_params.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("RetractDistance");    //"Retract Distance"
            myNode = new TreeNode(strTemp + " : " + mesGear.measParams.RetractDist.ToString());
            node_params.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("ClearanceDistance");      //"Clearance Distance"
            // Like the speed and distance rows above, the clearance distance and height are shown
            // exactly as stored, with no rounding or conversion.
            myNode = new TreeNode(strTemp + " : " + mesGear.measParams.ClearanceDistance.ToString());
            node_params.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("ClearanceHeight");    //"Clearance Height"
            myNode = new TreeNode(strTemp + " : " + mesGear.measParams.ClearanceHeight.ToString());
            node_params.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("FlyMode");    //"Fly Mode"
            // Boolean rows use "?" as the separator and value rows use ":". Fly Mode and Auto
            // Evaluate put a space before "?" and the other boolean rows do not.
            myNode = new TreeNode(strTemp + " ? " + mesGear.measParams.FlyMode.ToString());
            node_params.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("ScanType");    //"Scan Type"
            // Both localized words are fetched even though only one of them is displayed. Despite
            // its name, strScanType holds the analog-scan word and strTouchScan holds the
            // touch-trigger word.
            string strScanType = resourceRM.GetString("AnalogScan");    // "Analog Scan";
            string strTouchScan = resourceRM.GetString("TouchTrigger");    // "Touch Trigger";
            // The scan type is shown as one of two localized words rather than as the raw boolean.
            myNode = new TreeNode(strTemp + " : " + (mesGear.measParams.IsAnalogScan ? strScanType : strTouchScan));
            node_params.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("PointDensityProfile");    //"Point Density Profile"
            // The scan density and speed rows come from the profile and helix features, not from
            // measParams, even though they sit under Parameters.
            myNode = new TreeNode(strTemp + " : " + mesGear.measFeatures.featProfile.ScanDensity.ToString());
            node_params.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("ScanSpeedProfile");    //"Scan Speed Profile"
            // featProfile is read twice here and once more under Features. If featProfile is null,
            // this row or the one before it throws first, before node_params is attached.
            myNode = new TreeNode(strTemp + " : " + mesGear.measFeatures.featProfile.ScanSpeed.ToString());
            node_params.Nodes.Add(myNode);
            
            strTemp = resourceRM.GetString("PointDensityHelix");    //"Point Density Helix"
            // featHelix is reached through measFeatures just like featProfile, so a null
            // measFeatures would already have thrown at the profile density row.
            myNode = new TreeNode(strTemp + " : " + mesGear.measFeatures.featHelix.ScanDensity.ToString());
            node_params.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("ScanSpeedHelix");    //"Scan Speed Helix"
            myNode = new TreeNode(strTemp + " : " + mesGear.measFeatures.featHelix.ScanSpeed.ToString());
            node_params.Nodes.Add(myNode);

            

            strTemp = resourceRM.GetString("ExecutionMode");    //"Execution Mode"
            // ExecuteMode and TypeOfBoundary are shown with plain ToString. Their text is whatever
            // that type produces, not a resource string, so it is not localized.
            myNode = new TreeNode(strTemp + " : " + mesGear.measParams.ExecuteMode.ToString());
            node_params.Nodes.Add(myNode);
            
            strTemp = resourceRM.GetString("BoundaryType");       //"Boundary Type"
            myNode = new TreeNode(strTemp + " : " + mesGear.measParams.TypeOfBoundary.ToString());
            node_params.Nodes.Add(myNode);
            
            strTemp = resourceRM.GetString("CrossingNumber");       //"Crossing Number"
            // CrossingNumber and BoundaryRadius follow the boundary type row, keeping the boundary
            // settings together at the end of Parameters just before Auto Evaluate.
            myNode = new TreeNode(strTemp + " : " + mesGear.measParams.CrossingNumber.ToString());
            node_params.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("BoundaryRadius");       //"Boundary Radius"
            myNode = new TreeNode(strTemp + " : " + mesGear.measParams.BoundaryRadius.ToString());
            node_params.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("AutoEvalData");           //"Auto Evaluate Data"
            myNode = new TreeNode(strTemp + " ? " + mesGear.measParams.AutoEvaluate.ToString());
            node_params.Nodes.Add(myNode);

            // Parameters is attached before Features is built, so it is the root's first child and
            // Features its second.
            nodeMeasParamsRoot.Nodes.Add(node_params);

            strTemp = resourceRM.GetString("Features");           //"Features"
            TreeNode node_features = new TreeNode(strTemp);
            node_features.ImageIndex = 11;
            node_features.SelectedImageIndex = 11;
            // Only the root, Features and the gear Geometry Parameters branches call ExpandAll.
            // The feature sub-branches below never do.
            node_features.ExpandAll();
            strTemp = resourceRM.GetString("Pitch_Runout");            //"Pitch Runout";
            // The feature sub-branches (pitch/runout, profile, helix/lead, tip/root) set no
            // ImageIndex, so they use the tree's default image.
            TreeNode node_pitchRunout = new TreeNode(strTemp);

            strTemp = resourceRM.GetString("PitchMeasDiam");               //"Pitch Measure Diameter"
            // Feature rows use a colon followed by two spaces, while parameter rows use one space.
            myNode = new TreeNode(strTemp + " :  " + mesGear.measFeatures.featPitch.MeasDiameter.ToString());
            node_pitchRunout.Nodes.Add(myNode);
            strTemp = resourceRM.GetString("PitchMeasZCoord");        //"Pitch Measure Z-Coordinate"
            myNode = new TreeNode(strTemp + " :  " + mesGear.measFeatures.featPitch.MeasZCoord.ToString());
            node_pitchRunout.Nodes.Add(myNode);
            // Each sub-branch is added to node_features right after its own rows. The order of
            // these Adds fixes the display order: pitch/runout, profile, helix/lead, tip/root.
            node_features.Nodes.Add(node_pitchRunout);

            strTemp = resourceRM.GetString("Profile");               //"Profile";
            TreeNode node_profile = new TreeNode(strTemp);

            strTemp = resourceRM.GetString("ToothNumber");               //"Tooth Number"
            // Profile values come from featProfile, the same object that already supplied the scan
            // density and speed rows under Parameters.
            myNode = new TreeNode(strTemp + " :  " + mesGear.measFeatures.featProfile.TeethNumber.ToString());
            node_profile.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("StartDiameter");          //"Measure Start Diameter"
            myNode = new TreeNode(strTemp + " :  " + mesGear.measFeatures.featProfile.StartDiameter.ToString());
            node_profile.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("EndDiameter");                //"Measure End Diameter"
            myNode = new TreeNode(strTemp + " :  " + mesGear.measFeatures.featProfile.EndDiameter.ToString());
            node_profile.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("ProfileMeasZCoord");                  //"Profile Measure CoordinateZ"
            // The profile Z coordinate is read from ZCoordMeas, while pitch uses MeasZCoord. The
            // member names differ between feature objects.
            myNode = new TreeNode(strTemp + " :  " + mesGear.measFeatures.featProfile.ZCoordMeas.ToString());
            node_profile.Nodes.Add(myNode);
            node_features.Nodes.Add(node_profile);

            strTemp = resourceRM.GetString("Helix_Lead");                      //"Helix Lead";
            TreeNode node_HelixLead = new TreeNode(strTemp);

            // The "ToothNumber" key is shared by the profile, helix, tip and root rows, so a
            // change to that string affects all four.
            strTemp = resourceRM.GetString("ToothNumber");                           //"Teeth Number"
            myNode = new TreeNode(strTemp + " :  " + mesGear.measFeatures.featHelix.TeethNumber.ToString());
            node_HelixLead.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("StartZCoord");                           //"Measure Start Z Position"
            myNode = new TreeNode(strTemp + " :  " + mesGear.measFeatures.featHelix.StartZCoord.ToString());
            node_HelixLead.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("EndZCoord");                             //"Measure End Z Position"
            myNode = new TreeNode(strTemp + " :  " + mesGear.measFeatures.featHelix.EndZCoord.ToString());
            node_HelixLead.Nodes.Add(myNode);

            // The helix diameter row uses the "MeasDiam" key, while the pitch row uses
            // "PitchMeasDiam". The two keys are separate, so changing one label leaves the other
            // as it is.
            strTemp = resourceRM.GetString("MeasDiam");                              //"Helix Measure Diameter"
            myNode = new TreeNode(strTemp + " :  " + mesGear.measFeatures.featHelix.MeasDiameter.ToString());
            node_HelixLead.Nodes.Add(myNode);
            node_features.Nodes.Add(node_HelixLead);

            // Tip and root circle each get their own child node under one Tip/Root parent, and
            // both read from featTipRoot.
            strTemp = resourceRM.GetString("TipRootCircle");                         //"Tip Root Circle";
            TreeNode node_TipRoot = new TreeNode(strTemp);
            strTemp = resourceRM.GetString("TipCircle");                             //"Tip Circle";
            // node_Tip is filled and attached to node_TipRoot before node_Root is created. That
            // keeps Tip Circle above Root Circle.
            TreeNode node_Tip = new TreeNode(strTemp);

            strTemp = resourceRM.GetString("ToothNumber");                           //"Tooth Number"
            // The tip row reads TipTeethNumber, and the matching root row reads RootTeethNumber
            // from the same featTipRoot object.
            myNode = new TreeNode(strTemp + " :  " + mesGear.measFeatures.featTipRoot.TipTeethNumber.ToString());
            node_Tip.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("ZCoordinate");                           //"Z Coordinate"
            myNode = new TreeNode(strTemp + " :  " + mesGear.measFeatures.featTipRoot.TipMeasZCoord.ToString());
            node_Tip.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("Diameter");                              //Diameter
            myNode = new TreeNode(strTemp + " :  " + mesGear.measFeatures.featTipRoot.TipDiamCircle.ToString());
            node_Tip.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("UpperTolerance");                        //Upper Tolerance
            myNode = new TreeNode(strTemp + " :  " + mesGear.measFeatures.featTipRoot.TipUpperTol.ToString());
            // Tolerances are printed as stored, including any sign, so a lower tolerance of -0.05
            // appears with its minus sign.
            node_Tip.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("LowerTolerance");                        //Lower Tolerance
            myNode = new TreeNode(strTemp + " :  " + mesGear.measFeatures.featTipRoot.TipLowerTol.ToString());
            node_Tip.Nodes.Add(myNode);
            // The tip sub-branch is attached here, after all five of its rows: teeth number, Z
            // coordinate, diameter, upper tolerance and lower tolerance.
            node_TipRoot.Nodes.Add(node_Tip);

            strTemp = resourceRM.GetString("RootCircle");                            //"Root Circle";
            // node_Root repeats the tip layout row for row, with the same five keys, so both
            // sub-branches read alike.
            TreeNode node_Root = new TreeNode(strTemp);

            strTemp = resourceRM.GetString("ToothNumber");                           //"Tooth Number"
            myNode = new TreeNode(strTemp + " :  " + mesGear.measFeatures.featTipRoot.RootTeethNumber.ToString());
            node_Root.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("ZCoordinate");                           //"Z Coordinate"
            myNode = new TreeNode(strTemp + " :  " + mesGear.measFeatures.featTipRoot.RootMeasZCoord.ToString());
            node_Root.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("Diameter");                              //diameter
            myNode = new TreeNode(strTemp + " :  " + mesGear.measFeatures.featTipRoot.RootDiamCircle.ToString());
            node_Root.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("UpperTolerance");                        //Upper Tolerance
            myNode = new TreeNode(strTemp + " :  " + mesGear.measFeatures.featTipRoot.RootUpperTol.ToString());
            node_Root.Nodes.Add(myNode);

            strTemp = resourceRM.GetString("LowerTolerance");                        //Lower Tolerance
            myNode = new TreeNode(strTemp + " :  " + mesGear.measFeatures.featTipRoot.RootLowerTol.ToString());
            node_Root.Nodes.Add(myNode);
            node_TipRoot.Nodes.Add(node_Root);
            // node_TipRoot goes into Features only after both of its children are complete, making
            // it the last feature group.
            node_features.Nodes.Add(node_TipRoot);

            nodeMeasParamsRoot.Nodes.Add(node_features);

            // This single Add makes the whole measurement tree visible at once. Each call appends
            // a further root, as the summary above notes.
            tvwParams.Nodes.Add(nodeMeasParamsRoot);

        }

        /// <summary>
        /// With beInit false, this adds a "Gear" root filled from cylGear. With beInit true, it
        /// adds an empty template whose only value-dependent choice is the module or pitch label.
        /// Both branches read cylGear.BasicParams, so cylGear is needed even for the template.
        /// Unlike the bevel overload, this one does not clear the tree before adding.
        /// </summary>
        public void AddItemsToTree(CylGear cylGear, bool beInit) {
            System.Resources.ResourceManager resourceRM = new System.Resources.ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
            // The ImageList is assigned in both branches because the filled branch uses icons 1, 7
            // and 10, and the template branch uses icon 0.
            tvwParams.ImageList = imageListTreeView;
            string strTemp = "";
            // strResValue holds the localized gear-type word for the Type row and is used only in
            // the filled branch.
            string strResValue = "";
            TreeNode myNode;
            // beInit false builds rows with values. The else branch builds the same outline with
            // empty values.
            if (!beInit) {
                // gear name
                strTemp = resourceRM.GetString("Gear");       //"Gear"
                TreeNode nodeRoot = new TreeNode(strTemp);
                nodeRoot.ExpandAll();
                // The filled root uses icon 1 for both states. The template root below uses icon 0
                // and leaves the selected icon unset.
                nodeRoot.ImageIndex = 1;
                nodeRoot.SelectedImageIndex = 1;

                //Name
                strTemp = resourceRM.GetString("Name");       //"Name"
                // A null cylGear throws here, before any node is attached. A null Name gives a
                // "Name : " row with nothing after it.
                TreeNode node_Name = new TreeNode(strTemp + " : " + cylGear.Name);
                nodeRoot.Nodes.Add(node_Name);

                //Type
                strTemp = resourceRM.GetString("GearType");       //"Gear Type"
                strResValue = resourceRM.GetString("CYGEAR");       //"Cylinder Gear"
                // The Type row always shows the fixed "CYGEAR" resource word and reads nothing
                // from cylGear. The gear's own GearType value appears later under Geometry
                // Parameters.
                TreeNode node_Type = new TreeNode(strTemp + " : " + strResValue);
                node_Type.ImageIndex = 7;
                node_Type.SelectedImageIndex = 7;
                nodeRoot.Nodes.Add(node_Type);



                //Geometry Parameters
                strTemp = resourceRM.GetString("GeometryParameters");       //"Geometry Parameters"
                // nodeGeometry holds every dimensional row and is attached to the root only after
                // the Units row has been added.
                TreeNode nodeGeometry = new TreeNode(strTemp);
                nodeGeometry.ImageIndex = 10;
                nodeGeometry.SelectedImageIndex = 10;
                nodeGeometry.ExpandAll();

                //Number of teeth
                strTemp = resourceRM.GetString("NumberOfTeeth");          //"Number Of Teeth"
                // This is the first read of cylGear.BasicParams. If BasicParams is null it throws
                // here, leaving the root and its Name and Type rows unattached.
                myNode = new TreeNode(strTemp + " :  " + cylGear.BasicParams.ToothNum.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //Normal module
                strTemp = resourceRM.GetString("NormalModule");           //"NormalModule"
                // Non-metric gears show the NormModule value under the diametral pitch label. The
                // value itself is not converted.
                if (cylGear.BasicParams.Unit == CYGearUnit.mm)
                    myNode = new TreeNode(strTemp + " :  " + cylGear.BasicParams.NormModule.ToString());
                else {
                    //Diametral pitch
                    myNode = new TreeNode(resourceRM.GetString("DiametralPitch") + " " + cylGear.BasicParams.NormModule.ToString());
                }

                // Exactly one module-or-pitch row is added, whichever branch ran. In the pitch
                // case the label and the value are joined by a single space with no colon, so a
                // value of 8 reads as the label followed by " 8".
                nodeGeometry.Nodes.Add(myNode);

                //Pressure angle
                strTemp = resourceRM.GetString("PressureAngle");              //"Pressure Angle"
                // Angles are shown as stored, with no degree sign added.
                myNode = new TreeNode(strTemp + " :  " + cylGear.BasicParams.PressAngle.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //Helix angle
                strTemp = resourceRM.GetString("HelixAngle");                 //"Helix Angle"
                myNode = new TreeNode(strTemp + " :  " + cylGear.BasicParams.HelixAngle.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //Face width
                strTemp = resourceRM.GetString("FaceWidth");                  //"Face Width"
                myNode = new TreeNode(strTemp + " :  " + cylGear.BasicParams.FaceWidth.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //Addendum modifier

                strTemp = resourceRM.GetString("AddendumModifier");           //"Addendum Modifier"
                myNode = new TreeNode(strTemp + " :  " + cylGear.BasicParams.AddendumModifier.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //Gear type
                strTemp = resourceRM.GetString("GearType");                   //"GearType"
                // The "GearType" key labels both this row and the Type row near the top, so one
                // resource change alters both rows.
                myNode = new TreeNode(strTemp + " : " + cylGear.BasicParams.GearType.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //Orientation
                strTemp = resourceRM.GetString("Orientation");                //"Orientation"
                myNode = new TreeNode(strTemp + " :  " + cylGear.BasicParams.Orientation.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //Units
                strTemp = resourceRM.GetString("Units");                 //"Units"
                // Unit.ToString prints the enum member name, so a metric gear shows "mm" here,
                // matching the test that chose the module label above.
                myNode = new TreeNode(strTemp + " :  " + cylGear.BasicParams.Unit.ToString());
                nodeGeometry.Nodes.Add(myNode);

                nodeRoot.Nodes.Add(nodeGeometry);

                // The root is attached only in this last step, so tvwParams never shows a
                // half-built gear root.
                tvwParams.Nodes.Add(nodeRoot);
            } else {
                // The template labels here are hard-coded English. The metric or pitch row uses
                // the resource string with no separator.
                TreeNode nodeRoot = new TreeNode("Cylinder Gear");
                nodeRoot.ExpandAll();
                // Only ImageIndex is set, so SelectedImageIndex stays at its default and the icon
                // may change when the node is selected.
                nodeRoot.ImageIndex = 0;
                // Each template row ends with its separator and no value, so it reads as a label
                // awaiting a value.
                TreeNode node_Name = new TreeNode("Name : ");
                nodeRoot.Nodes.Add(node_Name);

                TreeNode nodeGeometry = new TreeNode("Geometry Parameters");
                nodeGeometry.ExpandAll();
                // myNode1 is reused for every template row. Each Add stores the current node
                // before the variable is pointed at a new one.
                TreeNode myNode1 = new TreeNode("Number Of Teeth :  ");
                nodeGeometry.Nodes.Add(myNode1);
                // Even the template reads cylGear.BasicParams.Unit, so the label chosen here
                // depends on the unit cylGear currently holds, and a null cylGear throws.
                if (cylGear.BasicParams.Unit == CYGearUnit.mm) {
                    myNode1 = new TreeNode(resourceRM.GetString("NormalModule"));

                } else {
                    myNode1 = new TreeNode(resourceRM.GetString("DiametralPitch"));
                }
                // Exactly one of the two nodes built just above is added, so the template has the
                // same number of geometry rows as the filled tree.
                nodeGeometry.Nodes.Add(myNode1);
                myNode1 = new TreeNode("Pressure Angle :  ");
                nodeGeometry.Nodes.Add(myNode1);
                myNode1 = new TreeNode("Helix Angle :  ");
                nodeGeometry.Nodes.Add(myNode1);
                myNode1 = new TreeNode("Face Width :  ");
                nodeGeometry.Nodes.Add(myNode1);
                myNode1 = new TreeNode("Addendum Modifier :  ");
                nodeGeometry.Nodes.Add(myNode1);
                // "Gear Type : " ends in a single space, the same as the filled Gear Type row,
                // while the other template rows end in two.
                myNode1 = new TreeNode("Gear Type : ");
                nodeGeometry.Nodes.Add(myNode1);
                myNode1 = new TreeNode("Orientation :  ");
                nodeGeometry.Nodes.Add(myNode1);
                myNode1 = new TreeNode("Unit :  ");
                nodeGeometry.Nodes.Add(myNode1);
                // The template Geometry Parameters node sets no image, unlike the filled one,
                // which uses icon 10.
                nodeRoot.Nodes.Add(nodeGeometry);

                tvwParams.Nodes.Add(nodeRoot);
            }
        }

        /// <summary>
        /// Clears the tree for bvGear before adding, so repeated calls replace the bevel tree
        /// rather than stacking roots. With beInit true, it adds an empty template whose labels all
        /// come from resources.
        /// </summary>
        public void AddItemsToTree(BevelGear bvGear, bool beInit) {
            System.Resources.ResourceManager resourceRM = new System.Resources.ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
            // ClearTree runs before any node is created, so whatever it removes cannot include the
            // nodes this call is about to add. If a later row throws, ClearTree has already been
            // called.
            ClearTree(bvGear);
            tvwParams.ImageList = imageListTreeView;
            string strTemp = "";
            string strResValue = "";
            TreeNode myNode;
            if (!beInit) {
                // gear name
                strTemp = resourceRM.GetString("Gear");       //"Gear"
                // From here on the filled branch mirrors the cylinder layout: a root with icon 1,
                // a Name row, a Type row with icon 7 and a Geometry Parameters node with icon 10.
                TreeNode nodeRoot = new TreeNode(strTemp);
                nodeRoot.ExpandAll();
                nodeRoot.ImageIndex = 1;
                nodeRoot.SelectedImageIndex = 1;

                //Name
                strTemp = resourceRM.GetString("Name");         //"Name"
                // A null bvGear throws at the ClearTree call above. A null Name here just leaves
                // the value part empty.
                TreeNode node_Name = new TreeNode(strTemp + " : " + bvGear.Name);
                nodeRoot.Nodes.Add(node_Name);

                //Type
                strTemp = resourceRM.GetString("GearType");     //"Gear Type"
                // As with the cylinder tree, the Type row is the fixed "BVGEAR" resource word and
                // reads nothing from bvGear.
                strResValue = resourceRM.GetString("BVGEAR");
                TreeNode node_Type = new TreeNode(strTemp + " : " + strResValue);
                node_Type.ImageIndex = 7;
                node_Type.SelectedImageIndex = 7;
                nodeRoot.Nodes.Add(node_Type);

                //Geometry Parameters
                strTemp = resourceRM.GetString("GeometryParameters");      //"Geometry Parameters"
                TreeNode nodeGeometry = new TreeNode(strTemp);
                nodeGeometry.ImageIndex = 10;
                nodeGeometry.SelectedImageIndex = 10;
                nodeGeometry.ExpandAll();

                //Number of teeth
                strTemp = resourceRM.GetString("NumberOfTeeth");           //"Number Of Teeth"
                // This is the first read of bvGear.BasicParams, so a null BasicParams throws here
                // with the root still detached.
                myNode = new TreeNode(strTemp + " :  " + bvGear.BasicParams.ToothNum.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //Normal module
                if (bvGear.BasicParams.Unit == BevelUnit.mm) {
                    strTemp = resourceRM.GetString("NormalModule");           //"NormalModule"
                    myNode = new TreeNode(strTemp + " :  " + bvGear.BasicParams.NormModule.ToString());
                } else {
                    // Non-metric gears show the NormModule value under the diametral pitch label,
                    // with no unit conversion.
                    strTemp = resourceRM.GetString("DiametralPitch");        //"Diameter pitch"
                    myNode = new TreeNode(strTemp + " :  " + bvGear.BasicParams.NormModule.ToString());
                }
                // Both branches above format the row the same way, label + " :  " + value, so only
                // the label differs between metric and non-metric.
                nodeGeometry.Nodes.Add(myNode);

                //mean spiral angle
                strTemp = resourceRM.GetString("MeanSpiralAngle");            //"Mean spiral angle"
                // The bevel geometry rows (spiral angle, tooth width, cone distance) take the
                // place of the cylinder's pressure angle, helix angle and face width rows.
                myNode = new TreeNode(strTemp + " :  " + bvGear.BasicParams.MeanSpiralAngle.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //tooth width
                strTemp = resourceRM.GetString("ToothWidth");                 //"Tooth width"
                myNode = new TreeNode(strTemp + " :  " + bvGear.BasicParams.ToothWidth.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //outer pitch cone distance
                strTemp = resourceRM.GetString("OuterPitchConeDistance");     //"Outer Pitch Cone Distance"
                myNode = new TreeNode(strTemp + " :  " + bvGear.BasicParams.OuterPitchConeDist.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //Gear type
                strTemp = resourceRM.GetString("GearType");                   //"GearType"
                myNode = new TreeNode(strTemp + " : " + bvGear.BasicParams.GearType.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //Orientation
                strTemp = resourceRM.GetString("GearOrientation");            //"Gear Orientation"
                // This tree uses the "GearOrientation" key, while the cylinder tree uses
                // "Orientation". They are separate resources.
                myNode = new TreeNode(strTemp + " :  " + bvGear.BasicParams.Orientation.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //Units
                strTemp = resourceRM.GetString("Units");                      //"Units"
                // Unit.ToString prints the member name, so a metric bevel gear shows "mm",
                // matching the test above.
                myNode = new TreeNode(strTemp + " :  " + bvGear.BasicParams.Unit.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //Correction Value
                strTemp = resourceRM.GetString("CorrectionValueForMountingDistance");       //"Correction value for mounting distance"
                myNode = new TreeNode(strTemp + " :  " + bvGear.BasicParams.CorrectionValue.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //Mounting distance
                strTemp = resourceRM.GetString("MountingDistance");              //"Mounting distance"
                // The correction value and the mounting distance are two separate rows, both shown
                // as stored, with nothing derived from them.
                myNode = new TreeNode(strTemp + " :  " + bvGear.BasicParams.MountingDist.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //Difference angle
                strTemp = resourceRM.GetString("DifferenceAngle");              //"Difference angle"
                myNode = new TreeNode(strTemp + " :  " + bvGear.BasicParams.DifferenceAngle.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //Dist to cone apex
                strTemp = resourceRM.GetString("DistanceOfChordalThicknessFromPitchConeApex");  //"Distance of chordal thickness from pitch cone apex"
                // The next four rows all read through BasicParams.ToothThickness, so a null
                // ToothThickness throws here. This row uses a single space after the colon.
                myNode = new TreeNode(strTemp + " : " + bvGear.BasicParams.ToothThickness.DistToApex.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //chordal thickness
                strTemp = resourceRM.GetString("ChordalToothThickness");       //"Chordal Tooth thicn"
                myNode = new TreeNode(strTemp + " :  " + bvGear.BasicParams.ToothThickness.ChordalThick.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //Circular tooth thick
                strTemp = resourceRM.GetString("CircularToothThickness");      //"Circular tooth thickness"
                myNode = new TreeNode(strTemp + " :  " + bvGear.BasicParams.ToothThickness.CircularThick.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //Rad circ tooth thick
                strTemp = resourceRM.GetString("RadiusForCircularToothThickness");    //"Radius for circular tooth thickness"
                myNode = new TreeNode(strTemp + " :  " + bvGear.BasicParams.ToothThickness.RadCircularThick.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //Z coord circ tooth thick
                strTemp = resourceRM.GetString("ZCoordinateForCircularToothThickness");    //"Z-Coord for circular tooth thickness"
                myNode = new TreeNode(strTemp + " :  " + bvGear.BasicParams.ToothThickness.ZCoordCircularThick.ToString());
                nodeGeometry.Nodes.Add(myNode);

                //Pitch cone parameters
                strTemp = resourceRM.GetString("PitchCone");          //"Pitch Cone"
                TreeNode nodePitch = new TreeNode(strTemp);
                strTemp = resourceRM.GetString("HalfPitchConeAngle");   //"Half Pitch Cone Angle"
                // Each cone sub-branch has two rows, halfAngle and zCoordOfApex, with label + " :
                // " + value. A null ConePitch throws here before nodePitch is attached.
                TreeNode node_Pitch_axis_angle = new TreeNode(strTemp + " : " + bvGear.BasicParams.ConePitch.halfAngle.ToString());
                nodePitch.Nodes.Add(node_Pitch_axis_angle);
                strTemp = resourceRM.GetString("ZCoordinateOfPitchConeApex");             //Z-Coordinate Of Pitch Cone Apex
                TreeNode node_Pitch_apex_coord = new TreeNode(strTemp + " : " + bvGear.BasicParams.ConePitch.zCoordOfApex.ToString());
                nodePitch.Nodes.Add(node_Pitch_apex_coord);
                // The three cone sub-branches are attached in the order pitch, face, root, each
                // one right after its own two rows.
                nodeGeometry.Nodes.Add(nodePitch);

                //Face cone parameters
                strTemp = resourceRM.GetString("FaceCone");          //"Face Cone"
                TreeNode nodeFace = new TreeNode(strTemp);
                strTemp = resourceRM.GetString("HalfFaceConeAngle");   //"Half Face Cone Angle"
                // ConeFace supplies the same two members as ConePitch, with the same single-space
                // separator.
                TreeNode node_Face_axis_angle = new TreeNode(strTemp + " : " + bvGear.BasicParams.ConeFace.halfAngle.ToString());
                nodeFace.Nodes.Add(node_Face_axis_angle);
                strTemp = resourceRM.GetString("ZCoordinateOfFaceConeApex");             //Z-Coordinate Of Face Cone Apex
                TreeNode node_Face_apex_coord = new TreeNode(strTemp + " : " + bvGear.BasicParams.ConeFace.zCoordOfApex.ToString());
                nodeFace.Nodes.Add(node_Face_apex_coord);
                nodeGeometry.Nodes.Add(nodeFace);

                //Root cone parameters
                strTemp = resourceRM.GetString("RootCone");          //"Root Cone"
                // nodeRoot1 is the Root Cone sub-branch. Its name keeps it apart from nodeRoot,
                // the gear root already declared in this branch.
                TreeNode nodeRoot1 = new TreeNode(strTemp);
                strTemp = resourceRM.GetString("HalfRootConeAngle");   //"Half Root Cone Angle"
                // ConeRoot is the third cone read, with the same two members as the pitch and face
                // cones.
                TreeNode node_Root_axis_angle = new TreeNode(strTemp + " : " + bvGear.BasicParams.ConeRoot.halfAngle.ToString());
                nodeRoot1.Nodes.Add(node_Root_axis_angle);
                strTemp = resourceRM.GetString("ZCoordinateOfRootConeApex");             //Z-Coordinate Of Root Cone Apex
                TreeNode node_Root_apex_coord = new TreeNode(strTemp + " : " + bvGear.BasicParams.ConeRoot.zCoordOfApex.ToString());
                nodeRoot1.Nodes.Add(node_Root_apex_coord);
                nodeGeometry.Nodes.Add(nodeRoot1);
                //Tip type

                strTemp = resourceRM.GetString("TipType");                       //Tip type
                // Tip type and tip angle are left without values even when a gear is given.
                TreeNode node_Tip_Type = new TreeNode(strTemp + " : ");
                // The tip type row is added with only its label and separator, since no bvGear
                // member is read for it.
                nodeGeometry.Nodes.Add(node_Tip_Type);

                //Tip angle
                strTemp = resourceRM.GetString("AngleBetweenTips");              //Angle between tips
                // This label uses ": " with no space before it, unlike the other rows.
                TreeNode node_Theta = new TreeNode(strTemp + ": ");
                nodeGeometry.Nodes.Add(node_Theta);

                // nodeGeometry, with all its rows and the three cone sub-branches, is attached to
                // the gear root only after it is complete.
                nodeRoot.Nodes.Add(nodeGeometry);

                // The root is attached last, so after ClearTree the tree shows the complete bevel
                // root at once.
                tvwParams.Nodes.Add(nodeRoot);
            } else // tree initialization
              {
                // Unlike the cylinder template, every template label here is a resource string,
                // and bvGear is never read in this branch.
                strTemp = resourceRM.GetString("BevelGear");
                TreeNode nodeRoot = new TreeNode(strTemp);
                nodeRoot.ExpandAll();
                // Only ImageIndex is set, so the selected icon falls back to the tree default, as
                // in the cylinder template.
                nodeRoot.ImageIndex = 0;
                strTemp = resourceRM.GetString("Name");         //"Name"
                // The template Name row keeps the "label : " form of the filled tree with no value
                // after it.
                TreeNode node_Name = new TreeNode(strTemp + " : ");
                nodeRoot.Nodes.Add(node_Name);

                strTemp = resourceRM.GetString("GeometryParameters");		//"Geometry Parameters"
                TreeNode nodeGeometry = new TreeNode(strTemp);
                nodeGeometry.ExpandAll();

                //Number of teeth
                strTemp = resourceRM.GetString("NumberOfTeeth");          //"Number Of Teeth"
                // myNode1 is reused for each template row. Each Add has already stored the
                // previous node, so reassigning it does not affect the tree.
                TreeNode myNode1 = new TreeNode(strTemp + " :  ");
                nodeGeometry.Nodes.Add(myNode1);

                //Normal module
                strTemp = resourceRM.GetString("NormalModule");           //"NormalModule"
                // The template always shows the normal module label, whatever the unit.
                myNode1 = new TreeNode(strTemp + " :  ");
                nodeGeometry.Nodes.Add(myNode1);

                //mean spiral angle
                strTemp = resourceRM.GetString("MeanSpiralAngle");            //"Mean spiral angle"
                myNode1 = new TreeNode(strTemp + " :  ");
                nodeGeometry.Nodes.Add(myNode1);

                //tooth width
                strTemp = resourceRM.GetString("ToothWidth");                 //"Tooth width"
                myNode1 = new TreeNode(strTemp + " :  ");
                nodeGeometry.Nodes.Add(myNode1);

                //outer pitch cone distance
                strTemp = resourceRM.GetString("OuterPitchConeDistance");     //"Outer Pitch Cone Distance"
                myNode1 = new TreeNode(strTemp + " :  ");
                nodeGeometry.Nodes.Add(myNode1);

                //Gear type
                strTemp = resourceRM.GetString("GearType");                   //"GearType"
                // The template keeps each separator exactly as the filled rows have it, for
                // example the single space after the Gear Type colon.
                myNode1 = new TreeNode(strTemp + " : ");
                nodeGeometry.Nodes.Add(myNode1);

                //Orientation
                strTemp = resourceRM.GetString("GearOrientation");            //"Gear Orientation"
                myNode1 = new TreeNode(strTemp + " :  ");
                nodeGeometry.Nodes.Add(myNode1);

                //Units
                strTemp = resourceRM.GetString("Units");                      //"Units"
                myNode1 = new TreeNode(strTemp + " :  ");
                nodeGeometry.Nodes.Add(myNode1);

                //Correction Value
                strTemp = resourceRM.GetString("CorrectionValueForMountingDistance");       //"Correction value for mounting distance"
                myNode1 = new TreeNode(strTemp + " :  ");
                nodeGeometry.Nodes.Add(myNode1);

                //Mounting distance
                strTemp = resourceRM.GetString("MountingDistance");              //"Mounting distance"
                myNode1 = new TreeNode(strTemp + " :  ");
                nodeGeometry.Nodes.Add(myNode1);

                //Difference angle
                strTemp = resourceRM.GetString("DifferenceAngle");              //"Difference angle"
                myNode1 = new TreeNode(strTemp + " :  ");
                nodeGeometry.Nodes.Add(myNode1);

                //Dist to cone apex
                strTemp = resourceRM.GetString("DistanceOfChordalThicknessFromPitchConeApex");  //"Distance of chordal thickness from pitch cone apex"
                // Like the filled row, the chordal-thickness distance row ends in ": " with one
                // space, unlike its neighbours.
                myNode1 = new TreeNode(strTemp + " : ");
                nodeGeometry.Nodes.Add(myNode1);

                //chordal thickness
                strTemp = resourceRM.GetString("ChordalToothThickness");       //"Chordal Tooth thicn"
                myNode1 = new TreeNode(strTemp + " :  ");
                nodeGeometry.Nodes.Add(myNode1);

                //Circular tooth thick
                strTemp = resourceRM.GetString("CircularToothThickness");      //"Circular tooth thickness"
                myNode1 = new TreeNode(strTemp + " :  ");
                nodeGeometry.Nodes.Add(myNode1);

                //Rad circ tooth thick
                strTemp = resourceRM.GetString("RadiusForCircularToothThickness");    //"Radius for circular tooth thickness"
                myNode1 = new TreeNode(strTemp + " :  ");
                nodeGeometry.Nodes.Add(myNode1);

                //Z coord circ tooth thick
                strTemp = resourceRM.GetString("ZCoordinateForCircularToothThickness");    //"Z-Coord for circular tooth thickness"
                myNode1 = new TreeNode(strTemp + " :  ");
                nodeGeometry.Nodes.Add(myNode1);

                //Pitch cone parameters
                strTemp = resourceRM.GetString("PitchCone");          //"Pitch Cone"
                TreeNode nodePitch = new TreeNode(strTemp);
                strTemp = resourceRM.GetString("HalfPitchConeAngle");   //"Half Pitch Cone Angle"
                // The cone sub-branches in the template keep the same nesting and separators as
                // the filled tree, with the values left out.
                TreeNode node_Pitch_axis_angle = new TreeNode(strTemp + " : ");
                nodePitch.Nodes.Add(node_Pitch_axis_angle);
                strTemp = resourceRM.GetString("ZCoordinateOfPitchConeApex");             //Z-Coordinate Of Pitch Cone Apex
                TreeNode node_Pitch_apex_coord = new TreeNode(strTemp + " : ");
                nodePitch.Nodes.Add(node_Pitch_apex_coord);
                nodeGeometry.Nodes.Add(nodePitch);

                //Face cone parameters
                strTemp = resourceRM.GetString("FaceCone");          //"Face Cone"
                TreeNode nodeFace = new TreeNode(strTemp);
                strTemp = resourceRM.GetString("HalfFaceConeAngle");   //"Half Face Cone Angle"
                TreeNode node_Face_axis_angle = new TreeNode(strTemp + " : ");
                nodeFace.Nodes.Add(node_Face_axis_angle);
                strTemp = resourceRM.GetString("ZCoordinateOfFaceConeApex");             //Z-Coordinate Of Face Cone Apex
                TreeNode node_Face_apex_coord = new TreeNode(strTemp + " : ");
                nodeFace.Nodes.Add(node_Face_apex_coord);
                nodeGeometry.Nodes.Add(nodeFace);

                //Root cone parameters
                strTemp = resourceRM.GetString("RootCone");          //"Root Cone"
                TreeNode nodeRoot1 = new TreeNode(strTemp);
                strTemp = resourceRM.GetString("HalfRootConeAngle");   //"Half Root Cone Angle"
                TreeNode node_Root_axis_angle = new TreeNode(strTemp + " : ");
                nodeRoot1.Nodes.Add(node_Root_axis_angle);
                strTemp = resourceRM.GetString("ZCoordinateOfRootConeApex");             //Z-Coordinate Of Root Cone Apex
                TreeNode node_Root_apex_coord = new TreeNode(strTemp + " : ");
                nodeRoot1.Nodes.Add(node_Root_apex_coord);
                // As in the filled branch, the cone sub-branches are attached in the order pitch,
                // face, root.
                nodeGeometry.Nodes.Add(nodeRoot1);

                //Tip type
                strTemp = resourceRM.GetString("TipType");                       //Tip type
                // The tip type and tip angle rows read the same in both branches, because the
                // filled branch also leaves them without values.
                TreeNode node_Tip_Type = new TreeNode(strTemp + " : ");
                nodeGeometry.Nodes.Add(node_Tip_Type);

                //Tip angle
                strTemp = resourceRM.GetString("AngleBetweenTips");              //Angle between tips
                TreeNode node_Theta = new TreeNode(strTemp + ": ");
                nodeGeometry.Nodes.Add(node_Theta);

                nodeRoot.Nodes.Add(nodeGeometry);
                // Attaching the root last means the cleared tree receives the whole template in
                // one Add.
                tvwParams.Nodes.Add(nodeRoot);

            }
        }

        /// <summary>
        /// InitItemsTree takes no gear and reads no form state here, so what the initial tree holds
        /// depends wholly on the overload it calls.
        /// </summary>
        public void InitItemsTree() {
            // Calls a parameterless AddItemsToTree overload.
            AddItemsToTree();
        }
    }
}
