/*
 * Fills the main form's parameter tree from an analysis or a measurement, and shows, refreshes and
 * closes the child windows the main form opens. Each AddItemsToTree overload first calls ClearTree
 * with its argument. It then builds one of two trees: with beInit false, a tree of live values
 * read mostly from the mesBevel field; with beInit true, a tree of captions with no values after
 * the " : ". Captions are looked up by key in the "Gear.strings" resources. The is...Opened flags
 * and the gearType field decide which form instances CloseAllOpenedForms handles. That method
 * clears those flags and the data-viewer list, then calls ResetToolbarCheckedState.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using Microsoft.Win32;
using RalraNor.Gear.SpiralBevelGear;
using RalraNor.Gear.SpiralBevelGear.Plot;

namespace RalraNor.Gear
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Each member has an explicit integer, so a stored or compared integer keeps pointing to
        /// the same member even if the members are reordered.
        /// </summary>
        public enum GearLanguages
        {
            English = 0,
            Chinese = 1,
            German = 2,
            French = 3,
            Spanish = 4,
            Japanese = 5,
            Polish = 6
        }

        #region Tree View of Parameters

        /// <summary>
        /// Fills tvwParams for an analysis. With beInit false it builds an "Evaluate" branch: the
        /// plot information comes from evaBVGear.plotInfo, but the pitch and topography tolerances
        /// are read from the mesBevel field, not from the parameter. With beInit true it builds an
        /// "Analysis" branch whose rows end in " : " and show no values.
        /// </summary>
        public void AddItemsToTree(Analysis evaBVGear, Boolean beInit)
        {
            // A new ResourceManager is made on every call. GetString resolves each key for the
            // current UI culture and returns null for a key it cannot find, which leaves that row
            // starting with the text that follows.
            ResourceManager rm = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
            ClearTree(evaBVGear);
            // The image list is attached before any node is built, so the ImageIndex values set
            // below (0, 3, 9 and 11) index into imageListTreeView.
            tvwParams.ImageList = imageListTreeView;
            string strNodeText;
            TreeNode rootNode, analyzerNode, plotInfoNode, plotInfoParamNode, 
                     gearFeatNode, featPitchNode, featPitchParamNode,
                     topsParamNode, pitchParamNode, topsNode, pitchNode;

            // beInit false means there are values to show. This branch returns early, so the
            // placeholder tree further down is built only when beInit is true.
            if (!beInit)
            {
                strNodeText = rm.GetString("Evaluate");
                rootNode = new TreeNode(strNodeText);
                rootNode.ExpandAll();
                // Index 3 marks the evaluation root. SelectedImageIndex gets the same value so the
                // icon stays the same when the node is selected.
                rootNode.ImageIndex = 3;
                rootNode.SelectedImageIndex = 3;
                //Plot Info
                strNodeText = rm.GetString("PlotInformation");
                plotInfoNode = new TreeNode(strNodeText);
                plotInfoNode.ExpandAll();
                plotInfoNode.ImageIndex = 9;
                plotInfoNode.SelectedImageIndex = 9;
                strNodeText = rm.GetString("PartNumber");
                // Each plot-info row is the caption, " : " and the raw property value. A null or
                // empty value leaves the row ending in " : ".
                plotInfoParamNode = new TreeNode(strNodeText + " : " + evaBVGear.plotInfo.PartNumber);
                plotInfoNode.Nodes.Add(plotInfoParamNode);
                strNodeText = rm.GetString("SerialNumber");
                plotInfoParamNode = new TreeNode(strNodeText + " : " + evaBVGear.plotInfo.SerialNumber);
                plotInfoNode.Nodes.Add(plotInfoParamNode);
                strNodeText = rm.GetString("MachineID");
                plotInfoParamNode = new TreeNode(strNodeText + " : " + evaBVGear.plotInfo.MachineID);
                plotInfoNode.Nodes.Add(plotInfoParamNode);
                strNodeText = rm.GetString("Inspector");
                plotInfoParamNode = new TreeNode(strNodeText + " : " + evaBVGear.plotInfo.Inspector);
                plotInfoNode.Nodes.Add(plotInfoParamNode);
                rootNode.Nodes.Add(plotInfoNode);
                //Feature
                strNodeText = rm.GetString("Features");
                // This Features group holds both feature subgroups. Each subgroup sets only
                // ImageIndex 0, so when selected it uses the tree's own selected image.
                gearFeatNode = new TreeNode(strNodeText);
                gearFeatNode.ExpandAll();
                gearFeatNode.ImageIndex = 11;
                gearFeatNode.SelectedImageIndex = 11;
                //Feature -> Pitch and Runout
                strNodeText = rm.GetString("Pitch_Runout");
                featPitchNode = new TreeNode(strNodeText);
                featPitchNode.ImageIndex = 0;
                // The Pitch_Runout node is added in every case. Its tolerance rows appear only
                // when the measurement has a pitch feature, so without one the node stays empty.
                if (mesBevel.measFeatures.featPitch != null)
                {
                    strNodeText = rm.GetString("TotalPitchError");
                    // Each tolerance kind gives two rows that share one looked-up caption, tagged
                    // (CV) and (CC). For example, with caption T and totalIndexVariationCV equal
                    // to 0.012 the row reads "T(CV) : 0.012".
                    pitchParamNode = new TreeNode(strNodeText + "(CV) : " + 
                                                  mesBevel.measFeatures.featPitch.EvaParams.tolPitch.totalIndexVariationCV.ToString());
                    featPitchNode.Nodes.Add(pitchParamNode);
                    pitchParamNode = new TreeNode(strNodeText + "(CC) : " +
                                                    mesBevel.measFeatures.featPitch.EvaParams.tolPitch.totalIndexVariationCC.ToString());
                    featPitchNode.Nodes.Add(pitchParamNode);
                    strNodeText = rm.GetString("IndividualPitchError");
                    pitchParamNode = new TreeNode(strNodeText + "(CV) : " +
                                                    mesBevel.measFeatures.featPitch.EvaParams.tolPitch.pitchVariationCV.ToString());
                    featPitchNode.Nodes.Add(pitchParamNode);
                    pitchParamNode = new TreeNode(strNodeText + "(CC) : " +
                                                    mesBevel.measFeatures.featPitch.EvaParams.tolPitch.pitchVariationCC.ToString());
                    featPitchNode.Nodes.Add(pitchParamNode);
                    strNodeText = rm.GetString("AdjacentPitchError");
                    pitchParamNode = new TreeNode(strNodeText + "(CV) : " +
                                                    mesBevel.measFeatures.featPitch.EvaParams.tolPitch.adjacentPitchVariationCV.ToString());
                    featPitchNode.Nodes.Add(pitchParamNode);
                    pitchParamNode = new TreeNode(strNodeText + "(CC) : " +
                                                    mesBevel.measFeatures.featPitch.EvaParams.tolPitch.adjacentPitchVariationCC.ToString());
                    featPitchNode.Nodes.Add(pitchParamNode);                    
                    strNodeText = rm.GetString("PitchFluctuation");
                    pitchParamNode = new TreeNode(strNodeText + "(CV) : " +
                                                    mesBevel.measFeatures.featPitch.EvaParams.tolPitch.spacingVariationCV.ToString());
                    featPitchNode.Nodes.Add(pitchParamNode);
                    pitchParamNode = new TreeNode(strNodeText + "(CC) : " +
                                                    mesBevel.measFeatures.featPitch.EvaParams.tolPitch.spacingVariationCC.ToString());
                    featPitchNode.Nodes.Add(pitchParamNode);
                    // Runout gives a single row tagged (Fr), read from tolRunout. The four paired
                    // kinds above come from tolPitch, so this group shows nine rows in all.
                    strNodeText = rm.GetString("Runout");
                    pitchParamNode = new TreeNode(strNodeText + "(Fr) : " +
                                                    mesBevel.measFeatures.featPitch.EvaParams.tolRunout.totalRunoutErr.ToString());
                    featPitchNode.Nodes.Add(pitchParamNode);                    
                }
                // The pitch group is attached here, before the featPitchNode variable is reused.
                // The parent keeps a reference to the first node, so the reuse does not remove it.
                gearFeatNode.Nodes.Add(featPitchNode);
                // gearFeatNode joins the root before the topography group is attached to it. Nodes
                // are held by reference, so the later Add still appears under the root.
                rootNode.Nodes.Add(gearFeatNode);                
                //Feature -> Tops
                strNodeText = rm.GetString("Topograph");
                // From here the same featPitchNode variable holds the topography group, not a
                // pitch node.
                featPitchNode = new TreeNode(strNodeText);
                featPitchNode.ImageIndex = 0;
                // As with pitch, the topography rows appear only when featTopograph is non-null.
                // They are read from EvalParams.Tolerance, while the pitch rows read
                // EvaParams.tolPitch.
                if (mesBevel.measFeatures.featTopograph != null)
                {
                    // Five deviation kinds follow, each as a (CV) and (CC) pair, which gives ten
                    // rows under the topography group.
                    strNodeText = rm.GetString("TotalDeviation");
                    topsParamNode = new TreeNode(strNodeText + "(CV) : " + 
                                                  mesBevel.measFeatures.featTopograph.EvalParams.Tolerance.totalDeviationCV.ToString());
                    featPitchNode.Nodes.Add(topsParamNode);
                    topsParamNode = new TreeNode(strNodeText + "(CC) : " +
                                                    mesBevel.measFeatures.featTopograph.EvalParams.Tolerance.totalDeviationCC.ToString());
                    featPitchNode.Nodes.Add(topsParamNode);
                    strNodeText = rm.GetString("LineAtFace");
                    topsParamNode = new TreeNode(strNodeText + "(CV) : " +
                                                    mesBevel.measFeatures.featTopograph.EvalParams.Tolerance.lineAtFaceCV.ToString());
                    featPitchNode.Nodes.Add(topsParamNode);
                    topsParamNode = new TreeNode(strNodeText + "(CC) : " +
                                                    mesBevel.measFeatures.featTopograph.EvalParams.Tolerance.lineAtFaceCC.ToString());
                    featPitchNode.Nodes.Add(topsParamNode);
                    strNodeText = rm.GetString("LineAtRoot");
                    topsParamNode = new TreeNode(strNodeText + "(CV) : " + 
                                                  mesBevel.measFeatures.featTopograph.EvalParams.Tolerance.lineAtRootCV.ToString());
                    featPitchNode.Nodes.Add(topsParamNode);
                    topsParamNode = new TreeNode(strNodeText + "(CC) : " +
                                                    mesBevel.measFeatures.featTopograph.EvalParams.Tolerance.lineAtRootCC.ToString());
                    featPitchNode.Nodes.Add(topsParamNode);
                    strNodeText = rm.GetString("ProfileAtToe");
                    topsParamNode = new TreeNode(strNodeText + "(CV) : " +
                                                    mesBevel.measFeatures.featTopograph.EvalParams.Tolerance.profileAtToeCV.ToString());
                    featPitchNode.Nodes.Add(topsParamNode);
                    topsParamNode = new TreeNode(strNodeText + "(CC) : " +
                                                    mesBevel.measFeatures.featTopograph.EvalParams.Tolerance.profileAtToeCC.ToString());
                    featPitchNode.Nodes.Add(topsParamNode);                    
                    strNodeText = rm.GetString("ProfileAtHeel");
                    topsParamNode = new TreeNode(strNodeText + "(CV) : " +
                                                    mesBevel.measFeatures.featTopograph.EvalParams.Tolerance.profileAtHeelCV.ToString());
                    featPitchNode.Nodes.Add(topsParamNode);
                    topsParamNode = new TreeNode(strNodeText + "(CC) : " +
                                                    mesBevel.measFeatures.featTopograph.EvalParams.Tolerance.profileAtHeelCC.ToString());
                    featPitchNode.Nodes.Add(topsParamNode);                    
                }
                gearFeatNode.Nodes.Add(featPitchNode);
                // Only the root is added to tvwParams; every other node reaches the control
                // through it.
                tvwParams.Nodes.Add(rootNode);

                return;
            }

            // using default parameters
            strNodeText = rm.GetString("Analysis");
            // Placeholder tree: no value from evaBVGear or mesBevel is read in this part.
            analyzerNode = new TreeNode(strNodeText);
            analyzerNode.ExpandAll();
            // Only ImageIndex is set, so when this node is selected it shows the tree's default
            // selected image.
            analyzerNode.ImageIndex = 0;

            //Topography
            strNodeText = rm.GetString("EvaluateTopography");
            // The "? [True/False] : " suffix is a fixed text after the caption. No answer is
            // filled in after the colon here.
            topsNode = new TreeNode(
                    strNodeText + "? [True/False] : "
                    );
            analyzerNode.Nodes.Add(topsNode);

            //Pitch & Runout
            strNodeText = rm.GetString("EvaluatePitch");
            pitchNode = new TreeNode(
                    strNodeText + "? [True/False] : "
                    );
            analyzerNode.Nodes.Add(pitchNode);

            // These plot-info rows repeat the four captions of the value branch but stop at " : ".
            // This group gets no image index.
            strNodeText = rm.GetString("PlotInformation");
            plotInfoNode = new TreeNode(strNodeText);
            plotInfoNode.ExpandAll();

            strNodeText = rm.GetString("PartNumber");
            plotInfoParamNode = new TreeNode(strNodeText + " : ");
            plotInfoNode.Nodes.Add(plotInfoParamNode);

            strNodeText = rm.GetString("SerialNumber");
            plotInfoParamNode = new TreeNode(strNodeText + " : ");
            plotInfoNode.Nodes.Add(plotInfoParamNode);

            strNodeText = rm.GetString("MachineID");
            plotInfoParamNode = new TreeNode(strNodeText + " : ");
            plotInfoNode.Nodes.Add(plotInfoParamNode);

            strNodeText = rm.GetString("Inspector");
            plotInfoParamNode = new TreeNode(strNodeText + " : ");
            plotInfoNode.Nodes.Add(plotInfoParamNode);

            analyzerNode.Nodes.Add(plotInfoNode);


            tvwParams.Nodes.Add(analyzerNode);
        }

        /// <summary>
        /// Fills tvwParams for a measurement. With beInit false it shows the current measurement
        /// parameters and the topography and pitch feature settings, all read from the mesBevel
        /// field; the mesBVGear parameter is only passed to ClearTree. With beInit true it builds a
        /// larger placeholder tree that also has evaluation tolerance rows under each feature.
        /// </summary>
        public void AddItemsToTree(Measure mesBVGear, Boolean beInit)
        {
            ResourceManager rm = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
            ClearTree(mesBVGear);
            tvwParams.ImageList = imageListTreeView;
            string strNodeText;
            TreeNode rootNode, featParamNode, measParamNode, measTopsParamNode, measPitchParamNode,
                     msrtNode, featNode, measfeatNode, featTopsNode, featPitchNode, evalParamNode,
                     evalTolNode, evalTopsParamNode, evalPitchParamNode;
            
            // As in the analysis overload, the value branch returns early, so the placeholder tree
            // runs only when beInit is true.
            if (!beInit)
            {
                //Meas and Feat
                strNodeText = rm.GetString("Measurement");
                rootNode = new TreeNode(strNodeText);
                rootNode.ExpandAll();
                // Image 2 marks a measurement root. The evaluation root uses 3 and both
                // placeholder roots use 0.
                rootNode.ImageIndex = 2;
                rootNode.SelectedImageIndex = 2;
                //Meas
                strNodeText = rm.GetString("Parameters");
                msrtNode = new TreeNode(strNodeText);
                msrtNode.Expand();
                msrtNode.ImageIndex = 8;
                msrtNode.SelectedImageIndex = 8;
                // Each parameter row is built from mesBevel.measParams when this method runs. A
                // later change to measParams shows up only after the tree is rebuilt.
                strNodeText = rm.GetString("PrehitDistance");
                measParamNode = new TreeNode(strNodeText + " : " +
                        mesBevel.measParams.PrehitDist.ToString());
                msrtNode.Nodes.Add(measParamNode);
                strNodeText = rm.GetString("RetractDistance");
                measParamNode = new TreeNode(strNodeText + " : " +
                        mesBevel.measParams.RetractDist.ToString());
                msrtNode.Nodes.Add(measParamNode);
                strNodeText = rm.GetString("TouchSpeed");
                // Speeds get a "%" suffix, so a TouchSpeed of 50 reads "… : 50%".
                measParamNode = new TreeNode(strNodeText + " : " +
                        mesBevel.measParams.TouchSpeed.ToString() + "%");
                msrtNode.Nodes.Add(measParamNode);
                strNodeText = rm.GetString("MoveSpeed");
                measParamNode = new TreeNode(strNodeText + " : " +
                        mesBevel.measParams.MoveSpeed.ToString() + "%");
                msrtNode.Nodes.Add(measParamNode);
                strNodeText = rm.GetString("ProbeFile");
                measParamNode = new TreeNode(strNodeText + " : " +
                        mesBevel.measParams.ProbeFile);
                // Only the probe-file and alignment-file rows get their own icons, 4 and 5. The
                // other parameter rows set none.
                measParamNode.ImageIndex = 4;
                measParamNode.SelectedImageIndex = 4;
                msrtNode.Nodes.Add(measParamNode);
                strNodeText = rm.GetString("AlignmentFile");
                measParamNode = new TreeNode(strNodeText + " : " +
                        mesBevel.measParams.AlignmentFile);
                measParamNode.ImageIndex = 5;
                measParamNode.SelectedImageIndex = 5;
                msrtNode.Nodes.Add(measParamNode);
                strNodeText = rm.GetString("FlyMode");
                // FlyMode is shown as the fixed words "On" or "Off", which do not come from the
                // resources.
                measParamNode = new TreeNode(strNodeText + " : "
                        + (mesBevel.measParams.FlyMode == true ? "On" : "Off"));
                msrtNode.Nodes.Add(measParamNode);
                strNodeText = rm.GetString("FlyRadius");
                measParamNode = new TreeNode(strNodeText + " : "
                        + mesBevel.measParams.FlyRadius.ToString());
                msrtNode.Nodes.Add(measParamNode);
                rootNode.Nodes.Add(msrtNode);
                //Measurement Feature
                strNodeText = rm.GetString("Features");
                featNode = new TreeNode(strNodeText);
                featNode.ImageIndex = 11;
                featNode.SelectedImageIndex = 11;
                featNode.Expand();
                //Topography
                strNodeText = rm.GetString("Topograph");
                featTopsNode = new TreeNode(strNodeText);
                if (mesBevel.measFeatures.featTopograph != null)
                {
                    strNodeText = rm.GetString("FlankSelection");
                    measfeatNode = new TreeNode(strNodeText + " : " +
                            mesBevel.measFeatures.featTopograph.Flank.ToString());
                    featTopsNode.Nodes.Add(measfeatNode);
                    // The teeth numbers are joined with "/" between items. For example, [1, 5, 9]
                    // gives "1/5/9", a single tooth gives just its number, and an empty array
                    // gives "", so the row ends in " : ".
                    string strTeeth = "";
                    for (int i = 0; i < mesBevel.measFeatures.featTopograph.TeethNumbers.Length; i++)
                    {
                        // The last element is appended without a separator, which keeps a trailing
                        // "/" off the end.
                        if (i == mesBevel.measFeatures.featTopograph.TeethNumbers.Length - 1)
                        {
                            strTeeth = strTeeth + mesBevel.measFeatures.featTopograph.TeethNumbers[i].ToString();
                        }
                        else
                        {
                            strTeeth = strTeeth + mesBevel.measFeatures.featTopograph.TeethNumbers[i].ToString() + "/";
                        }
                    }
                    strNodeText = rm.GetString("NumberOfTeeth");
                    measfeatNode = new TreeNode(strNodeText + " : " +
                            strTeeth);
                    featTopsNode.Nodes.Add(measfeatNode);
                }
                // The topography group is added even when featTopograph is null. So in this branch
                // the Features node always has two children: topography, then pitch.
                featNode.Nodes.Add(featTopsNode);

                //Pitch & Runout
                strNodeText = rm.GetString("Pitch_Runout");
                featPitchNode = new TreeNode(strNodeText);
                // Four rows show the RowInMasterGrid and ColInMasterGrid values for the Convex and
                // Concave entries. They appear only when featPitch is non-null; otherwise the
                // Pitch_Runout node stays empty.
                if (mesBevel.measFeatures.featPitch != null)
                {
                    strNodeText = rm.GetString("RowNoOfPitchPointInMasterGridConvex");
                    measfeatNode = new TreeNode(strNodeText + " : " +
                            mesBevel.measFeatures.featPitch.RowInMasterGridConvex.ToString());
                    featPitchNode.Nodes.Add(measfeatNode);
                    strNodeText = rm.GetString("ColumnNoOfPitchPointInMasterGridConvex");
                    measfeatNode = new TreeNode(strNodeText + " : " +
                            mesBevel.measFeatures.featPitch.ColInMasterGridConvex.ToString());
                    featPitchNode.Nodes.Add(measfeatNode);
                    strNodeText = rm.GetString("RowNoOfPitchPointInMasterGridConcave");
                    measfeatNode = new TreeNode(strNodeText + " : " +
                            mesBevel.measFeatures.featPitch.RowInMasterGridConcave.ToString());
                    featPitchNode.Nodes.Add(measfeatNode);
                    strNodeText = rm.GetString("ColumnNoOfPitchPointInMasterGridConcave");
                    measfeatNode = new TreeNode(strNodeText + " : " +
                            mesBevel.measFeatures.featPitch.ColInMasterGridConcave.ToString());
                    featPitchNode.Nodes.Add(measfeatNode);
                }
                featNode.Nodes.Add(featPitchNode);
                rootNode.Nodes.Add(featNode);
                tvwParams.Nodes.Add(rootNode);

                return;
            }

            // using default parameters
            strNodeText = rm.GetString("Measurement");
            // The placeholder measurement tree repeats the value branch's captions with nothing
            // after " : ". It adds rows the value branch never shows: the deleted-line settings
            // and the evaluation tolerances.
            rootNode = new TreeNode(strNodeText);
            rootNode.ExpandAll();
            rootNode.ImageIndex = 0;

            //Meas
            strNodeText = rm.GetString("Parameters");
            msrtNode = new TreeNode(strNodeText);
            msrtNode.Expand();
            strNodeText = rm.GetString("PrehitDistance");
            measParamNode = new TreeNode(strNodeText + " : ");
            msrtNode.Nodes.Add(measParamNode);
            strNodeText = rm.GetString("RetractDistance");
            measParamNode = new TreeNode(strNodeText + " : ");
            msrtNode.Nodes.Add(measParamNode);
            strNodeText = rm.GetString("TouchSpeed");
            measParamNode = new TreeNode(strNodeText + " : ");
            msrtNode.Nodes.Add(measParamNode);
            strNodeText = rm.GetString("MoveSpeed");
            measParamNode = new TreeNode(strNodeText + " : ");
            msrtNode.Nodes.Add(measParamNode);
            strNodeText = rm.GetString("ProbeFile");
            measParamNode = new TreeNode(strNodeText + " : ");
            msrtNode.Nodes.Add(measParamNode);
            strNodeText = rm.GetString("AlignmentFile");
            measParamNode = new TreeNode(strNodeText + " : ");
            msrtNode.Nodes.Add(measParamNode);
            strNodeText = rm.GetString("FlyMode");
            measParamNode = new TreeNode(strNodeText + " : ");
            msrtNode.Nodes.Add(measParamNode);
            strNodeText = rm.GetString("FlyRadius");
            measParamNode = new TreeNode(strNodeText + " : ");
            msrtNode.Nodes.Add(measParamNode);
            rootNode.Nodes.Add(msrtNode);

            //Measurement Features
            strNodeText = rm.GetString("MeasurementFeature");
            // This group uses the "MeasurementFeature" key rather than the "Features" key of the
            // value branch, and it sets no icon.
            featNode = new TreeNode(strNodeText);
            featNode.Expand();

            //Topography
            strNodeText = rm.GetString("Topograph");
            featTopsNode = new TreeNode(strNodeText);
            strNodeText = rm.GetString("FlankSelection");
            measfeatNode = new TreeNode(strNodeText + " : ");
            featTopsNode.Nodes.Add(measfeatNode);
            strNodeText = rm.GetString("NumberOfTeeth");
            measfeatNode = new TreeNode(strNodeText + " : ");
            featTopsNode.Nodes.Add(measfeatNode);
            // These five rows use fixed English text rather than resource keys, so they stay the
            // same whatever the UI culture.
            measfeatNode = new TreeNode("Delete Lines in Master Flank? : ");
            featTopsNode.Nodes.Add(measfeatNode);
            measfeatNode = new TreeNode("Deleted Line No.on Face : ");
            featTopsNode.Nodes.Add(measfeatNode);
            measfeatNode = new TreeNode("Deleted Line No.on Root : ");
            featTopsNode.Nodes.Add(measfeatNode);
            measfeatNode = new TreeNode("Deleted Line No.Inside : ");
            featTopsNode.Nodes.Add(measfeatNode);
            measfeatNode = new TreeNode("Deleted Line No.Outside : ");
            featTopsNode.Nodes.Add(measfeatNode);

            //Evaluatioin 
            strNodeText = rm.GetString("EvalParams");
            // Each feature group gets its own EvalParams node holding a Tolerance node. New nodes
            // are created again for pitch below, because a TreeNode can belong to only one parent.
            evalParamNode = new TreeNode(strNodeText);
            strNodeText = rm.GetString("Tolerance");
            evalTolNode = new TreeNode(strNodeText);
            // The topography tolerances use the same five captions as the analysis tree, each as a
            // (CV) and (CC) pair.
            strNodeText = rm.GetString("TotalDeviation");
            evalTopsParamNode = new TreeNode(strNodeText + "(CV) : ");
            evalTolNode.Nodes.Add(evalTopsParamNode);
            evalTopsParamNode = new TreeNode(strNodeText + "(CC) : ");
            evalTolNode.Nodes.Add(evalTopsParamNode);
            strNodeText = rm.GetString("LineAtFace");
            evalTopsParamNode = new TreeNode(strNodeText + "(CV) : ");
            evalTolNode.Nodes.Add(evalTopsParamNode);
            evalTopsParamNode = new TreeNode(strNodeText + "(CC) : ");
            evalTolNode.Nodes.Add(evalTopsParamNode);
            strNodeText = rm.GetString("LineAtRoot");
            evalTopsParamNode = new TreeNode(strNodeText + "(CV) : ");
            evalTolNode.Nodes.Add(evalTopsParamNode);
            evalTopsParamNode = new TreeNode(strNodeText + "(CC) : ");
            evalTolNode.Nodes.Add(evalTopsParamNode);
            strNodeText = rm.GetString("ProfileAtToe");
            evalTopsParamNode = new TreeNode(strNodeText + "(CV) : ");
            evalTolNode.Nodes.Add(evalTopsParamNode);
            evalTopsParamNode = new TreeNode(strNodeText + "(CC) : ");
            evalTolNode.Nodes.Add(evalTopsParamNode);
            strNodeText = rm.GetString("ProfileAtHeel");
            evalTopsParamNode = new TreeNode(strNodeText + "(CV) : ");
            evalTolNode.Nodes.Add(evalTopsParamNode);
            evalTopsParamNode = new TreeNode(strNodeText + "(CC) : ");
            evalTolNode.Nodes.Add(evalTopsParamNode);
            // The Tolerance node sits under EvalParams, which is added to the topography group
            // after its seven setting rows.
            evalParamNode.Nodes.Add(evalTolNode);
            featTopsNode.Nodes.Add(evalParamNode);
            featNode.Nodes.Add(featTopsNode);

            //Pitch & Runout
            strNodeText = rm.GetString("Pitch_Runout");
            featPitchNode = new TreeNode(strNodeText);
            //-->Measurement Features
            strNodeText = rm.GetString("RowNoOfPitchPointInMasterGridConvex");
            measfeatNode = new TreeNode(strNodeText + " : ");
            featPitchNode.Nodes.Add(measfeatNode);
            strNodeText = rm.GetString("ColumnNoOfPitchPointInMasterGridConvex");
            measfeatNode = new TreeNode(strNodeText + "  : ");
            featPitchNode.Nodes.Add(measfeatNode);
            strNodeText = rm.GetString("RowNoOfPitchPointInMasterGridConcave");
            measfeatNode = new TreeNode(strNodeText + " : ");
            featPitchNode.Nodes.Add(measfeatNode);
            strNodeText = rm.GetString("ColumnNoOfPitchPointInMasterGridConcave");
            measfeatNode = new TreeNode(strNodeText + "  : ");
            featPitchNode.Nodes.Add(measfeatNode);
            //-->Evaluatioin 
            strNodeText = rm.GetString("EvalParams");
            evalParamNode = new TreeNode(strNodeText);
            strNodeText = rm.GetString("Tolerance");
            evalTolNode = new TreeNode(strNodeText);
            // The pitch tolerances mirror the analysis tree's pitch rows: four (CV)/(CC) pairs and
            // one (Fr) runout row, nine rows in all.
            strNodeText = rm.GetString("TotalPitchError");
            evalPitchParamNode = new TreeNode(strNodeText + "(CV) : ");
            evalTolNode.Nodes.Add(evalPitchParamNode);
            evalPitchParamNode = new TreeNode(strNodeText + "(CC) : ");
            evalTolNode.Nodes.Add(evalPitchParamNode);
            strNodeText = rm.GetString("IndividualPitchError");
            evalPitchParamNode = new TreeNode(strNodeText + "(CV) : ");
            evalTolNode.Nodes.Add(evalPitchParamNode);
            evalPitchParamNode = new TreeNode(strNodeText + "(CC) : ");
            evalTolNode.Nodes.Add(evalPitchParamNode);
            strNodeText = rm.GetString("AdjacentPitchError");
            evalPitchParamNode = new TreeNode(strNodeText + "(CV) : ");
            evalTolNode.Nodes.Add(evalPitchParamNode);
            evalPitchParamNode = new TreeNode(strNodeText + "(CC) : ");
            evalTolNode.Nodes.Add(evalPitchParamNode);
            strNodeText = rm.GetString("PitchFluctuation");
            evalPitchParamNode = new TreeNode(strNodeText + "(CV) : ");
            evalTolNode.Nodes.Add(evalPitchParamNode);
            evalPitchParamNode = new TreeNode(strNodeText + "(CC) : ");
            evalTolNode.Nodes.Add(evalPitchParamNode);
            strNodeText = rm.GetString("Runout");
            evalPitchParamNode = new TreeNode(strNodeText + "(Fr) : ");
            evalTolNode.Nodes.Add(evalPitchParamNode);
            evalParamNode.Nodes.Add(evalTolNode);
            featPitchNode.Nodes.Add(evalParamNode);

            featNode.Nodes.Add(featPitchNode);
            rootNode.Nodes.Add(featNode);
            tvwParams.Nodes.Add(rootNode);
        }

        #endregion

        #region Windows Event Handle

        /// <summary>
        /// Runs each time the menu drops down, so item visibility follows isFileOpened at that
        /// moment.
        /// </summary>
        private void measureToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (isFileOpened)
            {
                measureToolStripMenuItem1.Visible = true;
                analyzeToolStripMenuItem.Visible = true;
                // This item is made visible first and then narrowed by gear type below; only a
                // BevelGear keeps it.
                createMasterFlankDataToolStripMenuItem.Visible = true;
                modifyGeometricParametersToolStripMenuItem.Visible = true;
                alignmentCreationToolStripMenuItem.Visible = true;
                dataViewerToolStripMenuItem.Visible = true;
                toolStripMenuItemMeasureMenu2.Visible = true;
                toolStripMenuItemMeasureMenu3.Visible = true;
                if (gearType == SpiralBevelGear.Lib.GearType.BevelGear)
                {
                    createMasterFlankDataToolStripMenuItem.Visible = true;
                }
                else
                {
                    createMasterFlankDataToolStripMenuItem.Visible = false;
                }
            }
            else
            {
                // With no file open, every listed item is hidden, including the master-flank item
                // whatever the gear type.
                measureToolStripMenuItem1.Visible = false;
                analyzeToolStripMenuItem.Visible = false;
                createMasterFlankDataToolStripMenuItem.Visible = false;
                modifyGeometricParametersToolStripMenuItem.Visible = false;
                alignmentCreationToolStripMenuItem.Visible = false;
                dataViewerToolStripMenuItem.Visible = false;
                toolStripMenuItemMeasureMenu2.Visible = false;
                toolStripMenuItemMeasureMenu3.Visible = false;
            }
        }

        /// <summary>
        /// Does nothing while isExecuting or isPcdmisLoading is set, or when no file is open.
        /// Otherwise every open child form is closed through CloseAllOpenedForms before the master
        /// grid form is shown.
        /// </summary>
        private void createMasterFlankDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (isExecuting || isPcdmisLoading || (!isFileOpened))
            {
                return;
            }
            CloseAllOpenedForms();
            ShowMasterGridForm();
        }

        #endregion

        #region Close and Refresh Opened Forms
        
        /// <summary>
        /// Calls the define and measure menu handlers again, with a null sender and null args, for
        /// whichever of those windows is open. The early return checks five flags, but only the
        /// define and measure flags lead to any work below.
        /// </summary>
        public void RefreshOpenedForm()
        {
            if (!isAlignWindowOpened && !isMeasureWindowOpened && !isEvalWindowOpened &&
                !isDefineWindowOpened && !isCreateNewFileWindowOpened)
            {
                return;
            }
            // Define Gear
            if (isDefineWindowOpened)
            {
                // The tab selected in the open define form is stored in ActivePageIndex before the
                // define handler runs. For a gear type that is neither cylinder nor bevel, the
                // value is set to 0.
                if (gearType == SpiralBevelGear.Lib.GearType.CylinderGear)
                {
                    ActivePageIndex = frmCYGDefine.tabCtrlParams.SelectedIndex;
                }
                else if (gearType == SpiralBevelGear.Lib.GearType.BevelGear)
                {
                    ActivePageIndex = frmBVGDefine.tabCtrlParams.SelectedIndex;
                }
                else
                {
                    ActivePageIndex = 0;
                }
                // The toolbar button is unchecked before the handler is called; the measure branch
                // does the same with tsbMeasure.
                tsbDefine.Checked = false;
                defineGearToolStripMenuItem_Click(null, null);
            }
            // Mea Gear
            if (isMeasureWindowOpened)
            {
                tsbMeasure.Checked = false;
                measureGearToolStripMenuItem_Click(null, null);
            }
        }

        /// <summary>
        /// Closes every child form whose flag is set, picks the instance by gearType, and clears
        /// each flag. Align, define and most measure forms get OnApply before Close; eval,
        /// new-file, master-flank, KChart and data-viewer forms are only closed. The early return
        /// checks eight flags but not frmDataViewerList, so when no flag is set, data viewers stay
        /// open and ResetToolbarCheckedState is not called.
        /// </summary>
        internal void CloseAllOpenedForms()
        {
            if (!isAlignWindowOpened && !isMeasureWindowOpened && !isEvalWindowOpened &&
                !isDefineWindowOpened && !isCreateNewFileWindowOpened && 
                !isMasterFlankMeasureDlgOpened && !isKChartLeadDlgOpened && !isKChartProfDlgOpened)
            {
                return;
            }
            // Align Gear
            if (isAlignWindowOpened)
            {
                // Only the form matching the current gearType is applied and closed. The flag is
                // cleared even when nothing matched, for example when the matching field is null.
                if ((gearType == SpiralBevelGear.Lib.GearType.CylinderGear) && (frmCYGAlign != null))
                {
                    frmCYGAlign.OnApply();
                    frmCYGAlign.Close();
                }
                if ((gearType == SpiralBevelGear.Lib.GearType.BevelGear) && (frmBVGAlign != null))
                {
                    frmBVGAlign.OnApply();
                    frmBVGAlign.Close();
                }
                if ((gearType == SpiralBevelGear.Lib.GearType.VisionGear) && (frmVisionAlign != null))
                {
                    frmVisionAlign.OnApply();
                    frmVisionAlign.Close();
                }
                if ((gearType == SpiralBevelGear.Lib.GearType.PortableGear) && (frmPortableAlign != null))
                {
                    frmPortableAlign.OnApply();
                    frmPortableAlign.Close();
                }
                isAlignWindowOpened = false;
            }
            // Mea Gear
            if (isMeasureWindowOpened)
            {
                if ((gearType == SpiralBevelGear.Lib.GearType.CylinderGear) && (frmCYGMeasure != null))
                {
                    frmCYGMeasure.OnApply();
                    frmCYGMeasure.Close();
                }
                if ((gearType == SpiralBevelGear.Lib.GearType.BevelGear) && (frmBVGMeasure != null))
                {
                    frmBVGMeasure.OnApply();
                    frmBVGMeasure.Close();
                }
                // The vision measure form is closed without OnApply, unlike the cylinder, bevel
                // and portable measure forms.
                if ((gearType == SpiralBevelGear.Lib.GearType.VisionGear) && (frmVisionMeasure != null))
                {
                    frmVisionMeasure.Close();
                }
                if ((gearType == SpiralBevelGear.Lib.GearType.PortableGear) && (this.frmPortableMeasure != null))
                {
                    this.frmPortableMeasure.OnApply();
                    this.frmPortableMeasure.Close();
                }
                isMeasureWindowOpened = false;
            }
            // Eval Gear
            if (isEvalWindowOpened)
            {
                // Cylinder and vision gears share the frmCYGEval instance. No branch handles
                // portable gears, but the flag is still cleared.
                if (gearType == SpiralBevelGear.Lib.GearType.CylinderGear ||
                    gearType == SpiralBevelGear.Lib.GearType.VisionGear )
                {
                    if (frmCYGEval != null)
                    {                        
                        frmCYGEval.Close();
                    }
                }
                if (gearType == SpiralBevelGear.Lib.GearType.BevelGear && frmBVGEval != null)
                {
                    frmBVGEval.Close();
                }
                isEvalWindowOpened = false;
            }
            // Define Gear
            if (isDefineWindowOpened)
            {
                // Define also shares frmCYGDefine between cylinder and vision gears, and calls
                // OnApply before Close. A portable gear matches no branch here.
                if (gearType == SpiralBevelGear.Lib.GearType.CylinderGear ||
                    gearType == SpiralBevelGear.Lib.GearType.VisionGear)
                {
                    if (frmCYGDefine != null)
                    {
                        frmCYGDefine.OnApply();
                        frmCYGDefine.Close();
                    }
                }
                if (gearType == SpiralBevelGear.Lib.GearType.BevelGear && frmBVGDefine != null)
                {
                    frmBVGDefine.OnApply();
                    frmBVGDefine.Close();
                }
                isDefineWindowOpened = false;
            }
            // CreateNewFile
            if (isCreateNewFileWindowOpened)
            {
                if (frmNewFile != null)
                {
                    frmNewFile.Close();
                }
                isCreateNewFileWindowOpened = false;
            }
            // MasterFlankMeasure
            if (isMasterFlankMeasureDlgOpened)
            {
                if (frmBVGMasterFlankMeasure != null)
                {
                    frmBVGMasterFlankMeasure.Close();
                }
                isMasterFlankMeasureDlgOpened = false;
            }
            // KChart Lead
            if (isKChartLeadDlgOpened)
            {
                // KChart forms are closed only for cylinder gears. The field is then set to null,
                // so a later check finds no instance.
                if ((gearType == SpiralBevelGear.Lib.GearType.CylinderGear) && (frmKChartLead != null))
                {
                    frmKChartLead.Close();
                    frmKChartLead = null;
                }
                isKChartLeadDlgOpened = false;
            }
            // KChart Profile
            if (isKChartProfDlgOpened)
            {
                if ((gearType == SpiralBevelGear.Lib.GearType.CylinderGear) && (frmKChartProfile != null))
                {
                    frmKChartProfile.Close();
                    frmKChartProfile = null;
                }
                isKChartProfDlgOpened = false;
            }
            // Close Data Viewer
            for (int i = 0; i < frmDataViewerList.Count; i++)
            {
                // Each non-null data viewer in the list is closed; null entries are skipped.
                FormDataViewer frmDataViewer = frmDataViewerList[i];
                if (frmDataViewer != null)
                {
                    frmDataViewer.Close();
                }
            }
            // The list is emptied after the loop, so no closed viewer stays referenced from it.
            frmDataViewerList.Clear();
            // Runs last, after every flag above has been cleared.
            ResetToolbarCheckedState();
        }

        #endregion

        #region General Methods

        /// <summary>
        /// Show and hide each do nothing when svrBevelReport is null; otherwise they pass true or
        /// false to PlotServer.ShowPageViewer.
        /// </summary>
        public void ShowReportViewer()
        {
            if (this.svrBevelReport != null)
            {
                this.svrBevelReport.PlotServer.ShowPageViewer(true);
            }
        }

        public void HideReportViewer()
        {
            if (this.svrBevelReport != null)
            {
                this.svrBevelReport.PlotServer.ShowPageViewer(false);
            }
        }

        private void DeleteAllPagesForReportViewer()
        {
            if (this.svrBevelReport != null)
            {
                this.svrBevelReport.DeleteAllPages();
            }
        }

        /// <summary>
        /// Deletes the pages first, then hides the viewer. Both steps are skipped, with no error,
        /// when svrBevelReport is null.
        /// </summary>
        public void ClearReportViewer()
        {
            DeleteAllPagesForReportViewer();
            HideReportViewer();
        }

        /// <summary>
        /// Refresh invalidates the form and its child controls and repaints them at once, so every
        /// size change causes a full redraw.
        /// </summary>
        private void FormMain_SizeChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        #endregion
    }
}
