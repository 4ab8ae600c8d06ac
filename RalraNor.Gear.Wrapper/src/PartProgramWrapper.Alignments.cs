/*
 * Builds alignment, cone, pitch and flank-scan commands in a PCDLRN part program through its
 * automation API. The methods take partProgram's Commands collection, add commands of a given
 * OBTYPE, fill their fields and move the insertion point after what they added, so consecutive
 * calls chain in call order. Every alignment method first calls SetInsertionAtEnd. The three bevel
 * methods don't; they insert at the current insertion point and nest hit and move commands between
 * a feature command and its ENDEF. The bevel methods share currentTipName with NeedChangeTip and
 * InsertTipCommand, and report through frmMsg's progress bar while pumping the WinForms message
 * loop.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using PCDLRN;
using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear
{
    public partial class PartProgramWrapper
    {
        //with file
        public Command InsertStartupAlign(string fileName, string alignID, bool display)
        {
            Commands commands;
            Command command;

            commands = partProgram.Commands;
            // Alignment commands are appended at the end of the program, whatever the insertion
            // point was before the call.
            SetInsertionAtEnd();

            command = commands.Add(OBTYPE.START_ALIGNMENT, true);
            if (command != null)
            {
                command.ID = alignID;
                // fileName goes into the REF_ID field at index 0, and alignID becomes the
                // command's ID, which is the name later commands refer to.
                command.PutText(fileName, ENUM_FIELD_TYPES.REF_ID, 0);
                // The DISPLAY_DIALOG field takes the text YES or NO rather than a boolean value.
                if (display)
                {
                    command.PutText("YES", ENUM_FIELD_TYPES.DISPLAY_DIALOG, 0);
                }
                else
                {
                    command.PutText("NO", ENUM_FIELD_TYPES.DISPLAY_DIALOG, 0);
                }
                command.Mark();
            }
            // Moving the insertion point after the new command makes the next Add place its
            // command behind this one, so a sequence of calls builds the alignment in the order
            // the calls were made.
            commands.InsertionPointAfter(command);

            return command;
        }

        //external with file
        public Command InsertStartupAlign(string fileName, string alignID, string recall_align, bool display)
        {
            Commands commands;
            Command command;

            commands = partProgram.Commands;
            SetInsertionAtEnd();

            // Fills the same fields as the other overload: the ID, the REF_ID file name and the
            // YES/NO display setting.
            command = commands.Add(OBTYPE.START_ALIGNMENT, true);
            if (command != null)
            {
                command.ID = alignID;
                command.PutText(fileName, ENUM_FIELD_TYPES.REF_ID, 0);
                if (display)
                {
                    command.PutText("YES", ENUM_FIELD_TYPES.DISPLAY_DIALOG, 0);
                }
                else
                {
                    command.PutText("NO", ENUM_FIELD_TYPES.DISPLAY_DIALOG, 0);
                }
                command.Mark();
            }
            commands.InsertionPointAfter(command);

            return command;
        }

        public Command InsertRotateOffsetAlign(string Axis, string Val)
        {
            Commands commands;
            Command command;

            commands = partProgram.Commands;
            SetInsertionAtEnd();

            command = commands.Add(OBTYPE.ROTATE_OFFSET_ALIGNMENT, true);
            if (command != null)
            {
                // Axis goes into the DATUM_SYMBOL field, and Val is written to the same DOUBLE
                // field twice, first as literal text and then as an expression.
                command.PutText(Axis, ENUM_FIELD_TYPES.DATUM_SYMBOL, 0);
                command.PutText(Val, ENUM_FIELD_TYPES.DOUBLE, 0);
                command.SetExpression(Val, ENUM_FIELD_TYPES.DOUBLE, 0);
                command.Mark();
            }

            commands.InsertionPointAfter(command);

            return command;
        }

        public Command InsertRotateCircleAlign(string Axis, string Val, string Val2, string About)
        {
            Commands commands;
            Command command;

            commands = partProgram.Commands;
            SetInsertionAtEnd();

            // The ALIGN_DATUM command uses two indexed pairs across the DATUM_SYMBOL and REF_ID
            // fields: index 1 pairs Axis with Val, and index 2 pairs About with Val2.
            command = commands.Add(OBTYPE.ALIGN_DATUM, true);
            if (command != null)
            {
                command.PutText(Axis, ENUM_FIELD_TYPES.DATUM_SYMBOL, 1);
                command.PutText(About, ENUM_FIELD_TYPES.DATUM_SYMBOL, 2);

                command.PutText(Val, ENUM_FIELD_TYPES.REF_ID, 1);
                command.PutText(Val2, ENUM_FIELD_TYPES.REF_ID, 2);
                command.Mark();
            }

            commands.InsertionPointAfter(command);

            return command;
        }

        public Command InsertTranslateAlign(string Axis, string Val)
        {
            Commands commands;
            Command command;

            commands = partProgram.Commands;
            SetInsertionAtEnd();

            command = commands.Add(OBTYPE.TRANSLATE_ALIGNMENT, true);
            if (command != null)
            {
                // Axis goes into DATUM_SYMBOL and the reference id Val goes into REF_ID, both at
                // index 0.
                command.PutText(Axis, ENUM_FIELD_TYPES.DATUM_SYMBOL, 0);
                command.PutText(Val, ENUM_FIELD_TYPES.REF_ID, 0);
                command.Mark();
            }

            commands.InsertionPointAfter(command);

            return command;
        }

        public Command InsertTranslateOffsetAlign(string Axis, double moveVal)
        {
            Commands commands;
            Command command;
            AlignCmnd alignmentCommand;

            commands = partProgram.Commands;
            SetInsertionAtEnd();

            command = commands.Add(OBTYPE.TRANSLATE_OFFSET_ALIGNMENT, true);
            if (command != null)
            {
                // This command type is filled through its AlignCmnd interface rather than PutText,
                // so moveVal is stored as a number on Offset.
                alignmentCommand = command.AlignmentCommand;
                // The offset is applied along the axis Axis names (XAXIS, YAXIS or ZAXIS).
                alignmentCommand.Offset = moveVal;
                // Only the exact, case-sensitive strings ZAXIS and YAXIS select Z or Y. Anything
                // else, including XAXIS or lowercase zaxis, falls through to the X axis.
                alignmentCommand.AXIS = Axis == "ZAXIS" ? ENUM_AXIS_TYPE.Z_AXIS : Axis == "YAXIS" ? ENUM_AXIS_TYPE.Y_AXIS : ENUM_AXIS_TYPE.X_AXIS;
                command.Mark();
            }

            commands.InsertionPointAfter(command);

            return command;
        }

        public Command InsertLevelAlign(string Axis, string Val)
        {
            Commands commands;
            Command command;

            commands = partProgram.Commands;
            SetInsertionAtEnd();

            command = commands.Add(OBTYPE.LEVEL_ALIGNMENT, true);
            if (command != null)
            {
                // Takes the same two fields as InsertTranslateAlign, applied to a LEVEL_ALIGNMENT
                // command.
                command.PutText(Axis, ENUM_FIELD_TYPES.DATUM_SYMBOL, 0);
                command.PutText(Val, ENUM_FIELD_TYPES.REF_ID, 0);
                command.Mark();
            }

            commands.InsertionPointAfter(command);

            return command;
        }

        public Command InsertEndAlign()
        {
            Commands commands;
            Command command;

            commands = partProgram.Commands;
            SetInsertionAtEnd();

            // END_ALIGNMENT has no fields to fill. It pairs with the START_ALIGNMENT added by
            // InsertStartupAlign.
            command = commands.Add(OBTYPE.END_ALIGNMENT, true);
            if (command != null)
            {
                command.Mark();
            }

            commands.InsertionPointAfter(command);

            return command;
        }

        public Command InsertAlignmentRecall(string ExternalAlignFile, string AlignID, bool Execute)
        {
            Commands commands;
            Command command;
            AlignCmnd alignCmnd;
            string EXTFILEID;
            string _AlignID;
            string FULLEXTFILEID;

            commands = partProgram.Commands;

            // The external reference has the form FILE:id, with the file part upper-cased and the
            // id lower-cased. For example, part1.aln and A1 give PART1.ALN:a1, while ExternalID
            // alone receives a1.
            EXTFILEID = ExternalAlignFile.ToUpper();
            _AlignID = AlignID.ToLower();
            FULLEXTFILEID = EXTFILEID + ":" + _AlignID;

            SetInsertionAtEnd();

            command = commands.Add(OBTYPE.RECALL_ALIGNMENT, true);
            if (command != null)
            {
                alignCmnd = command.AlignmentCommand;
                alignCmnd.ExternalFileID = FULLEXTFILEID;
                alignCmnd.ExternalID = _AlignID;
            }

            // With Execute set, the recall runs as soon as it is added. The command is inserted
            // either way.
            if (Execute)
            {
                command.EXECUTE();
            }

            commands.InsertionPointAfter(command);

            return command;
        }

        public Command InsertAlignmentRecall(string AlignID, bool Execute)
        {
            Commands commands;
            Command command;
            AlignCmnd alignCmnd;

            commands = partProgram.Commands;

            SetInsertionAtEnd();

            command = commands.Add(OBTYPE.RECALL_ALIGNMENT, true);
            if (command != null)
            {
                // An internal recall names the alignment by ID only: AlignID goes into FeatID,
                // FeatID2 and InitID alike, and no external file is set.
                alignCmnd = command.AlignmentCommand;
                alignCmnd.FeatID = AlignID;
                alignCmnd.FeatID2 = AlignID;
                alignCmnd.InitID = AlignID;
            }

            if (Execute)
            {
                command.EXECUTE();
            }

            commands.InsertionPointAfter(command);

            return command;
        }

        public string InsertSaveAlign(string AlignID)
        {
            Commands commands;
            Command command;
            AlignCmnd cmnd;
            string alignName;

            commands = partProgram.Commands;

            // The file name is AlignID plus .aln, so A1 gives A1.aln. This returned name is what
            // InsertAlignmentRecall expects as ExternalAlignFile.
            alignName = AlignID + ".aln";

            SetInsertionAtEnd();

            command = commands.Add(OBTYPE.SAVE_ALIGNMENT, true);

            cmnd = command.AlignmentCommand;
            cmnd.ExternalID = AlignID;
            cmnd.ExternalFileID = alignName;

            // SAVE_FRAME is chosen here by toggle index 1, whereas the two-argument overload
            // writes the text MACHINETOPARTS. In both overloads the command is executed as soon as
            // it is added.
            command.SetToggleString(1, ENUM_FIELD_TYPES.SAVE_FRAME, 0);
            command.EXECUTE();

            commands.InsertionPointAfter(command);

            return alignName;
        }

        public string InsertSaveAlign(string alignName, string alignID)
        {
            Commands commands;
            Command command;
            AlignCmnd cmnd;

            commands = partProgram.Commands;

            // alignName is used unchanged as the file name, with no extension appended, and is
            // returned exactly as given.
            string fileName = alignName;

            SetInsertionAtEnd();

            command = commands.Add(OBTYPE.SAVE_ALIGNMENT, true);

            cmnd = command.AlignmentCommand;
            cmnd.ExternalID = alignID;
            cmnd.ExternalFileID = fileName;

            // The save frame is selected by its text instead of by a toggle index.
            command.PutText("MACHINETOPARTS", ENUM_FIELD_TYPES.SAVE_FRAME, 0);
            command.EXECUTE();

            commands.InsertionPointAfter(command);

            return fileName;
        }

        public Command InsertBevelConeCommand(int teethNum, int Row, string FeatID, bool Out, 
            DrarenoBevelPoint[] hitPoints, int tolTeethNumbers, double clearDist, int[] toothNo, 
            bool isface, double toothHeight, double zDist)
        {
            // This method does not move to the program end first, so the cone and all its moves
            // and hits go in at the current insertion point.
            Commands commands = partProgram.Commands;
            Command command1, command;
            string Direction = "IN";
            if (Out)
                Direction = "OUT";
            else
                Direction = "IN";
            // The EXECUTE_MODE field later receives teeth per row times rows; for example, 4 teeth
            // and 2 rows give 8. The loops below add up to teethNum hits for each of the two rows.
            int RealTeethNum = teethNum * Row;
            //move to valide point before the pitch command
            DrarenoBevelPoint[] movePoints = new DrarenoBevelPoint[tolTeethNumbers * 2];
            // calculateMovePoint derives the approach points from the first hit of each row,
            // hitPoints[0] and hitPoints[teethNum]. The loops index the result from 0 to
            // 2*tolTeethNumbers-1: the first half serves the first row and the second half the
            // second row.
            movePoints = calculateMovePoint(hitPoints[0], hitPoints[teethNum], clearDist, tolTeethNumbers, isface, toothHeight);
            frmMsg.progressBarMsg.Value = 0;
            command1 = commands.Add(OBTYPE.FEAT_CONE, true);
            if (command1 != null)
            {
                command1.ID = FeatID;

                for (int i = 0; i < tolTeethNumbers; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    // Progress is a percentage across both rows: i*100/(2*tolTeethNumbers). For
                    // example, i=5 with 20 positions gives 12, and i=30 gives 75.
                    int percent = (int)(((double)i * (double)100) / ((double)tolTeethNumbers * (double)2));
                    frmMsg.progressBarMsg.Value = percent;
                    
                    // Each tooth position i (tooth i+1 in one-based numbering) gets a move to its
                    // approach point, an optional hit, and a move back to the same point.
                    InsertMovePoint(movePoints[i]);		// first move ahead.
                    // hitPoints[0] is always measured at the first position, so toothNo[0] is not
                    // consulted in this row.
                    if (i == 0)
                    {
                        command = commands.Add(OBTYPE.BALL, true);
                        command.SetExpression(System.Convert.ToString(hitPoints[i].X), ENUM_FIELD_TYPES.X, 1);
                        command.SetExpression(System.Convert.ToString(hitPoints[i].Y), ENUM_FIELD_TYPES.Y, 1);
                        command.SetExpression(System.Convert.ToString(hitPoints[i].Z), ENUM_FIELD_TYPES.Z, 1);
                        command.SetExpression(System.Convert.ToString(hitPoints[i].I), ENUM_FIELD_TYPES.I, 1);
                        command.SetExpression(System.Convert.ToString(hitPoints[i].J), ENUM_FIELD_TYPES.J, 1);
                        command.SetExpression(System.Convert.ToString(hitPoints[i].K), ENUM_FIELD_TYPES.K, 1);
                    }
                    for (int j = 0; j < teethNum; j++)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        // For j of 1 or more, hitPoints[j] is taken at position toothNo[j]-1, so
                        // tooth numbers are one-based. For example, toothNo {1,6,11,16} places
                        // hits at i = 0, 5, 10 and 15. The break allows at most one extra hit per
                        // position.
                        if (j > 0 && i == (toothNo[j] - 1))
                        {
                            InsertMovePoint(movePoints[i]);		// first move ahead.
                            command = commands.Add(OBTYPE.BALL, true);
                            command.SetExpression(System.Convert.ToString(hitPoints[j].X), ENUM_FIELD_TYPES.X, 1);
                            command.SetExpression(System.Convert.ToString(hitPoints[j].Y), ENUM_FIELD_TYPES.Y, 1);
                            command.SetExpression(System.Convert.ToString(hitPoints[j].Z), ENUM_FIELD_TYPES.Z, 1);
                            command.SetExpression(System.Convert.ToString(hitPoints[j].I), ENUM_FIELD_TYPES.I, 1);
                            command.SetExpression(System.Convert.ToString(hitPoints[j].J), ENUM_FIELD_TYPES.J, 1);
                            command.SetExpression(System.Convert.ToString(hitPoints[j].K), ENUM_FIELD_TYPES.K, 1);
                            break;
                        }
                    }
                    InsertMovePoint(movePoints[i]);		// first move ahead.
                }

                // The second row uses movePoints from tolTeethNumbers up and
                // hitPoints[teethNum..2*teethNum-1], and it matches toothNo shifted by
                // tolTeethNumbers.
                for (int i = tolTeethNumbers; i < 2 * tolTeethNumbers; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    int percent = (int)(((double)i * (double)100) / ((double)tolTeethNumbers * (double)2));
                    frmMsg.progressBarMsg.Value = percent;
                    
                    InsertMovePoint(movePoints[i]);		// first move ahead.
                    // At the first position of the second row, the index
                    // i-tolTeethNumbers+teethNum reduces to teethNum. That is this row's first
                    // hit, reached after an extra move to the same approach point.
                    if (i == tolTeethNumbers)
                    {
                        InsertMovePoint(movePoints[tolTeethNumbers]);		// first move ahead.            
                        command = commands.Add(OBTYPE.BALL, true);
                        command.SetExpression(System.Convert.ToString(hitPoints[i - tolTeethNumbers + teethNum].X), ENUM_FIELD_TYPES.X, 1);
                        command.SetExpression(System.Convert.ToString(hitPoints[i - tolTeethNumbers + teethNum].Y), ENUM_FIELD_TYPES.Y, 1);
                        command.SetExpression(System.Convert.ToString(hitPoints[i - tolTeethNumbers + teethNum].Z), ENUM_FIELD_TYPES.Z, 1);
                        command.SetExpression(System.Convert.ToString(hitPoints[i - tolTeethNumbers + teethNum].I), ENUM_FIELD_TYPES.I, 1);
                        command.SetExpression(System.Convert.ToString(hitPoints[i - tolTeethNumbers + teethNum].J), ENUM_FIELD_TYPES.J, 1);
                        command.SetExpression(System.Convert.ToString(hitPoints[i - tolTeethNumbers + teethNum].K), ENUM_FIELD_TYPES.K, 1);
                    }
                    for (int j = 0; j < teethNum; j++)
                    {
                        // With tolTeethNumbers 20 and toothNo[j] 6, the hit hitPoints[j+teethNum]
                        // is added at i = 25.
                        if (j > 0 && i == (toothNo[j] - 1 + tolTeethNumbers))
                        {
                            System.Windows.Forms.Application.DoEvents();
                            InsertMovePoint(movePoints[i]);		// first move ahead.
                            command = commands.Add(OBTYPE.BALL, true);
                            command.SetExpression(System.Convert.ToString(hitPoints[j + teethNum].X), ENUM_FIELD_TYPES.X, 1);
                            command.SetExpression(System.Convert.ToString(hitPoints[j + teethNum].Y), ENUM_FIELD_TYPES.Y, 1);
                            command.SetExpression(System.Convert.ToString(hitPoints[j + teethNum].Z), ENUM_FIELD_TYPES.Z, 1);
                            command.SetExpression(System.Convert.ToString(hitPoints[j + teethNum].I), ENUM_FIELD_TYPES.I, 1);
                            command.SetExpression(System.Convert.ToString(hitPoints[j + teethNum].J), ENUM_FIELD_TYPES.J, 1);
                            command.SetExpression(System.Convert.ToString(hitPoints[j + teethNum].K), ENUM_FIELD_TYPES.K, 1);
                            // After the hit at the last listed tooth, the probe moves to the final
                            // hit's XY, raised by zDist in Z. This replaces the usual move back to
                            // the approach point.
                            if (i == (toothNo[teethNum - 1] + tolTeethNumbers - 1))
                            {
                                DrarenoBevelPoint hitPoint = new DrarenoBevelPoint();
                                hitPoint.X = hitPoints[2 * teethNum - 1].X;
                                hitPoint.Y = hitPoints[2 * teethNum - 1].Y;
                                hitPoint.Z = hitPoints[2 * teethNum - 1].Z + zDist;
                                InsertMovePoint(hitPoint);		// first move ahead.  
                                break;
                            }
                        }
                    }

                    // Reaching the last listed tooth ends the second row, so positions after it
                    // get no moves at all.
                    if (i == (toothNo[teethNum - 1] + tolTeethNumbers - 1))
                        break;
                    InsertMovePoint(movePoints[i]);		// first move ahead.
                }
                // Direction and EXECUTE_MODE are written to the cone only after its hits exist.
                // ENDEF then closes the feature's list of hits and moves.
                command1.PutText(Direction, ENUM_FIELD_TYPES.DIRECTION, 0);
                command1.PutText(RealTeethNum.ToString(), ENUM_FIELD_TYPES.EXECUTE_MODE, 0);

                command = commands.Add(OBTYPE.ENDEF, true);
                command1.Mark();

                // The insertion point goes after ENDEF, not after the cone, so the next insert
                // lands outside the feature. The method returns null only when the cone command
                // itself cannot be added.
                commands.InsertionPointAfter(command);
                frmMsg.progressBarMsg.Value = 100;
                return command1;
            }

            return null;
        }

        public bool InsertBevelPitchCommands(
            string featID,
            ArrayList hitCVPoints,	//only include 吃刀 points that is used
            ArrayList startCVMovePoints,
            ArrayList endCVMovePoints,
            ArrayList hitCCPoints,
            ArrayList startCCMovePoints,
            ArrayList endCCMovePoints,
            ArrayList SaveMovePoints,
            string firstTipName,
            bool isConvexOnRightSide,
            bool UseSingleTipAngle,
            double ClearProbeDist)
        {
            Commands commands;
            Command command1, command;
            string exptipname;
            

            commands = partProgram.Commands;
            // NeedChangeTip compares each hit against currentTipName, and InsertTipCommand follows
            // every change. The name therefore starts from firstTipName and is left as the last
            // tip used, for later calls to read.
            currentTipName = firstTipName;

            // isConvexOnRightSide decides which flank is probed first. Both branches run the same
            // sequence with the convex (CV) and concave (CC) lists swapped.
            if (!isConvexOnRightSide) //凸面在左， 左侧线先扫描
            {
                // The moves and hits between this PITCH and its ENDEF form its content. They go in
                // at the caller's insertion point, not at the program end.
                command1 = commands.Add(OBTYPE.PITCH, true);
                if (command1 != null)
                {
                    command1.ID = featID;
                    // Every list is indexed per tooth by i and needs at least hitCVPoints.Count
                    // entries. SaveMovePoints is used only before the first tooth.
                    for (int i = 0; i < hitCVPoints.Count; i++)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        if (i == 0)
                        {
                            // All saved approach points except the last two are replayed before
                            // the first flank's start move; for example, five saved points give
                            // three moves.
                            for (int j = 0; j < SaveMovePoints.Count - 2; j++)
                                InsertBevelMovePoint((DrarenoBevelPoint)SaveMovePoints[j], commands);
                        }
                        if (i == 0)
                            InsertBevelMovePoint((DrarenoBevelPoint)startCVMovePoints[i], commands);
                        // The previous tooth's second flank may have left another tip active:
                        // out of its gap, up, change back, and down to this flank's start.
                        else if (!UseSingleTipAngle && NeedChangeTip((DrarenoBevelPoint)hitCVPoints[i], currentTipName, out exptipname))
                        {
                            DrarenoBevelPoint last = (DrarenoBevelPoint)startCCMovePoints[i - 1], next = (DrarenoBevelPoint)startCVMovePoints[i];
                            InsertBevelMovePoint((DrarenoBevelPoint)endCCMovePoints[i - 1], commands);
                            InsertMovePoint(new DrarenoBevelPoint(last.X, last.Y, ClearProbeDist, 0, 0, 0));
                            currentTipName = exptipname;
                            InsertTipCommand(currentTipName, false);
                            InsertMovePoint(new DrarenoBevelPoint(next.X, next.Y, ClearProbeDist, 0, 0, 0));
                            InsertBevelMovePoint(next, commands);
                        }

                        InsertBevelHitPoint((DrarenoBevelPoint)hitCVPoints[i], commands);
                        // Progress advances one step per hit, so a full pitch moves the bar by
                        // twice the tooth count. ProgressBar throws when Value exceeds its
                        // Maximum, so the bar's range must allow for this.
                        frmMsg.progressBarMsg.Value += 1;
                        // StopNow is polled after each hit. On a stop, the method returns false
                        // immediately, before EXECUTE_MODE and ENDEF are written.
                        if (frmMsg.StopNow)
                            return false;

                        // The probe leaves the first flank along its end move, then either takes
                        // the direct start move to the second flank or, when a tip change is
                        // needed, the clearance route below.
                        InsertBevelMovePoint((DrarenoBevelPoint)endCVMovePoints[i], commands);

                        // NeedChangeTip is asked twice with the same point and tip: once to choose
                        // the direct move and once to change the tip. With UseSingleTipAngle set,
                        // the tip never changes here and the direct move is always taken.
                        if (UseSingleTipAngle || !NeedChangeTip((DrarenoBevelPoint)hitCCPoints[i], currentTipName, out exptipname))
                            InsertBevelMovePoint((DrarenoBevelPoint)startCCMovePoints[i], commands);

                        // Check tip for new hit point
                        if (!UseSingleTipAngle && NeedChangeTip((DrarenoBevelPoint)hitCCPoints[i], currentTipName, out exptipname))
                        {
                            // move to safty point
                            DrarenoBevelPoint ClearCoord = new DrarenoBevelPoint();
                            // The clearance route rises to Z = ClearProbeDist above the first
                            // flank's start XY, changes the tip at that height, and crosses to
                            // above the second flank's start. It then drops in through that start
                            // move.
                            ClearCoord.X = ((DrarenoBevelPoint)startCVMovePoints[i]).X;
                            ClearCoord.Y = ((DrarenoBevelPoint)startCVMovePoints[i]).Y;
                            ClearCoord.Z = ClearProbeDist;
                            InsertMovePoint(ClearCoord);
                            // change tip
                            currentTipName = exptipname;
                            InsertTipCommand(currentTipName, false);
                            // move to safty point
                            ClearCoord = new DrarenoBevelPoint();
                            ClearCoord.X = ((DrarenoBevelPoint)startCCMovePoints[i]).X;
                            ClearCoord.Y = ((DrarenoBevelPoint)startCCMovePoints[i]).Y;
                            ClearCoord.Z = ClearProbeDist;
                            InsertMovePoint(ClearCoord);


                            InsertBevelMovePoint((DrarenoBevelPoint)startCCMovePoints[i], commands);
                        }

                        InsertBevelHitPoint((DrarenoBevelPoint)hitCCPoints[i], commands);


                        frmMsg.progressBarMsg.Value += 1;
                        if (frmMsg.StopNow)
                            return false;

                        // The end move of the second flank is added here only after the last tooth.
                        // Between teeth, the next tooth's first start move is skipped (it is added
                        // only at i == 0 or with a tip change), so the probe goes straight from one
                        // hit sequence to the next.
                        if (i == hitCVPoints.Count - 1)
                            InsertBevelMovePoint((DrarenoBevelPoint)endCCMovePoints[i], commands);

                    }
                    // EXECUTE_MODE receives the hit count, two per tooth; for example, 12 teeth
                    // give 24.
                    command1.PutText((hitCVPoints.Count * 2).ToString(), ENUM_FIELD_TYPES.EXECUTE_MODE, 0);
                    command = commands.Add(OBTYPE.ENDEF, true);
                    command1.Mark();

                    // The insertion point is put after ENDEF so later inserts follow the finished
                    // pitch feature.
                    commands.InsertionPointAfter(command);
                }
                else
                    return false;
            }
            else //凹面在左， 右侧线先扫描
            {
                // Mirrors the branch above with the concave flank first. The clearance route rises
                // above the CC start XY and comes down above the CV start XY.
                command1 = commands.Add(OBTYPE.PITCH, true);
                if (command1 != null)
                {
                    command1.ID = featID;
                    for (int i = 0; i < hitCCPoints.Count; i++)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        // As in the other branch, all saved approach points except the last two
                        // precede the first start move.
                        if (i == 0)
                        {
                            for (int j = 0; j < SaveMovePoints.Count - 2; j++)
                                InsertBevelMovePoint((DrarenoBevelPoint)SaveMovePoints[j], commands);
                        }
                        if (i == 0)
                            InsertBevelMovePoint((DrarenoBevelPoint)startCCMovePoints[i], commands);
                        // The previous tooth's second flank may have left another tip active:
                        // out of its gap, up, change back, and down to this flank's start.
                        else if (!UseSingleTipAngle && NeedChangeTip((DrarenoBevelPoint)hitCCPoints[i], currentTipName, out exptipname))
                        {
                            DrarenoBevelPoint last = (DrarenoBevelPoint)startCVMovePoints[i - 1], next = (DrarenoBevelPoint)startCCMovePoints[i];
                            InsertBevelMovePoint((DrarenoBevelPoint)endCVMovePoints[i - 1], commands);
                            InsertMovePoint(new DrarenoBevelPoint(last.X, last.Y, ClearProbeDist, 0, 0, 0));
                            currentTipName = exptipname;
                            InsertTipCommand(currentTipName, false);
                            InsertMovePoint(new DrarenoBevelPoint(next.X, next.Y, ClearProbeDist, 0, 0, 0));
                            InsertBevelMovePoint(next, commands);
                        }

                        InsertBevelHitPoint((DrarenoBevelPoint)hitCCPoints[i], commands);
                        frmMsg.progressBarMsg.Value += 1;
                        if (frmMsg.StopNow)
                            return false;

                        InsertBevelMovePoint((DrarenoBevelPoint)endCCMovePoints[i], commands);

                        if (UseSingleTipAngle || !NeedChangeTip((DrarenoBevelPoint)hitCVPoints[i], currentTipName, out exptipname))
                            InsertBevelMovePoint((DrarenoBevelPoint)startCVMovePoints[i], commands);

                        // Check tip for new hit point
                        if (!UseSingleTipAngle && NeedChangeTip((DrarenoBevelPoint)hitCVPoints[i], currentTipName, out exptipname))
                        {
                            // move to safty point
                            DrarenoBevelPoint ClearCoord = new DrarenoBevelPoint();
                            ClearCoord.X = ((DrarenoBevelPoint)startCCMovePoints[i]).X;
                            ClearCoord.Y = ((DrarenoBevelPoint)startCCMovePoints[i]).Y;
                            ClearCoord.Z = ClearProbeDist;
                            InsertMovePoint(ClearCoord);

                            // change tip
                            currentTipName = exptipname;
                            InsertTipCommand(currentTipName, false);
                            // move to safty point
                            ClearCoord = new DrarenoBevelPoint();
                            ClearCoord.X = ((DrarenoBevelPoint)startCVMovePoints[i]).X;
                            ClearCoord.Y = ((DrarenoBevelPoint)startCVMovePoints[i]).Y;
                            ClearCoord.Z = ClearProbeDist;
                            InsertMovePoint(ClearCoord);

                            InsertBevelMovePoint((DrarenoBevelPoint)startCVMovePoints[i], commands);
                        }

                        InsertBevelHitPoint((DrarenoBevelPoint)hitCVPoints[i], commands);


                        frmMsg.progressBarMsg.Value += 1;
                        if (frmMsg.StopNow)
                            return false;

                        if (i == hitCVPoints.Count - 1)
                            InsertBevelMovePoint((DrarenoBevelPoint)endCVMovePoints[i], commands);

                    }
                    // Again two hits per tooth, counted from the list that drives this branch's
                    // loop.
                    command1.PutText((hitCCPoints.Count * 2).ToString(), ENUM_FIELD_TYPES.EXECUTE_MODE, 0);
                    command = commands.Add(OBTYPE.ENDEF, true);
                    command1.Mark();

                    commands.InsertionPointAfter(command);
                }
                else
                    return false;
            }




            return true;
        }

        public bool InsertBevelFlankScanCommand(
            string featID,
            DrarenoBevelPoint[,] HitPoints,
            DrarenoBevelPoint[] StartMovePoints,
            DrarenoBevelPoint[] EndMovePoints,
            FlankMode flankMode,
            int rowNum,
            int colNum,
            string firstTipName,
            bool UseSingleTipAngle,
            double ClearProbeDist,
            bool moveout,
            int nExecMode, 
            double ProbeDiam)
        {
            string expTipName;
            string lineMode;
            Commands commands;
            Command command = null;

            // The rows are appended at the current insertion point. currentTipName is read as
            // earlier calls left it and is not reset here.
            commands = partProgram.Commands;

            for (int i = 0; i < rowNum; i++)
            {
                // With moveout, each row gets its own start and end moves. Without it, only the
                // first row enters through its start move and only the last row leaves through its
                // end move, so the scan lines follow one another directly.
                if (UseSingleTipAngle)
                {                    
                    if (moveout || i == 0)
                        InsertBevelMovePoint(StartMovePoints[i], commands);
                }
                else
                {
                    if (moveout || i == 0)
                    {
                        expTipName = string.Empty;
                        // Later rows that need a tip change skip this move, because the block
                        // below adds the start move itself.
                        if (i == 0 || !NeedChangeTip(HitPoints[i, 0], currentTipName, out expTipName))
                            InsertBevelMovePoint(StartMovePoints[i], commands);
                    }
                }

                if (!UseSingleTipAngle)
                {
                    expTipName = string.Empty;
                    // At row 0, a needed tip change still runs this block, so the start move
                    // appears twice. The clearance point keeps the start point's XY and IJK with Z
                    // = ClearProbeDist, and the same point is visited before and after the tip
                    // change.
                    if (NeedChangeTip(HitPoints[i, 0], currentTipName, out expTipName))
                    {
                        InsertBevelMovePoint(StartMovePoints[i], commands);
                        //added to move to safty point
                        DrarenoBevelPoint SavePnt = new DrarenoBevelPoint(StartMovePoints[i].X, StartMovePoints[i].Y, ClearProbeDist,
                                StartMovePoints[i].I, StartMovePoints[i].J, StartMovePoints[i].K);
                        InsertBevelMovePoint(SavePnt, commands);

                        currentTipName = expTipName;
                        InsertTipCommand(currentTipName, false);
                        //added to move to under point
                        SavePnt = new DrarenoBevelPoint(StartMovePoints[i].X, StartMovePoints[i].Y, ClearProbeDist,
                                StartMovePoints[i].I, StartMovePoints[i].J, StartMovePoints[i].K);
                        InsertBevelMovePoint(SavePnt, commands);
                
                        InsertBevelMovePoint(StartMovePoints[i], commands);
                    }
                }


                // Each scan line is named featID, an underscore and the one-based row number; for
                // example, row index 2 of FLANK gives FLANK_3. It receives that row's colNum
                // points copied out of the 2D array.
                lineMode = featID + "_" + (i + 1).ToString();
                DrarenoBevelPoint[] hitPoints = new DrarenoBevelPoint[colNum];
                for (int j = 0; j < colNum; j++)
                    hitPoints[j] = HitPoints[i, j];

                command = CreateNewScanLine(lineMode, hitPoints, nExecMode, ProbeDiam );
                // A failed scan line makes the method return false at once, and any rows already
                // added stay in the program.
                if (command == null)
                    return false;

                System.Windows.Forms.Application.DoEvents();

                // command ends up holding the last command added, either the end move or the scan
                // line, and the insertion point is moved after it once all rows are done.
                if (moveout || i == rowNum - 1)
                    command = InsertBevelMovePoint(EndMovePoints[i], commands);
            }

            commands.InsertionPointAfter(command);

            return true;
        }
    }
}
