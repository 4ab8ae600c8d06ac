// Stand-in for PC-DMIS automation: part programs, probes and tips (see Application.cs).
using System;
using System.Collections.Generic;
using System.IO;

namespace PCDLRN
{
    public interface IPartPrograms
    {
        PartProgram Add(string fileName, UNITTYPE units, string machineName, string probeFileName);
        void CloseAll();
        Application Parent { get; }
    }

    public class PartPrograms : IPartPrograms
    {
        private readonly List<PartProgram> list = new List<PartProgram>();
        /// <summary>Programs saved in this session, by file name (what Open finds again).</summary>
        internal readonly Dictionary<string, PartProgram> Saved = new Dictionary<string, PartProgram>(System.StringComparer.OrdinalIgnoreCase);
        /// <summary>Alignments saved in this session, by ID: their turn about Z from part coordinates (degrees).</summary>
        internal readonly Dictionary<string, double> Alignments = new Dictionary<string, double>(System.StringComparer.OrdinalIgnoreCase);

        public PartPrograms(Application parent) { Parent = parent; }

        public Application Parent { get; private set; }
        public int Count { get { return list.Count; } }
        internal PartProgram Active { get { return list.Count > 0 ? list[list.Count - 1] : null; } }

        /// <summary>Opens a new part program; it becomes the active one.</summary>
        public PartProgram Add(string fileName, UNITTYPE units, string machineName, string probeFileName)
        {
            PartProgram program = new PartProgram(this, fileName, units, probeFileName);
            list.Add(program);
            return program;
        }

        /// <summary>
        /// Opens a part program file; it becomes the active one. The program of that name open or
        /// saved in this session is the one returned (the stand-in does not read files back).
        /// </summary>
        public PartProgram Open(string fileName, string machineName)
        {
            PartProgram program = list.Find(p => string.Equals(p.FileName, fileName, System.StringComparison.OrdinalIgnoreCase));
            if (program == null && !Saved.TryGetValue(fileName, out program))
                program = new PartProgram(this, fileName, UNITTYPE.MM, string.Empty);
            list.Remove(program);
            list.Add(program);
            return program;
        }

        public void CloseAll() { list.Clear(); }

        /// <summary>
        /// The path as PC-DMIS finds it on Windows, where names ignore case: each part of it is matched
        /// against the existing folders and files ignoring case; a part that does not exist keeps its name.
        /// </summary>
        internal static string OnDisk(string path)
        {
            if (string.IsNullOrEmpty(path))
                return path;
            string[] parts = path.Split('/', '\\');
            string found = parts[0].Length == 0 ? "/" : parts[0];
            for (int n = 1; n < parts.Length; n++)
            {
                string next = Path.Combine(found, parts[n]), name = parts[n];
                if (name.Length > 0 && !File.Exists(next) && !Directory.Exists(next) && Directory.Exists(found))
                    next = Array.Find(Directory.GetFileSystemEntries(found), e => string.Equals(Path.GetFileName(e), name, StringComparison.OrdinalIgnoreCase)) ?? next;
                found = next;
            }
            return found;
        }

        internal void Remove(PartProgram program) { list.Remove(program); }
    }

    public interface IPartProgram
    {
        Commands Commands { get; }
        PartPrograms Parent { get; }
        void Quit();
    }

    public delegate void CommandEventHandler(Command Command);
    public delegate void EndExecutionHandler(int TerminationType);
    public delegate void MessageHandler(string Message);

    public class PartProgram : IPartProgram
    {
        private readonly string fileName;

        internal PartProgram(PartPrograms parent, string fileName, UNITTYPE units, string probeFileName)
        {
            Parent = parent;
            this.fileName = PartPrograms.OnDisk(fileName);
            Units = units;
            Commands = new Commands(this);
            Probes = new Probes(probeFileName);
            PartProgramSettings = new PartProgramSettings();
        }

        public PartPrograms Parent { get; private set; }
        internal string FileName { get { return fileName; } }
        public Commands Commands { get; private set; }
        public Probes Probes { get; private set; }
        public PartProgramSettings PartProgramSettings { get; private set; }
        public UNITTYPE Units { get; set; }
        public bool ExecuteDialogVisible { get; set; }
        public bool ExecutionWasCancelled { get; private set; }
        /// <summary>Probe objects are never held open here.</summary>
        public bool NoActiveProbesObject { get { return true; } }

        public event CommandEventHandler OnAddObject;
        public event CommandEventHandler OnObjectExecuted;
        public event EndExecutionHandler OnEndExecution;
        public event MessageHandler OnExecuteDialogStatusMsg;
        public event MessageHandler OnExecuteDialogErrorMsg;

        internal void RaiseAddObject(Command command) { OnAddObject?.Invoke(command); }

        /// <summary>
        /// Runs the program: every feature is measured at its nominal points (measured = nominal),
        /// OnObjectExecuted is raised for each command (the hits inside a feature go with it),
        /// then OnEndExecution(0). Scalar assignments are evaluated, IF ... END_IF (ELSE ... END_ELSE)
        /// blocks run by their condition and WHILE ... END_WHILE blocks while theirs holds; a feature
        /// measured inside a loop keeps each pass (Command.Item(pass) reads it back). Alignments
        /// turn about Z only (ROTATE_OFFSET about ZPLUS; the stand-in's features lie where their
        /// nominals say, so datum steps change nothing): a feature's nominals are given in the active
        /// alignment, its hits are kept in part coordinates.
        /// </summary>
        public bool EXECUTE()
        {
            ExecutionWasCancelled = false;
            OnExecuteDialogStatusMsg?.Invoke("Executing");
            List<CommandData> all = Commands.All;
            all.ForEach(c => c.Passes.Clear());
            Dictionary<string, double> variables = Commands.Variables;
            variables.Clear();
            variables["PROBEDATA(DIAM)"] = Probes.Item("").Tips.Item(1).diam;
            Stack<int> loops = new Stack<int>();
            HashSet<CommandData> inside = new HashSet<CommandData>();
            double building = 0;
            Commands.Turn = 0;
            for (int n = 0; n < all.Count; n++)
            {
                CommandData data = all[n];
                if (inside.Contains(data))
                    continue;
                double value;
                if (data.Type == OBTYPE.SET_SCALAR_VARIABLE)
                    Expression.Assign(data.GetField(ENUM_FIELD_TYPES.VARIABLE_ARRAY_ID, 1) ?? "", data.GetField(ENUM_FIELD_TYPES.VARIABLE_ARRAY_DIMENSION_SIZE_1, 1), variables);
                else if (data.Type == OBTYPE.PCD_TYP_WHILE)
                {
                    if (Expression.TryEvaluate(data.GetField(ENUM_FIELD_TYPES.PCD_EXPR_FIELD, 0), variables, out value) && value != 0)
                        loops.Push(n);
                    else
                        n = BlockEnd(all, n, OBTYPE.PCD_TYP_WHILEEND);
                }
                else if (data.Type == OBTYPE.PCD_TYP_WHILEEND)
                {
                    if (loops.Count > 0)
                        n = loops.Pop() - 1;
                    continue;
                }
                else if (data.Type == OBTYPE.PCD_TYP_IF)
                {
                    if (!Expression.TryEvaluate(data.GetField(ENUM_FIELD_TYPES.PCD_EXPR_FIELD, 0), variables, out value) || value == 0)
                    {
                        n = BlockEnd(all, n, OBTYPE.PCD_TYP_IFEND);
                        if (n + 1 < all.Count && all[n + 1].Type == OBTYPE.PCD_TYP_ELSE)
                            n++;
                    }
                }
                else if (data.Type == OBTYPE.PCD_TYP_ELSE)
                    n = BlockEnd(all, n, OBTYPE.PCD_TYP_ELSEND);
                else if (data.Type == OBTYPE.RECALL_ALIGNMENT)
                    Commands.Turn = Parent.Alignments.TryGetValue(data.Align.ExternalID ?? "", out value) ? value : 0;
                else if (data.Type == OBTYPE.START_ALIGNMENT)
                    building = Commands.Turn;
                else if (data.Type == OBTYPE.ROTATE_OFFSET_ALIGNMENT)
                {
                    if (Expression.TryEvaluate(data.GetField(ENUM_FIELD_TYPES.DOUBLE, 0), variables, out value))
                        building += value;
                }
                else if (data.Type == OBTYPE.END_ALIGNMENT)
                    Commands.Turn = building;
                else if (data.Type == OBTYPE.SAVE_ALIGNMENT)
                {
                    Parent.Alignments[data.Align.ExternalID ?? ""] = Commands.Turn;
                    SaveAlignment(data);
                }
                else if (data.IsFeature)
                {
                    Commands.Measure(data);
                    inside.UnionWith(Commands.Children(data));
                    if (loops.Count > 0)
                        data.Passes.Add(data.Copy());
                }
                OnObjectExecuted?.Invoke(new Command(Commands, data));
            }
            Commands.Turn = 0;
            OnEndExecution?.Invoke(0);
            return true;
        }

        /// <summary>The index of the command of type end that closes the block opened at index start (the last command if none).</summary>
        private static int BlockEnd(List<CommandData> all, int start, OBTYPE end)
        {
            int depth = 0;
            for (int n = start + 1; n < all.Count; n++)
            {
                if (all[n].Type == all[start].Type)
                    depth++;
                else if (all[n].Type == end && depth-- == 0)
                    return n;
            }
            return all.Count - 1;
        }

        /// <summary>
        /// Writes the alignment file a SAVE_ALIGNMENT command names (a bare name goes into the alignment
        /// search folder of the options, else beside the program). It holds only the alignment's ID:
        /// the stand-in measures in part coordinates.
        /// </summary>
        internal void SaveAlignment(CommandData data)
        {
            string file = data.Align.ExternalFileID;
            if (string.IsNullOrEmpty(file))
                return;
            string folder = Parent.Parent.GetRegistryString("Option", "RecallAlignUserSearchDirectory", "").TrimEnd('\\', '/');
            if (folder.Length == 0)
                folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
            File.WriteAllText(PartPrograms.OnDisk(Path.Combine(folder, file)), "ALIGNMENT " + data.Align.ExternalID + Environment.NewLine);
        }

        /// <summary>Writes the command list as text (ID, type and fields).</summary>
        public bool Save()
        {
            if (string.IsNullOrEmpty(fileName))
                return false;
            Parent.Saved[fileName] = this;
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                foreach (CommandData data in Commands.All)
                    writer.WriteLine(data.ToString());
            }
            return true;
        }

        public void Close() { Parent.Remove(this); }
        public void Quit() { Parent.Remove(this); }
        public void RefreshPart() { }

        /// <summary>No operator is there to answer: the stand-in answers "cancel".</summary>
        public ENUM_PCDMSG_RETVALS MessageBox(string text, string caption, ENUM_PCDMSG_TYPES type)
        {
            return 0;
        }
    }

    /// <summary>
    /// The expressions of conditions, scalar assignments and fields: numbers, variables, array
    /// elements A[n], + - * / ^, brackets, SQRT SIN COS TAN ASIN ACOS ATAN ABS (radians), PROBEDATA("DIAM"), the
    /// comparisons &lt; &lt;= &gt; &gt;= == &lt;&gt; and AND OR (true = 1). Anything else fails.
    /// </summary>
    internal class Expression
    {
        private readonly string text;
        private readonly Dictionary<string, double> variables;
        private int pos;

        private Expression(string text, Dictionary<string, double> variables)
        {
            this.text = text;
            this.variables = variables;
        }

        public static bool TryEvaluate(string text, Dictionary<string, double> variables, out double value)
        {
            value = 0;
            if (string.IsNullOrWhiteSpace(text))
                return false;
            Expression expression = new Expression(text, variables);
            return expression.Logic(out value) && expression.Skip() == text.Length;
        }

        /// <summary>Sets a variable, or A[1], A[2], ... for ARRAY(a, b, ...); a value that can't be evaluated leaves it unset.</summary>
        public static void Assign(string name, string text, Dictionary<string, double> variables)
        {
            double value;
            text = (text ?? "").Trim();
            if (text.StartsWith("ARRAY(", StringComparison.OrdinalIgnoreCase) && text.EndsWith(")"))
            {
                string[] items = text.Substring(6, text.Length - 7).Split(',');
                for (int n = 0; n < items.Length; n++)
                    if (TryEvaluate(items[n], variables, out value))
                        variables[name + "[" + (n + 1) + "]"] = value;
            }
            else if (TryEvaluate(text, variables, out value))
                variables[name] = value;
        }

        private int Skip()
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos]))
                pos++;
            return pos;
        }

        private bool Take(string op)
        {
            Skip();
            if (string.CompareOrdinal(text, pos, op, 0, op.Length) != 0)
                return false;
            pos += op.Length;
            return true;
        }

        private bool Logic(out double value)
        {
            double right;
            if (!Comparison(out value))
                return false;
            while (true)
            {
                if (Take("AND")) { if (!Comparison(out right)) return false; value = value != 0 && right != 0 ? 1 : 0; }
                else if (Take("OR")) { if (!Comparison(out right)) return false; value = value != 0 || right != 0 ? 1 : 0; }
                else return true;
            }
        }

        private bool Comparison(out double value)
        {
            double right;
            if (!Sum(out value))
                return false;
            foreach (string op in new[] { "<=", ">=", "==", "<>", "<", ">" })
            {
                if (!Take(op))
                    continue;
                if (!Sum(out right))
                    return false;
                bool result = op == "<=" ? value <= right : op == ">=" ? value >= right : op == "==" ? value == right
                            : op == "<>" ? value != right : op == "<" ? value < right : value > right;
                value = result ? 1 : 0;
                return true;
            }
            return true;
        }

        private bool Sum(out double value)
        {
            double right;
            if (!Product(out value))
                return false;
            while (true)
            {
                if (Take("+")) { if (!Product(out right)) return false; value += right; }
                else if (Take("-")) { if (!Product(out right)) return false; value -= right; }
                else return true;
            }
        }

        private bool Product(out double value)
        {
            double right;
            if (!Power(out value))
                return false;
            while (true)
            {
                if (Take("*")) { if (!Power(out right)) return false; value *= right; }
                else if (Take("/")) { if (!Power(out right)) return false; value /= right; }
                else return true;
            }
        }

        private bool Power(out double value)
        {
            double right;
            if (!Factor(out value))
                return false;
            if (Take("^")) { if (!Power(out right)) return false; value = Math.Pow(value, right); }
            return true;
        }

        private bool Factor(out double value)
        {
            value = 0;
            if (Take("-"))
            {
                if (!Factor(out value))
                    return false;
                value = -value;
                return true;
            }
            if (Take("("))
                return Logic(out value) && Take(")");
            int start = Skip();
            while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '.' || text[pos] == '_'))
                pos++;
            if (pos + 1 < text.Length && (text[pos] == '-' || text[pos] == '+') && char.IsDigit(text[start]) && char.ToUpperInvariant(text[pos - 1]) == 'E')
                for (pos++; pos < text.Length && char.IsDigit(text[pos]); pos++) { }
            string token = text.Substring(start, pos - start);
            if (token.Length == 0)
                return false;
            if (char.IsDigit(token[0]) || token[0] == '.')
                return double.TryParse(token, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
            double index;
            if (token.Equals("PROBEDATA", StringComparison.OrdinalIgnoreCase))
                return Take("(\"DIAM\")") && variables.TryGetValue("PROBEDATA(DIAM)", out value);
            if (Take("["))
                return Sum(out index) && Take("]") && variables.TryGetValue(token + "[" + index + "]", out value);
            Func<double, double> function;
            if (Functions.TryGetValue(token, out function))
            {
                if (!Take("(") || !Logic(out value) || !Take(")"))
                    return false;
                value = function(value);
                return !double.IsNaN(value);
            }
            return variables.TryGetValue(token, out value);
        }

        private static readonly Dictionary<string, Func<double, double>> Functions = new Dictionary<string, Func<double, double>>(StringComparer.OrdinalIgnoreCase)
        {
            { "SQRT", Math.Sqrt }, { "SIN", Math.Sin }, { "COS", Math.Cos }, { "TAN", Math.Tan },
            { "ASIN", Math.Asin }, { "ACOS", Math.Acos }, { "ATAN", Math.Atan }, { "ABS", Math.Abs },
        };
    }

    public class PartProgramSettings
    {
        public int WarnLoadProbe { get; set; }
        public int PointOnlyMode { get; set; }
    }

    public class Probes
    {
        private readonly string probeFile;

        public Probes(string probeFile) { this.probeFile = probeFile; }

        public bool Visible { get; set; }

        /// <summary>Every probe file holds one probe with one vertical tip.</summary>
        public probe Item(string name) { return new probe(); }

        public void CancelChanges() { }
    }

    public class probe
    {
        public probe() { Tips = new Tips(); }
        public Tips Tips { get; private set; }
    }

    public class Tips
    {
        private readonly List<Tip> list = new List<Tip> { new Tip("T1A0B0", 0, 0, 0, 1, 2.0) };
        public int Count { get { return list.Count; } }
        /// <summary>1-based.</summary>
        public Tip Item(int index) { return list[index - 1]; }
    }

    public class Tip
    {
        public Tip(string id, double a, double i, double j, double k, double diam)
        {
            ID = id;
            this.a = a;
            IJK = new PointData { I = i, J = j, K = k };
            this.diam = diam;
            MeasDiam = diam;
        }

        public string ID { get; private set; }
        public PointData IJK { get; private set; }
        public double a { get; private set; }
        public double diam { get; private set; }
        public double MeasDiam { get; private set; }
    }
}
