// Stand-in for PC-DMIS automation: the command list of a part program and its features (see Application.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace PCDLRN
{
    /// <summary>One command of a part program as the stand-in keeps it.</summary>
    internal class CommandData
    {
        public OBTYPE Type;
        public string ID = "";
        public bool Marked;
        public readonly Dictionary<string, string> Fields = new Dictionary<string, string>();
        public readonly List<double[]> NominalHits = new List<double[]>();
        public readonly List<double[]> MeasuredHits = new List<double[]>();
        public ModalCmd Modal = new ModalCmd();
        public AlignCmnd Align = new AlignCmnd();
        public readonly CommentCmd Comment;
        public ActiveTip Tip = new ActiveTip();
        public BasicScan Scan = new BasicScan();
        public DimensionCmd Dimension = new DimensionCmd();
        /// <summary>The feature as measured in each pass of the loops around it (last execution).</summary>
        public readonly List<CommandData> Passes = new List<CommandData>();

        public CommandData() { Comment = new CommentCmd(this); }

        public bool IsFeature { get { return FeatureTypes.Contains(Type); } }
        public bool IsHit { get { return Type == OBTYPE.HIT; } }

        /// <summary>Commands that are measured features (they hold hits).</summary>
        public static readonly HashSet<OBTYPE> FeatureTypes = new HashSet<OBTYPE>
        {
            OBTYPE.FEAT_POINT, OBTYPE.FEAT_PLANE, OBTYPE.FEAT_CIRCLE, OBTYPE.FEAT_CONE, OBTYPE.FEAT_CYLINDER,
            OBTYPE.VECTOR_POINT, OBTYPE.POINT_COMMAND, OBTYPE.OBTYP_PT_XYZ, OBTYPE.PATTERN_POINT_COMMAND,
            OBTYPE.I_FEATURE_SET, OBTYPE.PITCH, OBTYPE.BALL, OBTYPE.BASIC_SCAN_COMMAND, OBTYPE.PCD_TYP_3DSCAN,
            OBTYPE.PCD_TYP_AUTO_FEAT_SET, OBTYPE.PCD_TYP_FEAT_THROUGH_STDATA, OBTYPE.VISION_EDGE_POINT,
            OBTYPE.VISION_LINE, OBTYPE.VISION_PROFILE2D,
        };

        /// <summary>Commands that open a block closed by ENDEF (their hits are the HIT commands inside).</summary>
        public static readonly HashSet<OBTYPE> BlockTypes = new HashSet<OBTYPE>
        {
            OBTYPE.FEAT_PLANE, OBTYPE.FEAT_CIRCLE, OBTYPE.FEAT_CONE, OBTYPE.FEAT_CYLINDER, OBTYPE.I_FEATURE_SET,
            OBTYPE.PITCH, OBTYPE.BALL, OBTYPE.PCD_TYP_AUTO_FEAT_SET,
        };

        /// <summary>The field groups that hold a nominal point: X, Y, Z, I, J, K.</summary>
        private static readonly ENUM_FIELD_TYPES[][] PointFields =
        {
            new[] { ENUM_FIELD_TYPES.FLD_X, ENUM_FIELD_TYPES.FLD_Y, ENUM_FIELD_TYPES.FLD_Z, ENUM_FIELD_TYPES.FLD_vI, ENUM_FIELD_TYPES.FLD_vJ, ENUM_FIELD_TYPES.FLD_vK },
            new[] { ENUM_FIELD_TYPES.VISION_EDGE_POINT_X_TARGET, ENUM_FIELD_TYPES.VISION_EDGE_POINT_Y_TARGET, ENUM_FIELD_TYPES.VISION_EDGE_POINT_Z_TARGET,
                    ENUM_FIELD_TYPES.VISION_EDGE_POINT_I_TARGET, ENUM_FIELD_TYPES.VISION_EDGE_POINT_J_TARGET, ENUM_FIELD_TYPES.VISION_EDGE_POINT_K_TARGET },
            new[] { ENUM_FIELD_TYPES.ENUM_FT_DESIGN_X, ENUM_FIELD_TYPES.ENUM_FT_DESIGN_Y, ENUM_FIELD_TYPES.ENUM_FT_DESIGN_Z,
                    ENUM_FIELD_TYPES.ENUM_FT_DESIGN_I, ENUM_FIELD_TYPES.ENUM_FT_DESIGN_J, ENUM_FIELD_TYPES.ENUM_FT_DESIGN_K },
            new[] { ENUM_FIELD_TYPES.X, ENUM_FIELD_TYPES.Y, ENUM_FIELD_TYPES.Z, ENUM_FIELD_TYPES.I, ENUM_FIELD_TYPES.J, ENUM_FIELD_TYPES.K },
            new[] { ENUM_FIELD_TYPES.FIELD_NOMINALXXX, ENUM_FIELD_TYPES.FIELD_NOMINALYYY, ENUM_FIELD_TYPES.FIELD_NOMINALZZZ,
                    ENUM_FIELD_TYPES.FIELD_POINTIXXX, ENUM_FIELD_TYPES.FIELD_POINTJYYY, ENUM_FIELD_TYPES.FIELD_POINTKZZZ },
            new[] { ENUM_FIELD_TYPES.PCD_X_LOC, ENUM_FIELD_TYPES.PCD_Y_LOC, ENUM_FIELD_TYPES.PCD_Z_LOC,
                    ENUM_FIELD_TYPES.PCD_I_PVEC, ENUM_FIELD_TYPES.PCD_J_PVEC, ENUM_FIELD_TYPES.PCD_K_PVEC },
        };

        /// <summary>A copy of the command with its fields and hits, apart from the program.</summary>
        public CommandData Copy()
        {
            CommandData copy = new CommandData { Type = Type, ID = ID };
            foreach (KeyValuePair<string, string> pair in Fields)
                copy.Fields[pair.Key] = pair.Value;
            copy.NominalHits.AddRange(NominalHits.ConvertAll(p => (double[])p.Clone()));
            copy.MeasuredHits.AddRange(MeasuredHits.ConvertAll(p => (double[])p.Clone()));
            return copy;
        }

        public static string Key(ENUM_FIELD_TYPES field, int index) { return field + "|" + index; }

        public string GetField(ENUM_FIELD_TYPES field, int index)
        {
            string text;
            if (Fields.TryGetValue(Key(field, index), out text))
                return text;
            // The same field written under another index.
            string prefix = field + "|";
            foreach (KeyValuePair<string, string> pair in Fields)
                if (pair.Key.StartsWith(prefix, StringComparison.Ordinal))
                    return pair.Value;
            return null;
        }

        /// <summary>The nominal point written into this command's own fields (numbers or expressions of the variables), or null.</summary>
        public double[] OwnPoint(Dictionary<string, double> variables)
        {
            foreach (ENUM_FIELD_TYPES[] group in PointFields)
            {
                double x;
                if (!TryNumber(GetField(group[0], 0), variables, out x))
                    continue;
                double[] point = new double[6];
                point[0] = x;
                for (int n = 1; n < 6; n++)
                    TryNumber(GetField(group[n], 0), variables, out point[n]);
                return point;
            }
            return null;
        }

        private static bool TryNumber(string text, Dictionary<string, double> variables, out double value)
        {
            value = 0;
            if (text == null)
                return false;
            if (double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return !double.IsNaN(value);
            return variables != null && Expression.TryEvaluate(text, variables, out value);
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder(ID + " " + Type);
            foreach (KeyValuePair<string, string> pair in Fields)
                text.Append(" [" + pair.Key + "]=" + pair.Value);
            return text.ToString();
        }
    }

    public interface ICommands
    {
        int Count { get; }
        Command Item(int index);
    }

    public class Commands : ICommands
    {
        private readonly PartProgram program;
        private readonly List<CommandData> list = new List<CommandData>();
        /// <summary>Index before which Add inserts; list.Count means "at the end".</summary>
        private int insertAt;

        internal Commands(PartProgram program) { this.program = program; }

        internal List<CommandData> All { get { return list; } }
        internal PartProgram Program { get { return program; } }
        /// <summary>The variables of the running program (field expressions are evaluated with them).</summary>
        internal readonly Dictionary<string, double> Variables = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
        /// <summary>The turn about Z of the active alignment from part coordinates, in degrees.</summary>
        internal double Turn;
        public int Count { get { return list.Count; } }

        /// <summary>Adds a command of the given type at the insertion point and moves the insertion point after it.</summary>
        public Command Add(OBTYPE type, bool autoPosition)
        {
            CommandData data = new CommandData { Type = type };
            if (insertAt < 0 || insertAt > list.Count)
                insertAt = list.Count;
            list.Insert(insertAt, data);
            insertAt++;
            Command command = new Command(this, data);
            program.RaiseAddObject(command);
            return command;
        }

        /// <summary>1-based.</summary>
        public Command Item(int index)
        {
            return index >= 1 && index <= list.Count ? new Command(this, list[index - 1]) : null;
        }

        /// <summary>The command with this ID (case-insensitive), or null.</summary>
        public Command Item(string id)
        {
            CommandData data = list.Find(c => string.Equals(c.ID, id, StringComparison.OrdinalIgnoreCase));
            return data != null ? new Command(this, data) : null;
        }

        public void InsertionPointAfter(Command command)
        {
            int index = command != null ? list.IndexOf(command.Data) : -1;
            insertAt = index >= 0 ? index + 1 : list.Count;
        }

        public void MarkAll(bool markChildren) { list.ForEach(c => c.Marked = true); }
        public void ClearMarked() { list.ForEach(c => c.Marked = false); }

        internal int IndexOf(CommandData data) { return list.IndexOf(data); }

        /// <summary>The commands inside a block (between the block command and its ENDEF).</summary>
        internal List<CommandData> Children(CommandData data)
        {
            List<CommandData> children = new List<CommandData>();
            if (!CommandData.BlockTypes.Contains(data.Type) || list.IndexOf(data) < 0)
                return children;
            int depth = 0;
            for (int n = list.IndexOf(data) + 1; n < list.Count; n++)
            {
                CommandData child = list[n];
                if (child.Type == OBTYPE.ENDEF)
                {
                    if (depth == 0)
                        break;
                    depth--;
                }
                else if (CommandData.BlockTypes.Contains(child.Type))
                    depth++;
                children.Add(child);
            }
            return children;
        }

        /// <summary>The nominal hits of a feature: those set by SetHit, else the HIT commands and features inside its block, else its own point.</summary>
        internal List<double[]> Nominals(CommandData data)
        {
            if (data.NominalHits.Count > 0)
                return data.NominalHits;
            List<double[]> hits = new List<double[]>();
            foreach (CommandData child in Children(data))
            {
                if (child.IsHit)
                {
                    double[] point = child.OwnPoint(Variables);
                    if (point != null)
                        hits.Add(point);
                }
                else if (child.IsFeature)
                    hits.AddRange(Nominals(child));
            }
            if (hits.Count == 0)
            {
                double[] point = data.OwnPoint(Variables);
                if (point != null)
                    hits.Add(point);
            }
            return hits;
        }

        /// <summary>
        /// Measures a feature at its nominal points, and every feature and hit inside it; the hits
        /// are kept in part coordinates (the nominals turned by the active alignment's turn).
        /// </summary>
        internal void Measure(CommandData data)
        {
            foreach (CommandData child in Children(data))
            {
                if (child.IsFeature || child.IsHit)
                {
                    child.MeasuredHits.Clear();
                    child.MeasuredHits.AddRange(Nominals(child).ConvertAll(ToPart));
                }
            }
            data.MeasuredHits.Clear();
            data.MeasuredHits.AddRange(Nominals(data).ConvertAll(ToPart));
            data.Fields[CommandData.Key(ENUM_FIELD_TYPES.FIELD_HITCOUNT, 0)] = data.MeasuredHits.Count.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>A point and vector of the active alignment in part coordinates.</summary>
        private double[] ToPart(double[] p)
        {
            double a = Turn * Math.PI / 180, c = Math.Cos(a), s = Math.Sin(a);
            return new[] { c * p[0] - s * p[1], s * p[0] + c * p[1], p[2], c * p[3] - s * p[4], s * p[3] + c * p[4], p[5] };
        }
    }

    public interface ICommand
    {
        bool IsAlignment { get; }
        IAlignCommand AlignmentCommand { get; }
        bool IsActiveTip { get; }
        IActiveTip ActiveTipCommand { get; }
    }

    /// <summary>
    /// A cursor on one command of a part program: Next() moves this same object to the following command.
    /// </summary>
    public class Command : ICommand
    {
        private readonly Commands commands;

        internal Command(Commands commands, CommandData data)
        {
            this.commands = commands;
            Data = data;
        }

        internal CommandData Data { get; private set; }

        public OBTYPE Type { get { return Data.Type; } }
        public string ID { get { return Data.ID; } set { Data.ID = value ?? ""; } }
        public bool Marked { get { return Data.Marked; } }

        public bool IsFeature { get { return Data.IsFeature; } }
        public bool IsMeasuredFeature { get { return Data.IsFeature; } }
        public bool IsHit { get { return Data.IsHit; } }
        public bool IsAlignment { get { return AlignmentTypes.Contains(Data.Type); } }
        public bool IsActiveTip { get { return Data.Type == OBTYPE.ACTIVATE_TIP; } }
        public bool IsComment { get { return Data.Type == OBTYPE.COMMENT; } }
        public bool IsBasicScan { get { return Data.Type == OBTYPE.BASIC_SCAN_COMMAND; } }

        private static readonly HashSet<OBTYPE> AlignmentTypes = new HashSet<OBTYPE>
        {
            OBTYPE.START_ALIGNMENT, OBTYPE.END_ALIGNMENT, OBTYPE.RECALL_ALIGNMENT, OBTYPE.SAVE_ALIGNMENT,
            OBTYPE.LEVEL_ALIGNMENT, OBTYPE.TRANSLATE_ALIGNMENT, OBTYPE.TRANSLATE_OFFSET_ALIGNMENT,
            OBTYPE.ROTATE_OFFSET_ALIGNMENT, OBTYPE.ROTATE_CIRCLE_ALIGN, OBTYPE.ALIGN_ROTATE, OBTYPE.ALIGN_DATUM,
            OBTYPE.ALIGN_XAX, OBTYPE.ALIGN_ZAX, OBTYPE.UDMT_ROT,
        };

        /// <summary>The data views of a command; the stand-in gives each for any command.</summary>
        public FeatCmd FeatureCommand { get { return new FeatCmd(commands, Data); } }
        /// <summary>An alignment command answers with its own ID as the alignment's ID, as PC-DMIS does.</summary>
        public AlignCmnd AlignmentCommand { get { if (Data.Align.ID.Length == 0) Data.Align.ID = Data.ID; return Data.Align; } }
        IAlignCommand ICommand.AlignmentCommand { get { return AlignmentCommand; } }
        public ActiveTip ActiveTipCommand { get { return Data.Tip; } }
        IActiveTip ICommand.ActiveTipCommand { get { return ActiveTipCommand; } }
        public Comment CommentCommand { get { return Data.Comment; } }
        public object BasicScanCommand { get { return Data.Scan; } }
        public DimensionCmd DimensionCommand { get { return Data.Dimension; } }
        public ModalCmd ModalCommand { get { return Data.Modal; } }

        /// <summary>A FEATURE_ID field names the command (scans), as its ID.</summary>
        public bool PutText(string text, ENUM_FIELD_TYPES field, int index)
        {
            if (field == ENUM_FIELD_TYPES.FEATURE_ID)
                ID = text;
            Data.Fields[CommandData.Key(field, index)] = text;
            return true;
        }

        public string GetText(ENUM_FIELD_TYPES field, int index) { return Data.GetField(field, index) ?? ""; }

        public bool SetExpression(string expression, ENUM_FIELD_TYPES field, int index) { return PutText(expression, field, index); }
        public bool SetExpression(string expression, FIELD_TYPES field, int index)
        {
            Data.Fields[field + "|" + index] = expression;
            return true;
        }

        public bool SetToggleString(int toggle, ENUM_FIELD_TYPES field, int index) { return PutText(toggle.ToString(), field, index); }

        /// <summary>
        /// The feature as measured in loop pass i (1-based) when it was measured inside a loop,
        /// else the i-th feature or hit inside this command's block; null past the end.
        /// </summary>
        public Command Item(int index)
        {
            if (Data.Passes.Count > 0)
                return index >= 1 && index <= Data.Passes.Count ? new Command(commands, Data.Passes[index - 1]) : null;
            List<CommandData> members = commands.Children(Data).FindAll(c => c.IsFeature || c.IsHit);
            return index >= 1 && index <= members.Count ? new Command(commands, members[index - 1]) : null;
        }

        /// <summary>Moves this object to the following command; false at the end.</summary>
        public bool Next()
        {
            int index = commands.IndexOf(Data);
            if (index < 0 || index + 1 >= commands.Count)
                return false;
            Data = commands.All[index + 1];
            return true;
        }

        public void Mark() { Data.Marked = true; }

        public bool Remove()
        {
            return commands.All.Remove(Data);
        }

        /// <summary>Measures this feature at its nominal points.</summary>
        public bool EXECUTE()
        {
            if (IsFeature || IsHit)
                commands.Measure(Data);
            else if (Data.Type == OBTYPE.SAVE_ALIGNMENT)
                commands.Program.SaveAlignment(Data);
            return true;
        }
    }

    /// <summary>The feature data of a command: nominal and measured hits.</summary>
    public class FeatCmd
    {
        private readonly Commands commands;
        private readonly CommandData data;

        internal FeatCmd(Commands commands, CommandData data)
        {
            this.commands = commands;
            this.data = data;
        }

        public string ID { get { return data.ID; } set { data.ID = value ?? ""; } }

        public int NumHits
        {
            get { return commands.Nominals(data).Count; }
            set
            {
                while (data.NominalHits.Count < value) data.NominalHits.Add(new double[6]);
                while (data.NominalHits.Count > value) data.NominalHits.RemoveAt(data.NominalHits.Count - 1);
            }
        }

        /// <summary>Diameter of the circle through the first hit about the Z axis.</summary>
        public double MeasDiam
        {
            get
            {
                double[] hit = Hit(1, FDATA_DATASET.FDATA_ACTL);
                return 2 * Math.Sqrt(hit[0] * hit[0] + hit[1] * hit[1]);
            }
        }

        public bool AddInputFeat(string id)
        {
            data.Fields["INPUT|" + data.Fields.Count] = id;
            return true;
        }

        /// <summary>Sets the position (FHITDATA_CART_COORDS) or vector (FHITDATA_IJK_COORDS) of a hit (1-based).</summary>
        public bool SetHit(int hit, FHITDATA_TYPES type, FDATA_DATASET dataset, double a, double b, double c)
        {
            List<double[]> hits = dataset == FDATA_DATASET.FDATA_ACTL ? data.MeasuredHits : data.NominalHits;
            while (hits.Count < hit) hits.Add(new double[6]);
            int offset = type == FHITDATA_TYPES.FHITDATA_IJK_COORDS ? 3 : 0;
            hits[hit - 1][offset] = a;
            hits[hit - 1][offset + 1] = b;
            hits[hit - 1][offset + 2] = c;
            return true;
        }

        /// <summary>Hit (1-based) with position and vector: measured data once executed, else nominal.</summary>
        public PointData GetHit(int hit, FHITDATA_TYPES type, FDATA_DATASET dataset, FDATA_COORDSYS coordSys, string alignment, ENUM_PLANE_TYPE plane)
        {
            double[] p = Hit(hit, dataset);
            return new PointData { X = p[0], Y = p[1], Z = p[2], I = p[3], J = p[4], K = p[5] };
        }

        public PointData GetHit(int hit, FHITDATA_TYPES type, FDATA_DATASET dataset, FDATA_COORDSYS coordSys, string alignment)
        {
            return GetHit(hit, type, dataset, coordSys, alignment, ENUM_PLANE_TYPE.PLANE_NONE);
        }

        /// <summary>FDT_I_J_K_DIA: I, J, K of the first hit's vector and X = the radius of the probe's tip.</summary>
        public bool GetData(ref PointData pointData, FDATA_TYPES type, FDATA_DATASET dataset, FDATA_COORDSYS coordSys, string alignment, ENUM_PLANE_TYPE plane)
        {
            double[] p = Hit(1, dataset);
            if (pointData == null)
                pointData = new PointData();
            pointData.X = commands.Program.Probes.Item("").Tips.Item(1).diam / 2;
            pointData.I = p[3];
            pointData.J = p[4];
            pointData.K = p[5];
            return true;
        }

        public bool GetPoint(FPOINT_TYPES type, FDATA_DATASET dataset, ref double x, ref double y, ref double z)
        {
            double[] p = Hit(1, dataset);
            x = p[0]; y = p[1]; z = p[2];
            return true;
        }

        public bool GetVector(FVECTOR_TYPES type, FDATA_DATASET dataset, ref double i, ref double j, ref double k)
        {
            double[] p = Hit(1, dataset);
            i = p[3]; j = p[4]; k = p[5];
            return true;
        }

        private double[] Hit(int hit, FDATA_DATASET dataset)
        {
            List<double[]> hits = dataset == FDATA_DATASET.FDATA_ACTL && data.MeasuredHits.Count > 0 ? data.MeasuredHits : commands.Nominals(data);
            return hit >= 1 && hit <= hits.Count ? hits[hit - 1] : new double[6];
        }
    }

    public class ModalCmd
    {
        public ENUM_PLANE_TYPE ClearPlane { get; set; }
        public ENUM_PLANE_TYPE PassPlane { get; set; }
        public double DISTANCE { get; set; }
        public double Distance2 { get; set; }
        public DCCMODE ManDCCMode { get; set; }
        public bool On { get; set; }
    }

    public interface IAlignCommand
    {
        string ID { get; set; }
        DmisMatrix MachineToPartMatrix { get; }
    }

    public class AlignCmnd : IAlignCommand
    {
        private readonly DmisMatrix matrix = new DmisMatrix();
        public string ID { get; set; } = "";
        public ENUM_AXIS_TYPE AXIS { get; set; }
        public ENUM_AXIS_TYPE AboutAxis { get; set; }
        public string ExternalFileID { get; set; }
        public string ExternalID { get; set; }
        public string FeatID { get; set; }
        public string FeatID2 { get; set; }
        public string InitID { get; set; }
        public double Offset { get; set; }
        public DmisMatrix MachineToPartMatrix { get { return matrix; } }
    }

    /// <summary>Comment data of a command.</summary>
    public interface Comment
    {
        string Comment { get; set; }
        ENUM_PCD_COMMENT_TYPES CommentType { get; set; }
    }

    internal class CommentCmd : Comment
    {
        private readonly CommandData data;
        public CommentCmd(CommandData data) { this.data = data; }
        /// <summary>The comment text the code put into the command.</summary>
        public string Comment
        {
            get { return data.GetField(ENUM_FIELD_TYPES.FLD_COMMENT, 1) ?? data.GetField(ENUM_FIELD_TYPES.PCD_COMMENT, 1) ?? ""; }
            set { data.Fields[CommandData.Key(ENUM_FIELD_TYPES.FLD_COMMENT, 1)] = value; }
        }
        public ENUM_PCD_COMMENT_TYPES CommentType { get; set; }
    }

    public interface IActiveTip
    {
        string TipID { get; set; }
    }

    public class ActiveTip : IActiveTip
    {
        public string TipID { get; set; }
    }

    public class BasicScan
    {
        public BSCANMETH_ENUM Method { get; set; }
        public BSF_ENUM Filter { get; set; }
    }

    public class DimensionCmd
    {
        public double Measured { get; set; }
        public double Max { get; set; }
        public double Min { get; set; }
    }
}
