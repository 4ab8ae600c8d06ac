using System;
using System.ComponentModel;
using System.Text;

namespace Drareno.Drawing
{
	/// <summary>
	/// Description of TolcasAttrib.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class TolcasAttrib : TextAttrib, IEvaluable
	{
		#region Private

		private const char NOM = '.';
		private const char UFL = '<';
		private const char OFL = '>';
		private const char EQL = '=';

		public const int DefaultLength = 9;
		private MeasuredValue _val;
		private TolScaleMode _mode;
		private int _len;
		#endregion

		#region Initialization / Ctor

		/// <summary>
		/// Creates a TolcasAttrib with default values.
		/// </summary>
		public TolcasAttrib()
		{
			Init();
			Set(null);
		}
		/// <summary>
		/// Creates a new TolcasAttrib with copy costructor value.
		/// </summary>
		public TolcasAttrib(TolcasAttrib attrib)
			: base(attrib)
		{
			Init();
			SetAttrib(attrib);
		}

		private void Init()
		{
			_val = new MeasuredValue();
		}
		#endregion

		#region Properties

		/// <summary>
		/// The value to be converted to a TOLCAS definition.
		/// </summary>
		[Category("Content")]
		public MeasuredValue Value { get { return _val; } set { _val.Set(value); } }

		/// <summary>
		/// Drawing scale mode
		/// </summary>
		[Category("Drawing")]
		public TolScaleMode ScaleMode { get { return _mode; } set { _mode = value; } }

		[Category("Text Format")]
		public int Length { get { return _len; } set { _len = Math.Max(value, 2); } }
		#endregion

		#region Overrrde Properties
		public override bool IsEmpty
		{
			get
			{
				return base.IsEmpty && _val.IsEmpty
					&& _mode == TolScaleMode.None
					&& _len == DefaultLength;
			}
		}
		#endregion

		#region IAliasLeaf Members
		public override object AliasValue
		{
			get { return _val; }
			set { _val.Set(value as MeasuredValue); }
		}
		#endregion

		#region Attribute Modification

		private void Clear()
		{
			// Flags is set to DefaultLength here.
			this.Flags = DefaultLength;
			this.Value.Set((MeasuredValue)null);
			this.ScaleMode = TolScaleMode.None;
			this.Length = DefaultLength;
		}

		private void SetAttrib(TolcasAttrib orig)
		{
			if (orig != null)
			{
				this.Value = orig.Value;
				this.ScaleMode = orig.ScaleMode;
				this.Length = orig.Length;
			}
			else
			{
				Clear();
			}
		}
		#endregion

		#region ITextAttrib Members
		/// <summary>
		/// The base copies the text settings first; the TOLCAS fields follow only when orig is a
		/// TolcasAttrib, and otherwise they reset to defaults.
		/// </summary>
		public override void Set(object orig)
		{
			base.Set(orig);
			SetAttrib(orig as TolcasAttrib);
		}

		public override object Copy()
		{
			return new TolcasAttrib(this);
		}

		/// <summary>
		/// Returns the text.
		/// </summary>
		public override string FormatText(DrawContext dc)
		{
			// create string with spaces:
			StringBuilder txt = new StringBuilder(new string(' ', _len), _len);
			// merge tol and act values:
			double actVal = _val.ActValue;
			double minVal = Math.Min(_val.MinValue, _val.Center);
			double maxVal = Math.Max(_val.MaxValue, _val.Center);
			TolScaleMode tolScaleMode = _mode; // determines ScaleMode for range of tolerance bar
			if (tolScaleMode == TolScaleMode.None)
			{
				// local DrawAttrib tolerance scale mode is "don't care":
				// try to retrieve scale mode setting from the context object, if it's an IScaleModeProvider...
				IScaleModeProvider sp = dc as IScaleModeProvider;
				if (sp != null)
				{
					// ... and if so ask for the tolerance scale mode setting
					tolScaleMode = sp.TolScaleMode;
				}
			}
			if (tolScaleMode == TolScaleMode.AutoScale)
			{
				minVal = Math.Min(minVal, actVal);
				maxVal = Math.Max(maxVal, actVal);
			}

			// An empty or inverted range cannot be scaled, so a fixed error string is returned
			// instead.
			if (maxVal <= minVal)
			{
				return "*ERROR*";
			}
			int endIdx = _len - 1;
			// calculate unit to pixel factor
			double unitToPix = (double)_len / (maxVal - minVal);
			// For a signed negative nominal, the characters on either side of nominal are swapped,
			// so '+' and '-' follow magnitude rather than position.
			bool negative = _val.Center < 0.0d && _val.Signed;

			// convert float to index in range [0...max length]
			int minIdx = (int)((_val.MinValue - minVal) * unitToPix);
			int nomIdx = (int)((_val.Center - minVal) * unitToPix);
			int maxIdx = (int)((_val.MaxValue - minVal) * unitToPix);
			int actIdx = (int)((actVal - minVal) * unitToPix);

			// Limit maximum to length of indicator
			minIdx = Math.Min(minIdx, endIdx);
			maxIdx = Math.Min(maxIdx, endIdx);
			nomIdx = Math.Min(nomIdx, endIdx);
			actIdx = Math.Min(actIdx, endIdx);

			char sign1 = '-';
			char sign2 = '+';
			char outside = '#';
			if (negative)
			{
				sign1 = '+';
				sign2 = '-';
				if (actVal < _val.MinValue) { outside = UFL; }
				else if (actVal > _val.MaxValue) { outside = OFL; }
			}
			else
			{
				if (actVal > _val.MaxValue) { outside = OFL; }
				else if (actVal < _val.MinValue) { outside = UFL; }
			}

			for (int i = 0; i < _len; i++)
			{
				if (i >= minIdx && i <= maxIdx)
				{
					// Without a valid nominal, the zone is drawn as '=' between its end signs.
					if (_val.IsNomValid)
					{
						txt[i] = (i < nomIdx) ? sign1 : sign2;
					}
					else
					{
						if (i == minIdx) { txt[i] = sign1; }
						else if (i == maxIdx) { txt[i] = sign2; }
						else { txt[i] = EQL; }
					}
				}
			}
			if (nomIdx >= 0 && nomIdx <= endIdx)
			{
				txt[nomIdx] = NOM;
				// When the actual value is outside the limits, a nominal at either end cell is
				// replaced by a sign so that it does not read as the marker.
				if (outside != '#')
				{
					if (nomIdx == 0) { txt[nomIdx] = sign2; }
					else if (nomIdx == endIdx) { txt[nomIdx] = sign1; }
				}
			}
			if (actIdx < 0) { txt[0] = UFL; }
			else if (actIdx > endIdx) { txt[endIdx] = OFL; }
			else { txt[actIdx] = outside; }
			return txt.ToString();
		}
		#endregion

		#region IEvaluable Members
		public double GetValue(object context)
		{
			return _val.ActValue;
		}
		#endregion

	}
}
