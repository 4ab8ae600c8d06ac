/*
 * Builds and edits a measurement part program through the PCDLRN automation objects held in
 * partProgram. CreateNewScanLine turns an array of bevel points into a configured scan command and
 * writes each point as a nominal hit. Most other methods walk partProgram.Commands by 1-based
 * index to do one of three things: find the last feature or alignment, count or remove feature
 * blocks that end at an end-feature command, or rewrite tip commands. The removal methods then
 * move the insertion point after the last command, so later inserts are appended; DeleteHits does
 * this only when asked. Private helpers read tooth, row, column, flank and type from
 * underscore-separated feature names, and rotate points about Z to copy them onto other teeth.
 */
using System;
using System.Collections.Generic;
using PCDLRN;

using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear
{
    public partial class PartProgramWrapper
    {
        /// <summary>
        /// Compared with the int-cast Command.Type to find the command that closes a feature block.
        /// The delete methods treat the span from a matching feature command to this command as
        /// that feature's commands.
        /// </summary>
        private const int EndFeatureCommandType = 213;

        /// <summary>
        /// Returns null if InsertBasicScanCommand gives null, or if the user stops while hits are
        /// filled. nExecMode 0 selects center mode: start, end and boundary points are pushed out
        /// from the surface by the probe radius. Any other value uses the points as given. An empty
        /// points array throws IndexOutOfRangeException at points[0].
        /// </summary>
        public Command CreateNewScanLine(string scnID, DrarenoBevelPoint[] points, int nExecMode, double ProbeDiam)

        {

            Command newScanCmd = InsertBasicScanCommand(scnID, 100010, 200060);

            if (newScanCmd != null)

            {
                // The point count goes into the number-of-points field, while the hit count set
                // further down is this count plus one.
                int pt = points.Length;
                newScanCmd.PutText(pt.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_NUMPTS, 0);

                int KeepProbe0 = 2;

                newScanCmd.SetToggleString(KeepProbe0, ENUM_FIELD_TYPES.ENUM_SCAN5_PROBE0, 1000006);

                int ExecMode = 1;

                // nExecMode 0 writes execution toggle 1; every other value writes 3.
                if (nExecMode == 0)

                    ExecMode = 1;

                else

                    ExecMode = 3;

                newScanCmd.SetToggleString(ExecMode, ENUM_FIELD_TYPES.ENUM_SCAN5_EXECMODE, 1000003);

                newScanCmd.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_SCAN5_AUTOALLOWSYNCHAND, 0);
                
                newScanCmd.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_SCAN5_AUTOSAFEAXIS, 0);

                newScanCmd.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_SCAN5_SAFE_PLN_RETRACT_MOVE, 0);

                double tempfactor = 1;
                // The approach distance is fixed at 2.54 for millimetre programs. In inch programs
                // it is divided by 25.4, giving 0.1, so the physical length stays the same.
                if (Unit == UNITTYPE.INCH)
                    tempfactor = 25.4;
                string goDownInc = string.Format("{0}", 2.54 / tempfactor);
                
                newScanCmd.PutText(goDownInc, ENUM_FIELD_TYPES.ENUM_SCAN5_APPRDIST, 1000006);

                int toggle = 2;

                newScanCmd.SetToggleString(toggle, ENUM_FIELD_TYPES.ENUM_SCAN5_NOMINALS, 1000005);

                newScanCmd.PutText("0", ENUM_FIELD_TYPES.ENUM_SCAN5_MVCTPT, 0);

                newScanCmd.PutText("0", ENUM_FIELD_TYPES.ENUM_SCAN5_FDIST, 1000001);

                DrarenoBevelPoint ptStart = new DrarenoBevelPoint();
               
                // The same flag drives the start, end and boundary offsets below, so the three
                // stay consistent.
                bool isCenter = (nExecMode == 0);
               
                // The probe radius: diameter 2 gives an offset of 1 along the vector.
                double probeRadius = ProbeDiam / 2;

                // Example: ProbeDiam 4 and a first point (10, 0, 5) with vector (0, 0, 1) give a
                // start of (10, 0, 7); the I, J and K are copied unchanged.
                if (isCenter)
                {
                    ptStart.X = points[0].X + probeRadius * points[0].I;
                    ptStart.Y = points[0].Y + probeRadius * points[0].J;
                    ptStart.Z = points[0].Z + probeRadius * points[0].K;
                    ptStart.I = points[0].I;
                    ptStart.J = points[0].J;
                    ptStart.K = points[0].K;
                }
                else
                {
                    ptStart.X = points[0].X;
                    ptStart.Y = points[0].Y;
                    ptStart.Z = points[0].Z;
                    ptStart.I = points[0].I;
                    ptStart.J = points[0].J;
                    ptStart.K = points[0].K;
                }

                newScanCmd.PutText(ptStart.X.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_STRT_PT_X, 1000001);
                newScanCmd.PutText(ptStart.Y.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_STRT_PT_Y, 1000001);
                newScanCmd.PutText(ptStart.Z.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_STRT_PT_Z, 1000001);

                newScanCmd.PutText(ptStart.I.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_STRT_VEC_I, 1000001);
                newScanCmd.PutText(ptStart.J.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_STRT_VEC_J, 1000001);
                newScanCmd.PutText(ptStart.K.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_STRT_VEC_K, 1000001);


                DrarenoBevelPoint ptEnd = new DrarenoBevelPoint();
               
                
                // The end point is built the same way as the start, from the last point in the
                // array.
                if (isCenter)
                {
                    ptEnd.X = points[pt - 1].X + probeRadius * points[pt - 1].I;
                    ptEnd.Y = points[pt - 1].Y + probeRadius * points[pt - 1].J;
                    ptEnd.Z = points[pt - 1].Z + probeRadius * points[pt - 1].K;
                    ptEnd.I = points[pt - 1].I;
                    ptEnd.J = points[pt - 1].J;
                    ptEnd.K = points[pt - 1].K;
                }
                else
                {
                    ptEnd.X = points[pt - 1].X;
                    ptEnd.Y = points[pt - 1].Y;
                    ptEnd.Z = points[pt - 1].Z;
                    ptEnd.I = points[pt - 1].I;
                    ptEnd.J = points[pt - 1].J;
                    ptEnd.K = points[pt - 1].K;
                }

                newScanCmd.PutText(ptEnd.X.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_END_PT_X, 1000001);
                newScanCmd.PutText(ptEnd.Y.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_END_PT_Y, 1000001);
                newScanCmd.PutText(ptEnd.Z.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_END_PT_Z, 1000001);

                newScanCmd.PutText(ptEnd.I.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_END_VEC_I, 1000001);
                newScanCmd.PutText(ptEnd.J.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_END_VEC_J, 1000001);
                newScanCmd.PutText(ptEnd.K.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_END_VEC_K, 1000001);


                // ptd3 is the normalized direction from the first to the last nominal point and is
                // written as the scan direction. The first joint vector comes from Vector.Cross of
                // ptd3 and the first point's vector. pt9 further down combines that result with
                // the last point's vector.
                Vector ptd1 = new Vector(points[0].I, points[0].J, points[0].K);
                Vector ptd2 = new Vector(points[pt - 1].I, points[pt - 1].J, points[pt - 1].K);
                Vector ptd3 = new Vector(points[pt - 1].X - points[0].X, points[pt - 1].Y - points[0].Y, points[pt - 1].Z - points[0].Z);
                ptd3.Normalize();

                newScanCmd.PutText(ptd3.I.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_SCAN_VEC_I, 1000001);
                newScanCmd.PutText(ptd3.J.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_SCAN_VEC_J, 1000001);
                newScanCmd.PutText(ptd3.K.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_SCAN_VEC_K, 1000001);

                Vector pt8 = Vector.Cross(ptd3, ptd1);

                newScanCmd.PutText(pt8.I.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_JNT_VEC1_I, 1000001);
                newScanCmd.PutText(pt8.J.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_JNT_VEC1_J, 1000001);
                newScanCmd.PutText(pt8.K.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_JNT_VEC1_K, 1000001);

                // SetBoundary("Plane") returns 3.
                int boundary = SetBoundary("Plane");

                newScanCmd.SetToggleString(boundary, ENUM_FIELD_TYPES.ENUM_SCAN5_BOUND_DIM, 1000004);

                // The boundary point repeats the end-point calculation, so it equals the end point
                // written above, with the same probe offset.
                if (isCenter)
                {
                    ptEnd.X = points[pt - 1].X + probeRadius * points[pt - 1].I;
                    ptEnd.Y = points[pt - 1].Y + probeRadius * points[pt - 1].J;
                    ptEnd.Z = points[pt - 1].Z + probeRadius * points[pt - 1].K;
                    ptEnd.I = points[pt - 1].I;
                    ptEnd.J = points[pt - 1].J;
                    ptEnd.K = points[pt - 1].K;
                }
                else
                {
                    ptEnd.X = points[pt - 1].X;
                    ptEnd.Y = points[pt - 1].Y;
                    ptEnd.Z = points[pt - 1].Z;
                    ptEnd.I = points[pt - 1].I;
                    ptEnd.J = points[pt - 1].J;
                    ptEnd.K = points[pt - 1].K;
                }

                newScanCmd.PutText(ptEnd.X.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_BND_PT_X, 1000004);
                newScanCmd.PutText(ptEnd.Y.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_BND_PT_Y, 1000004);
                newScanCmd.PutText(ptEnd.Z.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_BND_PT_Z, 1000004);

                Vector pt9 = Vector.Cross(pt8, ptd2);

                newScanCmd.PutText(pt9.I.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_JNT_VEC2_I, 1000004);
                newScanCmd.PutText(pt9.J.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_JNT_VEC2_J, 1000004);
                newScanCmd.PutText(pt9.K.ToString(), ENUM_FIELD_TYPES.ENUM_SCAN5_JNT_VEC2_K, 1000004);

                newScanCmd.PutText("1", ENUM_FIELD_TYPES.ENUM_SCAN5_DRV_IJK, 1000004);

                // Hits are written only when the command exposes a FeatureCommand; otherwise the
                // command is marked without nominal hits.
                PCDLRN.FeatCmd featPcdmis = newScanCmd.FeatureCommand;
                if (featPcdmis != null)
                {
                    // The loop writes position and vector for hits 1 to pt, using 1-based hit
                    // indexes; hit i + 1 holds points[i].
                    featPcdmis.NumHits = pt + 1;


                    for (int i = 0; i < pt; i++)
                    {


                        featPcdmis.SetHit(i + 1, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_NOMINAL, points[i].X, points[i].Y, points[i].Z);
                        featPcdmis.SetHit(i + 1, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_NOMINAL, points[i].I, points[i].J, points[i].K);

                        // The progress bar moves one step per hit. DoEvents lets the message form
                        // process input, so StopNow can change between hits. Returning null here
                        // skips Mark.
                        frmMsg.progressBarMsg.Value++;

                        if (frmMsg.StopNow)
                        {
                            return null;
                        }
                        System.Windows.Forms.Application.DoEvents();
                    }

                }

                newScanCmd.Mark();

            }

            return newScanCmd;

        }

        /// <summary>
        /// Keeps the last command whose IsFeature is true while scanning the whole list; returns
        /// null when the program has no feature command.
        /// </summary>
        Command GetGetLastFeatExecMode()
        {
            Commands cmds = partProgram.Commands;

            Command getCmd = null;

            Command GetLastFeat = null;
            for (int i = 1; i <= cmds.Count; i++)
            {

                getCmd = cmds.Item(i);

                if (getCmd.IsFeature)
                {

                    GetLastFeat = getCmd;


                }


            }
            return GetLastFeat;

        }

        /// <summary>
        /// Returns the 1-based index of the last alignment command, matching Commands.Item
        /// indexing, or 0 when there is none.
        /// </summary>
        int GetGetLastAlignInd()
        {
            Commands cmds = partProgram.Commands;

            Command getCmd = null;

            int LastAlignInd = 0;
            for (int i = 1; i <= cmds.Count; i++)
            {

                getCmd = cmds.Item(i);

                if (getCmd.IsAlignment)
                {

                    LastAlignInd = i;


                }


            }
            return LastAlignInd;

        }

        /// <summary>
        /// Returns the last alignment command, or null when there is none. MachineToPartMatrix is
        /// copied only from alignments whose trimmed ID is non-empty, so the returned command and
        /// the matrix can come from different alignments. When no alignment has an ID, matrix keeps
        /// the caller's value.
        /// </summary>
        public AlignCmnd GetLastAlignMatrix(ref DmisMatrix matrix)
        {
            Commands cmds = partProgram.Commands;

            Command getCmd = null;
            AlignCmnd getAlign = null;

            for (int i = 1; i <= cmds.Count; i++)
            {

                getCmd = cmds.Item(i);

                if (getCmd.IsAlignment)
                {
                    getAlign = getCmd.AlignmentCommand;

                    if (getAlign.ID.Trim() != string.Empty)
                    {
                        matrix = getAlign.MachineToPartMatrix;
                    }

                }
            }

            return getAlign;

        }


        public void Refresh()
        {
            partProgram.RefreshPart();
        }

        public void MarkAll()
        {
            partProgram.Commands.MarkAll(true);
        }

        public void UnMarkAll()
        {
            partProgram.Commands.ClearMarked();
        }

        public bool Execute()
        {
            return partProgram.EXECUTE();
        }

        /// <summary>
        /// isExecuting is cleared only after currentCommand.EXECUTE returns; if EXECUTE throws, the
        /// flag stays set.
        /// </summary>
        private void ExecutingCommand()
        {
            currentCommand.EXECUTE();

            isExecuting = false;

        }

        public void SetInsertionAtEnd()
        {
            setInsertionAtEnd();
        }

        /// <summary>
        /// Putting the insertion point after Item(Count), the last command, makes newly inserted
        /// commands append to the program.
        /// </summary>
        private void setInsertionAtEnd()
        {
            Commands cmds = partProgram.Commands;

            cmds.InsertionPointAfter(cmds.Item(cmds.Count));
        }

        /// <summary>
        /// The comparisons are exact and case-sensitive. Any unknown name returns 3, the same as
        /// "Plane" and "OldStyle".
        /// </summary>
        int SetBoundary(string BoundaryType)
        {

            int boundary = 3;

            if (BoundaryType == "Plane") boundary = 3;

            if (BoundaryType == "Sphere") boundary = 5;

            if (BoundaryType == "Cylinder") boundary = 1;

            if (BoundaryType == "Cone") boundary = 2;

            if (BoundaryType == "OldStyle") boundary = 3;

            return boundary;

        }

        /// <summary>
        /// Counts only feature commands whose ID equals featID exactly, case-sensitive. A result
        /// above 1 means duplicate IDs, which UpdateAllFeatures relies on.
        /// </summary>
        public int FindFeatCount(string featID)
        {


            Commands cmds = partProgram.Commands;

            Command cmd = null;

            int featCount = 0;
            for (int i = 1; i <= cmds.Count; i++)
            {
                cmd = cmds.Item(i);

                if (cmd.IsFeature)
                    if (cmd.ID == featID) featCount++;

            }

            return featCount;

        }

        /// <summary>
        /// Renames the feature to "DELETE" without removing any command, then moves the insertion
        /// point to the end.
        /// </summary>
        public void MarkDeleted(string featID)
        {
            Commands cmds = partProgram.Commands;

            Command cmd = cmds.Item(featID);

            cmd.ID = "DELETE";

            SetInsertionAtEnd();
        }



        /// <summary>
        /// Keeps only the last copy of a duplicated feature. With 3 copies, tolIndex is 3 and
        /// DeleteFirstFeature runs twice, each time removing the earliest remaining copy. 0 or 1
        /// copies change nothing.
        /// </summary>
        public void UpdateAllFeatures(string FeatureID)
        {


            int tolIndex = FindFeatCount(FeatureID);

            if (tolIndex > 1)
            {

                for (int i = 0; i < tolIndex - 1; i++)
                {
                    DeleteFirstFeature(FeatureID);
                }
            }


        }

        /// <summary>
        /// Removes the first feature with this ID, from its feature command through the next
        /// end-feature command, both included; the break stops at that first end command. If no
        /// end-feature command follows, end stays 0 and nothing is removed. DoEvents runs once per
        /// command scanned.
        /// </summary>
        public void DeleteFirstFeature(string FeatureId)
        {
            Commands cmds = partProgram.Commands;

            int Start = 0;
            int end = 0;
            bool DeleteHits = false;
            bool DeleteHitsIfTrue = false;

            for (int i = 1; i <= cmds.Count; i++)
            {
                System.Windows.Forms.Application.DoEvents();
              

                if (cmds.Item(i).IsFeature && cmds.Item(i).ID == FeatureId)
                {
                    Start = i;
                    DeleteHits = true;
                    DeleteHitsIfTrue = true;
                }

                // Start is 0 before any match, so this test passes for every i; DeleteHits is what
                // limits the end search to commands after the match.
                if (i >= Start)
                {
                    if (DeleteHits)
                    {
                        if ((int)cmds.Item(i).Type == EndFeatureCommandType)
                        {
                            end = i;
                            DeleteHits = false;
                            break;
                        }
                    }
                }
            }

            // Removal runs backwards so that removing item i does not shift the indexes still to
            // be removed.
            if (DeleteHitsIfTrue)
                for (int i = end; i >= Start; i--)
                    cmds.Item(i).Remove();

            SetInsertionAtEnd();
        }

        /// <summary>
        /// Same search as DeleteFirstFeature but without the break, so each later match resets
        /// Start and the removed block belongs to the last feature with this ID. If the last match
        /// has no end-feature command after it, end keeps an earlier value or 0. That value is
        /// below Start, so nothing is removed.
        /// </summary>
        public void DeleteFeature(string FeatureId)
        {
            Commands cmds = partProgram.Commands;

            int Start = 0;
            int end = 0;
            bool DeleteHits = false;
            bool DeleteHitsIfTrue = false;

            for (int i = 1; i <= cmds.Count; i++)
            {
                System.Windows.Forms.Application.DoEvents();


                if (cmds.Item(i).IsFeature && cmds.Item(i).ID == FeatureId)
                {
                    Start = i;
                    DeleteHits = true;
                    DeleteHitsIfTrue = true;
                }

                if (i >= Start)
                {
                    if (DeleteHits)
                    {
                        if ((int)cmds.Item(i).Type == EndFeatureCommandType)
                        {
                            end = i;
                            DeleteHits = false;

                        }
                    }
                }
            }

            if (DeleteHitsIfTrue)
                for (int i = end; i >= Start; i--)
                    cmds.Item(i).Remove();

            SetInsertionAtEnd();
        }

        /// <summary>
        /// Sets NumHits to 0 on every matching feature command. It then removes the hit commands
        /// that start at the first hit after a match and run up to the command just before the next
        /// end-feature command; that end command itself is kept. With moveToEnd false, the
        /// insertion point is left where it was.
        /// </summary>
        void DeleteHits(string FeatureId, bool moveToEnd)
        {
            Commands cmds = partProgram.Commands;

            int Start = 0;
            int end = 0;
            bool DeleteHits = false;
            Command cmd = null;

            for (int i = 1; i <= cmds.Count; i++)
            {
                cmd = cmds.Item(i);

                if (cmd.IsFeature && cmd.ID == FeatureId)
                {
                    cmd.FeatureCommand.NumHits = 0;
                    DeleteHits = true;
                }

                if (DeleteHits && cmd.IsHit && Start == 0)
                {
                    Start = i;
                }

                // A feature without hit commands ends before any hit: later hits are another feature's.
                if (DeleteHits && Start == 0 && (int)cmd.Type == EndFeatureCommandType)
                {
                    DeleteHits = false;
                }

                // end is fixed once, at the first end-feature command at or after Start. Example:
                // hits at 5 to 8 and an end command at 9 give Start 5 and end 8, so commands 5 to
                // 8 are removed.
                if (Start > 0 && i >= Start&&end == 0 )
                {
                    if ((int)cmd.Type == EndFeatureCommandType)
                    {
                        end = i-1;
                    }
                }
            }

            // If no end-feature command follows the first hit, end stays 0 and this test stops any
            // removal.
            if (Start > 0 && end >= Start)            
                for (int i = end; i >= Start; i--)
                    cmds.Item(i).Remove();

            if(moveToEnd)
            SetInsertionAtEnd();
        }

        public void ConvertFeature(Command cmdPcdmis, FeatType oriType, FeatType resultType)
        {
            int toggleAlgo = 0;
            // resultType picks the toggle index written to the geometry-algorithm field; types not
            // listed leave 0.
            switch (resultType)
            {
                case FeatType.Circle: { toggleAlgo = 2; break; }
                case FeatType.Point: { toggleAlgo = 6; break; }
                case FeatType.Line: { toggleAlgo = 7; break; }
                case FeatType.Plane: { toggleAlgo = 3; break; }
                case FeatType.Ellipse: { toggleAlgo = 5; break; }
                case FeatType.Cylinder: { toggleAlgo = 4; break; }

            }

            cmdPcdmis.SetToggleString(toggleAlgo, ENUM_FIELD_TYPES.ENUM_GEOALGO, 0);
        }

        /// <summary>
        /// Compares tip names case-insensitively through ToUpper, so "t1a0" against "T1A0" returns
        /// false. outTip always receives the point's tip name in its original case, whether or not
        /// a change is needed.
        /// </summary>
        public bool NeedChangeTip(DrarenoBevelPoint point, string currectTip, out string outTip)
        {
            string tipPoint = point.Tip.Name.ToUpper();
            string currectTip1 = currectTip.ToUpper();
            outTip = point.Tip.Name;
            return !(tipPoint == currectTip1);
        }

        /// <summary>
        /// Every active-tip command in the program gets the same TipID. DoEvents runs once per
        /// command so the UI keeps responding on long programs.
        /// </summary>
        public void InitCorrectTip(string TipName)
        {
            Commands cmds = partProgram.Commands;

            Command cmd = null;
            for (int i = 1; i <= cmds.Count; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                cmd = cmds.Item(i);

                if (cmd.IsActiveTip)
                {
                    ActiveTip activeTip = cmd.ActiveTipCommand;
                    activeTip.TipID = TipName;                   
                }
            }          
        }

        /// <summary>
        /// Names are split on '_' into at most 10 parts, and the tenth part keeps any further
        /// underscores. For MASTERFLANK or TOPOGRAPHY names, part 4 is returned:
        /// "MASTERFLANK_CONVEX_A_7_2_3" gives 2. Other prefixes give 0. A name with too few parts
        /// throws IndexOutOfRangeException; a non-numeric part makes Convert.ToInt32 throw
        /// FormatException.
        /// </summary>
        private int CheckMasterFlankRow(string featName)
        {
            char[] splitchar = { '_' };
            string[] name = featName.Split(splitchar, 10);
            if (name[0] == "MASTERFLANK" || name[0] == "TOPOGRAPHY")
            {
                return System.Convert.ToInt32(name[4]);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same split and prefixes as CheckMasterFlankRow, but part 5 is read:
        /// "MASTERFLANK_CONVEX_A_7_2_3" gives 3.
        /// </summary>
        private int CheckMasterFlankCol(string featName)
        {
            char[] splitchar = { '_' };
            string[] name = featName.Split(splitchar, 10);
            if (name[0] == "MASTERFLANK" || name[0] == "TOPOGRAPHY")
            {
                return System.Convert.ToInt32(name[5]);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// PITCH names return 0 without reading more parts. MASTERFLANK and TOPOGRAPHY read part 3,
        /// so "MASTERFLANK_CONVEX_A_7_2_3" gives 7. Every other prefix must have a number in part
        /// 1, or Convert.ToInt32 throws.
        /// </summary>
        private int CheckFeatToothNo(string featName)
        {
            char[] splitchar = { '_' };
            string[] name = featName.Split(splitchar, 10);
            if (name[0] == "PITCH")
            {
                return 0;
            }
            else if (name[0] == "MASTERFLANK" || name[0] == "TOPOGRAPHY")
            {
                return System.Convert.ToInt32(name[3]);
            }
            else
            {
                return System.Convert.ToInt32(name[1]);
            }
        }

        /// <summary>
        /// Defaults to convex when nothing matches. For other names "L" or "R" is read from the
        /// second part.
        /// </summary>
        private FlankMode CheckFeatFlank(string featName)
        {
            char[] splitchar = { '_' };
            string[] name = featName.Split(splitchar, 10);
            FlankMode mode = FlankMode.ConvexFlank;

            // Only an exact upper-case CONVEX or CONCAVE in part 1 sets the mode here; any other
            // text keeps the convex default.
            if (name[0] == "MASTERFLANK" || name[0] == "TOPOGRAPHY")
            {
                if (name[1] == "CONVEX")
                {
                    mode = FlankMode.ConvexFlank;
                }
                else if (name[1] == "CONCAVE")
                {
                    mode = FlankMode.ConcaveFlank;
                }

            }
            else
            {
                if (name[1] == "L")
                {
                    mode = FlankMode.ConvexFlank;
                }
                else if (name[1] == "R")
                {
                    mode = FlankMode.ConcaveFlank;
                }
            }

            return mode;
        }

        private FeatType CheckFeatType(string featName)
        {
            char[] splitchar = { '_' };
            string[] name = featName.Split(splitchar, 10);
            FeatType type = FeatType.None;

            // Only the three exact upper-case prefixes map to a type; any other prefix, including
            // lower case, gives FeatType.None.
            switch (name[0])
            {
                case "PITCH":
                    type = FeatType.Pitch;
                    break;
                case "MASTERFLANK":
                    type = FeatType.MasterFlank;
                    break;
                case "TOPOGRAPHY":
                    type = FeatType.Topography;
                    break;
                default:
                    break;
            }
            return type;
        }

        /// <summary>
        /// Returns 2*teethNumbers clearance points rotated evenly around Z, first for firstPoint
        /// then for secondPoint. Only X, Y and Z are filled; the I, J and K of each result keep the
        /// values set by the DrarenoBevelPoint constructor. teethNumbers of zero makes the step angle
        /// infinite.
        /// </summary>
        private DrarenoBevelPoint[] calculateMovePoint(DrarenoBevelPoint firstPoint, DrarenoBevelPoint secondPoint, double clearConeDist, int teethNumbers, bool isface, double toothHeight)
        {
            DrarenoBevelPoint[] ptArray = new DrarenoBevelPoint[2 * teethNumbers];
            double toolteeth = 2 * Math.PI / teethNumbers;
            double ptX = 0;
            double ptY = 0;
            double ptZ = 0;
            double ptXE = 0;
            double ptYE = 0;
            double ptZE = 0;
            // The offset is computed once from the unrotated I, J and K of each input point. Face
            // mode uses clearConeDist alone; otherwise toothHeight is added, so the move points
            // sit one tooth height further out.
            if (isface)
            {
                ptX = clearConeDist * firstPoint.I;
                ptY = clearConeDist * firstPoint.J;
                ptZ = clearConeDist * firstPoint.K;
                ptXE = clearConeDist * secondPoint.I;
                ptYE = clearConeDist * secondPoint.J;
                ptZE = clearConeDist * secondPoint.K;
            }
            else
            {
                ptX = (clearConeDist + toothHeight) * firstPoint.I;
                ptY = (clearConeDist + toothHeight) * firstPoint.J;
                ptZ = (clearConeDist + toothHeight) * firstPoint.K;
                ptXE = (clearConeDist + toothHeight) * secondPoint.I;
                ptYE = (clearConeDist + toothHeight) * secondPoint.J;
                ptZE = (clearConeDist + toothHeight) * secondPoint.K;
            }

            // Each copy rotates the offset point about the Z axis by i steps and keeps its Z.
            // Example: teethNumbers 4 gives a step of π/2, so an offset point (10, 0, 5) becomes
            // about (0, 10, 5) at i = 1.
            for (int i = 0; i < teethNumbers; i++)
            {
                DrarenoBevelPoint pt = new DrarenoBevelPoint();
                pt.X = (firstPoint.X + ptX) * Math.Cos(toolteeth * i) - (firstPoint.Y + ptY) * Math.Sin(toolteeth * i);
                pt.Y = (firstPoint.X + ptX) * Math.Sin(toolteeth * i) + (firstPoint.Y + ptY) * Math.Cos(toolteeth * i);
                pt.Z = firstPoint.Z + ptZ;
                ptArray[i] = pt;
            }
            for (int i = 0; i < teethNumbers; i++)
            {
                DrarenoBevelPoint pt = new DrarenoBevelPoint();
                pt.X = (secondPoint.X + ptXE) * Math.Cos(toolteeth * i) - (secondPoint.Y + ptYE) * Math.Sin(toolteeth * i);
                pt.Y = (secondPoint.X + ptXE) * Math.Sin(toolteeth * i) + (secondPoint.Y + ptYE) * Math.Cos(toolteeth * i);
                pt.Z = secondPoint.Z + ptZE;
                ptArray[i + teethNumbers] = pt;
            }
            return ptArray;
        }

        private DrarenoBevelPoint[] calculatePoint(DrarenoBevelPoint firstPoint, DrarenoBevelPoint secondPoint, int tolTeeth, int tolTeethNumbers, int[] toothNo)
        {
            // toothNo uses 1-based tooth numbers, and tooth 1 maps to angle 0. Example:
            // tolTeethNumbers 20 and toothNo[1] = 6 give angle[0] = 2π/20 × 5 = π/2. toothNo must
            // hold at least tolTeeth entries.
            double[] angle = new double[tolTeeth - 1];
            for (int i = 0; i < tolTeeth - 1; i++)
            {
                angle[i] = 2 * Math.PI / tolTeethNumbers * (toothNo[i + 1] - 1);
            }
            // The first half of the result holds the copies of firstPoint and the second half the
            // copies of secondPoint. Entry 0 of each half is the unrotated point. Later entries
            // rotate both position and I, J vector about Z by angle[i - 1], keeping Z and K.
            DrarenoBevelPoint[] ptArray = new DrarenoBevelPoint[2 * tolTeeth];
            for (int i = 0; i < tolTeeth; i++)
            {
                DrarenoBevelPoint pt = new DrarenoBevelPoint();
                if (i == 0)
                {
                    pt.X = firstPoint.X;
                    pt.Y = firstPoint.Y;
                    pt.Z = firstPoint.Z;
                    pt.I = firstPoint.I;
                    pt.J = firstPoint.J;
                    pt.K = firstPoint.K;
                }
                if (i > 0)
                {
                    pt.X = firstPoint.X * Math.Cos(angle[i - 1]) - firstPoint.Y * Math.Sin(angle[i - 1]);
                    pt.Y = firstPoint.X * Math.Sin(angle[i - 1]) + firstPoint.Y * Math.Cos(angle[i - 1]);
                    pt.Z = firstPoint.Z;
                    pt.I = firstPoint.I * Math.Cos(angle[i - 1]) - firstPoint.J * Math.Sin(angle[i - 1]);
                    pt.J = firstPoint.I * Math.Sin(angle[i - 1]) + firstPoint.J * Math.Cos(angle[i - 1]);
                    pt.K = firstPoint.K;
                }
                ptArray[i] = pt;
            }
            for (int i = 0; i < tolTeeth; i++)
            {
                DrarenoBevelPoint pt = new DrarenoBevelPoint();
                if (i == 0)
                {
                    pt.X = secondPoint.X;
                    pt.Y = secondPoint.Y;
                    pt.Z = secondPoint.Z;
                    pt.I = secondPoint.I;
                    pt.J = secondPoint.J;
                    pt.K = secondPoint.K;
                }
                if (i > 0)
                {
                    pt.X = secondPoint.X * Math.Cos(angle[i - 1]) - secondPoint.Y * Math.Sin(angle[i - 1]);
                    pt.Y = secondPoint.X * Math.Sin(angle[i - 1]) + secondPoint.Y * Math.Cos(angle[i - 1]);
                    pt.Z = secondPoint.Z;
                    pt.I = secondPoint.I * Math.Cos(angle[i - 1]) - secondPoint.J * Math.Sin(angle[i - 1]);
                    pt.J = secondPoint.I * Math.Sin(angle[i - 1]) + secondPoint.J * Math.Cos(angle[i - 1]);
                    pt.K = secondPoint.K;
                }
                ptArray[i + tolTeeth] = pt;
            }
            return ptArray;
        }
    }
}
