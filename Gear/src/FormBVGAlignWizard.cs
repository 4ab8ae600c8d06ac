/*
 * Runs a step-by-step alignment wizard for a bevel gear on a PCDLRN part program. The operator
 * measures the features listed in wizardArray, and each measured feature is checked against the
 * current step, renamed to that step's featureID and shown in the panels. The handlers for added
 * features, executed commands, end of execution, learned hits and machine commands share state
 * with the buttons through stepWizard, isNext, isFirst, the hit list and FormMain's counters and
 * flags. Machine button codes only set flags, and timerCheckDone_Tick acts on them on the UI
 * thread. Helpers build alignment blocks, compute cone hit points from measured centres rotated
 * about Z, regenerate plane hits on a circle, and run program building or execution on worker
 * threads while the UI thread pumps messages until FormMain's busy or executing flag clears.
 */
namespace RalraNor.Gear
{
    using PCDLRN;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using RalraNor.Gear.SpiralBevelGear.Lib;

    public partial class FormBVGAlignWizard : Form
    {
        /// <summary>
        /// btnBack_Click deletes featZAxis's feature by its featureID when undoing step 0 or
        /// stepping back from step 1, so this ID has to match the ID the first measured feature was
        /// given.
        /// </summary>
        public FeatAlign featZAxis = new FeatAlign();
        public FeatAlign featXOrig = new FeatAlign();
        public FeatAlign featYOrig = new FeatAlign();
        public FeatAlign featZOrig = new FeatAlign();
        /// <summary>
        /// ExecuteProcess sets this false as each run starts. actPrtProgram_OnEndExecution then
        /// sets it true on a normal end or false on an error, so after a run it reflects how that
        /// run finished.
        /// </summary>
        private bool executeOK = true;
        /// <summary>
        /// Stays true until actPrtProgram_OnAddObject sees any measured feature. btnBack_Click
        /// reads isFirst together with stepWizard 0 as "nothing to undo" and leaves the wizard, and
        /// it sets isFirst back to true when it returns to step 0.
        /// </summary>
        private bool isFirst = true;
        public bool isDcc = true;
        private string zVector = "1";
        /// <summary>
        /// Circle radius for the plane hits regenerated in btnReMeasureDCC_Click. It starts at 10,
        /// and pcdMachine_LearnHit overwrites it on every hit, so it holds the radius of the most
        /// recent hit only.
        /// </summary>
        public double FeatRad = 10.0;
        /// <summary>
        /// Every method that adds, inserts, marks or runs commands goes through this wrapper and
        /// dereferences it, so it must be assigned before any of those methods runs.
        /// </summary>
        public PartProgramWrapper prtWrapper;
        /// <summary>
        /// DeleteFeature searches this program's commands, and Back closes it when the operator
        /// leaves from the first step.
        /// </summary>
        private PCDLRN.PartProgram actPrtProgram;
        /// <summary>
        /// btnReMeasureDCC_Click replaces this with the list from CalcHitPoints and reads it by
        /// index, one entry per hit of the new plane.
        /// </summary>
        public ArrayList NewHits = new ArrayList();
        private IContainer components;
        private ComboBox comboTipSelect;
        private Label labelSignal;
        public Button buttonDone;
        private Label lblActiveTip;
        private PictureBox picAlign;
        private ImageList imageListAlign;
        private Button buttonCancel;
        private Button btnBack;
        private Button btnDelPnt;
        public ListView listVwPointData;
        private ColumnHeader colIndex;
        private ColumnHeader colX;
        private ColumnHeader colY;
        private ColumnHeader colZ;
        private ColumnHeader colI;
        private ColumnHeader colJ;
        private ColumnHeader colK;
        private Label lblX;
        private Label lblY;
        private Label lblZ;
        private Label lblK;
        private Label lblJ;
        private Label lblI;
        public TextBox txtXVal;
        public TextBox txtYVal;
        public TextBox txtZVal;
        public TextBox txtKVal;
        public TextBox txtJVal;
        public TextBox txtIVal;
        private GroupBox grpMeasItems;
        private Label lblD;
        public TextBox txtDiam;
        public TextBox txtHitNum;
        private Label lblHitNum;
        private Label lblFeatID;
        public TextBox txtFeatID;
        private Label lblFeatType;
        public TextBox txtFeatType;
        private GroupBox grpDCCMotion;
        public TextBox txtEndAng;
        private Label lblEndAngle;
        private Label lblStartAng;
        public TextBox txtStartAng;
        public CheckBox chkReAssignHit;
        private Button btnReMeasureDCC;
        /// <summary>
        /// Assigned only in DeleteFeature. The MAN_PNT_2 removal in btnBack_Click reads its Count
        /// and items, so a DeleteFeature call must already have set it during the session.
        /// </summary>
        private PCDLRN.Commands cmdsPcdmis;
        private PCDLRN.Command cmd;
        private PCDLRN.Probes prbsPrtProgram;
        private PCDLRN.probe prbPrtProgram;
        private PCDLRN.Tips tipsProbe;
        private PCDLRN.Tip tipProbe;
        private PCDLRN.FeatCmd pFeat;
        /// <summary>
        /// Holds the last value checkFeature produced. For a type that checkFeature does not map,
        /// the previous value is returned.
        /// </summary>
        private PCDLRN.OBTYPE obType;
        private PCDLRN.PointData hitFirstPoint;
        private PCDLRN.PointData hitSecondPoint;
        /// <summary>
        /// Feature type passed to the constructor and stored for the life of the form.
        /// </summary>
        public FeatType featType;
        /// <summary>
        /// Supplies the tooth counts, tooth numbers, clearances, tooth height and face/root choice
        /// that InsertConeCommandIntoPartProgram passes to the cone command.
        /// </summary>
        public FaceRootCone faceRootCone;
        /// <summary>
        /// isDeleted is set, and delete counted up, each time the operator answers Retry after a
        /// feature of the wrong type. That feature is renamed DELETE rather than removed.
        /// </summary>
        private bool isDeleted;
        private int delete;
        public bool isbreak;
        public bool isCalledByMeasDlg;
        private string errMessage;
        /// <summary>
        /// When true, actPrtProgram_OnAddObject accepts the extra steps after the wizardArray
        /// entries: the last entry again, then MAN_PNT_1 and MAN_PNT_2.
        /// </summary>
        public bool isFaceRootMeasure;
        public bool isMoveOrigin;
        /// <summary>
        /// actPrtProgram_OnAddObject sets this false once a feature is measured at the current
        /// step, and btnBack_Click sets it true on every Back. Back uses it to choose between
        /// undoing the current step and stepping back.
        /// </summary>
        private bool isNext;
        /// <summary>
        /// pcdMachine_Command sets these two flags and timerCheckDone_Tick consumes them. The timer
        /// is a Windows Forms timer, so the resulting work runs on the UI thread.
        /// </summary>
        private bool isDonePressed;
        private bool isDeleteHitClicked;
        /// <summary>
        /// Handed to InsertBevelConeCommand together with TolTeethNums and the count 2. The wrapper
        /// reads the points from this array.
        /// </summary>
        private DrarenoBevelPoint[] hitPoints;
        public bool useClearHeight;
        public double clearHeight;
        /// <summary>
        /// Values 0 to Count - 1 index wizardArray. In face-root mode, Count, Count + 1, Count + 3
        /// and Count + 4 are the extra steps handled in actPrtProgram_OnAddObject and
        /// btnBack_Click.
        /// </summary>
        private int stepWizard;
        /// <summary>
        /// Main form. The wizard reads and writes its shared state through it: isExecuting,
        /// isBusyNow and isSuccessful for the worker threads, and currentHitNum, currentMatrix and
        /// currentActiveTipName for machine status.
        /// </summary>
        private FormMain parent;
        private Panel panel1;
        private Label lblCaption;
        private GroupBox grpAllInformation;
        private SplitContainer splitContainer1;
        private Label lblSpliter;
        /// <summary>
        /// Fires every 500 ms and services the Done and Delete Hit flags set by machine commands.
        /// </summary>
        private System.Windows.Forms.Timer timerCheckDone;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Shows the number of rows in listVwPointData as text. btnDelPnt_Click parses it back with
        /// Convert.ToInt32, so it must always hold an integer.
        /// </summary>
        private Label lblHitNumber;

        // Spiral Bevel Gear Program
        #region Dll Import for External Program Execution
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(string _ClassName, string _WindowName);
        /// <summary>
        /// DeleteHit passes FindWindow's handle straight to this call without checking it.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern int SetForegroundWindow(int hWnd);
        #endregion
        #region Constructor
        /// <summary>
        /// InitializeComponent runs first, so every control and the enabled timer exist before the
        /// main form and the feature type are stored.
        /// </summary>
        public FormBVGAlignWizard(FormMain main, FeatType featType)
        {
            this.InitializeComponent();
            this.parent = main;
            this.featType = featType;
        }
        #endregion

        /// <summary>
        /// The designer container owns the image list and the timer, so disposing it also stops the
        /// timer before the form itself is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the same object each time rather than a copy, so a caller that changes its
        /// coordinates changes the wizard's point.
        /// </summary>
        public DrarenoBevelPoint FirstPoint
        {
            get
            {
                return this.firstPoint;
            }
        }

        public DrarenoBevelPoint SecondPoint
        {
            get
            {
                return this.secondPoint;
            }
        }

        /// <summary>
        /// Read-only access to the program that DeleteFeature searches and Back closes.
        /// </summary>
        public PCDLRN.PartProgram ActivePartProgram
        {
            get
            {
                return this.actPrtProgram;
            }
        }

        public FormMain GetMainWindow()
        {
            return this.parent;
        }

        /// <summary>
        /// Replacing the list while stepWizard points into it changes which entry each step reads.
        /// The new list needs FeatAlign entries, because every read casts to that type.
        /// </summary>
        public ArrayList arrayListWizard
        {
            get
            {
                return this.wizardArray;
            }
            set
            {
                this.wizardArray = value;
            }
        }
        #region Attributes
        /// <summary>
        /// Created together with the form, so FirstPoint and SecondPoint return an object even
        /// before any value is set.
        /// </summary>
        private DrarenoBevelPoint firstPoint = new DrarenoBevelPoint();
        private DrarenoBevelPoint secondPoint = new DrarenoBevelPoint();
        #endregion
        #region Attributes
        /// <summary>
        /// Ordered list of FeatAlign steps. Every reader casts each entry to FeatAlign, so an entry
        /// of any other type throws InvalidCastException when its step is reached.
        /// </summary>
        private ArrayList wizardArray = new ArrayList();
        #endregion
        /// <summary>
        /// Supplies alignId for the alignment name and program file names, ZOffset for the level
        /// command, and probeRadius, which is added to the cone clearance.
        /// </summary>
        public AlignParameter parMachineWizard = new AlignParameter();

        #region Methods

        /// <summary>
        /// A type outside the five cases returns whatever obType held from the previous call.
        /// </summary>
        public PCDLRN.OBTYPE checkFeature(FeatType type)
        {
            // actPrtProgram_OnAddObject compares this result with Command.Type to decide whether
            // the operator measured the kind of feature the step asks for.
            switch (type)
            {
                case FeatType.Plane:
                    this.obType = OBTYPE.FEAT_PLANE;
                    break;

                case FeatType.Point:
                    this.obType = OBTYPE.FEAT_POINT;
                    break;

                case FeatType.Circle:
                    this.obType = OBTYPE.FEAT_CIRCLE;
                    break;

                case FeatType.Cylinder:
                    this.obType = OBTYPE.FEAT_CYLINDER;
                    break;

                case FeatType.Cone:
                    this.obType = OBTYPE.FEAT_CONE;
                    break;
            }

            return this.obType;
        }

        /// <summary>
        /// Unlike ResetFeatureDataPanel, this also clears txtHitNum. btnBack_Click calls this one.
        /// </summary>
        private void ClearFeatValue()
        {
            this.txtFeatID.Text = "";
            this.txtFeatType.Text = "";
            this.txtHitNum.Text = "";
            this.txtXVal.Text = "";
            this.txtYVal.Text = "";
            this.txtZVal.Text = "";
            this.txtIVal.Text = "";
            this.txtJVal.Text = "";
            this.txtKVal.Text = "";
            this.txtDiam.Text = "";
        }

        /// <summary>
        /// Adds an alignment block named alignId. It holds three ALIGN_XAX commands for X, Y and Z
        /// against FeatOrigX, FeatOrigY and FeatOrigZ, then a Z level offset by
        /// parMachineWizard.ZOffset, then a UDMT_ROT command. The commands land in the program in
        /// the order of these Add calls.
        /// </summary>
        private void CreateFirstCSY(string FeatZAxis, string FeatOrigX, string FeatOrigY, string FeatOrigZ)
        {
            // Every Add passes false as its second argument, and each new command follows the one
            // before it, so the block is built top to bottom.
            PCDLRN.AlignCmnd cmd;
            PCDLRN.Command command = this.prtWrapper.partProgram.Commands.Add(PCDLRN.OBTYPE.START_ALIGNMENT, false);
            command.ID = this.parMachineWizard.alignId;
            command = this.prtWrapper.partProgram.Commands.Add(PCDLRN.OBTYPE.ALIGN_XAX, false);
            // cmd is re-read from each new command before its fields are set. Setting fields
            // through an older cmd would change the previous command instead.
            cmd = command.AlignmentCommand;
            cmd.FeatID = FeatOrigX;
            cmd.AXIS = PCDLRN.ENUM_AXIS_TYPE.X_AXIS;
            command = this.prtWrapper.partProgram.Commands.Add(PCDLRN.OBTYPE.ALIGN_XAX, false);
            cmd = command.AlignmentCommand;
            cmd.FeatID = FeatOrigY;
            cmd.AXIS = PCDLRN.ENUM_AXIS_TYPE.Y_AXIS;
            command = this.prtWrapper.partProgram.Commands.Add(PCDLRN.OBTYPE.ALIGN_XAX, false);
            cmd = command.AlignmentCommand;
            cmd.FeatID = FeatOrigZ;
            cmd.AXIS = PCDLRN.ENUM_AXIS_TYPE.Z_AXIS;
            command = this.prtWrapper.partProgram.Commands.Add(PCDLRN.OBTYPE.LEVEL_ALIGNMENT, false);
            cmd = command.AlignmentCommand;
            cmd.AXIS = PCDLRN.ENUM_AXIS_TYPE.Z_AXIS;
            // ZOffset is applied only here, on the Z level step, and the origin commands above
            // take their values from the features alone.
            cmd.Offset = this.parMachineWizard.ZOffset;
            // UDMT_ROT is added last and none of its fields are set here.
            command = this.prtWrapper.partProgram.Commands.Add(OBTYPE.UDMT_ROT, false);
        }


        /// <summary>
        /// Builds the same block shape, with a single ALIGN_ZAX command that takes Z from FeatID.
        /// </summary>
        private void createConeAlignCmd(string FeatID)
        {
            PCDLRN.AlignCmnd cmd;
            PCDLRN.Command command = this.prtWrapper.partProgram.Commands.Add(PCDLRN.OBTYPE.START_ALIGNMENT, false);
            command.ID = this.parMachineWizard.alignId;
            // Only the Z axis comes from the cone feature. This block has no origin or level
            // commands, unlike CreateFirstCSY.
            command = this.prtWrapper.partProgram.Commands.Add(PCDLRN.OBTYPE.ALIGN_ZAX, false);
            cmd = command.AlignmentCommand;
            cmd.FeatID = FeatID;
            cmd.AXIS = PCDLRN.ENUM_AXIS_TYPE.Z_AXIS;
            command = this.prtWrapper.partProgram.Commands.Add(OBTYPE.UDMT_ROT, false);
        }

        /// <summary>
        /// Finds where a probe ball centred at centerPoint touches a cone. The normal points
        /// radially in the XY plane and is tilted by coneAngle (degrees) toward Z. It is unit
        /// length because (X/r)² + (Y/r)² = 1. Example: centre (30, 40, 5), coneAngle 30,
        /// ballRadius 2 gives r = 50, IJK = (0.5196, 0.6928, 0.5) and hit (28.9608, 38.6144, 4.0).
        /// A centre on the Z axis (X = Y = 0) divides 0 by 0 and yields NaN.
        /// </summary>
        private DrarenoBevelPoint calculateSingleHitPoint(DrarenoBevelPoint centerPoint, double coneAngle, double ballRadius)
        {
            double I, J, K;
            // Degrees are converted to radians because Math.Cos and Math.Sin work in radians.
            double theta = coneAngle * Math.PI / 180;

            // X / r and Y / r give the unit radial direction, and scaling it by cos θ leaves
            // exactly the room that K = sin θ needs for a unit vector.
            I = centerPoint.X / Math.Sqrt(centerPoint.X * centerPoint.X + centerPoint.Y * centerPoint.Y) * Math.Cos(theta);
            J = centerPoint.Y / Math.Sqrt(centerPoint.X * centerPoint.X + centerPoint.Y * centerPoint.Y) * Math.Cos(theta);
            K = Math.Sin(theta);

            DrarenoBevelPoint hitPoint = new DrarenoBevelPoint();
            // The hit is one ball radius from the centre against the normal. A ballRadius of 0
            // returns the centre itself with the cone normal.
            hitPoint.X = centerPoint.X - I * ballRadius;
            hitPoint.Y = centerPoint.Y - J * ballRadius;
            hitPoint.Z = centerPoint.Z - K * ballRadius;
            hitPoint.I = I;
            hitPoint.J = J;
            hitPoint.K = K;

            return hitPoint;
        }

        /// <summary>
        /// Returns 2 * tolTeeth points. Indexes 0 to tolTeeth - 1 come from firstCenterPoint, and
        /// tolTeeth to 2 * tolTeeth - 1 come from secondCenterPoint. Entry 0 of each half is the
        /// measured centre as given. The other entries are that centre rotated about the Z axis to
        /// another tooth. tolTeeth must be at least 1, because 0 makes a negative array length.
        /// toothNo needs at least tolTeeth entries, and toothNo[0] is never read.
        /// </summary>
        private DrarenoBevelPoint[] calculateHitPoint(
            PCDLRN.PointData firstCenterPoint,
            PCDLRN.PointData secondCenterPoint,
            int tolTeeth,
            int tolTeethNumbers,
            int[] toothNo,
            double coneAngle,
            double ballRadius
            )
        {
            // One angle for each tooth after the first, so tolTeeth 1 gives an empty array and
            // only the two measured centres are used. A tolTeethNumbers of 0 divides by zero,
            // which yields infinite angles and NaN points.
            double[] deltaTheta = new double[tolTeeth - 1];
            for (int i = 0; i < tolTeeth - 1; i++)
            {
                // This is the angle from tooth 1 to toothNo[i + 1]. Example: 20 teeth with
                // toothNo[i + 1] = 6 gives 2π / 20 * 5 = π / 2, a quarter turn. Tooth 1 gives 0.
                deltaTheta[i] = 2 * Math.PI / tolTeethNumbers * (toothNo[i + 1] - 1);
            }

            // Layout example: tolTeeth 3 gives six points. Indexes 0 to 2 come from the first
            // centre (measured, toothNo[1], toothNo[2]), and indexes 3 to 5 come from the second
            // centre in the same order.
            DrarenoBevelPoint[] hitPoint = new DrarenoBevelPoint[2 * tolTeeth];

            for (int i = 0; i < tolTeeth; i++)
            {
                DrarenoBevelPoint centerPoint = new DrarenoBevelPoint();

                if (i == 0)
                {
                    centerPoint.X = firstCenterPoint.X;
                    centerPoint.Y = firstCenterPoint.Y;
                    centerPoint.Z = firstCenterPoint.Z;
                    centerPoint.I = firstCenterPoint.I;
                    centerPoint.J = firstCenterPoint.J;
                    centerPoint.K = firstCenterPoint.K;
                }

                if (i > 0)
                {
                    // A plain rotation about Z is applied to both position and vector, so Z and K
                    // are unchanged.
                    centerPoint.X = firstCenterPoint.X * Math.Cos(deltaTheta[i - 1]) - firstCenterPoint.Y * Math.Sin(deltaTheta[i - 1]);
                    centerPoint.Y = firstCenterPoint.X * Math.Sin(deltaTheta[i - 1]) + firstCenterPoint.Y * Math.Cos(deltaTheta[i - 1]);
                    centerPoint.Z = firstCenterPoint.Z;
                    centerPoint.I = firstCenterPoint.I * Math.Cos(deltaTheta[i - 1]) - firstCenterPoint.J * Math.Sin(deltaTheta[i - 1]);
                    centerPoint.J = firstCenterPoint.I * Math.Sin(deltaTheta[i - 1]) + firstCenterPoint.J * Math.Cos(deltaTheta[i - 1]);
                    centerPoint.K = firstCenterPoint.K;
                }

                hitPoint[i] = calculateSingleHitPoint(centerPoint, coneAngle, ballRadius);
            }

            // The second pass repeats the same rotations for the other measured centre and stores
            // its results from index tolTeeth onward.
            for (int i = 0; i < tolTeeth; i++)
            {
                DrarenoBevelPoint centerPoint = new DrarenoBevelPoint();

                if (i == 0)
                {
                    centerPoint.X = secondCenterPoint.X;
                    centerPoint.Y = secondCenterPoint.Y;
                    centerPoint.Z = secondCenterPoint.Z;
                    centerPoint.I = secondCenterPoint.I;
                    centerPoint.J = secondCenterPoint.J;
                    centerPoint.K = secondCenterPoint.K;
                }

                if (i > 0)
                {
                    centerPoint.X = secondCenterPoint.X * Math.Cos(deltaTheta[i - 1]) - secondCenterPoint.Y * Math.Sin(deltaTheta[i - 1]);
                    centerPoint.Y = secondCenterPoint.X * Math.Sin(deltaTheta[i - 1]) + secondCenterPoint.Y * Math.Cos(deltaTheta[i - 1]);
                    centerPoint.Z = secondCenterPoint.Z;
                    centerPoint.I = secondCenterPoint.I * Math.Cos(deltaTheta[i - 1]) - secondCenterPoint.J * Math.Sin(deltaTheta[i - 1]);
                    centerPoint.J = secondCenterPoint.I * Math.Sin(deltaTheta[i - 1]) + secondCenterPoint.J * Math.Cos(deltaTheta[i - 1]);
                    centerPoint.K = secondCenterPoint.K;
                }

                hitPoint[i + tolTeeth] = calculateSingleHitPoint(centerPoint, coneAngle, ballRadius);
            }

            return hitPoint;
        }

        /// <summary>
        /// Only X, Y and Z pass through the matrix; the point's I, J and K stay as they were.
        /// PointData is the PC-DMIS point type, created from its class (Mono has no COM activation).
        /// </summary>
        private void PartToMachine(ref DrarenoBevelPoint point, PCDLRN.DmisMatrix Matrix)
        {
            Type oType;
            Object obj;
            oType = typeof(PCDLRN.PointData);
            obj = Activator.CreateInstance(oType);
            PCDLRN.PointData tmpPoint = obj as PCDLRN.PointData;
            tmpPoint.X = point.X;
            tmpPoint.Y = point.Y;
            tmpPoint.Z = point.Z;

            // The transformed point comes back through the ref argument. GetClearZInMAC depends on
            // this call to turn a part-space height into machine space.
            Matrix.TransformDataBack(ref tmpPoint, ENUM_TRANSFORMATION_TYPES.ENUM_POINT_MINUS_BESTFIT, ENUM_PLANE_TYPE.ENUM_XY_PLANE);

            point.X = tmpPoint.X;
            point.Y = tmpPoint.Y;
            point.Z = tmpPoint.Z;
        }

        private void InsertConeCommandIntoPartProgram()
        {
            // Runs on the worker thread started by GeneratePartProgramForFaceRootCone, between the
            // Invoke calls in CreateFaceRootConeProgram that show and hide the message form.
            this.prtWrapper.InsertBevelConeCommand(
                this.faceRootCone.TolTeethNums, 2, "BASICCONE", true,
                this.hitPoints, this.faceRootCone.BasicParams.ToothNum,
                this.faceRootCone.ClearanceDistFromFRCone + this.parMachineWizard.probeRadius,
                this.faceRootCone.TeethNumbers,
                this.faceRootCone.Isface,
                this.faceRootCone.ToothHeight,
                this.faceRootCone.ClearanceDistInZCoord
                );
        }

        /// <summary>
        /// Runs on the worker started in ExecuteProcess. Clearing isExecuting is what ends that
        /// method's wait loop.
        /// </summary>
        private void ExecutingPartProgram()
        {
            FormMain main = this.parent;
            this.prtWrapper.Execute();
            // This flag is cleared only after Execute has returned, so ExecuteProcess keeps
            // pumping messages and updating the progress form for the whole run.
            main.isExecuting = false;
        }

        /// <summary>
        /// Returns the machine-space Z for a clearance height given in part space, using the last
        /// alignment matrix in prtWrapper. A point on the part Z axis is transformed and only its Z
        /// result is read.
        /// </summary>
        private double GetClearZInMAC(double zValueInPART, PartProgramWrapper prtWrapper)
        {
            // GetLastAlignMatrix fills currentMatrix through the ref argument, and the matrix
            // starts as null.
            PCDLRN.DmisMatrix currentMatrix = null;
            prtWrapper.GetLastAlignMatrix(ref currentMatrix);
            // X and Y are 0, so the point lies on the part Z axis. For example, zValueInPART 50
            // asks where part Z = 50 sits in machine Z.
            DrarenoBevelPoint clearPoint = new DrarenoBevelPoint(0, 0, zValueInPART, 0, 0, 1);
            this.PartToMachine(ref clearPoint, currentMatrix);
            return clearPoint.Z;
        }

        /// <summary>
        /// Inserts a clearance plane at clearHeight after every MACRO command, and a move to that
        /// plane after every non-hit feature and every comment. PC-DMIS command indexes are
        /// 1-based. Count is re-read on each pass, so commands inserted here lengthen the walk.
        /// </summary>
        private void InsertClearHeightInManualAlignProgram(PartProgramWrapper wrapper, double clearHeight)
        {
            Commands CmdArray = wrapper.partProgram.Commands;
            Command action = null;
            // Before each insert, the insertion point is moved to just after the current command,
            // so each new command follows the command that triggered it.
            for (int i = 1; i <= CmdArray.Count; i++)
            {
                action = CmdArray.Item(i);
                if (action.Type == OBTYPE.MACRO)
                {
                    CmdArray.InsertionPointAfter(action);
                    // clearHeight is formatted with ToString under the current culture. A culture
                    // with a decimal comma therefore passes text such as 12,5.
                    wrapper.InsertClearPlaneAnyWhere(0, clearHeight.ToString(), 0, "0.0");
                }
                // Hit commands are features too, so the IsHit test keeps moves from being added
                // after individual hits.
                if (action.IsFeature && !action.IsHit)
                {
                    CmdArray.InsertionPointAfter(action);
                    wrapper.InsertClearPlaneMoveAnyWhere();
                }
                if (action.IsComment)
                {
                    CmdArray.InsertionPointAfter(action);
                    wrapper.InsertClearPlaneMoveAnyWhere();
                }
            }
            // RefreshPart runs once, after every insert has been made.
            wrapper.partProgram.RefreshPart();
        }

        private void ExecuteDone()
        {
            // Calls buttonDone_Click with a null sender and null args, so that handler must not
            // use either one.
            this.buttonDone_Click(null, null);
        }

        /// <summary>
        /// Removes the last command whose ID field equals FeatureID and every command after it. It
        /// walks from the end so the remaining 1-based indexes do not shift. If nothing matches,
        /// num stays 0 and nothing is removed.
        /// </summary>
        private void DeleteFeature(string FeatureID)
        {
            // The collection is fetched again on each call and kept in cmdsPcdmis, which
            // btnBack_Click reads later.
            this.cmdsPcdmis = this.actPrtProgram.Commands;
            int num = 0;
            // With repeated IDs the last match wins. For example, IDs A, B, A at 1 to 3 give num
            // 3, so only command 3 onward is removed.
            for (int i = 1; i <= this.cmdsPcdmis.Count; i++)
            {
                if (this.cmdsPcdmis.Item(i).GetText(ENUM_FIELD_TYPES.ENUM_FIELD_ID, 1) == FeatureID)
                {
                    num = i;
                }
            }
            if (num == 0)
            {
                return;
            }
            // Example: with Count 10 and num 7, commands 10, 9, 8 and 7 are removed, and commands
            // 1 to 6 remain.
            for (int j = this.cmdsPcdmis.Count; j >= num; j--)
            {
                this.cmdsPcdmis.Item(j).Remove();
            }
        }

        /// <summary>
        /// Sends the delete-hit keystroke to the PC-DMIS window. SendWait types into whichever
        /// window has focus. The window is therefore brought forward first, and messages are pumped
        /// so the activation completes before the keys go out.
        /// </summary>
        private void DeleteHit()
        {
            // The window is looked up by class name alone, with no title given.
            int hWnd = FindWindow("CytaVikIncPC-DMISWndclass", null);
            SetForegroundWindow(hWnd);
            for (int i = 0; i < 100000; i++)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            SendKeys.SendWait("%(-)");
        }


        /// <summary>
        /// Only Type 0 produces points; any other Type returns an empty list. The pattern starts at
        /// StartAng and advances by |EndAng - StartAng| / PointNum, always in the positive
        /// direction, so the last point stops one step short of EndAng. Example: StartAng 0, EndAng
        /// 360, PointNum 4 gives a step of 90 and points at 0, 90, 180 and 270. The StartAng point
        /// is always added. Every vector is (0, 0, 1).
        /// </summary>
        private ArrayList CalcHitPoints(int Type, DrarenoBevelPoint pln, double Radius, int PointNum, double StartAng, double EndAng, bool outer)
        {
            double Z0;
            double StepAng;

            Z0 = pln.Z;
            // A PointNum of 0 or less adds only the start point, because the loop below does not
            // run. StepAng is then infinite or NaN but never used.
            StepAng = Math.Abs(EndAng - StartAng) / PointNum;

            DrarenoBevelPoint P0 = null;
            DrarenoBevelPoint P1 = null;

            ArrayList NewHits = new ArrayList();

            // Every Type other than 0 skips this block and returns the empty list created above.
            if (Type == 0)
            {
                P0 = new DrarenoBevelPoint(Radius, 0, 0, 0, 0, 1);
                // The radius vector starts on +X with length Radius and is rotated to StartAng
                // before being offset by pln's X, Y and Z.
                P0 = GearMath.RotatePoint(P0, StartAng);
                P1 = new DrarenoBevelPoint(pln.X + P0.X, pln.Y + P0.Y, pln.Z + P0.Z, 0, 0, 1);
                NewHits.Add(P1);
                for (int i = 1; i < PointNum; i++)
                {
                    // The previous P0 is rotated rather than the original, so the angles add up
                    // and point i sits at StartAng + i × StepAng.
                    P0 = GearMath.RotatePoint(P0, StepAng);
                    P1 = new DrarenoBevelPoint(pln.X + P0.X, pln.Y + P0.Y, pln.Z + P0.Z, 0, 0, 1);
                    NewHits.Add(P1);
                }
            }

            return NewHits;
        }

        /// <summary>
        /// Does nothing while the combo is empty. On step 0, every existing active-tip command is
        /// rewritten to the chosen tip before a new tip command is inserted. On later steps only
        /// the new command is inserted. main.currentActiveTipName follows the selection.
        /// </summary>
        private void comboTipSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            FormMain main = this.GetMainWindow();
            MeasParams mp = main.mesBevel.measParams;
            FileInfo myFile = new FileInfo(mp.alnProbeFile);
            myFile.Name.Remove(myFile.Name.Length - 4, 4);


            // A DropDownList combo can raise this event with empty Text. Returning here skips both
            // the tip rewrite and the new tip command.
            if (this.comboTipSelect.Text == "")
            {
                return;
            }
            Commands CmdArray = this.prtWrapper.partProgram.Commands;
            if (this.stepWizard == 0)
            {
                // On step 0, any tip commands already in the program are changed to the chosen
                // tip, so they match the new command inserted below.
                for (int i = 1; i <= CmdArray.Count; i++)
                {
                    Command obj = CmdArray.Item(i);
                    if (obj.IsActiveTip)
                    {
                        PCDLRN.ActiveTip tempActTip = obj.ActiveTipCommand;
                        tempActTip.TipID = this.comboTipSelect.Text;
                    }
                }
            }

            // The tip command is inserted with the combo's text before that text is reset from
            // SelectedItem.
            this.prtWrapper.InsertTipCommand(this.comboTipSelect.Text, true);
            this.comboTipSelect.Text = Convert.ToString(this.comboTipSelect.SelectedItem);
            // Update current active tip information.
            main.currentActiveTipName = this.comboTipSelect.Text;
        }
        /// <summary>
        /// Builds the cone program on a worker thread while this thread pumps messages. isBusyNow
        /// is cleared, and isSuccessful set true, only at the end of CreateFaceRootConeProgram.
        /// isSuccessful therefore stays false unless the worker reaches its end.
        /// </summary>
        private void GeneratePartProgramForFaceRootCone()
        {
            FormMain main = this.parent;

            // Both flags are set before the thread starts, so the wait loop below cannot see a
            // stale isBusyNow from an earlier job.
            main.isSuccessful = false;
            main.isBusyNow = true;

            ThreadStart job = new ThreadStart(this.CreateFaceRootConeProgram);
            Thread backgroundThread = new Thread(job);
            backgroundThread.Start();
            // The worker calls Invoke to update frmMsg, and Invoke waits until the UI thread runs
            // the delegate. Pumping messages here lets those calls complete; a wait that blocks
            // this thread would stall the worker.
            while (main.isBusyNow)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Runs the part program on a worker thread and pumps messages until ExecutingPartProgram
        /// clears isExecuting. Each pass copies main's status text, coordinates and error flag onto
        /// the progress form. executeOK is set false here and set again by
        /// actPrtProgram_OnEndExecution.
        /// </summary>
        private void ExecuteProcess(string ExecuteProcessMessage)
        {
            FormMain main = this.parent;

            // During the run, the execute dialog follows main.isPcdmisVisible.
            main.pcdApplication.ActivePartProgram.ExecuteDialogVisible = main.isPcdmisVisible;
            // A new progress form is created for each run, then closed and set to null afterwards.
            // pcdMachine_Command tests frmReadXYZ for null to tell whether a run is in progress.
            main.frmReadXYZ = new FormReadXYZ(main);
            main.frmReadXYZ.SetExecutionMessage(ExecuteProcessMessage);
            main.frmReadXYZ.SetError(false);
            main.frmReadXYZ.StartUpdate();

            main.isExecuting = true;
            main.isSuccessful = false;
            // executeOK starts false, so a run that never raises OnEndExecution counts as not OK.
            this.executeOK = false;

            ThreadStart job = new ThreadStart(this.ExecutingPartProgram);
            Thread backgroundThread = new Thread(job);
            backgroundThread.Start();

            // The loop has no sleep. Each pass copies main's status message, X, Y and Z text and
            // error flag to the progress form, then pumps messages.
            while (main.isExecuting)
            {
                main.frmReadXYZ.SetStatusMessage(main.updateMessage, main.tssUpdateX.Text, main.tssUpdateY.Text, main.tssUpdateZ.Text);
                main.frmReadXYZ.SetError(main.errorStatus);
                System.Windows.Forms.Application.DoEvents();
            }
            main.frmReadXYZ.StopUpdate();
            main.frmReadXYZ.Close();
            main.frmReadXYZ = null;

            // The execute dialog is made visible again whatever isPcdmisVisible was.
            main.pcdApplication.ActivePartProgram.ExecuteDialogVisible = true;
        }

        private void CreateTwoPointsProgram()
        {
            FormMain main = this.parent;

            // The name is DefaultGearPath, a backslash, alignId and _TwoPoints.prg. For example,
            // folder G with alignId A1 gives G\A1_TwoPoints.prg.
            string partProgramName = main.DefaultGearPath + "\\" + this.parMachineWizard.alignId + "_TwoPoints.prg";

            // As above, an existing two-points file is deleted so CreateInitialProgram starts from
            // a new file.
            if (File.Exists(partProgramName))
            {
                File.Delete(partProgramName);
            }

            this.CreateInitialProgram(partProgramName);
        }

        private void CreateFaceRootConeProgram()
        {
            FormMain main = this.parent;

            // Runs on the worker thread, and resource strings are looked up in Gear.strings inside
            // this assembly.
            ResourceManager manager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            // 1. Create a program all containing all the commands (comments, tips, etc.)
            string partProgramName = main.DefaultGearPath + "\\" + this.parMachineWizard.alignId + "_FaceRootCone.prg";

            // An existing file is deleted first, so CreateInitialProgram always starts a new file
            // named after alignId.
            if (File.Exists(partProgramName))
            {
                File.Delete(partProgramName);
            }

            // CreateInitialProgram runs directly on the worker thread, outside any Invoke.
            this.CreateInitialProgram(partProgramName);

            // 2. Insert Basic Cone into the program
            this.Invoke((MethodInvoker)delegate
            {
                // frmMsg is a control on the UI thread, so its label, progress bar and Show call
                // are reached only inside Invoke.
                this.prtWrapper.frmMsg.lblMessage.Text = manager.GetString("CreateFaceRootConeProg");
                this.prtWrapper.frmMsg.progressBarMsg.Maximum = 100;
                this.prtWrapper.frmMsg.progressBarMsg.Minimum = 0;
                this.prtWrapper.frmMsg.progressBarMsg.Value = 0;
                this.prtWrapper.frmMsg.StopNow = false;
                this.prtWrapper.frmMsg.Show(main);
            });

            // The clearance passed to the cone command is the face/root clearance plus the probe
            // radius.
            this.InsertConeCommandIntoPartProgram();
            // The message form is hidden before MarkAll runs, so it is not shown while the cone
            // hits are marked.
            this.Invoke((MethodInvoker)delegate { this.prtWrapper.frmMsg.Hide(); });
            // 3. Turn on Mark Character for all the Cone Hitting Commands
            this.prtWrapper.MarkAll();

            // 4. Done
            main.isBusyNow = false;
            // The ordering here is what GeneratePartProgramForFaceRootCone waits on: isBusyNow
            // goes false here, and isSuccessful is set right after it.
            main.isSuccessful = true;
        }

        /// <summary>
        /// CloseAll may return before the programs are gone, so this waits until the collection is
        /// empty.
        /// </summary>
        private void CloseAllPartPrograms()
        {
            FormMain main = this.parent;

            main.pcdApplication.PartPrograms.CloseAll();
            // The collection count is polled while messages are pumped, and the loop exits only
            // when it reaches zero.
            while (main.pcdApplication.PartPrograms.Count > 0)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Resets the hit count, writes the registry settings back, closes this wizard and shows
        /// frmBVGAlign again with its controls enabled.
        /// </summary>
        private void buttonCancle_Click(object sender, EventArgs e)
        {
            FormMain main = this.GetMainWindow();

            // The main form's hit count and the label are reset, so no hits from this wizard carry
            // over.
            main.currentHitNum = 0;
            lblHitNumber.Text = "0";
            main.SetCurrentRegistrySettings(main.pcdApplication, false);
            // The form is closed before frmBVGAlign is shown again. Unlike Back on the first step,
            // Cancel leaves actPrtProgram open.
            this.Close();
            main.frmBVGAlign.EnableControls(true);
            main.frmBVGAlign.Show();
        }

        /// <summary>
        /// Back works in two presses. With isNext false, a feature has been measured at this step,
        /// so Back deletes it and keeps stepWizard. With isNext true, Back deletes the previous
        /// step's feature and decrements stepWizard. Either way isNext ends true, so the next press
        /// goes back one step.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            FormMain main = this.parent;
            ResourceManager manager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            // Every Back discards the hits taken so far for the current feature, both in main's
            // count and in the lower list.
            main.currentHitNum = 0;
            lblHitNumber.Text = "0";
            bool showLastPage = true;
            // clear feature panel
            this.ClearFeatValue();
            // clear the low row
            this.listVwPointData.Items.Clear();
            // On the very first step there is nothing to undo. Back leaves the wizard, shows
            // frmBVGAlign again and closes the active part program.
            if (this.isFirst && (this.stepWizard == 0))
            {
                // Hide keeps this form alive, unlike Cancel's Close, and the program is closed
                // after frmBVGAlign comes back.
                this.Hide();
                main.frmBVGAlign.EnableControls(true);
                main.frmBVGAlign.Show();
                this.actPrtProgram.Close();
                return;
            }
            else
            {
                if (this.isNext)
                {
                    // From steps 1 to Count, the feature of the step being returned to is removed.
                    // At Count that is the last entry, which face-root mode assigns again at step
                    // Count.
                    if (this.stepWizard <= this.wizardArray.Count)
                    {
                        if (this.stepWizard != 0)
                        {
                            // Steps 0 and 1 both map to featZAxis's feature. Later steps use the
                            // wizardArray entry before the current one.
                            if (this.stepWizard <= 1)
                            {
                                this.DeleteFeature(this.featZAxis.featureID);
                            }
                            else
                            {
                                this.DeleteFeature(((FeatAlign)this.wizardArray[this.stepWizard - 1]).featureID);
                            }
                        }
                    }
                    // Below Count, the prompt, picture and main message are set for entry
                    // stepWizard - 1, because the decrement further down moves stepWizard to that
                    // step.
                    if (this.stepWizard < this.wizardArray.Count)
                    {
                        if (this.stepWizard != 0)
                        {
                            this.labelSignal.Text = manager.GetString("PleaseMeasure") + Convert.ToString(((FeatAlign)this.wizardArray[this.stepWizard - 1]).Type) + " " + manager.GetString("MeasureFinishDone");
                            // Picture indexes are Cylinder 0, Circle and Cone 1, Plane 2. The same
                            // map is repeated below for the current step and has to stay in step
                            // with this one.
                            switch (Convert.ToString(((FeatAlign)this.wizardArray[this.stepWizard - 1]).Type))
                            {
                                case "Cylinder":
                                    this.picAlign.Image = this.imageListAlign.Images[0];
                                    main.lblMessage.Text = manager.GetString("MeasureCylinder") + " [" + ((FeatAlign)this.wizardArray[this.stepWizard - 1]).featureID + "] " + manager.GetString("SelectTipPressNext");
                                    main.panelMessage.Refresh();
                                    break;

                                case "Plane":
                                    this.picAlign.Image = this.imageListAlign.Images[2];
                                    main.lblMessage.Text = manager.GetString("MeasurePlane") + " [" + ((FeatAlign)this.wizardArray[this.stepWizard - 1]).featureID + "] " + manager.GetString("SelectTipPressNext");
                                    main.panelMessage.Refresh();
                                    break;

                                case "Circle":
                                    this.picAlign.Image = this.imageListAlign.Images[1];
                                    main.lblMessage.Text = manager.GetString("MeasureCircle") + " [" + ((FeatAlign)this.wizardArray[this.stepWizard - 1]).featureID + "] " + manager.GetString("SelectTipPressNext");
                                    main.panelMessage.Refresh();
                                    break;

                                case "Cone":
                                   this.picAlign.Image = this.imageListAlign.Images[1];
                                   main.lblMessage.Text = manager.GetString("MeasureCone") + " [" + ((FeatAlign)this.wizardArray[this.stepWizard - 1]).featureID + "] " + manager.GetString("SelectTipPressNext");
                                   main.panelMessage.Refresh();
                                   break;
                                   
                            }
                        }
                        // Going back from step 1 ends at step 0 with isFirst true, so the next
                        // Back leaves the wizard.
                        if (this.stepWizard == 1)
                        {
                            this.isFirst = true;
                        }
                    }
                }
                if (!this.isNext)
                {
                    // Here a feature was measured at the current step, so that step's own feature
                    // is removed and the operator measures the same step again.
                    if (this.stepWizard < (this.wizardArray.Count + 3))
                    {
                        this.btnBack.Text = manager.GetString("Back");
                        // The step selects the ID to remove: step 0 uses featZAxis, steps 1 to
                        // Count - 1 use the current entry, and step Count uses the last entry.
                        if (this.stepWizard < 1)
                        {
                            this.DeleteFeature(this.featZAxis.featureID);
                        }
                        if ((this.stepWizard >= 1) && (this.stepWizard < this.wizardArray.Count))
                        {
                            this.DeleteFeature(((FeatAlign)this.wizardArray[this.stepWizard]).featureID);
                        }
                        if ((this.stepWizard >= 1) && (this.stepWizard == this.wizardArray.Count))
                        {
                            this.DeleteFeature(((FeatAlign)this.wizardArray[this.stepWizard - 1]).featureID);
                        }
                        if (this.stepWizard == (this.wizardArray.Count + 3))
                        {
                            this.DeleteFeature("MAN_PNT_1");
                        }
                        if (this.stepWizard > (this.wizardArray.Count + 3))
                        {
                            int numToDelete = 0;
                            for (int j = 1; j <= this.cmdsPcdmis.Count; j++)
                            {
                                if (this.cmdsPcdmis.Item(j).ID == "MAN_PNT_2")
                                {
                                    numToDelete = j;
                                }
                            }
                            for (int j = this.cmdsPcdmis.Count; j >= numToDelete; j--)
                            {
                                this.cmdsPcdmis.Item(j).Remove();
                            }
                        }
                        // The prompt is rebuilt for the current entry because the same step is
                        // measured again.
                        if (this.stepWizard < this.wizardArray.Count)
                        {
                            main = this.parent;
                            this.labelSignal.Text = manager.GetString("PleaseMeasure") + Convert.ToString(((FeatAlign)this.wizardArray[this.stepWizard]).Type) + " " + manager.GetString("MeasureFinishDone");
                            switch (Convert.ToString(((FeatAlign)this.wizardArray[this.stepWizard]).Type))
                            {
                                case "Cylinder":
                                    this.picAlign.Image = this.imageListAlign.Images[0];
                                    main.lblMessage.Text = manager.GetString("MeasureCylinder") + " [" + ((FeatAlign)this.wizardArray[this.stepWizard]).featureID + "] " + manager.GetString("SelectTipPressNext");
                                    main.panelMessage.Refresh();
                                    break;

                                case "Plane":
                                    this.picAlign.Image = this.imageListAlign.Images[2];
                                    main.lblMessage.Text = manager.GetString("MeasurePlane") + " [" + ((FeatAlign)this.wizardArray[this.stepWizard]).featureID + "] " + manager.GetString("SelectTipPressNext");
                                    main.panelMessage.Refresh();
                                    break;

                                case "Circle":
                                    this.picAlign.Image = this.imageListAlign.Images[1];
                                    main.lblMessage.Text = manager.GetString("MeasureCircle") + " [" + ((FeatAlign)this.wizardArray[this.stepWizard]).featureID + "] " + manager.GetString("SelectTipPressNext");
                                    main.panelMessage.Refresh();
                                    break;
                                    
                                case "Cone":
                                   this.picAlign.Image = this.imageListAlign.Images[1];
                                   main.lblMessage.Text = manager.GetString("MeasureCone") + " [" + ((FeatAlign)this.wizardArray[this.stepWizard]).featureID + "] " + manager.GetString("SelectTipPressNext");
                                   main.panelMessage.Refresh();
                                   break;
                            }
                        }
                        // After undoing step 0 nothing measured is left, so isFirst becomes true
                        // and the next Back leaves the wizard.
                        if (this.stepWizard == 0)
                        {
                            this.isFirst = true;
                        }
                    }
                    // At Count + 3 only MAN_PNT_1 exists, so DeleteFeature removes it and
                    // everything after it. stepWizard stays put, because the decrement below
                    // covers only steps under Count + 3.
                    if (this.stepWizard == (this.wizardArray.Count + 3))
                    {
                        this.DeleteFeature("MAN_PNT_1");
                    }
                    // Above Count + 3 both manual points exist. Everything from MAN_PNT_2 to the
                    // end is removed, walking from the end so lower indexes stay valid.
                    if (this.stepWizard > (this.wizardArray.Count + 3))
                    {
                        int numToDelete = 0;
                        for (int j = 1; j <= this.cmdsPcdmis.Count; j++)
                        {
                            if (this.cmdsPcdmis.Item(j).ID == "MAN_PNT_2")
                            {
                                numToDelete = j;
                            }
                        }
                        for (int j = this.cmdsPcdmis.Count; j >= numToDelete; j--)
                        {
                            this.cmdsPcdmis.Item(j).Remove();
                        }
                    }
                }
                // Done stays disabled until actPrtProgram_OnAddObject accepts a new feature.
                this.buttonDone.Enabled = false;
                // Only steps strictly between 0 and Count + 3 are decremented here, so this path
                // never takes stepWizard below zero.
                if ((this.stepWizard > 0) && (this.stepWizard < (this.wizardArray.Count + 3)))
                {
                    if (!showLastPage || this.isNext)
                    {
                        this.stepWizard--;
                    }
                }
                if (showLastPage)
                {
                    this.isNext = true;
                    showLastPage = false;
                }
                return;
            }
        }


        private void chkReAssignHit_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            // The DCC group, with hit count and start and end angles, can be edited only while
            // this box is checked.
            this.grpDCCMotion.Enabled = cb.Checked;
        }

        private void btnReMeasureDCC_Click(object sender, EventArgs e)
        {
            // The entry at stepWizard must exist, so at Count or above ArrayList throws
            // ArgumentOutOfRangeException. The text boxes are parsed with the current culture, and
            // empty or non-numeric text throws FormatException. After the plane is rebuilt, the
            // wrapper runs the program on this UI thread, with no worker or progress form, unlike
            // ExecuteProcess.
            string FeatID = ((FeatAlign)this.wizardArray[this.stepWizard]).featureID;
            FeatType FType = ((FeatAlign)this.wizardArray[this.stepWizard]).Type;
            int HitNumber = Convert.ToInt32(txtHitNum.Text);
            double X = 0, Y = 0, Z = 0, I = 0, J = 0, K = 1;
            PCDLRN.Command PCmd = null;
            DrarenoBevelPoint P = null;


            // 1. delete old feature
            this.prtWrapper.DeleteFeature(FeatID);

            // 2. regenerate	
            if (FType == FeatType.Plane)
            {
                // The old feature has already been deleted through the wrapper, and the new plane
                // takes the same FeatID. Its point and vector are parsed from the four-decimal
                // text that UpdateFeatureDataPanel wrote.
                X = Convert.ToDouble(txtXVal.Text);
                Y = Convert.ToDouble(txtYVal.Text);
                Z = Convert.ToDouble(txtZVal.Text);
                I = Convert.ToDouble(txtIVal.Text);
                J = Convert.ToDouble(txtJVal.Text);
                K = Convert.ToDouble(txtKVal.Text);
                DrarenoBevelPoint TmpPlane = new DrarenoBevelPoint(X, Y, Z, I, J, K);

                int HitNum = Convert.ToInt32(txtHitNum.Text);
                double CirRad = FeatRad;
                double StartAng = Convert.ToDouble(this.txtStartAng.Text);
                double EndAng = Convert.ToDouble(this.txtEndAng.Text);
                // The hit count is parsed twice from txtHitNum, once as HitNum and once as
                // HitNumber. The list therefore has exactly as many points as the plane command
                // has hits whenever that count is at least 1.
                this.NewHits = this.CalcHitPoints(0, TmpPlane, CirRad, HitNum, StartAng, EndAng, true);
                PCmd = this.prtWrapper.InsertPlaneCommand(HitNumber, FeatID, false);
                for (int i = 1; i <= HitNumber; i++)
                {
                    P = (DrarenoBevelPoint)this.NewHits[i - 1];
                    PCmd.Next();
                    // Coordinates are written as text with ToString, so they follow the current
                    // culture's decimal separator.
                    PCmd.SetExpression(P.X.ToString(), ENUM_FIELD_TYPES.ENUM_FIELD_X, 0);
                    PCmd.SetExpression(P.Y.ToString(), ENUM_FIELD_TYPES.ENUM_FIELD_Y, 0);
                    PCmd.SetExpression(P.Z.ToString(), ENUM_FIELD_TYPES.ENUM_FIELD_Z, 0);
                    PCmd.SetExpression(P.I.ToString(), ENUM_FIELD_TYPES.ENUM_FIELD_I, 0);
                    PCmd.SetExpression(P.J.ToString(), ENUM_FIELD_TYPES.ENUM_FIELD_J, 0);
                    PCmd.SetExpression(P.K.ToString(), ENUM_FIELD_TYPES.ENUM_FIELD_K, 0);
                    PCmd.Mark();
                }
            }


            // 3. Call PartProgramWrapper::Execute()
            this.prtWrapper.Execute();
        }

        /// <summary>
        /// pcdMachine_Command only sets isDonePressed and isDeleteHitClicked; the work happens here
        /// on the form's 500 ms timer. Each flag is cleared before acting, so one press is handled
        /// once. This handler never takes currentHitNum below zero.
        /// </summary>
        private void timerCheckDone_Tick(object sender, EventArgs e)
        {
            FormMain main = parent;

            // Done is handled before Delete Hit, so when both flags are set within one interval,
            // the Done work runs first.
            if (this.isDonePressed)
            {
                this.isDonePressed = false;
                this.ExecuteDone();
            }

            if (this.isDeleteHitClicked)
            {
                this.isDeleteHitClicked = false;

                //Executes Delete Hit Command
                if (main.currentHitNum > 0)
                    main.currentHitNum--;
                // The last row is taken to belong to the deleted hit, and the label shows the new
                // row count.
                if (listVwPointData.Items.Count > 0)
                {
                    listVwPointData.Items.RemoveAt(listVwPointData.Items.Count - 1);
                    lblHitNumber.Text = listVwPointData.Items.Count.ToString();
                }
            }
        }



        /// <summary>
        /// The hit count is read from lblHitNumber before the keystroke goes out. The lower list
        /// and label are trimmed only if that count was above zero.
        /// </summary>
        private void btnDelPnt_Click(object sender, EventArgs e)
        {
            FormMain main = parent;
            int tmpHitNum = Convert.ToInt32(this.lblHitNumber.Text);
            DeleteHit();
            // activate the parent form
            main.Activate();
            if (tmpHitNum > 0)
            {
                tmpHitNum--;
                // The main form's count drops by one for each delete that finds at least one hit
                // on the label.
                main.currentHitNum--;
                // delete one item in lower panel
                if (listVwPointData.Items.Count > 0)
                {
                    listVwPointData.Items.RemoveAt(listVwPointData.Items.Count - 1);
                    lblHitNumber.Text = listVwPointData.Items.Count.ToString();
                }
            }
        }

        /// <summary>
        /// Unlike ClearFeatValue, this leaves txtHitNum unchanged.
        /// </summary>
        private void ResetFeatureDataPanel()
        {
            this.txtFeatID.Text = string.Empty;
            this.txtFeatType.Text = string.Empty;
            this.txtXVal.Text = string.Empty;
            this.txtYVal.Text = string.Empty;
            this.txtZVal.Text = string.Empty;
            this.txtIVal.Text = string.Empty;
            this.txtJVal.Text = string.Empty;
            this.txtKVal.Text = string.Empty;
            this.txtDiam.Text = string.Empty;
        }

        /// <summary>
        /// Shows the measured Cartesian point and the nominal vector of the measured dataset, both
        /// to four decimals. Diameter is shown only for circles and cylinders. A type outside the
        /// five cases leaves the type box empty.
        /// </summary>
        private void UpdateFeatureDataPanel(PCDLRN.Command Command)
        {
            PCDLRN.FeatCmd cmd = Command.FeatureCommand;

            // The ID is shown as the feature holds it now. Called from actPrtProgram_OnAddObject
            // after the rename, it shows the step's featureID.
            this.txtFeatID.Text = cmd.ID;

            // identify feature type
            string type = string.Empty;
            // Command.Type sets the label, not the feature command, and the diameter test below
            // compares against these same strings.
            switch (Command.Type)
            {
                case PCDLRN.OBTYPE.FEAT_PLANE:
                    type = "PLANE";
                    break;
                case PCDLRN.OBTYPE.FEAT_CIRCLE:
                    type = "CIRCLE";
                    break;
                case PCDLRN.OBTYPE.FEAT_CYLINDER:
                    type = "CYLINDER";
                    break;
                case PCDLRN.OBTYPE.FEAT_CONE:
                    type = "CONE";
                    break;
                case PCDLRN.OBTYPE.FEAT_POINT:
                    type = "POINT";
                    break;
            }
            this.txtFeatType.Text = type;

            double x = 0, y = 0, z = 0, I = 0, J = 0, K = 0;
            // The point and vector are both read from the actual dataset and formatted with the
            // current culture.
            cmd.GetPoint(FPOINT_TYPES.ENUM_CART_PT, FDATA_DATASET.FDATA_ACTL, ref x, ref y, ref z);
            cmd.GetVector(FVECTOR_TYPES.ENUM_NOMINAL_VEC, FDATA_DATASET.FDATA_ACTL, ref I, ref J, ref K);
            string sX = String.Format("{0:F4}", x);
            string sY = String.Format("{0:F4}", y);
            string sZ = String.Format("{0:F4}", z);
            string sI = String.Format("{0:F4}", I);
            string sJ = String.Format("{0:F4}", J);
            string sK = String.Format("{0:F4}", K);
            this.txtXVal.Text = sX;
            this.txtYVal.Text = sY;
            this.txtZVal.Text = sZ;
            this.txtIVal.Text = sI;
            this.txtJVal.Text = sJ;
            this.txtKVal.Text = sK;

            // show diameter
            if (type == "CIRCLE" || type == "CYLINDER")
            {
                // MeasDiam is shown with four decimals, like the coordinates.
                this.txtDiam.Text = String.Format("{0:F4}", cmd.MeasDiam);
            }
            else
            {
                this.txtDiam.Text = string.Empty;
            }
        }

        /// <summary>
        /// Checks each feature PC-DMIS adds against the current wizard step. A measured feature of
        /// the wrong type brings up Retry/Cancel. Retry renames the feature to "DELETE", raises the
        /// delete counters, clears the hit display and returns with stepWizard unchanged, so the
        /// operator measures the same step again. Any other answer carries on. A feature of the
        /// right type is renamed to the step's featureID, and the later alignment and delete-by-ID
        /// lookups depend on that ID.
        /// </summary>
        private void actPrtProgram_OnAddObject(PCDLRN.Command Command)
        {
            FormMain main = this.GetMainWindow();
            PCDLRN.FeatCmd cmd = null;
            ResourceManager manager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            // Only measured features are checked. Every other command added to the program passes
            // through untouched.
            if (Command.IsMeasuredFeature)
            {
                cmd = Command.FeatureCommand;
                // Marks the current step as measured. btnBack_Click reads isNext false as "remove
                // this step's feature and stay", not as "go back a step".
                this.isNext = false;
                this.isFirst = false;
                // Once stepWizard is past Count + 3, new features are left unchecked and keep
                // whatever ID they arrived with.
                if (this.stepWizard <= (this.wizardArray.Count + 3))
                {
                    if (this.stepWizard < this.wizardArray.Count)
                    {
                        if (Command.Type != this.checkFeature(((FeatAlign)this.wizardArray[this.stepWizard]).Type))
                        {
                            if (this.prtWrapper.partProgram.MessageBox("You should measure a " + ((FeatAlign)this.wizardArray[this.stepWizard]).Type.ToString() + ", " + manager.GetString("RemeasureFeat") + ((FeatAlign)this.wizardArray[this.stepWizard]).featureID + ".", manager.GetString("Error"), ENUM_PCDMSG_TYPES.ENUM_ICON_RETRYCANCEL) == ENUM_PCDMSG_RETVALS.ENUM_RETRY)
                            {
                                cmd.ID = "DELETE";
                                this.isDeleted = true;
                                this.delete++;
                                this.buttonDone.Enabled = false;
                                main.currentHitNum = 0;
                                this.lblHitNumber.Text = "0";
                                this.listVwPointData.Items.Clear();
                                return;
                            }
                        }
                        else
                        {

                            cmd.ID = Convert.ToString(((FeatAlign)this.wizardArray[this.stepWizard]).featureID);
                            // The lower list and hit count are cleared, so the hits for the next
                            // feature start a fresh list.
                            this.UpdateFeatureDataPanel(Command);
                            this.listVwPointData.Items.Clear();
                            this.lblHitNumber.Text = "0";
                            main.currentHitNum = 0;
                            // Done now reads Next and is enabled, so an OK press on the machine
                            // also counts, because pcdMachine_Command checks Enabled.
                            this.buttonDone.Text = manager.GetString("Next");

                            this.buttonDone.Enabled = true;
                        }
                    }
                    // Face-root mode adds steps after the wizardArray entries. At stepWizard ==
                    // Count the feature takes the last entry's ID, at Count + 1 it takes
                    // MAN_PNT_1, and at Count + 3 it takes MAN_PNT_2.
                    if (this.isFaceRootMeasure)
                    {
                        this.btnBack.Enabled = true;
                        // At step Count the expected type and ID come from the last entry,
                        // stepWizard - 1, because wizardArray has no entry at Count.
                        if (this.stepWizard == this.wizardArray.Count)
                        {
                            if(Command.Type != this.checkFeature(((FeatAlign)this.wizardArray[this.stepWizard - 1]).Type))
                            {
                                if (this.prtWrapper.partProgram.MessageBox("You should measure a " + ((FeatAlign)this.wizardArray[this.stepWizard - 1]).Type.ToString() + ", " + manager.GetString("RemeasureFeat") + ((FeatAlign)this.wizardArray[this.stepWizard - 1]).featureID + ".", manager.GetString("Error"), ENUM_PCDMSG_TYPES.ENUM_ICON_RETRYCANCEL) == ENUM_PCDMSG_RETVALS.ENUM_RETRY)
                                {
                                    cmd.ID = "DELETE";
                                    this.isDeleted = true;
                                    this.delete++;
                                    main.currentHitNum = 0;
                                    this.lblHitNumber.Text = "0";
                                    this.listVwPointData.Items.Clear();
                                    return;
                                }
                            }
                            this.buttonDone.Enabled = true;
                            cmd.ID = Convert.ToString(((FeatAlign)this.wizardArray[this.stepWizard - 1]).featureID);
                            // Picture index 3 is set here and index 4 after MAN_PNT_1, and only
                            // the manual-point steps use them.
                            this.picAlign.Image = this.imageListAlign.Images[3];
                            this.buttonDone.Text = manager.GetString("Next");
                        }
                        if (this.stepWizard == (this.wizardArray.Count + 1))
                        {
                            if (Command.Type != OBTYPE.FEAT_POINT)
                            {
                                if (this.prtWrapper.partProgram.MessageBox("You should measure a Point, " + manager.GetString("RemeasureFeat") + "MAN_PNT_1.", manager.GetString("Error"), ENUM_PCDMSG_TYPES.ENUM_ICON_RETRYCANCEL) == ENUM_PCDMSG_RETVALS.ENUM_RETRY)
                                {
                                    cmd.ID = "DELETE";
                                    this.isDeleted = true;
                                    this.delete++;
                                    main.currentHitNum = 0;
                                    this.lblHitNumber.Text = "0";
                                    this.listVwPointData.Items.Clear();
                                    return;
                                }
                            }

                            // btnBack_Click finds this point by the fixed ID MAN_PNT_1, so the
                            // name has to stay exactly as written.
                            cmd.ID = "MAN_PNT_1";
                            this.UpdateFeatureDataPanel(Command);
                            this.picAlign.Image = this.imageListAlign.Images[4];
                            // Jumps from Count + 1 straight to Count + 3, so Count + 2 is never a
                            // resting step. The MAN_PNT checks in btnBack_Click are written
                            // against Count + 3.
                            this.stepWizard += 2;
                            this.buttonDone.Enabled = false;
                            return;
                        }
                        if (this.stepWizard == (this.wizardArray.Count + 3))
                        {
                            if (Command.Type != OBTYPE.FEAT_POINT)
                            {
                                if (this.prtWrapper.partProgram.MessageBox("You should measure a Point, " + manager.GetString("RemeasureFeat") + "MAN_PNT_2.", manager.GetString("Error"), ENUM_PCDMSG_TYPES.ENUM_ICON_RETRYCANCEL) == ENUM_PCDMSG_RETVALS.ENUM_RETRY)
                                {
                                    cmd.ID = "DELETE";
                                    this.isDeleted = true;
                                    this.delete++;
                                    main.currentHitNum = 0;
                                    this.lblHitNumber.Text = "0";
                                    this.listVwPointData.Items.Clear();
                                    return;
                                }
                            }
                            // btnBack_Click also finds this point by the fixed ID MAN_PNT_2, and
                            // removes it together with everything after it.
                            cmd.ID = "MAN_PNT_2";
                            this.UpdateFeatureDataPanel(Command);
                            this.buttonDone.Enabled = true;
                            this.buttonDone.Text = manager.GetString("Done");
                            // Leaves stepWizard at Count + 4. In that state btnBack_Click removes
                            // everything from MAN_PNT_2 onward.
                            this.stepWizard++;
                            return;
                        }
                    }
                    else if (!this.isFaceRootMeasure && stepWizard == (this.wizardArray.Count - 1))
                    {
                        // Outside face-root mode the last entry, Count - 1, is the final step. It
                        // is renamed and the button becomes Done instead of Next.
                        if (Command.Type != this.checkFeature(((FeatAlign)this.wizardArray[this.stepWizard]).Type))
                        {
                            if (this.prtWrapper.partProgram.MessageBox("You should measure a " + ((FeatAlign)this.wizardArray[this.stepWizard]).Type.ToString() + ", " + manager.GetString("RemeasureFeat") + ((FeatAlign)this.wizardArray[this.stepWizard]).featureID + ".", manager.GetString("Error"), ENUM_PCDMSG_TYPES.ENUM_ICON_RETRYCANCEL) == ENUM_PCDMSG_RETVALS.ENUM_RETRY)
                            {
                                cmd.ID = "DELETE";
                                this.isDeleted = true;
                                this.delete++;
                                main.currentHitNum = 0;
                                this.lblHitNumber.Text = "0";
                                this.listVwPointData.Items.Clear();
                                return;
                            }
                        }
                        cmd.ID = Convert.ToString(((FeatAlign)this.wizardArray[this.stepWizard]).featureID);
                        this.buttonDone.Text = manager.GetString("Done");
                        this.buttonDone.Enabled = true;
                    }

                }
            }
        }

        /// <summary>
        /// Keeps main's current alignment matrix, alignment name and active tip in line with what
        /// PC-DMIS has just executed.
        /// </summary>
        private void partProgram_OnObjectExecuted(PCDLRN.Command Command)
        {
            FormMain main = this.GetMainWindow();
            // Logging happens only when bCreateLogFile is set, and goes to main.logWriter.
            if (main.bCreateLogFile)
            {
                main.logWriter.WriteLine("\t\tpartProgram_OnObjectExecuted() is called. Command tID = {0}, Command Type = {1}", Command.ID, Command.Type.ToString());
            }

            if (Command.IsAlignment)
            {
                PCDLRN.AlignCmnd alnCmd = Command.AlignmentCommand;
                // The alignment's MachineToPartMatrix becomes main.currentMatrix, and its ID
                // becomes the current coordinate system name.
                main.currentMatrix = alnCmd.MachineToPartMatrix;
                main.currentCoordName = alnCmd.ID;
            }
            if (Command.IsActiveTip)
            {
                PCDLRN.ActiveTip tipCmd = Command.ActiveTipCommand;
                main.currentActiveTipName = tipCmd.TipID;
            }
        }

        /// <summary>
        /// Termination codes other than 1 and 2 leave executeOK unchanged.
        /// </summary>
        private void actPrtProgram_OnEndExecution(int TerminationType)
        {
            if (TerminationType == 2)	// End Execution Error!
            {
                this.executeOK = false;
                return;
            }
            if (TerminationType == 1)	// End Execution Normal!
            {
                this.executeOK = true;
                return;
            }
        }

        /// <summary>
        /// A hit that arrives while main.frmAlignWizard has Done enabled starts a fresh hit list.
        /// Done stays disabled until the next feature is accepted.
        /// </summary>
        private void pcdMachine_LearnHit(double X, double Y, double Z, double I, double J, double K)
        {
            FormMain main = this.parent;
            if (main.frmAlignWizard.buttonDone.Enabled)
            {
                main.currentHitNum = 0;
                this.listVwPointData.Items.Clear();
                this.buttonDone.Enabled = false;
            }

            //Adds the point in the lower row
            int HitNum = this.listVwPointData.Items.Count + 1;
            // The first column is the 1-based row number, one more than the rows already listed,
            // and the six values are four-decimal text.
            ListViewItem mData = new ListViewItem(HitNum.ToString());
            mData.SubItems.Add(String.Format("{0:F4}", X));
            mData.SubItems.Add(String.Format("{0:F4}", Y));
            mData.SubItems.Add(String.Format("{0:F4}", Z));
            mData.SubItems.Add(String.Format("{0:F4}", I));
            mData.SubItems.Add(String.Format("{0:F4}", J));
            mData.SubItems.Add(String.Format("{0:F4}", K));
            // main.currentHitNum goes up with each hit and runs alongside the row count in the
            // lower list.
            main.currentHitNum++;
            // FeatRad is the latest hit's distance from the Z axis; for example, a hit at (3, 4,
            // z) gives 5. btnReMeasureDCC_Click uses it as the circle radius for regenerated plane
            // hits.
            FeatRad = Math.Sqrt(X * X + Y * Y);
            this.listVwPointData.Items.Add(mData);
            lblHitNumber.Text = this.listVwPointData.Items.Count.ToString();
        }

        private void pcdMachine_Command(int Code)
        {
            FormMain main = this.parent;
            // Delete Hit and OK only set flags here. The work happens later in timerCheckDone_Tick
            // on the UI thread.
            if (Code == 4050)	// Delete Hit!
            {
                // Delete Hit is counted only while Done is disabled, that is, while hits for the
                // current feature are still being taken.
                if (!this.buttonDone.Enabled)
                {
                    this.isDeleteHitClicked = true;
                }
            }
            if (Code == 4030)	// OK Button Pressed!
            {
                // OK counts as Done only while Done is enabled, that is, after a feature has been
                // accepted.
                if (this.buttonDone.Enabled)
                {
                    this.isDonePressed = true;
                }
                // Pressing OK while the progress form is open clears the error flag it displays.
                if (main.frmReadXYZ != null)
                {
                    main.errorStatus = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// timerCheckDone starts enabled with a 500 ms interval, so the machine-command flags are
        /// serviced as soon as the form exists.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBVGAlignWizard));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lblCaption = new System.Windows.Forms.Label();
            this.grpAllInformation = new System.Windows.Forms.GroupBox();
            this.lblHitNumber = new System.Windows.Forms.Label();
            this.picAlign = new System.Windows.Forms.PictureBox();
            this.lblActiveTip = new System.Windows.Forms.Label();
            this.btnDelPnt = new System.Windows.Forms.Button();
            this.comboTipSelect = new System.Windows.Forms.ComboBox();
            this.labelSignal = new System.Windows.Forms.Label();
            this.listVwPointData = new System.Windows.Forms.ListView();
            this.colIndex = new System.Windows.Forms.ColumnHeader();
            this.colX = new System.Windows.Forms.ColumnHeader();
            this.colY = new System.Windows.Forms.ColumnHeader();
            this.colZ = new System.Windows.Forms.ColumnHeader();
            this.colI = new System.Windows.Forms.ColumnHeader();
            this.colJ = new System.Windows.Forms.ColumnHeader();
            this.colK = new System.Windows.Forms.ColumnHeader();
            this.grpMeasItems = new System.Windows.Forms.GroupBox();
            this.lblD = new System.Windows.Forms.Label();
            this.txtDiam = new System.Windows.Forms.TextBox();
            this.txtKVal = new System.Windows.Forms.TextBox();
            this.txtYVal = new System.Windows.Forms.TextBox();
            this.lblY = new System.Windows.Forms.Label();
            this.lblX = new System.Windows.Forms.Label();
            this.txtXVal = new System.Windows.Forms.TextBox();
            this.lblFeatID = new System.Windows.Forms.Label();
            this.txtFeatType = new System.Windows.Forms.TextBox();
            this.lblZ = new System.Windows.Forms.Label();
            this.lblFeatType = new System.Windows.Forms.Label();
            this.txtFeatID = new System.Windows.Forms.TextBox();
            this.txtZVal = new System.Windows.Forms.TextBox();
            this.lblI = new System.Windows.Forms.Label();
            this.txtIVal = new System.Windows.Forms.TextBox();
            this.lblJ = new System.Windows.Forms.Label();
            this.txtJVal = new System.Windows.Forms.TextBox();
            this.lblK = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnBack = new System.Windows.Forms.Button();
            this.buttonDone = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.lblSpliter = new System.Windows.Forms.Label();
            this.imageListAlign = new System.Windows.Forms.ImageList(this.components);
            this.txtHitNum = new System.Windows.Forms.TextBox();
            this.lblHitNum = new System.Windows.Forms.Label();
            this.grpDCCMotion = new System.Windows.Forms.GroupBox();
            this.txtEndAng = new System.Windows.Forms.TextBox();
            this.lblEndAngle = new System.Windows.Forms.Label();
            this.lblStartAng = new System.Windows.Forms.Label();
            this.txtStartAng = new System.Windows.Forms.TextBox();
            this.chkReAssignHit = new System.Windows.Forms.CheckBox();
            this.btnReMeasureDCC = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.timerCheckDone = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.grpAllInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAlign)).BeginInit();
            this.grpMeasItems.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.grpDCCMotion.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.lblCaption);
            this.splitContainer1.Panel1.Controls.Add(this.grpAllInformation);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.lblSpliter);
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.lblCaption.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCaption.Name = "lblCaption";
            // 
            // grpAllInformation
            // 
            resources.ApplyResources(this.grpAllInformation, "grpAllInformation");
            this.grpAllInformation.Controls.Add(this.lblHitNumber);
            this.grpAllInformation.Controls.Add(this.picAlign);
            this.grpAllInformation.Controls.Add(this.lblActiveTip);
            this.grpAllInformation.Controls.Add(this.btnDelPnt);
            this.grpAllInformation.Controls.Add(this.comboTipSelect);
            this.grpAllInformation.Controls.Add(this.labelSignal);
            this.grpAllInformation.Controls.Add(this.listVwPointData);
            this.grpAllInformation.Controls.Add(this.grpMeasItems);
            this.grpAllInformation.Name = "grpAllInformation";
            this.grpAllInformation.TabStop = false;
            // 
            // lblHitNumber
            // 
            resources.ApplyResources(this.lblHitNumber, "lblHitNumber");
            this.lblHitNumber.BackColor = System.Drawing.Color.Black;
            this.lblHitNumber.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHitNumber.ForeColor = System.Drawing.Color.Lime;
            this.lblHitNumber.Name = "lblHitNumber";
            // 
            // picAlign
            // 
            resources.ApplyResources(this.picAlign, "picAlign");
            this.picAlign.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picAlign.Name = "picAlign";
            this.picAlign.TabStop = false;
            // 
            // lblActiveTip
            // 
            resources.ApplyResources(this.lblActiveTip, "lblActiveTip");
            this.lblActiveTip.Name = "lblActiveTip";
            // 
            // btnDelPnt
            // 
            resources.ApplyResources(this.btnDelPnt, "btnDelPnt");
            this.btnDelPnt.Name = "btnDelPnt";
            this.btnDelPnt.Click += new System.EventHandler(this.btnDelPnt_Click);
            // 
            // comboTipSelect
            // 
            resources.ApplyResources(this.comboTipSelect, "comboTipSelect");
            this.comboTipSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTipSelect.Name = "comboTipSelect";
            this.comboTipSelect.SelectedIndexChanged += new System.EventHandler(this.comboTipSelect_SelectedIndexChanged);
            // 
            // labelSignal
            // 
            resources.ApplyResources(this.labelSignal, "labelSignal");
            this.labelSignal.Name = "labelSignal";
            // 
            // listVwPointData
            // 
            resources.ApplyResources(this.listVwPointData, "listVwPointData");
            this.listVwPointData.BackColor = System.Drawing.Color.Honeydew;
            this.listVwPointData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colIndex,
            this.colX,
            this.colY,
            this.colZ,
            this.colI,
            this.colJ,
            this.colK});
            this.listVwPointData.Name = "listVwPointData";
            this.listVwPointData.UseCompatibleStateImageBehavior = false;
            this.listVwPointData.View = System.Windows.Forms.View.Details;
            // 
            // colIndex
            // 
            resources.ApplyResources(this.colIndex, "colIndex");
            // 
            // colX
            // 
            resources.ApplyResources(this.colX, "colX");
            // 
            // colY
            // 
            resources.ApplyResources(this.colY, "colY");
            // 
            // colZ
            // 
            resources.ApplyResources(this.colZ, "colZ");
            // 
            // colI
            // 
            resources.ApplyResources(this.colI, "colI");
            // 
            // colJ
            // 
            resources.ApplyResources(this.colJ, "colJ");
            // 
            // colK
            // 
            resources.ApplyResources(this.colK, "colK");
            // 
            // grpMeasItems
            // 
            resources.ApplyResources(this.grpMeasItems, "grpMeasItems");
            this.grpMeasItems.Controls.Add(this.lblD);
            this.grpMeasItems.Controls.Add(this.txtDiam);
            this.grpMeasItems.Controls.Add(this.txtKVal);
            this.grpMeasItems.Controls.Add(this.txtYVal);
            this.grpMeasItems.Controls.Add(this.lblY);
            this.grpMeasItems.Controls.Add(this.lblX);
            this.grpMeasItems.Controls.Add(this.txtXVal);
            this.grpMeasItems.Controls.Add(this.lblFeatID);
            this.grpMeasItems.Controls.Add(this.txtFeatType);
            this.grpMeasItems.Controls.Add(this.lblZ);
            this.grpMeasItems.Controls.Add(this.lblFeatType);
            this.grpMeasItems.Controls.Add(this.txtFeatID);
            this.grpMeasItems.Controls.Add(this.txtZVal);
            this.grpMeasItems.Controls.Add(this.lblI);
            this.grpMeasItems.Controls.Add(this.txtIVal);
            this.grpMeasItems.Controls.Add(this.lblJ);
            this.grpMeasItems.Controls.Add(this.txtJVal);
            this.grpMeasItems.Controls.Add(this.lblK);
            this.grpMeasItems.Name = "grpMeasItems";
            this.grpMeasItems.TabStop = false;
            // 
            // lblD
            // 
            resources.ApplyResources(this.lblD, "lblD");
            this.lblD.Name = "lblD";
            // 
            // txtDiam
            // 
            resources.ApplyResources(this.txtDiam, "txtDiam");
            this.txtDiam.Name = "txtDiam";
            this.txtDiam.ReadOnly = true;
            this.txtDiam.Tag = true;
            // 
            // txtKVal
            // 
            resources.ApplyResources(this.txtKVal, "txtKVal");
            this.txtKVal.Name = "txtKVal";
            this.txtKVal.ReadOnly = true;
            this.txtKVal.Tag = true;
            // 
            // txtYVal
            // 
            resources.ApplyResources(this.txtYVal, "txtYVal");
            this.txtYVal.Name = "txtYVal";
            this.txtYVal.ReadOnly = true;
            this.txtYVal.Tag = true;
            // 
            // lblY
            // 
            resources.ApplyResources(this.lblY, "lblY");
            this.lblY.Name = "lblY";
            // 
            // lblX
            // 
            resources.ApplyResources(this.lblX, "lblX");
            this.lblX.Name = "lblX";
            // 
            // txtXVal
            // 
            resources.ApplyResources(this.txtXVal, "txtXVal");
            this.txtXVal.Name = "txtXVal";
            this.txtXVal.ReadOnly = true;
            this.txtXVal.Tag = true;
            // 
            // lblFeatID
            // 
            resources.ApplyResources(this.lblFeatID, "lblFeatID");
            this.lblFeatID.Name = "lblFeatID";
            // 
            // txtFeatType
            // 
            resources.ApplyResources(this.txtFeatType, "txtFeatType");
            this.txtFeatType.Name = "txtFeatType";
            this.txtFeatType.ReadOnly = true;
            this.txtFeatType.Tag = true;
            // 
            // lblZ
            // 
            resources.ApplyResources(this.lblZ, "lblZ");
            this.lblZ.Name = "lblZ";
            // 
            // lblFeatType
            // 
            resources.ApplyResources(this.lblFeatType, "lblFeatType");
            this.lblFeatType.Name = "lblFeatType";
            // 
            // txtFeatID
            // 
            resources.ApplyResources(this.txtFeatID, "txtFeatID");
            this.txtFeatID.Name = "txtFeatID";
            this.txtFeatID.ReadOnly = true;
            this.txtFeatID.Tag = true;
            // 
            // txtZVal
            // 
            resources.ApplyResources(this.txtZVal, "txtZVal");
            this.txtZVal.Name = "txtZVal";
            this.txtZVal.ReadOnly = true;
            this.txtZVal.Tag = true;
            // 
            // lblI
            // 
            resources.ApplyResources(this.lblI, "lblI");
            this.lblI.Name = "lblI";
            // 
            // txtIVal
            // 
            resources.ApplyResources(this.txtIVal, "txtIVal");
            this.txtIVal.Name = "txtIVal";
            this.txtIVal.ReadOnly = true;
            this.txtIVal.Tag = true;
            // 
            // lblJ
            // 
            resources.ApplyResources(this.lblJ, "lblJ");
            this.lblJ.Name = "lblJ";
            // 
            // txtJVal
            // 
            resources.ApplyResources(this.txtJVal, "txtJVal");
            this.txtJVal.Name = "txtJVal";
            this.txtJVal.ReadOnly = true;
            this.txtJVal.Tag = true;
            // 
            // lblK
            // 
            resources.ApplyResources(this.lblK, "lblK");
            this.lblK.Name = "lblK";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnBack, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonDone, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // buttonDone
            // 
            resources.ApplyResources(this.buttonDone, "buttonDone");
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Click += new System.EventHandler(this.buttonDone_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancle_Click);
            // 
            // lblSpliter
            // 
            resources.ApplyResources(this.lblSpliter, "lblSpliter");
            this.lblSpliter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSpliter.Name = "lblSpliter";
            // 
            // imageListAlign
            // 
            this.imageListAlign.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAlign.ImageStream")));
            this.imageListAlign.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListAlign.Images.SetKeyName(0, "");
            this.imageListAlign.Images.SetKeyName(1, "");
            this.imageListAlign.Images.SetKeyName(2, "");
            this.imageListAlign.Images.SetKeyName(3, "");
            this.imageListAlign.Images.SetKeyName(4, "");
            this.imageListAlign.Images.SetKeyName(5, "");
            this.imageListAlign.Images.SetKeyName(6, "");
            this.imageListAlign.Images.SetKeyName(7, "");
            this.imageListAlign.Images.SetKeyName(8, "");
            this.imageListAlign.Images.SetKeyName(9, "");
            this.imageListAlign.Images.SetKeyName(10, "FaceRootConeMeas.bmp");
            // 
            // txtHitNum
            // 
            resources.ApplyResources(this.txtHitNum, "txtHitNum");
            this.txtHitNum.Name = "txtHitNum";
            this.txtHitNum.Tag = true;
            // 
            // lblHitNum
            // 
            resources.ApplyResources(this.lblHitNum, "lblHitNum");
            this.lblHitNum.Name = "lblHitNum";
            // 
            // grpDCCMotion
            // 
            resources.ApplyResources(this.grpDCCMotion, "grpDCCMotion");
            this.grpDCCMotion.Controls.Add(this.txtEndAng);
            this.grpDCCMotion.Controls.Add(this.lblEndAngle);
            this.grpDCCMotion.Controls.Add(this.lblStartAng);
            this.grpDCCMotion.Controls.Add(this.txtStartAng);
            this.grpDCCMotion.Controls.Add(this.lblHitNum);
            this.grpDCCMotion.Controls.Add(this.txtHitNum);
            this.grpDCCMotion.Name = "grpDCCMotion";
            this.grpDCCMotion.TabStop = false;
            // 
            // txtEndAng
            // 
            resources.ApplyResources(this.txtEndAng, "txtEndAng");
            this.txtEndAng.Name = "txtEndAng";
            this.txtEndAng.Tag = true;
            // 
            // lblEndAngle
            // 
            resources.ApplyResources(this.lblEndAngle, "lblEndAngle");
            this.lblEndAngle.Name = "lblEndAngle";
            // 
            // lblStartAng
            // 
            resources.ApplyResources(this.lblStartAng, "lblStartAng");
            this.lblStartAng.Name = "lblStartAng";
            // 
            // txtStartAng
            // 
            resources.ApplyResources(this.txtStartAng, "txtStartAng");
            this.txtStartAng.Name = "txtStartAng";
            this.txtStartAng.Tag = true;
            // 
            // chkReAssignHit
            // 
            resources.ApplyResources(this.chkReAssignHit, "chkReAssignHit");
            this.chkReAssignHit.Name = "chkReAssignHit";
            this.chkReAssignHit.Tag = false;
            this.chkReAssignHit.CheckedChanged += new System.EventHandler(this.chkReAssignHit_CheckedChanged);
            // 
            // btnReMeasureDCC
            // 
            resources.ApplyResources(this.btnReMeasureDCC, "btnReMeasureDCC");
            this.btnReMeasureDCC.Name = "btnReMeasureDCC";
            this.btnReMeasureDCC.Click += new System.EventHandler(this.btnReMeasureDCC_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Name = "panel1";
            // 
            // timerCheckDone
            // 
            this.timerCheckDone.Enabled = true;
            this.timerCheckDone.Interval = 500;
            this.timerCheckDone.Tick += new System.EventHandler(this.timerCheckDone_Tick);
            // 
            // FormBVGAlignWizard
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnReMeasureDCC);
            this.Controls.Add(this.chkReAssignHit);
            this.Controls.Add(this.grpDCCMotion);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBVGAlignWizard";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.AlignWizard_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.grpAllInformation.ResumeLayout(false);
            this.grpAllInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAlign)).EndInit();
            this.grpMeasItems.ResumeLayout(false);
            this.grpMeasItems.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.grpDCCMotion.ResumeLayout(false);
            this.grpDCCMotion.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
