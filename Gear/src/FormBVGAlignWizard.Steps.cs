namespace RalraNor.Gear
{
    using PCDLRN;
    using System;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;
    using RalraNor.Gear.SpiralBevelGear.Lib;

    /// <summary>
    /// The run of the manual alignment wizard that FormBVGAlign opens: the operator probes the
    /// alignment features in the order of wizardArray (Next after each), Done builds and saves
    /// the alignment; with the face/root cone option two manual points on the cone follow and a
    /// DCC cone measured on the chosen teeth gives the final Z axis.
    /// </summary>
    public partial class FormBVGAlignWizard
    {
        // Set once the alignment is saved: later programs (two points, cone) recall it.
        private bool isAlignmentSaved;

        private void AlignWizard_Load(object sender, EventArgs e)
        {
            FormMain main = this.parent;
            ResourceManager manager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            this.stepWizard = 0;
            this.isFirst = true;
            this.isNext = true;
            this.isAlignmentSaved = false;
            main.currentHitNum = 0;
            this.lblHitNumber.Text = "0";
            this.CreateInitialProgram(main.mesBevel.measParams.AlignPartProgram);

            // The probe's tips, from the program's probe file; the radius of the first tip sets
            // the probe radius the cone hits are offset by.
            this.comboTipSelect.Items.Clear();
            this.prbsPrtProgram = this.actPrtProgram.Probes;
            this.prbPrtProgram = this.prbsPrtProgram.Item(Path.GetFileNameWithoutExtension(this.parMachineWizard.probeName));
            if (this.prbPrtProgram != null)
            {
                this.tipsProbe = this.prbPrtProgram.Tips;
                for (int i = 1; i <= this.tipsProbe.Count; i++)
                {
                    this.tipProbe = this.tipsProbe.Item(i);
                    this.comboTipSelect.Items.Add(this.tipProbe.ID);
                }
                if (this.tipsProbe.Count > 0)
                    this.parMachineWizard.probeRadius = this.tipsProbe.Item(1).diam / 2.0;
            }
            this.prbsPrtProgram.CancelChanges();

            this.buttonDone.Text = manager.GetString("Next");
            this.buttonDone.Enabled = false;
            this.ShowStep(0);

            if (main.pcdMachine != null)
            {
                main.pcdMachine.LearnHit += new LearnHitHandler(this.pcdMachine_LearnHit);
                main.pcdMachine.Command += new MachineCommandHandler(this.pcdMachine_Command);
                this.FormClosed += delegate
                {
                    main.pcdMachine.LearnHit -= new LearnHitHandler(this.pcdMachine_LearnHit);
                    main.pcdMachine.Command -= new MachineCommandHandler(this.pcdMachine_Command);
                };
            }
        }

        /// <summary>
        /// A new program under partProgramName with the wizard's probe: its events come here,
        /// speeds, distances and manual mode are set, and once the alignment exists it is
        /// recalled first.
        /// </summary>
        private void CreateInitialProgram(string partProgramName)
        {
            FormMain main = this.parent;
            BevelGear gear = (BevelGear)main.bevelGears[0];

            main.pcdApplication.PartPrograms.CloseAll();
            this.actPrtProgram = main.pcdApplication.PartPrograms.Add(partProgramName,
                gear.BasicParams.Unit == BevelUnit.inch ? UNITTYPE.INCH : UNITTYPE.MM, "CMM1", this.parMachineWizard.probeName);
            this.prtWrapper = new PartProgramWrapper(this.actPrtProgram, false);
            this.cmdsPcdmis = this.actPrtProgram.Commands;

            this.actPrtProgram.OnAddObject += new CommandEventHandler(this.actPrtProgram_OnAddObject);
            this.actPrtProgram.OnObjectExecuted += new CommandEventHandler(this.partProgram_OnObjectExecuted);
            this.actPrtProgram.OnEndExecution += new EndExecutionHandler(this.actPrtProgram_OnEndExecution);

            if (this.isAlignmentSaved)
                this.prtWrapper.InsertAlignmentRecall(this.parMachineWizard.alignId, this.parMachineWizard.alignId, true);
            this.prtWrapper.InsertTouchSpeedCommand(this.parMachineWizard.touchSpeed.ToString());
            this.prtWrapper.InsertMoveSpeedCommand(this.parMachineWizard.moveSpeed.ToString());
            this.prtWrapper.InsertPrehitCommand(this.parMachineWizard.prehitDist.ToString());
            this.prtWrapper.InsertRetractCommand(this.parMachineWizard.retractDist.ToString());
            this.prtWrapper.InsertCheckDistCommand(this.parMachineWizard.checkDist.ToString());
            this.prtWrapper.InsertManDCCMode(ManualDCCMode.Manual);
            this.prtWrapper.Refresh();
        }

        /// <summary>
        /// Next takes the wizard to the following feature; on the last feature (Done) the
        /// alignment is built and saved, then either the face/root cone steps follow or the
        /// wizard ends. After the second manual cone point Done measures the cone and finishes.
        /// </summary>
        private void buttonDone_Click(object sender, EventArgs e)
        {
            FormMain main = this.parent;
            ResourceManager manager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            int count = this.wizardArray.Count;

            this.buttonDone.Enabled = false;
            this.isNext = true;
            main.currentHitNum = 0;
            this.lblHitNumber.Text = "0";
            this.listVwPointData.Items.Clear();
            this.ResetFeatureDataPanel();

            if (this.stepWizard < count - 1)
            {
                this.stepWizard++;
                this.ShowStep(this.stepWizard);
                return;
            }

            if (this.stepWizard == count - 1)
            {
                this.BuildAlignment();
                if (!this.isFaceRootMeasure)
                {
                    this.FinishWizard(true);
                    return;
                }
                // The cone points are taken in a program of their own that starts from the
                // alignment; the last feature is probed there again first.
                this.CreateTwoPointsProgram();
                this.stepWizard = count;
                this.ShowStep(count - 1);
                return;
            }

            if (this.stepWizard == count)
            {
                this.stepWizard = count + 1;
                this.labelSignal.Text = manager.GetString(this.faceRootCone.Isface ? "MeasureTwoPointsOnFaceCone" : "MeasureTwoPointsOnRootCone");
                main.lblMessage.Text = this.labelSignal.Text;
                return;
            }

            // Both manual points are taken (stepWizard is count + 4).
            this.MeasureFaceRootCone();
        }

        private void ShowStep(int index)
        {
            FormMain main = this.parent;
            ResourceManager manager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            FeatAlign feature = (FeatAlign)this.wizardArray[index];

            this.labelSignal.Text = manager.GetString("PleaseMeasure") + Convert.ToString(feature.Type) + " " + manager.GetString("MeasureFinishDone");
            switch (feature.Type)
            {
                case FeatType.Cylinder:
                    this.picAlign.Image = this.imageListAlign.Images[0];
                    main.lblMessage.Text = manager.GetString("MeasureCylinder");
                    break;
                case FeatType.Plane:
                    this.picAlign.Image = this.imageListAlign.Images[2];
                    main.lblMessage.Text = manager.GetString("MeasurePlane");
                    break;
                case FeatType.Circle:
                    this.picAlign.Image = this.imageListAlign.Images[1];
                    main.lblMessage.Text = manager.GetString("MeasureCircle");
                    break;
                case FeatType.Cone:
                    this.picAlign.Image = this.imageListAlign.Images[1];
                    main.lblMessage.Text = manager.GetString("MeasureCone");
                    break;
            }
            main.lblMessage.Text += " [" + feature.featureID + "] " + manager.GetString("SelectTipPressNext");
        }

        /// <summary>
        /// Z axis levelled on its feature, X, Y and Z origins on theirs, the Z origin moved by the
        /// Z offset, saved under the alignment ID.
        /// </summary>
        private void BuildAlignment()
        {
            string alignId = this.parMachineWizard.alignId;
            this.prtWrapper.CreateBevelAlignment("STARTUP", alignId, false,
                this.isDcc ? ManualDCCMode.DCC : ManualDCCMode.Manual,
                this.featZAxis.featureID, this.featXOrig.featureID, this.featYOrig.featureID, this.featZOrig.featureID);
            if (this.parMachineWizard.ZOffset != 0.0)
            {
                this.prtWrapper.InsertStartupAlign(alignId, alignId, false);
                this.prtWrapper.InsertTranslateOffsetAlign("ZAXIS", this.parMachineWizard.ZOffset);
                this.prtWrapper.InsertEndAlign();
                this.prtWrapper.InsertSaveAlign(alignId);
            }
            this.actPrtProgram.Save();
            this.isAlignmentSaved = true;
        }

        /// <summary>
        /// The two manual points give the cone hits on the chosen teeth; the cone program is
        /// generated and executed, and the cone's axis becomes the alignment's Z axis.
        /// </summary>
        private void MeasureFaceRootCone()
        {
            FormMain main = this.parent;
            ResourceManager manager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            string alignId = this.parMachineWizard.alignId;

            this.hitFirstPoint = this.GetManualPoint("MAN_PNT_1");
            this.hitSecondPoint = this.GetManualPoint("MAN_PNT_2");
            this.actPrtProgram.Save();
            BasicParam bp = this.faceRootCone.BasicParams;
            double coneAngle = this.faceRootCone.Isface ? bp.ConeFace.halfAngle : bp.ConeRoot.halfAngle;
            this.hitPoints = this.calculateHitPoint(this.hitFirstPoint, this.hitSecondPoint, this.faceRootCone.TolTeethNums,
                bp.ToothNum, this.faceRootCone.TeethNumbers, coneAngle, this.parMachineWizard.probeRadius);

            main.lblMessage.Text = manager.GetString("CreateFaceRootConeProg");
            this.GeneratePartProgramForFaceRootCone();
            if (!main.isSuccessful)
            {
                this.FinishWizard(false);
                return;
            }
            main.lblMessage.Text = manager.GetString("ExecuteFaceRootConeProg");
            this.ExecuteProcess(manager.GetString("ExecuteFaceRootConeProg"));
            if (this.actPrtProgram.ExecutionWasCancelled)
            {
                this.FinishWizard(false);
                return;
            }

            this.prtWrapper.SetInsertionAtEnd();
            this.createConeAlignCmd("BASICCONE");
            this.prtWrapper.InsertEndAlign();
            this.prtWrapper.InsertSaveAlign(alignId);
            this.actPrtProgram.Save();
            main.mesBevel.measParams.alnIsFaceRootConeMeased = true;
            this.FinishWizard(true);
        }

        private PointData GetManualPoint(string featureId)
        {
            for (int i = 1; i <= this.cmdsPcdmis.Count; i++)
            {
                Command command = this.cmdsPcdmis.Item(i);
                if (command.IsFeature && command.ID == featureId)
                {
                    FeatCmd feature = command.FeatureCommand;
                    PointData point = feature.GetHit(1, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_ACTL,
                        FDATA_COORDSYS.FDATA_PRT, this.parMachineWizard.alignId, ENUM_PLANE_TYPE.PLANE_NONE);
                    PointData vector = feature.GetHit(1, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_ACTL,
                        FDATA_COORDSYS.FDATA_PRT, this.parMachineWizard.alignId, ENUM_PLANE_TYPE.PLANE_NONE);
                    point.I = vector.I;
                    point.J = vector.J;
                    point.K = vector.K;
                    return point;
                }
            }
            return new PointData();
        }

        /// <summary>
        /// With DCC measuring the alignment program runs once more under the machine; the
        /// measuring settings take the aligned files, and the align dialog comes back.
        /// </summary>
        private void FinishWizard(bool succeeded)
        {
            FormMain main = this.parent;
            ResourceManager manager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            if (succeeded && this.isDcc && !this.isFaceRootMeasure)
            {
                // The features were learned in machine coordinates: the clearance height is
                // turned into them before the moves between features go in.
                if (this.useClearHeight)
                    this.InsertClearHeightInManualAlignProgram(this.prtWrapper, this.GetClearZInMAC(this.clearHeight, this.prtWrapper));
                this.prtWrapper.MarkAll();
                this.ExecuteProcess(manager.GetString("AlignGearInProgress"));
                succeeded = !this.actPrtProgram.ExecutionWasCancelled;
            }
            main.currentHitNum = 0;
            main.lblMessage.Text = string.Empty;
            if (succeeded)
            {
                MeasParams mp = main.mesBevel.measParams;
                mp.AlignmentFile = mp.alnAlignFile;
                mp.ProbeFile = mp.alnProbeFile;
                main.isDirty = true;
                main.UpdateCaption();
                main.UpdateItemsTree();
                MessageBox.Show(manager.GetString("AlignGearSuccessful"), "PC-DMIS GEAR", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(manager.GetString("FailToAlignGear"), manager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            main.SetCurrentRegistrySettings(main.pcdApplication, false);
            this.Close();
            main.frmAlignWizard = null;
            main.frmBVGAlign.EnableControls(true);
            main.frmBVGAlign.Show();
        }
    }
}
