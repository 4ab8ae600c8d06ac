/*
 * Builds commands into the open part program held in partProgram, one method per command kind:
 * moves, clearance planes, comments, a 2D distance dimension, mode switches, probe loads, tip
 * activations, cylinder features, move and hit points, and alignments. Most methods call
 * SetInsertionAtEnd, add a command, fill its fields by field type and index, mark it, and then set
 * the insertion point after it so the next insert follows. Methods named AnyWhere, and
 * InsertBevelMovePointsCommand, skip SetInsertionAtEnd and add at the current insertion point. The
 * cylinder builders add a feature header, then its hits and helper commands, then an ENDEF, and
 * fill the header's fields last. The single bevel point helpers and the alignment builders neither
 * mark nor move the insertion point, so placement is left to the caller.
 */
using System;
using PCDLRN;

namespace RalraNor.Gear
{
    public partial class PartProgramWrapper
    {
        /// <summary>
        /// Adds a move at the current insertion point rather than at the end, marks it, and leaves
        /// the insertion point after it so a following insert continues from there.
        /// </summary>
        public Command InsertClearPlaneMoveAnyWhere()
        {
            Commands cmds;
            Command cmd;

            cmds = partProgram.Commands;
            cmd = cmds.Add(OBTYPE.MOV, true);
            if (cmd != null)
            {
                cmd.Mark();
            }
            cmds.InsertionPointAfter(cmd);
            return cmd;
        }

        /// <summary>
        /// Same as InsertClearPlaneMoveAnyWhere except that it calls SetInsertionAtEnd first.
        /// InsertExternalCylinderCommmand calls it before the hits when Dcc is true.
        /// </summary>
        public Command InsertClearPlaneMove()
        {
            Commands cmds;
            Command cmd;

            cmds = partProgram.Commands;
            this.SetInsertionAtEnd();
            cmd = cmds.Add(OBTYPE.MOV, true);
            if (cmd != null)
            {
                cmd.Mark();
            }
            cmds.InsertionPointAfter(cmd);
            return cmd;
        }

        public Command InsertClearPlaneAnyWhere(int axis, string clrHeight, int pass, string passHeight)
        {
            Commands cmds;
            Command cmd;
            ModalCmd mc;

            cmds = partProgram.Commands;
            cmd = cmds.Add(OBTYPE.CLRPLANE, true);
            if (cmd != null)
            {
                mc = cmd.ModalCommand;
                mc.ClearPlane = (ENUM_PLANE_TYPE)axis;
                mc.PassPlane = (ENUM_PLANE_TYPE)pass;
                mc.DISTANCE = Convert.ToDouble(clrHeight);
                mc.Distance2 = Convert.ToDouble(passHeight);

            }
            cmds.InsertionPointAfter(cmd);
            return cmd;

        }
        /// <summary>
        /// isVariable picks between two ways of filling the same fields: typed modal properties
        /// holding parsed numbers, or text and expressions, so that clrHeight and passHeight can be
        /// expressions rather than plain numbers.
        /// </summary>
        public Command InsertClearPlane(int axis, string clrHeight, int pass, string passHeight, bool On, bool isVariable)
        {
            Commands cmds;
            Command cmd;
            ModalCmd mc;

            cmds = partProgram.Commands;
            this.SetInsertionAtEnd();
            cmd = cmds.Add(OBTYPE.CLRPLANE, true);
            if (cmd != null)
            {
                // In the constant path, axis and pass are cast directly to the enum, and both
                // heights must parse as numbers.
                if (!isVariable)
                {
                    mc = cmd.ModalCommand;
                    mc.ClearPlane = (ENUM_PLANE_TYPE)axis;
                    mc.PassPlane = (ENUM_PLANE_TYPE)pass;
                    mc.DISTANCE = Convert.ToDouble(clrHeight);
                    mc.Distance2 = Convert.ToDouble(passHeight);
                    mc.On = On;
                }
                else
                {
                    // In this path the On state goes in as ON or OFF text rather than through
                    // mc.On.
                    if (On)
                        cmd.PutText("ON", ENUM_FIELD_TYPES.FLD_AXIS_MODE_MANDCC, 0);
                    else
                        cmd.PutText("OFF", ENUM_FIELD_TYPES.FLD_AXIS_MODE_MANDCC, 0);

                    // Maps the pass code to axis text: 0 ZPLUS, 1 XPLUS, 2 YPLUS, 3 ZMINUS, 4
                    // XMINUS, 5 YMINUS. Any other value, negatives included, falls back to ZPLUS;
                    // for example, pass 4 gives XMINUS.
                    string passAxis = "ZPLUS";
                    switch (pass)
                    {
                        case 0:
                            passAxis = "ZPLUS";
                            break;
                        case 1:
                            passAxis = "XPLUS";
                            break;
                        case 2:
                            passAxis = "YPLUS";
                            break;
                        case 3:
                            passAxis = "ZMINUS";
                            break;
                        case 4:
                            passAxis = "XMINUS";
                            break;
                        case 5:
                            passAxis = "YMINUS";
                            break;
                        default:
                            passAxis = "ZPLUS";
                            break;
                    }

                    // Same table for the clearance axis: axis 3 gives ZMINUS, while axis 9 falls
                    // back to ZPLUS.
                    string clrAxis = "ZPLUS";
                    switch (axis)
                    {
                        case 0:
                            clrAxis = "ZPLUS";
                            break;
                        case 1:
                            clrAxis = "XPLUS";
                            break;
                        case 2:
                            clrAxis = "YPLUS";
                            break;
                        case 3:
                            clrAxis = "ZMINUS";
                            break;
                        case 4:
                            clrAxis = "XMINUS";
                            break;
                        case 5:
                            clrAxis = "YMINUS";
                            break;
                        default:
                            clrAxis = "ZPLUS";
                            break;
                    }

                    // Index 1 holds the clearance plane and index 2 the pass plane, both for the
                    // axis text here and for the height fields below.
                    cmd.PutText(clrAxis, ENUM_FIELD_TYPES.FLD_VecAxesChars, 1);
                    cmd.PutText(passAxis, ENUM_FIELD_TYPES.FLD_VecAxesChars, 2);

                    //PutText always assumes a constant value so clear the value in the IDD dialog with a constant
                    cmd.PutText("0.0", ENUM_FIELD_TYPES.FLD_Vector, 1);
                    cmd.PutText("0.0", ENUM_FIELD_TYPES.FLD_Vector, 2);

                    //use SetExpression to record the heights as parameters
                    cmd.SetExpression(clrHeight, ENUM_FIELD_TYPES.FLD_Vector, 1);
                    cmd.SetExpression(passHeight, ENUM_FIELD_TYPES.FLD_Vector, 2);
                }

            }
            cmds.InsertionPointAfter(cmd);
            return cmd;
        }

        /// <summary>
        /// Body is identical to InsertClearPlaneMove.
        /// </summary>
        public Command InsertPlaneMove()
        {
            Commands cmds;
            Command cmd;

            cmds = partProgram.Commands;
            this.SetInsertionAtEnd();
            cmd = cmds.Add(OBTYPE.MOV, true);
            if (cmd != null)
            {
                cmd.Mark();
            }
            cmds.InsertionPointAfter(cmd);
            return cmd;
        }

        /// <summary>
        /// Writes a report comment.
        /// </summary>
        public Command InsertCommentReportCommand(string comment)
        {
            Commands cmds;
            Command cmd;
            Comment cs;

            cmds = partProgram.Commands;
            SetInsertionAtEnd();
            cmd = cmds.Add(OBTYPE.COMMENT, true);
            if (cmd != null)
            {
                cs = cmd.CommentCommand;
                cs.CommentType = ENUM_PCD_COMMENT_TYPES.CM_TYPE_REPORT;
                // The text is stored literally through PutText, unlike
                // InsertCommentReadoutCommand, which uses SetExpression.
                cmd.PutText(comment, ENUM_FIELD_TYPES.FLD_COMMENT, 1);
                cmd.Mark();
            }
            cmds.InsertionPointAfter(cmd);
            return cmd;
        }


        /// <summary>
        /// Adds a 2D distance dimension named DimID between two features. If the add fails, it
        /// returns null without marking anything or moving the insertion point.
        /// </summary>
        public Command InsertDimension2DDistance(string DimID, string Feat1, string Feat2)
        {
            Commands cmds;
            Command cmd = null;

            cmds = partProgram.Commands;
            SetInsertionAtEnd();
            cmd = cmds.Add(OBTYPE.TWODDISTANCE, true);
            if (cmd != null)
            {
                cmd.PutText(DimID, ENUM_FIELD_TYPES.FLD_ID, 0);
                // Both feature IDs go into FLD_FEAT_ID1 and are told apart by index: 1 for Feat1
                // and 2 for Feat2, while index 3 holds the relation text.
                cmd.PutText(Feat1, ENUM_FIELD_TYPES.FLD_FEAT_ID1, 1);
                cmd.PutText(Feat2, ENUM_FIELD_TYPES.FLD_FEAT_ID1, 2);

                //set the common field
                cmd.PutText("(CENTER TO CENTER)", ENUM_FIELD_TYPES.FLD_FEAT_ID1, 3);

                //set the Drop menus
                cmd.SetToggleString(2, ENUM_FIELD_TYPES.FLD_MEASUREMENT_METHOD, 0);
                // Each drop menu entry is chosen by its number, so the same number can select
                // different entries in different fields. None of these choices depend on the
                // method's arguments.
                cmd.SetToggleString(1, ENUM_FIELD_TYPES.FLD_DISTANCE, 0);
                cmd.SetToggleString(2, ENUM_FIELD_TYPES.FLD_COMBINE_TYPE, 0);
                cmd.SetToggleString(1, ENUM_FIELD_TYPES.FLD_NOMINAL, 0);
                cmd.SetToggleString(1, ENUM_FIELD_TYPES.FLD_SPECIAL_FEATURE_PROMPTING_FOR_STYLUS_OFFSETS, 0);

                cmd.PutText("10.00", ENUM_FIELD_TYPES.FLD_FIND_NEAREST_DISTANCE, 0);
                cmd.SetToggleString(3, ENUM_FIELD_TYPES.FLD_STAT_PLANE_TYPE, 0);
                cmd.PutText("M", ENUM_FIELD_TYPES.FLD_FEATURE_TYPE, 0);

                // Marking and moving the insertion point happen only on success.
                cmd.Mark();
                cmds.InsertionPointAfter(cmd);
                return cmd;
            }
            return null;
        }

        /// <summary>
        /// Switches the program between manual and DCC. A mode that is neither Manual nor DCC
        /// leaves ManDCCMode as the new command had it, yet the command is still marked and kept.
        /// </summary>
        public Command InsertManDCCMode(SpiralBevelGear.Lib.ManualDCCMode mode)
        {
            Commands cmds;
            Command cmd;
            ModalCmd mc;

            cmds = partProgram.Commands;
            SetInsertionAtEnd();
            cmd = cmds.Add(OBTYPE.MODE_CHANGE, true);
            if (cmd != null)
            {
                mc = cmd.ModalCommand;
                if (mode == SpiralBevelGear.Lib.ManualDCCMode.Manual)
                    mc.ManDCCMode = DCCMODE.MANUAL;
                else if (mode == SpiralBevelGear.Lib.ManualDCCMode.DCC)
                    mc.ManDCCMode = DCCMODE.DCC;
                cmd.Mark();
            }
            cmds.InsertionPointAfter(cmd);
            return cmd;
        }

        /// <summary>
        /// The fly state is written as ON or OFF text, and the radius goes through double.ToString,
        /// so 2.5 becomes "2.5" in the current culture's number format.
        /// </summary>
        public Command InsertFlyMode(bool beFlyOn, double radFly)
        {
            Commands cmds;
            Command cmd;

            cmds = partProgram.Commands;
            SetInsertionAtEnd();
            cmd = cmds.Add(OBTYPE.FLY, true);
            if (cmd != null)
            {
                if (beFlyOn)
                    cmd.PutText("ON", ENUM_FIELD_TYPES.FLD_PROC_STATUS, 0);
                else
                    cmd.PutText("OFF", ENUM_FIELD_TYPES.FLD_PROC_STATUS, 0);

                cmd.PutText(radFly.ToString(), ENUM_FIELD_TYPES.FLD_DISTANCE, 0);
                cmd.Mark();
            }
            cmds.InsertionPointAfter(cmd);
            return cmd;
        }

        /// <summary>
        /// ProbeFile is passed through unchanged as the file name text.
        /// </summary>
        public Command InsertLoadProbe(string ProbeFile)
        {
            Commands cmds;
            Command cmd;

            cmds = partProgram.Commands;
            SetInsertionAtEnd();
            cmd = cmds.Add(OBTYPE.LOAD_PROBE, true);
            if (cmd != null)
            {
                cmd.PutText(ProbeFile, ENUM_FIELD_TYPES.FLD_FILENAME, 0);
                cmd.Mark();
            }
            cmds.InsertionPointAfter(cmd);
            return cmd;
        }

        /// <summary>
        /// data must hold at least three elements, the I, J and K of the tip vector, or indexing
        /// throws before any command is added. Each value is formatted to seven decimals, so
        /// 0.70710678 becomes "0.7071068".
        /// </summary>
        public Command InsertTipCommand(double[] data, bool HasWrist)
        {
            Commands cmds;
            Command cmd = null;

            cmds = partProgram.Commands;
            SetInsertionAtEnd();
            string str1 = String.Format("{0:F7}", data[0]);
            string str2 = String.Format("{0:F7}", data[1]);
            string str3 = String.Format("{0:F7}", data[2]);
            cmd = cmds.Add(OBTYPE.ACTIVATE_TIP, true);
            if (cmd != null)
            {
                // HasWrist picks the tip ID: "T1A0B0" with a wrist, "TIP1" without.
                if (HasWrist)
                    cmd.PutText("T1A0B0", ENUM_FIELD_TYPES.FLD_ID, 0);
                else
                    cmd.PutText("TIP1", ENUM_FIELD_TYPES.FLD_ID, 0);
                // The vector is written both as text and as expressions built from the same
                // strings, and FLD_EXECUTE_STEPS is set to "0" both before and after the
                // expressions.
                cmd.PutText(str1, ENUM_FIELD_TYPES.FLD_TIP_I, 0);
                cmd.PutText(str2, ENUM_FIELD_TYPES.FLD_TIP_J, 0);
                cmd.PutText(str3, ENUM_FIELD_TYPES.FLD_TIP_K, 0);
                cmd.PutText("0", ENUM_FIELD_TYPES.FLD_EXECUTE_STEPS, 0);
                cmd.SetExpression(str1, ENUM_FIELD_TYPES.FLD_TIP_I, 0);
                cmd.SetExpression(str2, ENUM_FIELD_TYPES.FLD_TIP_J, 0);
                cmd.SetExpression(str3, ENUM_FIELD_TYPES.FLD_TIP_K, 0);
                cmd.PutText("0", ENUM_FIELD_TYPES.FLD_EXECUTE_STEPS, 0);
                cmd.Mark();
                cmds.InsertionPointAfter(cmd);
                return cmd;
            }

            return null;
        }

        /// <summary>
        /// Same as the two-argument overload, with the added RotateNow choice.
        /// </summary>
        public Command InsertTipCommand(double[] data, bool HasWrist, bool RotateNow)
        {
            Commands cmds;
            Command cmd = null;

            cmds = partProgram.Commands;
            SetInsertionAtEnd();
            string str1 = String.Format("{0:F7}", data[0]);
            string str2 = String.Format("{0:F7}", data[1]);
            string str3 = String.Format("{0:F7}", data[2]);
            cmd = cmds.Add(OBTYPE.ACTIVATE_TIP, true);
            if (cmd != null)
            {
                if (HasWrist)
                    cmd.PutText("T1A0B0", ENUM_FIELD_TYPES.FLD_ID, 0);
                else
                    cmd.PutText("TIP1", ENUM_FIELD_TYPES.FLD_ID, 0);
                cmd.PutText(str1, ENUM_FIELD_TYPES.FLD_TIP_I, 0);
                cmd.PutText(str2, ENUM_FIELD_TYPES.FLD_TIP_J, 0);
                cmd.PutText(str3, ENUM_FIELD_TYPES.FLD_TIP_K, 0);
                cmd.PutText("0", ENUM_FIELD_TYPES.FLD_EXECUTE_STEPS, 0);
                cmd.SetExpression(str1, ENUM_FIELD_TYPES.FLD_TIP_I, 0);
                cmd.SetExpression(str2, ENUM_FIELD_TYPES.FLD_TIP_J, 0);
                cmd.SetExpression(str3, ENUM_FIELD_TYPES.FLD_TIP_K, 0);
                cmd.PutText("0", ENUM_FIELD_TYPES.FLD_EXECUTE_STEPS, 0);
                cmd.Mark();
                // With RotateNow set, the tip command is executed at once, after marking and
                // before the insertion point moves; otherwise it is only added to the program.
                if (RotateNow)
                    cmd.EXECUTE();
                cmds.InsertionPointAfter(cmd);
                return cmd;
            }

            return null;
        }


        /// <summary>
        /// Adds a cylinder with hitNum times Row hits; for example, hitNum 4 and Row 3 give 12
        /// hits. When Out is true a move goes before every hit but the first, so 12 hits bring 11
        /// moves.
        /// </summary>
        public Command InsertCylinderCommand(int hitNum, int Row, string FeatID, bool Out)
        {
            Commands cmds;
            Command cmd, cmd_m;
            string outin = "IN";

            cmds = partProgram.Commands;
            SetInsertionAtEnd();

            if (Out)
                outin = "OUT";
            else
                outin = "IN";

            // Hits and moves are added after the header so they follow it, and the header's own
            // fields are filled only after the loop.
            cmd = cmds.Add(OBTYPE.FEAT_CYLINDER, true);
            if (cmd != null)
            {
                cmd.ID = FeatID;
                int totalHits = hitNum * Row;
                for (int i = 0; i < totalHits; i++)
                {
                    if (i != 0)
                    {
                        if (Out)
                        {
                            cmd_m = cmds.Add(OBTYPE.MOV, true);
                        }
                    }
                    cmd_m = cmds.Add(OBTYPE.HIT, true);
                }
                // Header fields take "OUT" or "IN" text for the end type and the total hit count
                // as text.
                cmd.PutText(outin, ENUM_FIELD_TYPES.FLD_XEnd, 0);
                cmd.PutText(totalHits.ToString(), ENUM_FIELD_TYPES.FLD_Nominal, 0);
                // ENDEF closes the feature. The insertion point goes after it rather than after
                // the header, so the next command follows the whole block.
                cmd_m = cmds.Add(OBTYPE.ENDEF, true);
                cmd.Mark();
                cmds.InsertionPointAfter(cmd_m);
                return cmd;
            }

            return null;
        }

        /// <summary>
        /// Adds a cylinder of HitNum hits. Without multiple tips the hits follow the header
        /// directly. With them, each hit is preceded by its own tip activation and, when isDCC is
        /// false, by an operator comment before that tip.
        /// </summary>
        public Command InsertCylinderCommmand(int HitNum, string FeatID, bool isOutCylinder, bool UseMultipleTips, double AAngle, bool isDCC)
        {
            SetInsertionAtEnd();

            Commands cmds = partProgram.Commands;
            Command cmd = cmds.Add(OBTYPE.FEAT_CYLINDER, true);
            Command cmd2 = null;
            double[] angles = new double[3] { 0, 0, 1 };

            int mode = (int)ENUM_FEATURE_MEASURED_END_TYPE.FEATURE_END_CTRPT_IN;
            if (isOutCylinder)
                mode = (int)ENUM_FEATURE_MEASURED_END_TYPE.FEATURE_END_CTRPT_OUT;

            int cnt = 0;
            // Tip directions come from HitNum / 2 with integer division. HitNum 8 gives 4
            // directions 90 degrees apart, and HitNum 7 gives 3 directions 120 degrees apart.
            int totalLayers = HitNum / 2;
            double deg = 360.0 / totalLayers;

            if (cmd != null)
            {
                cmd.ID = FeatID;
                if (!UseMultipleTips)
                {
                    for (int i = 0; i < HitNum; i++)
                        cmd2 = cmds.Add(OBTYPE.HIT, true);
                }
                else
                {
                    // An A angle of 0 is taken as 90 degrees.
                    if (AAngle == 0)
                        AAngle = 90.0;

                    for (int i = 0; i < HitNum; i++)
                    {
                        if (!isDCC)
                        { 
                            string msg = "Move the machine to a clear position for a possible probe rotation";
                            InsertCommentOperatorCommand(msg);
                        }

                        // The second half of the hits reuses the first half's directions: with
                        // HitNum 8, hits 4 to 7 get cnt 0 to 3, the same as hits 0 to 3. With
                        // HitNum 7, hit 6 gets cnt 3, which is a full 360 degrees and so matches
                        // cnt 0.
                        if (i < totalLayers)
                            cnt = i;
                        else
                            cnt = i - totalLayers;
                        // The vector is (cos t cos e, sin t cos e, sin e), with t = cnt * deg and
                        // e = 90 - AAngle, which already has unit length. With AAngle 90, e is 0,
                        // so hit 1 of 8 points along (0, 1, 0). With AAngle 30, e is 60, and hit 0
                        // gives about (0.5, 0, 0.866).
                        angles[0] = Math.Cos(cnt * deg * DEG2RAD) * Math.Cos((90.0-AAngle) * DEG2RAD);
                        angles[1] = Math.Sin(cnt * deg * DEG2RAD) * Math.Cos((90.0 - AAngle) * DEG2RAD);
                        angles[2] = Math.Sin((90.0 - AAngle) * DEG2RAD);
                        GearMath.Normalize(ref angles);
                        // InsertTipCommand calls SetInsertionAtEnd and moves the insertion point
                        // after the tip, so the HIT added next lands after it, giving the order
                        // comment, tip, hit.
                        InsertTipCommand(angles, true);

                        cmd2 = cmds.Add(OBTYPE.HIT, true);
                    }
                }
                // The end type is set by toggle from the in or out enum value chosen above.
                cmd.SetToggleString(mode, ENUM_FIELD_TYPES.FLD_XEnd, 0);
                string value = String.Format("{0}", HitNum);
                cmd.PutText(value, ENUM_FIELD_TYPES.FLD_Nominal, 0);
                cmd2 = cmds.Add(OBTYPE.ENDEF, true);
                cmd.Mark();
                cmds.InsertionPointAfter(cmd2);
                return cmd;
            }

            return null;
        }


        /// <summary>
        /// Adds a cylinder whose hits are each wrapped by move points, all using the fixed vector
        /// (0, 0, 1), and when Dcc is true a clear plane move is added first. For HitNum 3 the body
        /// is move, hit, move, tip, move, twice, then move, hit, move: 3 hits and 2 tip
        /// activations, with none after the last hit.
        /// </summary>
        public Command InsertExternalCylinderCommmand(int HitNum, string FeatID, bool Out, bool Dcc)
        {
            Commands cmds = partProgram.Commands;
            Command cmd = null;
            Command cmd2 = null;

            SetInsertionAtEnd();

            double[] angles = new double[3] { 0, 0, 1 };

            cmd = cmds.Add(OBTYPE.FEAT_CYLINDER, true);
            if (cmd != null)
            {
                cmd.ID = FeatID;
                if (Dcc)
                {
                    this.InsertClearPlaneMove();
                }
                for (int i = 0; i < HitNum; i++)
                {
                    this.InsertMovePoint(angles);
                    cmd2 = cmds.Add(OBTYPE.HIT, true);
                    this.InsertMovePoint(angles);
                    if (i < HitNum - 1)
                    {
                        this.InsertTipCommand(angles, true);
                        this.InsertMovePoint(angles);
                    }
                }
                // The end type is fixed to the OUT value.
                cmd.SetToggleString((int)ENUM_FEATURE_MEASURED_END_TYPE.FEATURE_END_CTRPT_OUT, ENUM_FIELD_TYPES.FLD_XEnd, 0);
                string value = String.Format("{0}", HitNum);
                cmd.PutText(value, ENUM_FIELD_TYPES.FLD_Nominal, 0);
                cmd2 = cmds.Add(OBTYPE.ENDEF, true);
                cmd.Mark();
                cmds.InsertionPointAfter(cmd2);
                return cmd;
            }

            return null;
        }
        /// <summary>
        /// Each list entry must be an DrarenoBevelPoint, or the cast throws. Every point becomes an
        /// absolute move with its approach vector. An empty list adds nothing, leaves the insertion
        /// point unchanged and returns null.
        /// </summary>
        public Command InsertBevelMovePointsCommand(System.Collections.ArrayList SafeMovePoints)
        {
            // Each property read casts its entry again. Only the last move is used to move the
            // insertion point, and that move is returned. Coordinates and vector use six decimals,
            // so 12.3456789 becomes "12.345679".
            Commands cmds = partProgram.Commands;
            string xStr, yStr, zStr, iStr, jStr, kStr;
            Command cmd = null;

            if (SafeMovePoints.Count > 0)
            {
                for (int i = 0; i < SafeMovePoints.Count; i++)
                {
                    xStr = String.Format("{0:F6}", ((RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint)SafeMovePoints[i]).X);
                    yStr = String.Format("{0:F6}", ((RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint)SafeMovePoints[i]).Y);
                    zStr = String.Format("{0:F6}", ((RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint)SafeMovePoints[i]).Z);
                    iStr = String.Format("{0:F6}", ((RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint)SafeMovePoints[i]).I);
                    jStr = String.Format("{0:F6}", ((RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint)SafeMovePoints[i]).J);
                    kStr = String.Format("{0:F6}", ((RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint)SafeMovePoints[i]).K);

                    cmd = cmds.Add(OBTYPE.MOVE_POINT_COMMAND, true);
                    // Field index 1 holds the point's position X, Y and Z and its vector I, J and
                    // K.
                    cmd.PutText(xStr, ENUM_FIELD_TYPES.FLD_X, 1);
                    cmd.PutText(yStr, ENUM_FIELD_TYPES.FLD_Y, 1);
                    cmd.PutText(zStr, ENUM_FIELD_TYPES.FLD_Z, 1);
                    cmd.PutText(iStr, ENUM_FIELD_TYPES.FLD_vI, 1);
                    cmd.PutText(jStr, ENUM_FIELD_TYPES.FLD_vJ, 1);
                    cmd.PutText(kStr, ENUM_FIELD_TYPES.FLD_vK, 1);
                    cmd.Mark();
                }
                cmds.InsertionPointAfter(cmd);
                return cmd;
            }
            return null;
        }


        /// <summary>
        /// Adds one move point to the caller's Commands with six-decimal values. It neither marks
        /// the command nor moves the insertion point, so the caller must place it and continue
        /// after it.
        /// </summary>
        public Command InsertBevelMovePoint(RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint mvPoint, Commands cmds)
        {
            string xStr = String.Format("{0:F6}", mvPoint.X);
            string yStr = String.Format("{0:F6}", mvPoint.Y);
            string zStr = String.Format("{0:F6}", mvPoint.Z);
            string iStr = String.Format("{0:F6}", mvPoint.I);
            string jStr = String.Format("{0:F6}", mvPoint.J);
            string kStr = String.Format("{0:F6}", mvPoint.K);

            Command cmd_move = cmds.Add(OBTYPE.MOVE_POINT_COMMAND, true);
            cmd_move.PutText(xStr, ENUM_FIELD_TYPES.FLD_X, 1);
            cmd_move.PutText(yStr, ENUM_FIELD_TYPES.FLD_Y, 1);
            cmd_move.PutText(zStr, ENUM_FIELD_TYPES.FLD_Z, 1);
            cmd_move.PutText(iStr, ENUM_FIELD_TYPES.FLD_vI, 1);
            cmd_move.PutText(jStr, ENUM_FIELD_TYPES.FLD_vJ, 1);
            cmd_move.PutText(kStr, ENUM_FIELD_TYPES.FLD_vK, 1);

            return cmd_move;
        }

        /// <summary>
        /// Same as InsertBevelMovePoint but adds a HIT carrying the point's position and vector,
        /// again with no marking and no insertion point move.
        /// </summary>
        public Command InsertBevelHitPoint(RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint hitPoint, Commands cmds)
        {
            string xStr = String.Format("{0:F6}", hitPoint.X);
            string yStr = String.Format("{0:F6}", hitPoint.Y);
            string zStr = String.Format("{0:F6}", hitPoint.Z);
            string iStr = String.Format("{0:F6}", hitPoint.I);
            string jStr = String.Format("{0:F6}", hitPoint.J);
            string kStr = String.Format("{0:F6}", hitPoint.K);

            Command cmd_hit = cmds.Add(OBTYPE.HIT, true);
            cmd_hit.PutText(xStr, ENUM_FIELD_TYPES.FLD_X, 1);
            cmd_hit.PutText(yStr, ENUM_FIELD_TYPES.FLD_Y, 1);
            cmd_hit.PutText(zStr, ENUM_FIELD_TYPES.FLD_Z, 1);
            cmd_hit.PutText(iStr, ENUM_FIELD_TYPES.FLD_vI, 1);
            cmd_hit.PutText(jStr, ENUM_FIELD_TYPES.FLD_vJ, 1);
            cmd_hit.PutText(kStr, ENUM_FIELD_TYPES.FLD_vK, 1);

            return cmd_hit;
        }

        /// <summary>
        /// Documentation comment whose text is stored literally through PutText. If the add fails
        /// it returns null without moving the insertion point.
        /// </summary>
        public Command InsertCommentDocumentCommand(string CommentString)
        {
            Commands cmds;
            Command cmd;
            Comment cs;

            cmds = partProgram.Commands;
            SetInsertionAtEnd();
            cmd = cmds.Add(OBTYPE.COMMENT, true);
            if (cmd != null)
            {
                cs = cmd.CommentCommand;
                cs.CommentType = ENUM_PCD_COMMENT_TYPES.CM_TYPE_DOCUMENTATION;
                cmd.PutText(CommentString, ENUM_FIELD_TYPES.FLD_COMMENT, 1);
                cmd.Mark();
                cmds.InsertionPointAfter(cmd);
                return cmd;
            }
            return null;
        }

        /// <summary>
        /// Same pattern with the operator type. InsertCylinderCommmand uses it in manual mode to
        /// ask for a clear position before each tip change.
        /// </summary>
        public Command InsertCommentOperatorCommand(string CommentString)
        {
            Commands cmds;
            Command cmd;
            Comment cs;

            cmds = partProgram.Commands;
            SetInsertionAtEnd();
            cmd = cmds.Add(OBTYPE.COMMENT, true);
            if (cmd != null)
            {
                cs = cmd.CommentCommand;
                cs.CommentType = ENUM_PCD_COMMENT_TYPES.CM_TYPE_OPERATOR;
                cmd.PutText(CommentString, ENUM_FIELD_TYPES.FLD_COMMENT, 1);
                cmd.Mark();
                cmds.InsertionPointAfter(cmd);
                return cmd;
            }
            return null;
        }

        /// <summary>
        /// Unlike the other comment builders, the text goes in through SetExpression, so
        /// CommentString is recorded as an expression for the readout rather than as literal text.
        /// </summary>
        public Command InsertCommentReadoutCommand(string CommentString)
        {
            Commands cmds;
            Command cmd;
            Comment cs;

            cmds = partProgram.Commands;
            SetInsertionAtEnd();
            cmd = cmds.Add(OBTYPE.COMMENT, true);
            if (cmd != null)
            {
                cs = cmd.CommentCommand;
                cs.CommentType = ENUM_PCD_COMMENT_TYPES.CM_TYPE_READOUT;
                cmd.SetExpression(CommentString, ENUM_FIELD_TYPES.FLD_COMMENT, 1);
                cmd.Mark();
                cmds.InsertionPointAfter(cmd);
                return cmd;
            }
            return null;
        }

        /// <summary>
        /// Begins an alignment named AlignID. Unlike the builders above, Add is called with false,
        /// and the command is neither marked nor followed by an insertion point move. An empty
        /// InitAlignID leaves InitID as the new command had it.
        /// </summary>
        public Command InsertStartAlign(string AlignID, string InitAlignID)
        {
            Commands cmds;
            Command cmd;
            AlignCmnd ac;

            cmds = partProgram.Commands;
            SetInsertionAtEnd();
            cmd = cmds.Add(OBTYPE.START_ALIGNMENT, false);
            if (cmd != null)
            {
                cmd.ID = AlignID;
                ac = cmd.AlignmentCommand;
                if (InitAlignID != String.Empty)
                    ac.InitID = InitAlignID;
                return cmd;
            }
            return null;
        }

        public Command InsertLevelAlign(string FeatID, ENUM_AXIS_TYPE Axis)
        {
            Commands cmds;
            Command cmd;
            AlignCmnd ac;

            cmds = partProgram.Commands;
            SetInsertionAtEnd();
            // Follows the same pattern as InsertStartAlign and returns the command as it is, which
            // is null when the add fails.
            cmd = cmds.Add(OBTYPE.LEVEL_ALIGNMENT, false);
            if (cmd != null)
            {
                ac = cmd.AlignmentCommand;
                ac.FeatID = FeatID;
                ac.AXIS = Axis;
            }
            return cmd;
        }

        public Command InsertRotateCircleAlign(string FeatID, string FeatID2, ENUM_AXIS_TYPE Axis, ENUM_AXIS_TYPE AboutAxis)
        {
            Commands cmds;
            Command cmd;
            AlignCmnd ac;

            cmds = partProgram.Commands;
            SetInsertionAtEnd();
            // Sets both feature IDs and both axes on the alignment command; nothing else is
            // filled, and the insertion point stays where the add left it.
            cmd = cmds.Add(OBTYPE.ALIGN_ROTATE, false);
            if (cmd != null)
            {
                ac = cmd.AlignmentCommand;
                ac.FeatID = FeatID;
                ac.FeatID2 = FeatID2;
                ac.AXIS = Axis;
                ac.AboutAxis = AboutAxis;
            }
            return cmd;
        }
    }
}
