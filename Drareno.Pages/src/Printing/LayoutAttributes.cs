using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using Drareno.Services;

namespace Drareno.Drawing
{
	/// <summary>
	/// Settings that steer how a report's data is laid out into pages: units, number format,
	/// table splitting, row and column filters and warn colours. A template holds the defaults of
	/// its reports; each report keeps its own copy. Written to XML by its public properties.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class LayoutAttributes
	{
		private bool _metric;
		private bool _showUnit;
		private TolScaleMode _tolScaleMode;
		private int _fractDigits;
		private float _lineHeight;
		private bool _splitTables;
		private bool _repeatTableHeader;
		private bool _showTableHeader;
		private bool _markSplits;
		private bool _ignoreEmpty;
		private bool _graphicOnly;
		private bool _asciiGraphic;
		private AngleFormat _angleFormat;
		private ColumnFilterMode _columnFilterMode;
		private RowFilterMode _dataFilterMode;
		private RowFilterMode _textFilterMode;
		private int _filterIndex;
		private LabelAlignMode _labelAlign;
		private WarnColors _warnColors = new WarnColors();

		public LayoutAttributes()
		{
			Set((LayoutAttributes)null);
		}

		public LayoutAttributes(LayoutAttributes copy)
		{
			Set(copy);
		}

		#region Properties

		/// <summary>Metric units (mm) instead of inches.</summary>
		[Category("Number")]
		public bool Metric { get { return _metric; } set { _metric = value; } }

		/// <summary>Values are printed with their unit.</summary>
		[Category("Number")]
		public bool ShowUnit { get { return _showUnit; } set { _showUnit = value; } }

		/// <summary>Scaling of the tolerance graphics.</summary>
		[Category("Number")]
		public TolScaleMode TolScaleMode { get { return _tolScaleMode; } set { _tolScaleMode = value; } }

		/// <summary>Number of fraction digits of the values.</summary>
		[Category("Number")]
		public int FractDigits { get { return _fractDigits; } set { _fractDigits = value; } }

		/// <summary>Format of angle values.</summary>
		[Category("Number")]
		public AngleFormat AngleFormat { get { return _angleFormat; } set { _angleFormat = value; } }

		/// <summary>Height of one table line (mm).</summary>
		[Category("Table")]
		public float LineHeight { get { return _lineHeight; } set { _lineHeight = Math.Max(value, 0.1f); } }

		/// <summary>Tables that do not fit are split over pages instead of moving whole.</summary>
		[Category("Table")]
		public bool SplitTables { get { return _splitTables; } set { _splitTables = value; } }

		/// <summary>Each part of a split table repeats the header.</summary>
		[Category("Table")]
		public bool RepeatTableHeader { get { return _repeatTableHeader; } set { _repeatTableHeader = value; } }

		/// <summary>Tables show their header row.</summary>
		[Category("Table")]
		public bool ShowTableHeader { get { return _showTableHeader; } set { _showTableHeader = value; } }

		/// <summary>Parts of a split table are marked as continued.</summary>
		[Category("Table")]
		public bool MarkSplits { get { return _markSplits; } set { _markSplits = value; } }

		/// <summary>Elements without evaluations are left out.</summary>
		[Category("Table")]
		public bool IgnoreEmpty { get { return _ignoreEmpty; } set { _ignoreEmpty = value; } }

		/// <summary>Evaluations show only the graphic.</summary>
		[Category("Table")]
		public bool GraphicOnly { get { return _graphicOnly; } set { _graphicOnly = value; } }

		/// <summary>The graphic is drawn with text characters.</summary>
		[Category("Table")]
		public bool AsciiGraphic { get { return _asciiGraphic; } set { _asciiGraphic = value; } }

		/// <summary>Position of the frame labels.</summary>
		[Category("Table")]
		public LabelAlignMode LabelAlign { get { return _labelAlign; } set { _labelAlign = value; } }

		/// <summary>Columns shown for the evaluations.</summary>
		[Category("Filter")]
		public ColumnFilterMode ColumnFilterMode { get { return _columnFilterMode; } set { _columnFilterMode = value; } }

		/// <summary>Filter of the data rows; None takes it from the evaluation.</summary>
		[Category("Filter")]
		public RowFilterMode DataFilterMode { get { return _dataFilterMode; } set { _dataFilterMode = value; } }

		/// <summary>Filter of the text rows.</summary>
		[Category("Filter")]
		public RowFilterMode TextFilterMode { get { return _textFilterMode; } set { _textFilterMode = value; } }

		/// <summary>One-based position of the filter character in the "$Q" field.</summary>
		[Category("Filter")]
		public int FilterIndex { get { return _filterIndex; } set { _filterIndex = value; } }

		/// <summary>Threshold and colours of the tolerance utilisation.</summary>
		[Category("Filter")]
		public WarnColors WarnColors
		{
			get { return _warnColors; }
			set { _warnColors.Set(value); }
		}

		/// <summary>True while every setting has its default.</summary>
		[Browsable(false)]
		public bool IsEmpty
		{
			get { return Equals(new LayoutAttributes()); }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Copies the settings; null restores the defaults.
		/// </summary>
		public void Set(LayoutAttributes copy)
		{
			if (copy != null)
			{
				_metric = copy._metric;
				_showUnit = copy._showUnit;
				_tolScaleMode = copy._tolScaleMode;
				_fractDigits = copy._fractDigits;
				_lineHeight = copy._lineHeight;
				_splitTables = copy._splitTables;
				_repeatTableHeader = copy._repeatTableHeader;
				_showTableHeader = copy._showTableHeader;
				_markSplits = copy._markSplits;
				_ignoreEmpty = copy._ignoreEmpty;
				_graphicOnly = copy._graphicOnly;
				_asciiGraphic = copy._asciiGraphic;
				_angleFormat = copy._angleFormat;
				_columnFilterMode = copy._columnFilterMode;
				_dataFilterMode = copy._dataFilterMode;
				_textFilterMode = copy._textFilterMode;
				_filterIndex = copy._filterIndex;
				_labelAlign = copy._labelAlign;
				_warnColors.Set(copy._warnColors);
			}
			else
			{
				_metric = true;
				_showUnit = false;
				_tolScaleMode = TolScaleMode.None;
				_fractDigits = 3;
				_lineHeight = 5f;
				_splitTables = true;
				_repeatTableHeader = true;
				_showTableHeader = true;
				_markSplits = false;
				_ignoreEmpty = false;
				_graphicOnly = false;
				_asciiGraphic = false;
				_angleFormat = AngleFormat.None;
				_columnFilterMode = ColumnFilterMode.All;
				_dataFilterMode = RowFilterMode.None;
				_textFilterMode = RowFilterMode.None;
				_filterIndex = 1;
				_labelAlign = LabelAlignMode.None;
				_warnColors.Set(null);
			}
		}

		/// <summary>
		/// Sets one setting by its property name (case ignored) from a text: numbers in invariant
		/// format, enum names or numbers, bools as true/false or a number, warn colours as
		/// "threshold; good; warn; bad". Returns false for an unknown name or a bad value.
		/// </summary>
		public bool Set(string name, string value)
		{
			PropertyInfo pi = (name != null) ? GetType().GetProperty(name.Trim(),
				BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase) : null;
			if (pi == null || !pi.CanRead)
			{
				Logger.LogError(this, "Set", "Unknown layout attribute: '" + name + "'", null);
				return false;
			}
			try
			{
				string val = (value != null) ? value.Trim() : "";
				Type t = pi.PropertyType;
				if (t == typeof(WarnColors))
				{
					_warnColors.Parse(val);
					return true;
				}
				object obj;
				if (t.IsEnum)
				{
					int n;
					obj = int.TryParse(val, NumberStyles.Integer, CultureInfo.InvariantCulture, out n)
						? Enum.ToObject(t, n) : Enum.Parse(t, val, true);
				}
				else if (t == typeof(bool))
				{
					double d;
					obj = double.TryParse(val, NumberStyles.Float, CultureInfo.InvariantCulture, out d)
						? d != 0 : bool.Parse(val);
				}
				else
				{
					obj = Convert.ChangeType(val, t, CultureInfo.InvariantCulture);
				}
				pi.SetValue(this, obj, null);
				return true;
			}
			catch (Exception e)
			{
				Logger.LogError(this, "Set", "Invalid value '" + value + "' for layout attribute '" + name + "'", e);
				return false;
			}
		}

		public override bool Equals(object obj)
		{
			LayoutAttributes a = obj as LayoutAttributes;
			return a != null
				&& _metric == a._metric && _showUnit == a._showUnit && _tolScaleMode == a._tolScaleMode
				&& _fractDigits == a._fractDigits && _lineHeight == a._lineHeight
				&& _splitTables == a._splitTables && _repeatTableHeader == a._repeatTableHeader
				&& _showTableHeader == a._showTableHeader && _markSplits == a._markSplits
				&& _ignoreEmpty == a._ignoreEmpty && _graphicOnly == a._graphicOnly
				&& _asciiGraphic == a._asciiGraphic && _angleFormat == a._angleFormat
				&& _columnFilterMode == a._columnFilterMode && _dataFilterMode == a._dataFilterMode
				&& _textFilterMode == a._textFilterMode && _filterIndex == a._filterIndex
				&& _labelAlign == a._labelAlign && _warnColors.ToString() == a._warnColors.ToString();
		}

		public override int GetHashCode()
		{
			return _fractDigits ^ (int)_columnFilterMode ^ _lineHeight.GetHashCode();
		}

		public override string ToString()
		{
			return "LayoutAttributes";
		}

		#endregion
	}
}
