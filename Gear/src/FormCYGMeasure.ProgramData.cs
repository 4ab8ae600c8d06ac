/*
 * Reads a cylinder gear's measured results out of the active part program through the PCDLRN
 * automation objects and stores them in the pitch, profile, helix and tip/root features of
 * mainFrame.mesCylGear. It also runs the part program itself. ExecuteProcess starts
 * ExecutingPartProgram on a new thread and pumps the UI until that thread clears
 * mainFrame.isExecuting. GetDataFromPartProgram sets number formats on the thread that runs it,
 * calls GetDataFromProgram, then clears mainFrame.isBusyNow. The threads share state through
 * FormMain fields (isExecuting, isSuccessful, isBusyNow, updateMessage), and each result is
 * written before the flag that ends a wait. While data are read, progress is published through the
 * fields nProgValue and strMsgInDlg.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Reflection;
using PCDLRN;
using RalraNor.Gear.CylinderGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear
{
    /// <summary>
    /// 圆柱齿轮测量对话框
    /// </summary>
    public partial class FormCYGMeasure : System.Windows.Forms.Form
    {
        /// <summary> 
        /// 从零件程序中获得各项测量的数据，包括齿距、齿形、齿向的测量点以及齿顶圆和齿根圆数据
        /// </summary>
        /// <returns> 成功获得数据返回true，否则false </returns>
        bool GetDataFromProgram()
        {
            // Every measured flag is reset and the collections are emptied first. A feature that
            // is not measured now, or whose commands are missing, therefore ends with its flag
            // false and no data. Each enabled feature is then read from commands of the active
            // part program, looked up by name. Exceptions thrown by the automation calls are not
            // caught here and reach the caller.
            FormMain mainFrame = (FormMain)MdiParent;
            // The progress texts below are format strings from this resource. They are looked up
            // in the thread's CurrentUICulture, which GetDataFromPartProgram sets before calling
            // this method.
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            CylGear cylinderGear = mainFrame.cylinderGear;
            CYGBasicParam basicParams = cylinderGear.BasicParams;
            CYGMeasure mesCylGear = mainFrame.mesCylGear;
            CYGMeasParams measParams = mesCylGear.measParams;

            PCDLRN.Application pcdApplication = mainFrame.pcdApplication;
            PartPrograms partPrograms = pcdApplication.PartPrograms;

            PartProgram partProgram = null;
            Commands cmds = null;
            PointData hitData1 = null;
            PointData hitData2 = null;

            
            System.Type optype = null;
            object ipcdPointsObj = null;
            // PointData is made beforehand because GetData needs an existing object to
            // pass by ref.
            optype = typeof(PCDLRN.PointData);
            ipcdPointsObj = System.Activator.CreateInstance(optype);
            // This single pdp instance is refilled by every GetData call below, so each TipDiam
            // comes from the most recent GetData, including TipDiam on generated pitch points.
            PointData pdp = ipcdPointsObj as PointData;

            Command cmd;
            DrarenoBevelPoint pPoint, pPoint1;
            FeatCmd featCmd;
            DimensionCmd dimCmd;
            CYGPitch pitch       = mesCylGear.measFeatures.featPitch;
            CYGProfile profile   = mesCylGear.measFeatures.featProfile;
            CYGHelix   helix     = mesCylGear.measFeatures.featHelix;
            CYGTipRoot tipRoot   = mesCylGear.measFeatures.featTipRoot;
            
            //齿距
            mesCylGear.IsPitchMeasured = false;
            pitch.LeftPoints.Clear();
            pitch.RightPoints.Clear();

            mesCylGear.IsProfileMeasured = false;           //齿形数据
            profile.MeasuredData.Clear();
            mesCylGear.IsHelixMeasured = false;             //齿向
            helix.MeasuredData.Clear();
            mesCylGear.IsTipRootMeasured = false;           //齿顶齿根
            // Tip and root values go back to 0.0, so a run that reads neither DIMMAJ nor DIMMIN
            // leaves zeros rather than the previous run's values.
            tipRoot.majDiam = 0.0;
            tipRoot.actRoundness = 0.0;
            tipRoot.actRunout = 0.0;
            tipRoot.minDiam = 0.0;
            tipRoot.actRCirX = 0.0;
            tipRoot.actRCirY = 0.0;
            // segRange stays null unless the gear is segmented.
            int[,] segRange = null;
            int tmpValue = 0;

            //根据安装误差文件名称，获得框架坐标系名称
            FileInfo alignFile = new FileInfo(measParams.AlignmentFile);
            // Drops the last four characters of the file name, so "Gear01.abc" becomes "Gear01".
            // The frame name is that text in upper case, then ":", then the lower-cased ID from
            // GetAlignID; an ID of "F1" gives "GEAR01:f1".
            string fileName        = alignFile.Name.Substring(0, alignFile.Name.Length - 4);
            string frameNo         = GetAlignID(measParams.AlignmentFile);
            // Every GetHit call below passes frameName as its alignment argument.
            string frameName       = fileName.ToUpper() + ":" + frameNo.ToLower();

            // Data come from whichever part program is active when this runs.
            partProgram = pcdApplication.ActivePartProgram;
            cmds = partProgram.Commands;

            // Tip and root diameters are read only inside the pitch branch. With pitch switched
            // off they stay at 0.0, and IsTipRootMeasured stays false even when tipRoot.MeasureNow
            // is set.
            if (mesCylGear.measFeatures.featPitch.MeasureNow)              //齿距
            {
                if (tipRoot.MeasureNow && tipRoot.TipTeethNumber != 0)
                {
                    // The DIMMAJ command is found by name. Its dimension values go to majDiam
                    // (Measured), actRoundness (Max) and actRunout (Min).
                    cmd = cmds.Item("DIMMAJ");
                    if (cmd != null)
                    {
                        cmd.Next();
                        if (cmd != null)
                        {
                            dimCmd = cmd.DimensionCommand;
                            if (dimCmd != null)
                            {
                                tipRoot.majDiam = dimCmd.Measured;
                                tipRoot.actRoundness = dimCmd.Max;
                                tipRoot.actRunout = dimCmd.Min;
                                // DIMMAJ or DIMMIN alone is enough to set IsTipRootMeasured.
                                mesCylGear.IsTipRootMeasured = true;
                            }
                        }
                    }
                }
                
                if (tipRoot.MeasureNow && tipRoot.RootTeethNumber != 0)
                {
                    // Same pattern as DIMMAJ, but Measured goes to minDiam, Max to actRCirX and
                    // Min to actRCirY.
                    cmd = cmds.Item("DIMMIN");
                    if (cmd != null)
                    {
                        cmd.Next();
                        if (cmd != null)
                        {
                            dimCmd = cmd.DimensionCommand;
                            if (dimCmd != null)
                            {
                                tipRoot.minDiam = dimCmd.Measured;
                                tipRoot.actRCirX = dimCmd.Max;
                                tipRoot.actRCirY = dimCmd.Min;
                                mesCylGear.IsTipRootMeasured = true;
                            }
                        }
                    }
                }
                
                // TFR0PNT and TFL0PNT are addressed with a 1-based Item index, one item per probed
                // tooth. Right-flank points go to RightPoints and left-flank points to LeftPoints
                // at the same list index.
                Command cmdR = cmds.Item("TFR0PNT");
                Command cmdL = cmds.Item("TFL0PNT");

                
                pitch.LeftPoints.Clear();
                pitch.RightPoints.Clear();

                // A segmented gear probes only some tooth ranges and fills in the other teeth by
                // rotation. Otherwise every tooth from 1 to ToothNum is probed.
                if (basicParams.IsSegmentGear)
                {
                    // segRange is read as a two-column table holding the inclusive first and last
                    // tooth number of each segment. segCnt is half its element count, so a [2,2]
                    // table gives segCnt 2.
                    segRange = GetSegmentRange(basicParams.SegmentIntervalsToothNo);
                    int segCnt = segRange.Length / 2;
                    // Entries start at the first segment's first tooth; the teeth before it follow
                    // the last tooth until they are moved to the front below.
                    int firstTooth = segRange[0, 0];
                    // hitIndex counts probed teeth across all segments and is the Item index,
                    // while i is the tooth number. With segments 3-4 and 7-8, tooth 7 is read from
                    // Item(3).
                    int hitIndex = 1;
                    for (int k = 0; k < segCnt; k++)
                    {
                        // Progress moves once per segment, so two segments show 0 and then 50. The
                        // 100 is set after the branch.
                        nProgValue = (int)(k * 1.0 / segCnt * 100);
                        strMsgInDlg = string.Format(rm.GetString("ReceivingPitchData"), nProgValue);
                        int segStart = segRange[k, 0];
                        int segEnd = segRange[k, 1];
                        for (int i = segStart; i <= segEnd; i++)
                        {
                            //右螺旋齿面
                            cmd = cmdR.Item(hitIndex);
                            featCmd = cmd.FeatureCommand;
                            // Each flank gives one point, taken from hit 1 of its feature. GetData
                            // refreshes pdp, the cartesian hit supplies X, Y and Z, and the IJK
                            // hit supplies the normal. TipDiam is twice pdp.X.
                            featCmd.GetData(ref pdp, FDATA_TYPES.FDT_I_J_K_DIA, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT,
                                            "", ENUM_PLANE_TYPE.PLANE_NONE);
                            hitData1 = featCmd.GetHit(1, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_ACTL,
                                                FDATA_COORDSYS.FDATA_PRT, frameName, ENUM_PLANE_TYPE.PLANE_NONE);
                            hitData2 = featCmd.GetHit(1, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_ACTL,
                                                FDATA_COORDSYS.FDATA_PRT, frameName, ENUM_PLANE_TYPE.PLANE_NONE);
                            pPoint = new DrarenoBevelPoint(hitData1.X, hitData1.Y, hitData1.Z,
                                                        hitData2.I, hitData2.J, hitData2.K, pdp.X * 2);
                            pitch.RightPoints.Add(pPoint);

                            //左螺旋齿面
                            cmd = cmdL.Item(hitIndex);
                            featCmd = cmd.FeatureCommand;
                            featCmd.GetData(ref pdp, FDATA_TYPES.FDT_I_J_K_DIA, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT,
                                            "", ENUM_PLANE_TYPE.PLANE_NONE);
                            hitData1 = featCmd.GetHit(1, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_ACTL,
                                                FDATA_COORDSYS.FDATA_PRT, frameName, ENUM_PLANE_TYPE.PLANE_NONE);
                            hitData2 = featCmd.GetHit(1, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_ACTL,
                                                FDATA_COORDSYS.FDATA_PRT, frameName, ENUM_PLANE_TYPE.PLANE_NONE);
                            pPoint = new DrarenoBevelPoint(hitData1.X, hitData1.Y, hitData1.Z,
                                                        hitData2.I, hitData2.J, hitData2.K, pdp.X * 2);
                            pitch.LeftPoints.Add(pPoint);

                            // hitIndex advances once per tooth, after both flanks, because the
                            // right and left items share an index.
                            hitIndex++;
                        }

                        //分段以外齿面坐标计算
                        double stepAng = -(360.0 / basicParams.ToothNum) * DEG2RAD;
                        // The rotation base is always the first measured point of the whole list
                        // (firstTooth), not the first point of the current segment, so every
                        // unmeasured tooth is firstTooth turned by (i - firstTooth) pitch steps.
                        double px1 = ((DrarenoBevelPoint)pitch.RightPoints[0]).X;
                        // With ToothNum 10 and firstTooth 3, stepAng is -36° converted by DEG2RAD.
                        // Tooth 5 is entry 2, turned by -72° from entry 0 with the standard 2D
                        // rotation. Z is copied from the right flank's entry 0 for both flanks.
                        double py1 = ((DrarenoBevelPoint)pitch.RightPoints[0]).Y;
                        double px2 = ((DrarenoBevelPoint)pitch.LeftPoints[0]).X;
                        double py2 = ((DrarenoBevelPoint)pitch.LeftPoints[0]).Y;
                        double z  = ((DrarenoBevelPoint)pitch.RightPoints[0]).Z;

                        // Unmeasured teeth run from just after this segment's last measured tooth
                        // up to the tooth before the next segment starts; after the last segment
                        // they run past ToothNum round to the tooth before firstTooth.
                        int segEndIndex;
                        // With segments 3-4 and 7-8 on 10 teeth, segment 0 fills teeth 5 and 6 (up
                        // to 7 - 1). The last segment fills 9 through 12, where 11 and 12 stand
                        // for teeth 1 and 2.
                        if (k < segCnt - 1)
                        {
                            segEndIndex = segRange[k + 1, 0] - 1;
                        }
                        else
                        {
                            segEndIndex = basicParams.ToothNum + firstTooth - 1;     //最后一段到齿数结束
                        }
                        // Filling by index i - firstTooth relies on RightPoints and LeftPoints
                        // already holding exactly i - firstTooth entries, so segments must come in
                        // ascending tooth order with no overlap or gap.
                        for (int i = segEnd + 1; i <= segEndIndex; i++)
                        {
                            // Placeholder added first so index i - firstTooth exists, then overwritten.
                            // Generated points get a zero I, J, K normal, which tells them apart
                            // from probed points, and reuse the last read diameter from pdp.
                            pPoint1 = new DrarenoBevelPoint(0,0,0,0,0,1,1);
                            pitch.RightPoints.Add(pPoint1);
                            ((DrarenoBevelPoint)pitch.RightPoints[i - firstTooth]).X = px1 * System.Math.Cos(stepAng * (i - firstTooth)) - py1 * System.Math.Sin(stepAng * (i - firstTooth));
                            ((DrarenoBevelPoint)pitch.RightPoints[i - firstTooth]).Y = px1 * System.Math.Sin(stepAng * (i - firstTooth)) + py1 * System.Math.Cos(stepAng * (i - firstTooth));
                            ((DrarenoBevelPoint)pitch.RightPoints[i - firstTooth]).Z = z;
                            ((DrarenoBevelPoint)pitch.RightPoints[i - firstTooth]).I = 0;
                            ((DrarenoBevelPoint)pitch.RightPoints[i - firstTooth]).J = 0;
                            ((DrarenoBevelPoint)pitch.RightPoints[i - firstTooth]).K = 0;
                            ((DrarenoBevelPoint)pitch.RightPoints[i - firstTooth]).TipDiam = pdp.X * 2;

                            pPoint1 = new DrarenoBevelPoint(0,0,0,0,0,1,1);
                            pitch.LeftPoints.Add(pPoint1);
                            ((DrarenoBevelPoint)pitch.LeftPoints[i - firstTooth]).X = px2 * System.Math.Cos(stepAng * (i - firstTooth)) - py2 * System.Math.Sin(stepAng * (i - firstTooth));
                            ((DrarenoBevelPoint)pitch.LeftPoints[i - firstTooth]).Y = px2 * System.Math.Sin(stepAng * (i - firstTooth)) + py2 * System.Math.Cos(stepAng * (i - firstTooth));
                            ((DrarenoBevelPoint)pitch.LeftPoints[i - firstTooth]).Z = z;
                            ((DrarenoBevelPoint)pitch.LeftPoints[i - firstTooth]).I = 0;
                            ((DrarenoBevelPoint)pitch.LeftPoints[i - firstTooth]).J = 0;
                            ((DrarenoBevelPoint)pitch.LeftPoints[i - firstTooth]).K = 0;
                            ((DrarenoBevelPoint)pitch.LeftPoints[i - firstTooth]).TipDiam = pdp.X * 2;
                        }
                    }
                    // The teeth before firstTooth, generated after ToothNum, move to the front, so
                    // that entry i - 1 holds tooth i as on a complete gear.
                    pitch.RightPoints.InsertRange(0, pitch.RightPoints.GetRange(basicParams.ToothNum - firstTooth + 1, firstTooth - 1).ToArray());
                    // In the 10-tooth example the list holds 10 entries, with teeth 11 and 12
                    // (teeth 1 and 2) at entries 8 and 9. GetRange(8, 2) copies them to the front,
                    // giving 12 entries, and RemoveRange(10, 2) drops the originals. That leaves
                    // teeth 1 to 10 at entries 0 to 9. With firstTooth 1 both ranges are empty and
                    // nothing moves.
                    pitch.RightPoints.RemoveRange(basicParams.ToothNum, firstTooth - 1);
                    // The left flank is reordered the same way, so both lists stay index-aligned.
                    pitch.LeftPoints.InsertRange(0, pitch.LeftPoints.GetRange(basicParams.ToothNum - firstTooth + 1, firstTooth - 1).ToArray());
                    pitch.LeftPoints.RemoveRange(basicParams.ToothNum, firstTooth - 1);
                    mesCylGear.IsPitchMeasured = true;
                }
                else
                {
                    // Item(i) is tooth i here, so entry i - 1 of each list is tooth i and both
                    // lists end with ToothNum entries. Progress reaches 100 at the last tooth.
                    for (int i = 1; i <= basicParams.ToothNum; i++)
                    {
                        nProgValue = (int)(i * 1.0 / basicParams.ToothNum * 100);
                        strMsgInDlg = string.Format(rm.GetString("ReceivingPitchData"), nProgValue);
                        //右螺旋齿面
                        cmd = cmdR.Item(i);
                        featCmd = cmd.FeatureCommand;
                        featCmd.GetData(ref pdp, FDATA_TYPES.FDT_I_J_K_DIA, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT,
                                        "", ENUM_PLANE_TYPE.PLANE_NONE);
                        hitData1 = featCmd.GetHit(1, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_ACTL,
                                            FDATA_COORDSYS.FDATA_PRT, frameName, ENUM_PLANE_TYPE.PLANE_NONE);
                        hitData2 = featCmd.GetHit(1, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_ACTL,
                                            FDATA_COORDSYS.FDATA_PRT, frameName, ENUM_PLANE_TYPE.PLANE_NONE);
                        pPoint = new DrarenoBevelPoint(hitData1.X, hitData1.Y, hitData1.Z,
                                                    hitData2.I, hitData2.J, hitData2.K, pdp.X * 2);
                        pitch.RightPoints.Add(pPoint);

                        //左螺旋齿面
                        cmd = cmdL.Item(i);
                        featCmd = cmd.FeatureCommand;
                        featCmd.GetData(ref pdp, FDATA_TYPES.FDT_I_J_K_DIA, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT,
                                        "", ENUM_PLANE_TYPE.PLANE_NONE);
                        hitData1 = featCmd.GetHit(1, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_ACTL,
                                            FDATA_COORDSYS.FDATA_PRT, frameName, ENUM_PLANE_TYPE.PLANE_NONE);
                        hitData2 = featCmd.GetHit(1, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_ACTL,
                                            FDATA_COORDSYS.FDATA_PRT, frameName, ENUM_PLANE_TYPE.PLANE_NONE);
                        pPoint = new DrarenoBevelPoint(hitData1.X, hitData1.Y, hitData1.Z,
                                                    hitData2.I, hitData2.J, hitData2.K, pdp.X * 2);
                        pitch.LeftPoints.Add(pPoint);
                    }
                    // Pitch is marked measured on both the full-gear and the segmented path.
                    mesCylGear.IsPitchMeasured = true;
                }

                // Progress shows 100 once pitch reading ends, before the profile branch sets it
                // again.
                nProgValue = 100;
            }

            tmpValue = 0;
            // Runs only when MeasureNow is set and TeethNumber is nonzero, which also keeps the
            // divisions by TeethNumber below away from zero.
            if (mesCylGear.measFeatures.featProfile.MeasureNow && mesCylGear.measFeatures.featProfile.TeethNumber != 0)         //齿形
            {
                mesCylGear.measFeatures.featProfile.MeasuredData.Clear();
                
                Command cmdProfR = cmds.Item("PROF_R");
                Command cmdProfL = cmds.Item("PROF_L");
                Command cmdProf;
                // Either flank command alone is enough. A missing flank only leaves that side of
                // each ToothPoints empty.
                if (cmdProfR != null || cmdProfL != null)
                {
                    // One ToothPoints is added for each tooth 1..TeethNumber, whether or not a
                    // flank item is found, so MeasuredData[i - 1] belongs to tooth i.
                    for (int i = 1; i <= mesCylGear.measFeatures.featProfile.TeethNumber; i++)
                    {
                        // Each tooth starts at (i - 1)/TeethNumber of 100. Each flank then adds up
                        // to 50/TeethNumber across its hits, so the two flanks together fill that
                        // tooth's share.
                        nProgValue = (int)((i - 1) * 1.0 / mesCylGear.measFeatures.featProfile.TeethNumber * 100);
                        tmpValue = nProgValue;
                        if (nProgValue > 100)       //注意：除已有料齿数外，为避免溢出而设置的看似无多大意义的条句
                        {
                            nProgValue = 100;
                        }
                        strMsgInDlg = string.Format(rm.GetString("ReceivingProfileData"), nProgValue);

                        ToothPoints toothPoints = new ToothPoints();
                        // ToothIndex is the 1-based tooth number, the same index passed to Item
                        // below.
                        toothPoints.ToothIndex = i;
                        profile.MeasuredData.Add(toothPoints);

                        if (cmdProfR != null)
                        {
                            cmdProf = cmdProfR.Item(i);
                        }
                        else
                        {
                            cmdProf = null;
                        }
                        if (cmdProf != null)
                        {
                            // The hit count is parsed from the command's HITCOUNT text by
                            // Convert.ToInt32, in the thread's current culture. A count of 0 reads
                            // no hits.
                            int cnt = Convert.ToInt32(cmdProf.GetText(ENUM_FIELD_TYPES.FIELD_HITCOUNT, 0));
                            featCmd = cmdProf.FeatureCommand;
                            if (featCmd != null)
                            {
                                //计算剩余工作量：
                                for (int j = 1; j <= cnt; j++)
                                {
                                    // Take TeethNumber 4, tooth 2 (base 25) and 10 hits. Hit j
                                    // adds (int)((j - 1)/10 * 12.5), so progress runs from 25 to
                                    // 25 + 11 = 36 over the right flank.
                                    int tmpI = tmpValue + (int)((j - 1) * 1.0 / cnt * (50.0 / mesCylGear.measFeatures.featProfile.TeethNumber));
                                    if (tmpI > 100)
                                    {
                                        nProgValue = 100;
                                    }
                                    else
                                    {
                                        nProgValue = tmpI;
                                    }
                                    strMsgInDlg = string.Format(rm.GetString("ReceivingProfileData"), nProgValue);

                                    // GetData is repeated for every hit, so each point's TipDiam
                                    // is twice pdp.X from the call just before it. Hits are
                                    // fetched by index j from 1 to cnt, in order.
                                    featCmd.GetData(ref pdp, FDATA_TYPES.FDT_I_J_K_DIA, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT,
                                                    "", ENUM_PLANE_TYPE.PLANE_NONE);
                                    hitData1 = featCmd.GetHit(j, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_ACTL,
                                                         FDATA_COORDSYS.FDATA_PRT, frameName, ENUM_PLANE_TYPE.PLANE_NONE);
                                    hitData2 = featCmd.GetHit(j, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_ACTL,
                                                         FDATA_COORDSYS.FDATA_PRT, frameName, ENUM_PLANE_TYPE.PLANE_NONE);
                                    pPoint = new DrarenoBevelPoint(hitData1.X, hitData1.Y, hitData1.Z,
                                                                hitData2.I, hitData2.J, hitData2.K, pdp.X * 2);
                                    toothPoints.RightPoints.Add(pPoint);
                                }
                            }
                        }

                        // The left flank resumes from where the right flank stopped: 36 in the
                        // example above, rising to at most 36 + 11 = 47 before tooth 3 starts at
                        // 50. Without a right-flank item, tmpValue keeps the tooth's base value.
                        tmpValue = nProgValue;
                        if (cmdProfL != null)
                        {
                            cmdProf = cmdProfL.Item(i);
                        }
                        else
                        {
                            cmdProf = null;
                        }
                        if (cmdProf != null)
                        {
                            int cnt = Convert.ToInt32(cmdProf.GetText(ENUM_FIELD_TYPES.FIELD_HITCOUNT, 0));
                            featCmd = cmdProf.FeatureCommand;
                            if (featCmd != null)
                            {
                                //计算剩余工作量：
                                for (int j = 1; j <= cnt; j++)
                                {
                                    int tmpI = tmpValue + (int)((j - 1) * 1.0 / cnt * (50.0 / mesCylGear.measFeatures.featProfile.TeethNumber));
                                    if (tmpI > 100)
                                    {
                                        nProgValue = 100;
                                    }
                                    else
                                    {
                                        nProgValue = tmpI;
                                    }
                                    strMsgInDlg = String.Format(rm.GetString("ReceivingProfileData"), nProgValue);

                                    featCmd.GetData(ref pdp, FDATA_TYPES.FDT_I_J_K_DIA, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT,
                                                    "", ENUM_PLANE_TYPE.PLANE_NONE);
                                    hitData1 = featCmd.GetHit(j, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_ACTL,
                                                        FDATA_COORDSYS.FDATA_PRT, frameName, ENUM_PLANE_TYPE.PLANE_NONE);
                                    hitData2 = featCmd.GetHit(j, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_ACTL,
                                                        FDATA_COORDSYS.FDATA_PRT, frameName, ENUM_PLANE_TYPE.PLANE_NONE);
                                    pPoint = new DrarenoBevelPoint(hitData1.X, hitData1.Y, hitData1.Z,
                                                                hitData2.I, hitData2.J, hitData2.K, pdp.X * 2);
                                    toothPoints.LeftPoints.Add(pPoint);
                                }
                            }
                        }
                    }
                }

                // IsProfileMeasured becomes true whenever this branch runs, including when neither
                // PROF_R nor PROF_L is found and MeasuredData stays empty.
                mesCylGear.IsProfileMeasured = true;

            }

            // Progress is set to 100 after the profile step, whether or not that step ran.
            nProgValue = 100;

            tmpValue = 0;
            // Helix reading follows the profile branch step for step. It uses LEAD_R and LEAD_L,
            // the helix TeethNumber and the ReceivingHelixData message, and fills
            // helix.MeasuredData with one ToothPoints per tooth.
            if (mesCylGear.measFeatures.featHelix.MeasureNow && mesCylGear.measFeatures.featHelix.TeethNumber != 0)              //齿向
            {
                mesCylGear.measFeatures.featHelix.MeasuredData.Clear();
                
                Command cmdLeadR = cmds.Item("LEAD_R");
                Command cmdLeadL = cmds.Item("LEAD_L");
                Command cmdLead;
                if (cmdLeadR != null || cmdLeadL != null)
                {
                    for (int i = 1; i <= mesCylGear.measFeatures.featHelix.TeethNumber; i++)
                    {
                        // (i - 1)/TeethNumber stays below 1, so this base never exceeds 99 and
                        // needs no cap. The per-hit sums below are still capped at 100.
                        nProgValue = (int)((i - 1) * 1.0 / mesCylGear.measFeatures.featHelix.TeethNumber * 100);
                        tmpValue = nProgValue;
                        strMsgInDlg = string.Format(rm.GetString("ReceivingHelixData"), nProgValue);

                        ToothPoints toothPoints = new ToothPoints();
                        toothPoints.ToothIndex = i;
                        helix.MeasuredData.Add(toothPoints);

                        if (cmdLeadR != null)
                        {
                            cmdLead = cmdLeadR.Item(i);
                        }
                        else
                        {
                            cmdLead = null;
                        }
                        if (cmdLead != null)
                        {
                            // The hit count and points are read just as for profile, with GetData
                            // called again for every hit.
                            int cnt = Convert.ToInt32(cmdLead.GetText(ENUM_FIELD_TYPES.FIELD_HITCOUNT, 0));
                            featCmd = cmdLead.FeatureCommand;
                            if (featCmd != null)
                            {
                                //计算剩余工作量：
                                for (int j = 1; j <= cnt; j++)
                                {
                                    int tmpI = tmpValue + (int)((j - 1) * 1.0 / cnt * (50.0 / mesCylGear.measFeatures.featHelix.TeethNumber));
                                    if (tmpI > 100)
                                    {
                                        nProgValue = 100;
                                    }
                                    else
                                    {
                                        nProgValue = tmpI;
                                    }
                                    strMsgInDlg = string.Format(rm.GetString("ReceivingHelixData"), nProgValue);

                                    featCmd.GetData(ref pdp, FDATA_TYPES.FDT_I_J_K_DIA, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT,
                                                    "", ENUM_PLANE_TYPE.PLANE_NONE);
                                    hitData1 = featCmd.GetHit(j, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_ACTL,
                                                        FDATA_COORDSYS.FDATA_PRT, frameName, ENUM_PLANE_TYPE.PLANE_NONE);
                                    hitData2 = featCmd.GetHit(j, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_ACTL,
                                                        FDATA_COORDSYS.FDATA_PRT, frameName, ENUM_PLANE_TYPE.PLANE_NONE);
                                    pPoint = new DrarenoBevelPoint(hitData1.X, hitData1.Y, hitData1.Z,
                                                                hitData2.I, hitData2.J, hitData2.K, pdp.X * 2);
                                    toothPoints.RightPoints.Add(pPoint);
                                }
                            }
                        }

                        // As in the profile branch, the left flank's progress continues from the
                        // right flank's last value.
                        tmpValue = nProgValue;
                        if (cmdLeadL != null)
                        {
                            cmdLead = cmdLeadL.Item(i);
                        }
                        else
                        {
                            cmdLead = null;
                        }
                        if (cmdLead != null)
                        {
                            int cnt = Convert.ToInt32(cmdLead.GetText(ENUM_FIELD_TYPES.FIELD_HITCOUNT, 0));
                            featCmd = cmdLead.FeatureCommand;
                            if (featCmd != null)
                            {
                                //计算剩余工作量：
                                for (int j = 1; j <= cnt; j++)
                                {
                                    int tmpI = tmpValue + (int)((j - 1) * 1.0 / cnt * (50.0 / mesCylGear.measFeatures.featHelix.TeethNumber));
                                    if (tmpI > 100)
                                    {
                                        nProgValue = 100;
                                    }
                                    else
                                    {
                                        nProgValue = tmpI;
                                    }
                                    strMsgInDlg = string.Format(rm.GetString("ReceivingHelixData"), nProgValue);

                                    featCmd.GetData(ref pdp, FDATA_TYPES.FDT_I_J_K_DIA, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT,
                                                    "", ENUM_PLANE_TYPE.PLANE_NONE);
                                    hitData1 = featCmd.GetHit(j, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_ACTL,
                                                        FDATA_COORDSYS.FDATA_PRT, frameName, ENUM_PLANE_TYPE.PLANE_NONE);
                                    hitData2 = featCmd.GetHit(j, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_ACTL,
                                                        FDATA_COORDSYS.FDATA_PRT, frameName, ENUM_PLANE_TYPE.PLANE_NONE);
                                    pPoint = new DrarenoBevelPoint(hitData1.X, hitData1.Y, hitData1.Z,
                                                                hitData2.I, hitData2.J, hitData2.K, pdp.X * 2);
                                    toothPoints.LeftPoints.Add(pPoint);
                                }
                            }
                        }
                    }
                }

                // Like the profile flag, this is set whenever the branch runs, even if neither
                // LEAD command exists.
                mesCylGear.IsHelixMeasured = true;
            }

            // This is the only exit. Any run that gets this far reports success, including one
            // where no feature was switched on and every measured flag stays false.
            return true;
        }

        /// <summary>
        /// 当前线程对齿轮测量结果数据的处理方式
        /// </summary>
        void GetDataFromPartProgram()
        {
            // Has the void() shape a ThreadStart needs, like ExecutingPartProgram, and sets both
            // cultures on whichever thread runs it. The culture named by mainFrame.culture keeps
            // its language for rm.GetString but is given '.' as the decimal separator and ',' as
            // the group separator. Those separators govern how Convert.ToInt32 parses hit-count
            // texts and how numbers are formatted on this thread.
            FormMain mainFrame = (FormMain)MdiParent;
            CultureInfo ci = new CultureInfo(mainFrame.culture);
            ci.NumberFormat.NumberDecimalSeparator = ".";
            ci.NumberFormat.NumberGroupSeparator = ",";
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
            // isSuccessful is written before isBusyNow is cleared, so code waiting on isBusyNow
            // finds the result already in place. If GetDataFromProgram throws, neither assignment
            // runs and isBusyNow keeps its value.
            mainFrame.isSuccessful = GetDataFromProgram();
            mainFrame.isBusyNow = false;
        }
        
        /// <summary>
        /// 执行零件加工程序
        /// </summary>
        /// <param name="ExecuteProcessMessage"> 自定义的执行信息 </param>
        void ExecuteProcess(string ExecuteProcessMessage)
        {
            // ExecuteDialogVisible on prtWrapper.partProgram follows mainFrame.isPcdmisVisible
            // during the run and is set back to true at the end. Status goes either to FormReadXYZ
            // or, in operator mode, to frmOperMain.
            FormMain mainFrame = (FormMain)MdiParent;
            prtWrapper.partProgram.ExecuteDialogVisible = mainFrame.isPcdmisVisible;

            // A FormReadXYZ is created in both modes because it is closed and released after the
            // run either way. Only the non-operator mode starts its display updates.
            mainFrame.frmReadXYZ = new FormReadXYZ(mainFrame);
            if (!mainFrame.OperModeOn)
            {
                mainFrame.frmReadXYZ.SetExecutionMessage(ExecuteProcessMessage);
                mainFrame.frmReadXYZ.SetError(false);

                mainFrame.frmReadXYZ.StartUpdate();        //开始显示数据
            }
            else
            {
                mainFrame.frmOperMain.lblExecMessage.Text = ExecuteProcessMessage;
                mainFrame.frmOperMain.strStatusMessage = ExecuteProcessMessage;
                // The operator form shows an indeterminate marquee bar during the run and returns
                // to Continuous afterwards.
                mainFrame.frmOperMain.toolStripProgressBar1.Style = ProgressBarStyle.Marquee;
            }

            // isExecuting must be true before the thread starts. If it were set afterwards, a fast
            // worker could clear it first, and the wait loop below would never end.
            mainFrame.isExecuting = true;
            mainFrame.isSuccessful = false;        //不成功则不会更新数据
            ThreadStart ts1 = new ThreadStart(ExecutingPartProgram);
            Thread thread1 = new Thread(ts1);
            // The thread is not joined; the loop below waits on isExecuting instead.
            thread1.Start();

            // Spins on DoEvents so the form keeps painting and handling input while the worker
            // runs. Each pass copies updateMessage, the X/Y/Z status texts and errorStatus into
            // whichever display is in use.
            while (mainFrame.isExecuting)
            {
                if (!mainFrame.OperModeOn)
                {
                    mainFrame.frmReadXYZ.SetStatusMessage(mainFrame.updateMessage, mainFrame.tssUpdateX.Text,
                                                          mainFrame.tssUpdateY.Text, mainFrame.tssUpdateZ.Text);
                    mainFrame.frmReadXYZ.SetError(mainFrame.errorStatus);       //显示数据
                }
                else
                {
                    mainFrame.frmOperMain.lblExecMessage.Text = mainFrame.updateMessage;
                }

                System.Windows.Forms.Application.DoEvents();
            }

            if (!mainFrame.OperModeOn)
            {
                // Updates are stopped before the form is closed below.
                mainFrame.frmReadXYZ.StopUpdate();         //显示数据
            }
            else
            {
                mainFrame.frmOperMain.strStatusMessage = "Ready";
                mainFrame.frmOperMain.lblExecMessage.Text = string.Empty;
                mainFrame.frmOperMain.toolStripProgressBar1.Style = ProgressBarStyle.Continuous;
            }
            // Closed and released in both modes, matching its creation before the run.
            mainFrame.frmReadXYZ.Close();
            mainFrame.frmReadXYZ = null;
            
            prtWrapper.partProgram.ExecuteDialogVisible = true;
        }

        /// <summary>
        /// 执行零件程序，调用PCDMIS的零件程序执行命令
        /// </summary>
        void ExecutingPartProgram()
        {
            // Runs on the worker thread started by ExecuteProcess. isSuccessful is stored before
            // isExecuting is cleared, so when the wait loop ends the result is already set.
            FormMain mainFrame = (FormMain)MdiParent;
            mainFrame.isSuccessful = prtWrapper.Execute();
            mainFrame.isExecuting = false;
        }
    }
}
