using System;
using System.Collections;
using System.Text;
using System.Drawing;

using Drareno.Services.Drawing;

namespace Drareno.Drawing {
	/// <summary>The draw context project/feature within a specific namespace</summary>
	[System.ComponentModel.TypeConverter(typeof(Drareno.Drawing.Design.DrawContextConverter))]
	public class DrawContext : System.IDisposable {
		#region Static

		/// <summary>Evaluate the object stored in the context</summary>
		public delegate object Evaluator();

		/// <summary>The default draw context instance</summary>
		private static DrawContext _instance = new DrawContext(true, null);

		#endregion

		#region Properties
		/// <summary>The default draw context</summary>
		public static DrawContext DefaultContext { get { return _instance; } }
		#endregion

		#region Private members

		/// <summary>Environment hash table</summary>
		private Hashtable _table;
		/// <summary>Hash table storing the transient contenxt</summary>
		private Hashtable _trans;
		/// <summary>Parent environment</summary>
		private DrawContext _parent;

		#endregion

		#region Standard implementation for class DrawContext

		/// <summary>Init an empty context</summary>
		public DrawContext() : this(false, null) {}

		/// <summary>Init context with/without default settings</summary>
		public DrawContext(bool initialize, DrawContext parent) {
			// Only a context without a parent gets the built-in defaults from Init; a child leaves
			// every default to the parent lookup.
			_parent = parent;
			_table = new Hashtable(1000);
			_trans = new Hashtable(25);
			if (initialize) Init();
		}

		#endregion

		#region Properties

		/// <summary>Access to the context elements</summary>
		public object this[string name] {
			// Lookup order is explicit table, then transient table, then the parent chain, so a
			// local value hides both a transient one and any inherited one.
			get {
				object element = _table[name];
				if (element == null) element = _trans[name];
				if ((element == null) && (_parent != null)) element = _parent[name];
				// An Evaluator is invoked on every read, so the caller gets its current result and
				// never the delegate itself.
				if (element is Evaluator) element = ((Evaluator)element)();
				return element;
			}
			set {
				// A leading "*" routes the value to the transient table, so "*Page.Title.Margin"
				// stores under "Page.Title.Margin" there; assigning null removes the entry.
				if (name.Length > 0) lock(this) {
					object old;
					if (name.StartsWith("*")){
						name = name.Substring(1);
						old = _trans[name];
						if (old != null) _trans.Remove(name);
						if (value != null) _trans.Add(name, value);
					} else {
						old = _table[name];
						// Remove before Add because Hashtable.Add throws on a duplicate key.
						if (old != null) _table.Remove(name);
						if (value != null) _table.Add(name, value);
					}
				}
			}
		}

		/// <summary>Set/get the parent context. A context can not
		/// refer to itself through its parents.</summary>
		public DrawContext Parent {
			get { return _parent; }
			set {
				// Walk the proposed chain first so that a cycle, which would make the indexer
				// recurse forever, is rejected before anything changes.
				for (DrawContext checker = value; checker != null; checker = checker.Parent)
					if (checker == this) throw new ArgumentException("DrawContext can not refer to itself");
				_parent = value;
			}
		}
		
		/// <summary>Get the root project in an environment hierarchy</summary>
		public DrawContext Root {
			get {
				DrawContext root = this;
				while (root.Parent != null) root = root.Parent;
				return root;
			}
		}

		/// <summary>Copy explicitly stored values</summary>
		public IDictionary Elements {
			get { return _table; }
			set {
				// An empty dictionary leaves the context untouched; a non-empty one first restores
				// defaults and then overlays the entries, skipping nulls.
				if (value.Count > 0) {
					Init();
					foreach(DictionaryEntry item in value) {
						if (item.Value != null) this[(string)item.Key] = item.Value;
					}
				}
			}
		}

		/// <summary>Get this context's values merged with those of its parents</summary>
		public IDictionary Leaves {
			get {
				// Own values win: a parent entry is copied only when this level has no key of that
				// name, and transient values are never included.
				Hashtable table = new Hashtable(_table);
				if (_parent != null) {
					IDictionary others = _parent.Leaves;
					foreach(DictionaryEntry entry in others) {
						if (!table.Contains(entry.Key)) table.Add(entry.Key, entry.Value);
					}
				}
				return table;
			}
		}
		#endregion

		#region Operations
		/// <summary>Deallocate resources used by this environment</summary>
		public virtual void Dispose() {
			// After Dispose the tables are null, so any later indexer access or Clear throws.
			if (_table != null) { _table.Clear(); _table = null; }
			if (_trans != null) { _trans.Clear(); _trans = null; }
			_parent = null;
		}

		/// <summary>Overwrite this environment from another instance</summary>
		public void Set(DrawContext dc) {
			if (dc == null) {
				Reset();
			} else {
				Clear();
				// The parent is adopted from the source, while transient values and evaluators of
				// the source are not copied; evaluators already in this context survive through
				// Clear.
				_parent = dc.Parent;
				foreach (DictionaryEntry item in dc._table) {
					if (!(item.Value is Evaluator) && !_table.Contains(item.Key)) _table.Add(item.Key, item.Value);
				}
			}
		}

		/// <summary>Clear explicitly stored values. Evaluators are kept.</summary>
		public void Clear() {
			if (_table.Count > 0) {
				// Evaluators are buffered and put back so Clear keeps computed entries; with an
				// empty table nothing needs doing.
				SortedList evaluators = new SortedList();
				foreach (DictionaryEntry item in _table) {
					if (item.Value is Evaluator) evaluators.Add(item.Key, item.Value);
				}
				_table.Clear();
				foreach (DictionaryEntry item in evaluators) _table.Add(item.Key, item.Value);
			}
		}

		/// <summary>Reinit default values</summary>
		public void Reset() {
			Init();
		}

		#endregion

		#region Generic default initializer for draw contexts

		/// <summary>Init standard i/o preferences</summary>
		protected void Init() {
			Clear();
			// Defaults are written only into a root context; for a child, Init just clears.
			if (_parent == null) {
				
				// get containers to get default attributes
				IPenService   pc = PenContainer.Instance;
				IBrushService bc = BrushContainer.Instance;
				IFontService  fc = FontContainer.Instance;
				IColorService cc = ColorContainer.Instance;

				// in design mode, the editor draws clippen and region
				Pen clipPen = (Pen)pc.Get("DarkGreen").Clone(); clipPen.Width = 0.1f;
				clipPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				Pen areaPen = (Pen)pc.Get("ForestGreen").Clone(); areaPen.Width = 0.1f;
				areaPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
				
				// draw watermark
				TextAttrib wmAttrib = new TextAttrib();
				wmAttrib.Font = fc.Get("A").ToFont(24f);
				// Alpha 128 draws the watermark half transparent.
				wmAttrib.TextColor = Color.FromArgb(128, 192, 192, 192);
				wmAttrib.Align = Align.MiddleCenter;
				wmAttrib.Clip = false; wmAttrib.Wrap = true;

				// draw title
				TextAttrib titleAttrib = new TextAttrib();
				titleAttrib.Font = fc.Get("A").ToFont(4.5f);
				titleAttrib.TextColor = Color.Gainsboro;
				titleAttrib.Align = Align.TopCenter;
				titleAttrib.Clip = false; titleAttrib.Wrap = true;

				// init default attributes
				this["DrawBackground"]   = true;
				this["Printer.ImageRescale"] = 0.75f;
				this["Shadow.Brush"]         = new SolidBrush(Color.LightGray);
				this["Shadow.Direction"]     = -45.0f;
				this["TextStyle.Offset"]     = 0.1f;
				this["TextStyle.PenWidth"]   = 0.02f;
				this["TextStyle.HatchStyle"] = System.Drawing.Drawing2D.HatchStyle.Trellis;
				this["Design.DesignMode"]    = false;
				this["Design.ShowAlignGrid"] = false;
				this["Design.ClipPen"]       = clipPen;
				this["Design.AreaPen"]       = areaPen;
				this["Design.TextFont"]      = fc.Get("B").ToFont(2.5f); 
				this["Design.TextBrush"]     = bc.Get("Tomato");
				this["Page.PaperOffset"]     = new PointF(-4.5f, -4.5f);
				this["Page.Watermark"]       = wmAttrib;
				this["Page.Grid.Pen"]        = pc.Get("#80808080");
				this["Page.Grid.Major.Size"]  = 0.0f;
				this["Page.Grid.Major.Style"] = 0;
				this["Page.Grid.Minor.Size"]  = 0.0f;
				this["Page.Grid.Minor.Style"] = 0;
				this["Page.Grid.Metric"]      = true;
				this["Page.Title.Attrib"]    = titleAttrib;
				this["Page.Title.Margin"]    = 5.0f;
				this["Page.Title.ShowFileName"]   = false;
				this["Page.Title.ShowUserName"]    = false;
				this["Page.Title.ShowMachineName"] = false;
				this["Page.Title.ShowDate"]        = false;
				this["Page.Hpgl.Font.Scale"]       = 1.0f;
				this["Page.Hpgl.Font.Ratio"]       = 1.036f;
				this["Page.Hpgl.Font.Name"]        = "Courier New";
				this["Page.Hpgl.IgnoreColors"]     = false;
				this["Page.Hpgl.IgnoreSymbols"]    = false;
			}
		}

		#endregion

		#region Getting explicitly stored values

		/// <summary>Check wether an element of this context is read only</summary>
		public bool IsReadOnly(string name) {
			// An element counts as read only only if it is stored in this table as an Evaluator;
			// inherited or transient values are not checked.
			object element = _table[name];
			return ((element != null) && (element is Evaluator));
		}

		/// <summary>Get a boolean attribute</summary>
		public bool GetBool(string name) { return GetBool(name, false); }

		/// <summary>Get a boolean attribute</summary>
		public bool GetBool(string name, bool deflt) {
			object element = this[name];
			// A value of another boxed type, such as a double stored where a bool is expected,
			// yields the default instead of throwing.
			return ((element != null) && (element is bool)) ? (bool) element : deflt;
		}

		/// <summary>Get a Integer attribute</summary>
		public int GetInt(string name) { return GetInt(name, 0); }

		/// <summary>Get a Integer attribute</summary>
		public int GetInt(string name, int deflt) {
			object element = this[name];
			return ((element != null) && (element is int)) ? (int) element : deflt;
		}

		/// <summary>Get a float attribute</summary>
		public float GetFloat(string name) { return GetFloat(name, 0f); }

		/// <summary>Get a float attribute</summary>
		public float GetFloat(string name, float dflt) {
			object element = this[name];
			// The match is on the exact type, so a double or int stored under the name yields dflt
			// here.
			return ((element != null) && (element is float)) ? (float) element : dflt;
		}

		/// <summary>Get a double attribute</summary>
		public double GetDouble(string name) { return GetDouble(name, 0.0); }

		/// <summary>Get a double attribute</summary>
		public double GetDouble(string name, double dflt) {
			object element = this[name];
			return ((element != null) && (element is double)) ? (double) element : dflt;
		}

		/// <summary>Get a Size attribute</summary>
		public Size GetSize(string name) {
			object element = this[name];
			return ((element != null) && (element is Size)) ? (Size) element : Size.Empty;
		}

		/// <summary>Get a SizeF attribute</summary>
		public SizeF GetSizeF(string name) {
			object element = this[name];
			return ((element != null) && (element is SizeF)) ? (SizeF) element : SizeF.Empty;
		}

		/// <summary>Get a string attribute</summary>
		public string GetString(string name) {
			string str = this[name] as string;
			return (str != null) ? str : string.Empty;
		}

		/// <summary>Get a color attribute</summary>
		public Color GetColor(string name) {
			object element = this[name];
			return ((element != null) && (element is Color)) ? (Color) element : Color.Empty;
		}

		/// <summary>Get a pen attribute</summary>
		public Pen GetPen(string name) {
			Pen pen = this[name] as Pen;
			return (pen != null) ? pen : Pens.Transparent;
		}

		/// <summary>Get a brush attribute</summary>
		public Brush GetBrush(string name) {
			Brush brush = this[name] as Brush;
			return (brush != null) ? brush : Brushes.Transparent;
		}

		/// <summary>Get a font attribute</summary>
		public Font GetFont(string name) {
			Font font = this[name] as Font;
			return (font != null) ? font : FontContainer.Instance.DefaultFont;
		}

		/// <summary>Get a image attribute</summary>
		public Image GetImage(string name) {
			Image image = this[name] as Image;
			return (image != null) ? image : ImageContainer.Instance.NotFound;
		}

		#endregion

		/// <summary>Show class content</summary>
		public override string ToString() {
			StringBuilder buffer = new StringBuilder(256);
			buffer.Append('[');
			buffer.Append("type="); buffer.Append(GetType().Name);
			buffer.Append(", parent=");
			// The parent shows as its hash code in hex, such as 0x2A, not its content.
			buffer.Append((_parent != null) ? ("0x" + _parent.GetHashCode().ToString("X")) : "<null>");
			buffer.Append(']');
			return buffer.ToString();
		}
	}
}
