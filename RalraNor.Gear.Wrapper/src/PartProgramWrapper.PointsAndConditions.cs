/*
 * Appends commands to the PC-DMIS part program held in the partProgram field, working through the
 * PCDLRN automation objects. Most methods follow one pattern: call SetInsertionAtEnd, add a
 * command of some OBTYPE to partProgram.Commands, fill its fields with PutText, SetToggleString or
 * SetExpression, call Mark, and often move the insertion point after it. Block commands are
 * emitted one per call, so callers must issue openers and closers in program order. These include
 * alignment start and end, IF, ELSE and WHILE. Feature methods add a header, its hits and the
 * closing ENDEF in one call. Point data becomes ARRAY expressions handed to InsertVariableCommand.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear
{
    /// <summary>
    /// Класса библиотеки PC-DMIS оборачиваются в данном классе-оболочке.
    /// Также добавлены вспомогательные методы.
    /// </summary>
    public partial class PartProgramWrapper
    {
        /// <summary>
        /// Выражение трансляционного или поворотного базирования.
        /// </summary>
        /// <param name="FeatID">Id базы</param>
        /// <param name="Axis">Координата (Х или Y)</param>
        public PCDLRN.Command InsertTransAlign(string FeatID, PCDLRN.ENUM_AXIS_TYPE Axis)
        {
            // Commands is read afresh from partProgram in each method, so every method here works
            // on the same collection and its insertion point, and the order of calls becomes the
            // order of the generated program.
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // START_ALIGNMENT is added with false as the second Add argument, as END_ALIGNMENT is
            // in InsertEndAlign, while most other commands in this class pass true.
            PCDLRN.Command cmd = commands.Add(PCDLRN.OBTYPE.START_ALIGNMENT, false);
            // If Add returns null, the field writes are skipped and null goes back to the caller.
            if (cmd != null)
            {
                // FeatID and AXIS are set through the alignment sub-object. The insertion point is
                // not moved after this command, unlike in InsertEndAlign.
                PCDLRN.AlignCmnd alignCmnd = cmd.AlignmentCommand;
                alignCmnd.FeatID = FeatID;
                alignCmnd.AXIS = Axis;
            }
            return cmd;
        }

        /// <summary>
        /// Выражение завершения выравнивания.
        /// </summary>
        /// <param name="AlignID">Id конечного выравнивания</param>
        /// <param name="InitAlignID">Id начального выравнивания</param>
        public PCDLRN.Command InsertEndAlign(string AlignID, string InitAlignID)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // Adds the closing END_ALIGNMENT that pairs with a START_ALIGNMENT from
            // InsertTransAlign. Callers add it after the commands the alignment should cover.
            PCDLRN.Command cmd = commands.Add(PCDLRN.OBTYPE.END_ALIGNMENT, false);
            // Moving the insertion point after the closing command keeps later inserts outside the
            // alignment block.
            commands.InsertionPointAfter(cmd);

            return cmd;
        }

        /// <summary>
        /// Выражение точки вектора детали (Part direction vector point).
        /// </summary>
        /// <param name="bvPoint">Контрольная точка</param>
        /// <param name="pntID">Id точки на системе измерений PCDMIS</param>
        /// <returns>Command</returns>
        public PCDLRN.Command InsertVectorPoint(DrarenoBevelPoint bvPoint, string pntID)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // Adds a part-vector point. The position and vector are copied from the
            // DrarenoBevelPoint below.
            PCDLRN.Command cmd = commands.Add(PCDLRN.OBTYPE.PCD_TYP_PARTVECTOR_DATA, true);
            cmd.ID = pntID;

            if (cmd != null)
            {
                // Correction is set to NO. Then each of X, Y, Z, I, J and K is written twice, once
                // into the plain field and once into its P-suffixed twin, so both hold the same
                // number. Convert.ToString formats each double with the current culture.
                cmd.PutText("NO", PCDLRN.ENUM_FIELD_TYPES.PCD_CORRECTION, 0);
                cmd.PutText(Convert.ToString(bvPoint.X), PCDLRN.ENUM_FIELD_TYPES.PCD_X_LOC, 0);
                cmd.PutText(Convert.ToString(bvPoint.X), PCDLRN.ENUM_FIELD_TYPES.PCD_XP_LOC, 0);
                cmd.PutText(Convert.ToString(bvPoint.Y), PCDLRN.ENUM_FIELD_TYPES.PCD_Y_LOC, 0);
                cmd.PutText(Convert.ToString(bvPoint.Y), PCDLRN.ENUM_FIELD_TYPES.PCD_YP_LOC, 0);
                cmd.PutText(Convert.ToString(bvPoint.Z), PCDLRN.ENUM_FIELD_TYPES.PCD_Z_LOC, 0);
                cmd.PutText(Convert.ToString(bvPoint.Z), PCDLRN.ENUM_FIELD_TYPES.PCD_ZP_LOC, 0);

                cmd.PutText(Convert.ToString(bvPoint.I), PCDLRN.ENUM_FIELD_TYPES.PCD_I_PVEC, 0);
                cmd.PutText(Convert.ToString(bvPoint.I), PCDLRN.ENUM_FIELD_TYPES.PCD_IP_PVEC, 0);
                cmd.PutText(Convert.ToString(bvPoint.J), PCDLRN.ENUM_FIELD_TYPES.PCD_J_PVEC, 0);
                cmd.PutText(Convert.ToString(bvPoint.J), PCDLRN.ENUM_FIELD_TYPES.PCD_JP_PVEC, 0);
                cmd.PutText(Convert.ToString(bvPoint.K), PCDLRN.ENUM_FIELD_TYPES.PCD_K_PVEC, 0);
                cmd.PutText(Convert.ToString(bvPoint.K), PCDLRN.ENUM_FIELD_TYPES.PCD_KP_PVEC, 0);

                // After marking, the insertion point is moved past this point so the next command
                // follows it.
                cmd.Mark();
                commands.InsertionPointAfter(cmd);

                return cmd;
            }
            return null;
        }

        /// <summary>
        /// Выражение точки в виде массива (Array command).
        /// </summary>
        /// <param name="data">Массив с координатами точки.
        /// Индексы 0, 1, 2 - координаты х, у, z.
        /// Индексы 3, 4, 5 - Компоненты вектора I, J, K</param>
        /// <param name="PntID">Id точки на системе измерений PCDMIS</param>
        /// <returns>Command</returns>
        public PCDLRN.Command InsertPointArray(double[] data, string PntID)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // Builds an ARRAY expression from data[0], data[1] and data[2] only, each with seven
            // decimals and the invariant-culture dot separator. For data {1, 2.5, -3, ...} the
            // text is ARRAY(1.0000000,2.5000000,-3.0000000). The array must hold at least three
            // elements or an IndexOutOfRangeException is thrown.
            string strExpr = string.Format(CultureInfo.InvariantCulture, "ARRAY({0:F7}", data[0]);
            for (int i = 1; i < 3; i++)
            {
                string curStr = string.Format(CultureInfo.InvariantCulture, ",{0:F7}", data[i]);
                strExpr += curStr;
            }
            strExpr += ")";
            // The variable keeps PntID unchanged, while InsertVectorPointArray appends A. This
            // lets a point and its vector exist side by side under related names.
            string ID = PntID;

            // The returned command is whatever InsertVariableCommand yields for this ID and
            // expression.
            return InsertVariableCommand(ID, strExpr);
        }

        /// <summary>
        /// Выражение точки вектора детали (Part direction vector point).
        /// </summary>
        /// <param name="data">Массив с координатами точки.
        /// Индексы 0, 1, 2 - координаты х, у, z.
        /// Индексы 3, 4, 5 - Компоненты вектора I, J, K</param>
        /// <param name="PntID">Id точки на системе измерений PCDMIS</param>
        /// <returns>Command</returns>
        public PCDLRN.Command InsertVectorPointArray(double[] data, string PntID)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // Same construction as InsertPointArray but over data[3], data[4] and data[5]. For {x,
            // y, z, 0, 0, 1} it gives ARRAY(0.0000000,0.0000000,1.0000000). The array needs at
            // least six elements.
            string strExpr = string.Format(CultureInfo.InvariantCulture, "ARRAY({0:F7}", data[3]);
            for (int i = 4; i < 6; i++)
            {
                string curStr = string.Format(CultureInfo.InvariantCulture, ",{0:F7}", data[i]);
                strExpr += curStr;
            }
            strExpr += ")";
            // Suffix A: for PntID P7 the vector variable is named P7A, next to P7 created by
            // InsertPointArray from the same data.
            string ID = PntID + "A";

            return InsertVariableCommand(ID, strExpr);
        }

        /// <summary>
        /// Вставка точки с вектором в виде массива из строковых выражений.
        /// </summary>
        public PCDLRN.Command InsertVectorPointArray(string strX, string strY, string strZ,
                                       string strI, string strJ, string strK, string PntID)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();
            // All six arguments are strings. The F7 format specifiers have no effect on string
            // arguments, so each text is inserted as it stands. Arguments X, Y, Z, I, J, K give
            // ARRAY(X,Y,Z,I,J,K). Unlike the double overload, this one puts position and vector
            // into one six-element array stored under PntID with no suffix.
            string strExpr = string.Format("ARRAY({0:F7},{1:F7},{2:F7},{3:F7},{4:F7},{5:F7})",
                                             strX, strY, strZ, strI, strJ, strK);

            string ID = PntID;

            return InsertVariableCommand(ID, strExpr);
        }

        /// <summary>
        /// Выражение создания точки вектора детали (произвольной точки) с помощью команды
        /// Точка вектора детали (Part direction vector point).
        /// </summary>
        /// <param name="FeatID">Id точки на системе измерений PCDMIS</param>
        /// <returns>Command</returns>
        public PCDLRN.Command InsertVectorPoint(string FeatID)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // This overload creates a part-vector point that carries only its ID and the
            // correction flag. No coordinates are written.
            PCDLRN.Command cmd = commands.Add(PCDLRN.OBTYPE.PCD_TYP_PARTVECTOR_DATA, true);
            if (cmd != null)
            {
                cmd.ID = FeatID;
                // The correction field is written at index 1 here, while the coordinate overload
                // writes it at index 0.
                cmd.PutText("NO", PCDLRN.ENUM_FIELD_TYPES.PCD_CORRECTION, 1);

                // The insertion point is not moved after this command. Placement of the next
                // command rests on that method's own SetInsertionAtEnd call.
                cmd.Mark();

                return cmd;
            }
            return null;
        }

        /// <summary>
        /// Комментарий для сообщения программисту.
        /// </summary>
        /// <param name="comment">Комментарий</param>
        public PCDLRN.Command InsertYESNOComment(string comment)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // Adds a comment command; the YES/NO type and text are set on it below.
            PCDLRN.Command cmd = commands.Add(PCDLRN.OBTYPE.COMMENT, true);

            if (cmd != null)
            {
                PCDLRN.Comment comm = cmd.CommentCommand;
                // The comment type is switched to YES/NO through the Comment sub-object before the
                // text is written into PCD_COMMENT at index 1.
                comm.CommentType = PCDLRN.ENUM_PCD_COMMENT_TYPES.PCD_CMNTS_YESNO;
                cmd.PutText(comment, PCDLRN.ENUM_FIELD_TYPES.PCD_COMMENT, 1);

                cmd.Mark();

                commands.InsertionPointAfter(cmd);

                return cmd;
            }
            return null;
        }

        /// <summary>
        /// Вставляет команду условного ветвления с заданным выражением.
        /// </summary>
        /// <param name="Expr">Выражение условия</param>
        public PCDLRN.Command InsertIfCommand(string Expr)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // Opens a conditional block. The caller must later add the matching closer with
            // InsertIfEndCommand.
            PCDLRN.Command cmd = commands.Add(PCDLRN.OBTYPE.PCD_TYP_IF, true);

            if (cmd != null)
            {
                // The expression field is first given the literal 0, then SetExpression attaches
                // Expr to it. InsertWhileCommand seeds its own field with 1 in the same way.
                cmd.PutText("0", PCDLRN.ENUM_FIELD_TYPES.PCD_EXPR_FIELD, 0);
                cmd.SetExpression(Expr, PCDLRN.ENUM_FIELD_TYPES.PCD_EXPR_FIELD, 0);
                cmd.Mark();
                // Commands added next fall between this IF and the closing command the caller adds
                // afterwards.
                commands.InsertionPointAfter(cmd);
                return cmd;
            }
            return null;
        }

        /// <summary>
        /// Вставляет команду завершения условного ветвления.
        /// </summary>
        public PCDLRN.Command InsertIfEndCommand()
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // Adds the closer for the block begun by InsertIfCommand; it carries no fields of its
            // own.
            PCDLRN.Command cmd = commands.Add(PCDLRN.OBTYPE.PCD_TYP_IFEND, true);
            if (cmd != null)
            {
                cmd.Mark();
                commands.InsertionPointAfter(cmd);
                return cmd;
            }
            return null;
        }

        /// <summary>
        /// Вставляет команду "иначе ветвление" если истина.
        /// </summary>
        /// <returns>Возвращает результат выполнения команды.</returns>
        public PCDLRN.Command InsertElseCommand()
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // Opens an ELSE branch. InsertElseEndCommand adds its closer, and the commands of the
            // branch are inserted between the two calls.
            PCDLRN.Command cmd = commands.Add(PCDLRN.OBTYPE.PCD_TYP_ELSE, true);

            if (cmd != null)
            {
                cmd.Mark();
            }

            // The insertion point is moved after the ELSE so that the branch body follows it.
            commands.InsertionPointAfter(cmd);

            return cmd;
        }

        /// <summary>
        /// Вставляет команду завершения ветви "иначе".
        /// </summary>
        public PCDLRN.Command InsertElseEndCommand()
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // Closes the ELSE branch opened by InsertElseCommand.
            PCDLRN.Command cmd = commands.Add(PCDLRN.OBTYPE.PCD_TYP_ELSEND, true);
            if (cmd != null)
            {
                cmd.Mark();
            }
            commands.InsertionPointAfter(cmd);
            return cmd;
        }

        /// <summary>
        /// Вставляет команду "пока истеть" если истина.
        /// </summary>
        /// <returns>Возвращает результат выполнения команды.</returns>
        public PCDLRN.Command InsertWhileCommand(string Expr, bool End)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            PCDLRN.Command cmd;
            // One method serves both ends of a WHILE loop. End true adds WHILE_END with no
            // expression; End false adds WHILE carrying Expr. A loop is therefore two calls, first
            // with false and then with true, with the body inserted between them.
            if (End)
            {
                cmd = commands.Add(PCDLRN.OBTYPE.PCD_TYP_WHILEEND, true);
            }
            else
            {
                cmd = commands.Add(PCDLRN.OBTYPE.PCD_TYP_WHILE, true);
                if (cmd != null)
                {
                    // The expression field is seeded with the literal 1 before Expr is attached
                    // through SetExpression.
                    cmd.PutText("1", PCDLRN.ENUM_FIELD_TYPES.PCD_EXPR_FIELD, 0);
                    cmd.SetExpression(Expr, PCDLRN.ENUM_FIELD_TYPES.PCD_EXPR_FIELD, 0);
                }
            }
            // Mark is applied to whichever of the two commands was added.
            cmd.Mark();
            // The insertion point is reset with SetInsertionAtEnd here, where the IF and ELSE
            // methods use InsertionPointAfter.
            SetInsertionAtEnd();

            return cmd;
        }

        /// <summary>
        /// Вставка команды настройки плоскости.
        /// Для оптимщизации и ускорения авторегистрации
        /// рекомендуется использовать методы 
        /// Insert-Plane command. InsertPlaneCommand
        /// или InsertPlaneCommmand.
        /// </summary>
        /// <param name="HitNum">количество точек</param>
        /// <param name="FeatID">Id плоскости</param>
        /// <param name="WShft">точки вычерчиваются с перемычками</param>
        /// <param name="Dcc">используем автоподведение DCC</param>
        public PCDLRN.Command InsertPlaneCommmand(int HitNum, string FeatID, bool WShft, bool Dcc)
        {
            // Builds a plane feature: a FEAT_PLANE header, HitNum hits with optional shifts
            // between them, and a closing ENDEF.
            int i;

            SetInsertionAtEnd();

            PCDLRN.Commands commands = partProgram.Commands;
            PCDLRN.Command cmd = commands.Add(PCDLRN.OBTYPE.FEAT_PLANE, true);
            if (cmd != null)
            {
                cmd.ID = FeatID;
                // With Dcc set, InsertClearPlaneMove is called after the plane header is added and
                // before any hit is added.
                if (Dcc)
                {
                    InsertClearPlaneMove();
                }

                // Hits and shifts alternate. With HitNum 3 and WShft true the order is HIT, SHIFT,
                // HIT, SHIFT, HIT, which is HitNum hits and HitNum minus one shifts, with no shift
                // before the first hit. HitNum 0 adds no hits. Each hit and shift is marked as it
                // is added.
                for (i = 0; i < HitNum; i++)
                {
                    if (i != 0)
                    {
                        if (WShft)
                        {
                            PCDLRN.Command tmpcmd =
                                commands.Add(PCDLRN.OBTYPE.PCD_TYP_SHIFT, true);
                            tmpcmd.Mark();
                        }
                    }
                    PCDLRN.Command tcmd = commands.Add(PCDLRN.OBTYPE.HIT, true);
                    tcmd.Mark();
                }
                // The header's output field receives the hit count as text, for example 3 for
                // three hits.
                string value = string.Format("{0}", HitNum);
                cmd.PutText(value, PCDLRN.ENUM_FIELD_TYPES.PCD_OUTPUT, 0);
                // ENDEF closes the feature definition.
                PCDLRN.Command pcmd = commands.Add(PCDLRN.OBTYPE.ENDEF, true);
                pcmd.Mark();

                cmd.Mark();

                // The insertion point is moved after ENDEF rather than after the header, so later
                // commands follow the whole feature.
                commands.InsertionPointAfter(pcmd);

                return cmd;
            }
            return null;
        }

        /// <summary>
        /// It is a mid-constructed point.
        /// </summary>
        public PCDLRN.Command InsertConstMidPnt(string PntID, string Pnt1, string Pnt2)
        {
            SetInsertionAtEnd();
            PCDLRN.Commands commands = partProgram.Commands;
            // Constructs a midpoint from two features named by ID.
            PCDLRN.Command cmd = commands.Add(PCDLRN.OBTYPE.PCD_TYP_CONSTR_MIDPNT, true);
            cmd.ID = PntID;
            PCDLRN.FeatCmd featCmd = cmd.FeatureCommand;
            // Inputs are added in the order Pnt1, then Pnt2.
            featCmd.AddInputFeat(Pnt1);
            featCmd.AddInputFeat(Pnt2);
            cmd.Mark();
            commands.InsertionPointAfter(cmd);

            return cmd;
        }

        /// <summary>
        /// Insert-Circle command. InsertlCcleCommmand
        ///</summary>
        ///<param name="HitNum">количество точек</param>
        ///<param name="FeatID">Id окружности</param>
        ///<param name="Out">есть две окружности / IN - внутр. OUT - внешняя</param>
        ///<param name="Dcc">используем автоподведение DCC</param>
        public PCDLRN.Command InsertCircleCommmand(int HitNum, string FeatID, bool Out, bool Dcc)
        {
            SetInsertionAtEnd();

            int i;
            // The in/out toggle is numeric: 2 by default and 1 when Out is true. It is written
            // into PCD_INOUT after the hits are added.
            int ctype = 2;
            PCDLRN.Commands commands = partProgram.Commands;
            if (Out)
            {
                ctype = 1;
            }
            PCDLRN.Command cmd = commands.Add(PCDLRN.OBTYPE.FEAT_CIRCLE, true);
            if (cmd != null)
            {
                cmd.ID = FeatID;
                if (Dcc)
                {
                    InsertClearPlaneMove();
                }
                // Shift commands of the OUT_Y kind go between hits only when Out is true. With
                // HitNum 4 and Out true the order is HIT, SHIFT, HIT, SHIFT, HIT, SHIFT, HIT; with
                // Out false it is four HITs.
                for (i = 0; i < HitNum; i++)
                {
                    if (i != 0)
                    {
                        if (Out)
                        {
                            PCDLRN.Command tmpcmd =
                                commands.Add(PCDLRN.OBTYPE.PCD_TYP_SHIFT_OUT_Y, true);
                            tmpcmd.Mark();
                        }
                    }
                    PCDLRN.Command tcmd = commands.Add(PCDLRN.OBTYPE.HIT, true);
                    tcmd.Mark();
                }
                cmd.SetToggleString(ctype, PCDLRN.ENUM_FIELD_TYPES.PCD_INOUT, 0);
                string value = string.Format("{0}", HitNum);
                // The hit count is written as text into the output field, and ENDEF then closes
                // the circle.
                cmd.PutText(value, PCDLRN.ENUM_FIELD_TYPES.PCD_OUTPUT, 0);
                PCDLRN.Command pcmd = commands.Add(PCDLRN.OBTYPE.ENDEF, true);
                pcmd.Mark();
                cmd.Mark();
                // The insertion point is placed after ENDEF so that the next command follows the
                // complete circle.
                commands.InsertionPointAfter(pcmd);

                return cmd;
            }
            return null;
        }

        /// <summary>
        /// Для оптимизации и ускорения автоизмерений 
        /// лучше использовать метод: 
        /// InsertFeatureSetCommand
        /// или InsertCircleCommand.
        /// </summary>
        /// <param name="hitNum">количество точек</param>
        /// <param name="featID">Id наборки</param>
        public PCDLRN.Command InsertFeatureSetCommand(int hitNum, string featID)
        {
            // This method does not call SetInsertionAtEnd, so the feature set is added at the
            // insertion point left by the previous call.
            PCDLRN.Commands commands = partProgram.Commands;

            PCDLRN.Command cmd = commands.Add(PCDLRN.OBTYPE.PCD_TYP_AUTO_FEAT_SET, true);
            if (cmd != null)
            {
                cmd.ID = featID;
                for (int i = 0; i < hitNum; i++)
                {
                    // Each hit gets zero location and zero vector, written at field index 1. For
                    // hitNum 2 that gives two all-zero hits before ENDEF.
                    PCDLRN.Command tmp = commands.Add(PCDLRN.OBTYPE.HIT, true);
                    tmp.PutText("0.0", PCDLRN.ENUM_FIELD_TYPES.PCD_X_LOC, 1);
                    tmp.PutText("0.0", PCDLRN.ENUM_FIELD_TYPES.PCD_Y_LOC, 1);
                    tmp.PutText("0.0", PCDLRN.ENUM_FIELD_TYPES.PCD_Z_LOC, 1);
                    tmp.PutText("0.0", PCDLRN.ENUM_FIELD_TYPES.PCD_I_PVEC, 1);
                    tmp.PutText("0.0", PCDLRN.ENUM_FIELD_TYPES.PCD_J_PVEC, 1);
                    tmp.PutText("0.0", PCDLRN.ENUM_FIELD_TYPES.PCD_K_PVEC, 1);
                }
                // The output field of the header receives hitNum as text.
                cmd.PutText(hitNum.ToString(), PCDLRN.ENUM_FIELD_TYPES.PCD_OUTPUT, 0);
                PCDLRN.Command pcmd = commands.Add(PCDLRN.OBTYPE.ENDEF, true);
                cmd.Mark();
                // The insertion point moves after ENDEF, past the whole feature set.
                commands.InsertionPointAfter(pcmd);

                return cmd;
            }
            return null;
        }

        /// <summary>
        /// Для оптимизации и ускорения автоизмерений 
        /// наиболее эффективно использовать метод: 
        /// InsertPlaneCommand
        /// или InsertPlaneCommmand.
        /// </summary>
        /// <param name="hitNum">количество точек</param>
        /// <param name="featID">Id плоскости</param>
        /// <param name="wShft">точки вычерчиваются с перемычками</param>
        public PCDLRN.Command InsertPlaneCommand(int hitNum, string featID, bool wShft)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();
            PCDLRN.Command cmd = commands.Add(PCDLRN.OBTYPE.FEAT_PLANE, true);
            if (cmd != null)
            {
                cmd.ID = featID;
                // Same layout as InsertPlaneCommmand, but without the DCC move and without Mark on
                // the hits and shifts. hitNum 2 with wShft true gives HIT, SHIFT, HIT, then ENDEF.
                for (int i = 0; i < hitNum; i++)
                {
                    if (i != 0)
                    {
                        if (wShft)
                            commands.Add(PCDLRN.OBTYPE.PCD_TYP_SHIFT, true);
                    }
                    commands.Add(PCDLRN.OBTYPE.HIT, true);
                }
                cmd.PutText(hitNum.ToString(), PCDLRN.ENUM_FIELD_TYPES.PCD_OUTPUT, 0);
                PCDLRN.Command pcmd = commands.Add(PCDLRN.OBTYPE.ENDEF, true);
                cmd.Mark();
                commands.InsertionPointAfter(pcmd);
                return cmd;
            }
            return null;
        }

        /// <summary>
        /// Для оптимизации и ускорения автоизмерений 
        /// наиболее эффективно использовать метод: 
        /// InsertCircleCommand
        /// или InsertCircleCommmand.
        /// </summary>
        /// <param name="hitNum">количество точек</param>
        /// <param name="featID">Id окружности</param>
        /// <param name="Out">есть две окружности / IN - внутр. OUT - внешняя</param>
        public PCDLRN.Command InsertCircleCommand(int hitNum, string featID, bool Out)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();
            // In/out is written here as the text OUT or IN, while InsertCircleCommmand uses a
            // numeric toggle. Plain SHIFT commands are placed between hits when Out is true.
            string ctype = "IN";
            if (Out)
            {
                ctype = "OUT";
            }
            else
            {
                ctype = "IN";
            }
            PCDLRN.Command cmd = commands.Add(PCDLRN.OBTYPE.FEAT_CIRCLE, true);
            if (cmd != null)
            {
                cmd.ID = featID;
                for (int i = 0; i < hitNum; i++)
                {
                    if (i != 0)
                    {
                        if (Out)
                            commands.Add(PCDLRN.OBTYPE.PCD_TYP_SHIFT, true);
                    }
                    commands.Add(PCDLRN.OBTYPE.HIT, true);
                }
                // The in/out text and the hit count are both written after the hits have been
                // added.
                cmd.PutText(ctype, PCDLRN.ENUM_FIELD_TYPES.PCD_INOUT, 0);
                cmd.PutText(hitNum.ToString(), PCDLRN.ENUM_FIELD_TYPES.PCD_OUTPUT, 0);
                PCDLRN.Command pcmd = commands.Add(PCDLRN.OBTYPE.ENDEF, true);
                cmd.Mark();
                commands.InsertionPointAfter(pcmd);

                return cmd;
            }
            return null;
        }

        /// <summary>
        /// Вставка окружности с автоподведением DCC по заданной точке.
        /// </summary>
        public PCDLRN.Command InsertDCCCircle(int units, string cirID, DrarenoBevelPoint bvPoint)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // Adds a feature-through-start-data command under cirID, located at bvPoint.
            PCDLRN.Command reg = commands.Add(PCDLRN.OBTYPE.PCD_TYP_FEAT_THROUGH_STDATA, true);
            if (reg != null)
            {
                reg.ID = cirID;

                // Location is written twice, into the X/Y/Z fields and their P-suffixed twins.
                // double.ToString formats each value with the current culture. Only position is
                // used; the vector components of bvPoint are not written.
                reg.PutText(bvPoint.X.ToString(), PCDLRN.ENUM_FIELD_TYPES.PCD_X_LOC, 0);
                reg.PutText(bvPoint.Y.ToString(), PCDLRN.ENUM_FIELD_TYPES.PCD_Y_LOC, 0);
                reg.PutText(bvPoint.Z.ToString(), PCDLRN.ENUM_FIELD_TYPES.PCD_Z_LOC, 0);
                reg.PutText(bvPoint.X.ToString(), PCDLRN.ENUM_FIELD_TYPES.PCD_XP_LOC, 0);
                reg.PutText(bvPoint.Y.ToString(), PCDLRN.ENUM_FIELD_TYPES.PCD_YP_LOC, 0);
                reg.PutText(bvPoint.Z.ToString(), PCDLRN.ENUM_FIELD_TYPES.PCD_ZP_LOC, 0);
                reg.Mark();
                // Both the mark and the move of the insertion point happen only when the command
                // was created. The value returned is reg either way.
                commands.InsertionPointAfter(reg);
            }
            return reg;
        }

        /// <summary>
        /// Permits to create location DDim.
        /// </summary>
        public PCDLRN.Command InsertLocationDDim(string DimID, string InputFeat, string Unit, string Nom)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            PCDLRN.Command cmd = null;
            PCDLRN.Command ncmd = null;
            SetInsertionAtEnd();
            // Units toggle: 1 unless Unit equals MM exactly, then 2. The comparison is
            // case-sensitive, so mm yields 1.
            int Units = 1;//imp
            if (Unit == "MM")
            {
                Units = 2;
            }
            cmd = commands.Add(PCDLRN.OBTYPE.PCD_TYP_DIM_LOCATION_DEVIATION, true);
            if (cmd != null)
            {
                // The dimension's ID and the feature it measures are written as text into the
                // header command.
                cmd.PutText(DimID, PCDLRN.ENUM_FIELD_TYPES.PCD_ID, 0);
                cmd.PutText(InputFeat, PCDLRN.ENUM_FIELD_TYPES.PCD_FEATURE, 0);
                cmd.SetToggleString(Units, PCDLRN.ENUM_FIELD_TYPES.PCD_UNIT_ID, 0);
                // Plus and minus tolerance toggles are set to 1, the minus tolerance to 10.00, the
                // display mode toggle to 3 and the nominal display to 0.0000. These values are
                // fixed for every location dimension made by this method.
                cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.PCD_PLS, 0);
                cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.PCD_MNS, 0);
                cmd.PutText("10.00", PCDLRN.ENUM_FIELD_TYPES.PCD_TOL1_MNS, 0);
                cmd.SetToggleString(3, PCDLRN.ENUM_FIELD_TYPES.PCD_DISPMODE, 0);
                cmd.PutText("0.0000", PCDLRN.ENUM_FIELD_TYPES.PCD_NOM_DISP, 0);

                // The dimension consists of three commands in order: the header, a nominal-data
                // command holding Nom, and a finish command. ncmd is reused for the last two, so
                // only the header reference is kept and returned.
                ncmd = commands.Add(PCDLRN.OBTYPE.PCD_TYP_DIMEN_NOM_DATA, true);
                ncmd.PutText(Nom, PCDLRN.ENUM_FIELD_TYPES.PCD_NOM, 0);

                ncmd = commands.Add(PCDLRN.OBTYPE.PCD_TYP_DIMEN_FINISH, true);
                cmd.Mark();
                // The insertion point is placed after the header command.
                commands.InsertionPointAfter(cmd);

                return cmd;
            }
            return null;
        }

        /// <summary>
        /// Вписанная окружность.
        /// </summary>
        public PCDLRN.Command InsertBestFitCircle()
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // Adds a best-fit circle with no ID or inputs set here. Any further setup happens on
            // the returned command.
            PCDLRN.Command rcmd = commands.Add(PCDLRN.OBTYPE.PCD_TYP_BESTFIT_CIRCLE, true);
            if (rcmd != null)
            {
                rcmd.Mark();
                commands.InsertionPointAfter(rcmd);
                return rcmd;
            }

            return null;
        }

        /// <summary>
        /// Вставка новой конструируемой точки.
        /// </summary>
        public PCDLRN.Command InsertConstPoint(string pntID, PCDLRN.OBTYPE Type)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // The OBTYPE comes from the caller, so this body serves any construction type.
            // InsertConstPlane and InsertConstLine run the same steps, differing only in their
            // parameter names.
            PCDLRN.Command rcmd = commands.Add(Type, true);
            if (rcmd != null)
            {
                rcmd.ID = pntID;
                rcmd.Mark();
                commands.InsertionPointAfter(rcmd);
                return rcmd;
            }
            return null;
        }

        /// <summary>
        /// Вставка конструируемой окружности.
        /// </summary>
        public PCDLRN.Command InsertConstCircle(string pntID)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // Unlike the point, plane and line variants, the circle type is fixed to
            // PCD_TYP_CONST_CIRCLE.
            PCDLRN.Command rcmd = commands.Add(PCDLRN.OBTYPE.PCD_TYP_CONST_CIRCLE, true);
            if (rcmd != null)
            {
                rcmd.ID = pntID;
                rcmd.Mark();
                commands.InsertionPointAfter(rcmd);
                return rcmd;
            }
            return null;
        }

        /// <summary>
        /// Вставка конструируемой плоскости.
        /// </summary>
        public PCDLRN.Command InsertConstPlane(string pntID, PCDLRN.OBTYPE Type)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // Same steps as InsertConstPoint: add the caller's type, set its ID, mark it and move
            // the insertion point after it.
            PCDLRN.Command rcmd = commands.Add(Type, true);
            if (rcmd != null)
            {
                rcmd.ID = pntID;
                rcmd.Mark();
                commands.InsertionPointAfter(rcmd);
                return rcmd;
            }
            return null;
        }

        /// <summary>
        /// Вставка конструируемой линии.
        /// </summary>
        /// <param name="lineID">Id линии PC-DMIS</param>
        /// <param name="Type">Тип команды PCDMIS</param>
        public PCDLRN.Command InsertConstLine(string lineID, PCDLRN.OBTYPE Type)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // The line's construction type is chosen by the caller through Type; only its ID is
            // set here.
            PCDLRN.Command rcmd = commands.Add(Type, true);
            if (rcmd != null)
            {
                rcmd.ID = lineID;
                rcmd.Mark();
                commands.InsertionPointAfter(rcmd);
                return rcmd;
            }
            return null;
        }

        /// <summary>
        /// Вставка объекта 3-мерного сканирования.
        /// </summary>
        /// <param name="featID">Id объекта на системе измерения PCDMIS</param>
        public PCDLRN.Command InsertGenericFeat(string featID)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // Adds a 3D scan command carrying only featID. Any scan parameters have to be set on
            // the returned command.
            PCDLRN.Command rcmd = commands.Add(PCDLRN.OBTYPE.PCD_TYP_3DSCAN, true);
            if (rcmd != null)
            {
                rcmd.ID = featID;
                rcmd.Mark();
                commands.InsertionPointAfter(rcmd);
                return rcmd;
            }
            return null;
        }

        /// <summary>
        /// Команда перемещения в точку
        /// </summary>
        public PCDLRN.Command InsertMovePoint(string strX, string strY, string strZ)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // Adds a move-point command whose coordinates are given as expressions rather than
            // numbers.
            PCDLRN.Command movecmd = commands.Add(PCDLRN.OBTYPE.MOVE_POINT_COMMAND, true);
            if (movecmd != null)
            {
                // The coordinate fields are first set to 0.0 and then bound to the given
                // expressions, so strX to strZ may be variable names or formulas.
                movecmd.PutText("0.0", PCDLRN.ENUM_FIELD_TYPES.PCD_X_LOC, 0);
                movecmd.PutText("0.0", PCDLRN.ENUM_FIELD_TYPES.PCD_Y_LOC, 0);
                movecmd.PutText("0.0", PCDLRN.ENUM_FIELD_TYPES.PCD_Z_LOC, 0);
                movecmd.SetExpression(strX, PCDLRN.ENUM_FIELD_TYPES.PCD_X_LOC, 0);
                movecmd.SetExpression(strY, PCDLRN.ENUM_FIELD_TYPES.PCD_Y_LOC, 0);
                movecmd.SetExpression(strZ, PCDLRN.ENUM_FIELD_TYPES.PCD_Z_LOC, 0);
                // None of the three InsertMovePoint overloads moves the insertion point after the
                // move command.
                movecmd.Mark();
                return movecmd;
            }
            return null;
        }


        /// <summary>
        /// Функция вставляет команду перемещения в точку с заданными координатами.
        /// </summary>
        /// <param name="data">Массив значений координат</param>
        public PCDLRN.Command InsertMovePoint(double[] data)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            PCDLRN.Command movecmd = commands.Add(PCDLRN.OBTYPE.MOVE_POINT_COMMAND, true);
            // data must hold at least three elements. data[0], data[1] and data[2] go to X, Y and
            // Z, formatted with the current culture by ToString.
            if (movecmd != null)
            {
                // Запись значений координат в ячейку
                movecmd.PutText(data[0].ToString(), PCDLRN.ENUM_FIELD_TYPES.PCD_X_LOC, 0);
                movecmd.PutText(data[1].ToString(), PCDLRN.ENUM_FIELD_TYPES.PCD_Y_LOC, 0);
                movecmd.PutText(data[2].ToString(), PCDLRN.ENUM_FIELD_TYPES.PCD_Z_LOC, 0);

                movecmd.Mark();
                return movecmd;
            }
            return null;
        }

        /// <summary>
        /// Команда перемещения в контрольную точку.
        /// </summary>
        public PCDLRN.Command InsertMovePoint(DrarenoBevelPoint bvPoint)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            PCDLRN.Command movecmd = commands.Add(PCDLRN.OBTYPE.MOVE_POINT_COMMAND, true);
            if (movecmd != null)
            {
                // Only X, Y and Z of the control point are written; its vector components are not
                // used by a move.
                movecmd.PutText(bvPoint.X.ToString(), PCDLRN.ENUM_FIELD_TYPES.PCD_X_LOC, 0);
                movecmd.PutText(bvPoint.Y.ToString(), PCDLRN.ENUM_FIELD_TYPES.PCD_Y_LOC, 0);
                movecmd.PutText(bvPoint.Z.ToString(), PCDLRN.ENUM_FIELD_TYPES.PCD_Z_LOC, 0);
                movecmd.Mark();
                return movecmd;
            }
            return null;
        }

        /// <summary>
        /// выполняет команду prehit.
        /// </summary>
        public PCDLRN.Command InsertPrehitCommand(string pHit)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // PRE_HIT, CHECKDIST and RETRACT are built alike. The pHit text is stored unparsed in
            // the PCD_HIT_DISTANCE field of the added command.
            PCDLRN.Command movecmd = commands.Add(PCDLRN.OBTYPE.PCD_TYP_PRE_HIT, true);
            if (movecmd != null)
            {
                movecmd.PutText(pHit, PCDLRN.ENUM_FIELD_TYPES.PCD_HIT_DISTANCE, 0);
                movecmd.Mark();
            }
            // The insertion point is moved after the command whatever Add returned.
            commands.InsertionPointAfter(movecmd);
            return movecmd;
        }

        /// <summary>
        /// Проверить расстояние между точками.
        /// </summary>
        public PCDLRN.Command InsertCheckDistCommand(string pHit)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // Same construction as InsertPrehitCommand, with the CHECKDIST command type.
            PCDLRN.Command movecmd = commands.Add(PCDLRN.OBTYPE.PCD_TYP_CHECKDIST, true);
            if (movecmd != null)
            {
                movecmd.PutText(pHit, PCDLRN.ENUM_FIELD_TYPES.PCD_HIT_DISTANCE, 0);
                movecmd.Mark();
            }
            commands.InsertionPointAfter(movecmd);
            return movecmd;
        }

        /// <summary>
        /// Команда выполнения отхода.
        /// </summary>
        public PCDLRN.Command InsertRetractCommand(string pHit)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // Same construction again, with the RETRACT command type. The distance text goes into
            // the same PCD_HIT_DISTANCE field.
            PCDLRN.Command movecmd = commands.Add(PCDLRN.OBTYPE.PCD_TYP_RETRACT, true);
            if (movecmd != null)
            {
                movecmd.PutText(pHit, PCDLRN.ENUM_FIELD_TYPES.PCD_HIT_DISTANCE, 0);
                movecmd.Mark();
            }
            commands.InsertionPointAfter(movecmd);
            return movecmd;
        }

        /// <summary>
        /// Вставляет команду метки с заданным Id.
        /// </summary>
        /// <param name="labelID">Id метки</param>
        public PCDLRN.Command InsertLabelCommand(string labelID)
        {
            PCDLRN.Commands commands = partProgram.Commands;
            SetInsertionAtEnd();

            // Adds a label command, which carries no ID of its own.
            PCDLRN.Command cmd = commands.Add(PCDLRN.OBTYPE.PCD_TYP_LABEL, true);
            if (cmd != null)
            {
                // labelID is written into the PCD_DEV_LABEL_ENTRY field. The insertion point moves
                // after the label only when the command was created.
                cmd.PutText(labelID, PCDLRN.ENUM_FIELD_TYPES.PCD_DEV_LABEL_ENTRY, 0);
                cmd.Mark();
                commands.InsertionPointAfter(cmd);
            }
            return cmd;
        }
    }
}
