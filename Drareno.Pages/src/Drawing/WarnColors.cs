using System;
using System.Drawing;
using System.ComponentModel;
using Drareno.Drawing;
using Drareno.Xml;
using Drareno.Util;
using Drareno.Services.Drawing;

namespace Drareno.Drawing
{
	/// <summary>
	/// Helper class with color definitions.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class WarnColors:
		IDisposable
	{
		// color definitions
		private static IColorService _colors = ColorContainer.Instance;
		private Color _good;
		private Color _warn;
		private Color _bad;
		private ColorTable _table;

		// color flags
		private double _threshold;
		private bool _changing;

		#region Lifecycle

		/// <summary>
		/// Initializes a new instance of the WarnColors class with default color bindings.
		/// </summary>
		public WarnColors()
		{
			// The table mode has to be set before Set assigns any colors, because every property
			// setter writes into the table.
			Init();
			Set(null);
		}

		/// <summary>
		/// Initializes a new instance of the WarnColors class with specified old bindings.
		/// </summary>
		public WarnColors(WarnColors copy)
		{
			Init();
			Set(copy);
		}

		private void Init()
		{
			_table = new ColorTable();
			_table.Mode = ColorTable.MapMode.Interpolate;
		}

		/// <summary>
		/// Cleans up all resources associated with this object.
		/// </summary>
		public virtual void Dispose()
		{
			if (_table != null) {
				_table.Dispose();
				_table = null;
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// Gets or sets a method handler to use when the properties of this instance changed.
		/// </summary>
		public event EventHandler Changed;

		#endregion
	
		#region Accessors

		/// <summary>
		/// Gets or sets the threshold percentage.
		/// </summary>
		public double Threshold
		{
			get {return _threshold;}
			set {
				// The value is clamped to 0.1..99.9, so the threshold stop always stays below the
				// warn stop at 100; for example 150 becomes 99.9.
				double val = System.Math.Min(System.Math.Max(value, 0.1), 99.9);
				if (val != _threshold) {
					// The old threshold key is removed first, so only one good stop remains in the
					// table after a move.
					_table.Remove(_threshold);
					_threshold = val;
					_table.Add(_threshold, _good);
					OnChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the good color.
		/// </summary>
		public Color GoodColor
		{
			get {return _good;}
			set {
				if (_good != value) {
					_good = value;
					_table.Add(_threshold, _good);
					_table.MinColor = value;
					OnChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the warn color.
		/// </summary>
		public Color WarnColor
		{
			get {return _warn;}
			set {
				if (_warn != value) {
					_warn = value;
					_table.Add(100, _warn);
					OnChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the bad color.
		/// </summary>
		public Color BadColor
		{
			get {return _bad;}
			set {
				if (_bad != value) {
					_bad = value;
					_table.MaxColor = _bad;
					OnChanged();
				}
			}
		}

		/// <summary>
		/// Gets the underlying color table instance.
		/// </summary>
		[Browsable(false)]
		public ColorTable ColorTable
		{
			get {return _table;}
		}

		/// <summary>
		/// Gets whether this instance contains the default settings.
		/// </summary>
		[Browsable(false)]
		public bool IsEmpty
		{
			// This compares against the same values that Set(null) assigns; both places must be
			// changed together.
			get {return (Threshold == 75.0 && GoodColor == Color.YellowGreen && WarnColor == Color.Yellow && BadColor == Color.Crimson);}
		}

		#endregion
	
		#region Public methods

		/// <summary>
		/// Copies the setting of the specified instance into this instance.
		/// </summary>
		public void Set(WarnColors copy)
		{
			// The previous flag is saved so that a nested call, for example from Parse, raises no
			// event and leaves the outer caller to raise a single Changed.
			bool ch = _changing;
			_changing = true;
			if (copy != null) {
				Threshold = copy.Threshold;
				GoodColor = copy.GoodColor;
				WarnColor = copy.WarnColor;
				BadColor  = copy.BadColor;
			} else {
				Threshold = 75.0;
				GoodColor = Color.YellowGreen;
				WarnColor = Color.Yellow;
				BadColor  = Color.Crimson;
			}
			_changing = ch;
			if (!ch) OnChanged();
		}

		/// <summary>
		/// Parses the specified string for the percentages and colors for this instance.
		/// </summary>
		public void Parse(string val)
		{
			_changing = true;
			Set(null);
			if (val != null && val.Length > 0) {
				// The expected format is "threshold; good; warn; bad", as written by ToString;
				// missing trailing fields keep their defaults.
				string[] list = val.Split(';');
				if (list.Length > 0) {
					float fl = XmlUtil.ToFloat(list[0]);
					// A zero or unparsable number keeps the default of 75, because Set(null) has
					// already run.
					if (fl != 0) Threshold = fl;
					if (list.Length > 1) {
						GoodColor = _colors.FromName(list[1]);
						if (list.Length > 2) {
							WarnColor = _colors.FromName(list[2]);
							if (list.Length > 3) {
								BadColor  = _colors.FromName(list[3]);
							}
						}
					}
				}
			}
			_changing = false;
			OnChanged();
		}
		
		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		public override string ToString()
		{
			string txt = Strings.Format(_threshold, 2);
			txt += "; " + _colors.ToName(_good);
			txt += "; " + _colors.ToName(_warn);
			txt += "; " + _colors.ToName(_bad);
			return txt;
		}
	#endregion
	
	#region Private methods

		private void OnChanged()
		{
			// This is suppressed while _changing is set, so a batch of assignments raises at most
			// one event.
			if (!_changing && Changed != null) Changed(this, EventArgs.Empty);
		}
	#endregion
	}
}
