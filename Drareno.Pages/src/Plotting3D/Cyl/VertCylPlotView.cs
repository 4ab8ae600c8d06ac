using System;
using System.ComponentModel;
using System.Globalization;
using Drareno.Drawing;
using Drareno.Plotting;

namespace Drareno.Plotting3D.Cyl
{
	/// <summary>Base class for the vertical views (main axis, excenter): a bar with labels
	/// beside it, one label per section.</summary>
	public abstract class VertCylPlotView : CylPlotView
	{
		#region attributes
		/// <summary>Number of fraction digits; negative keeps trailing zeroes.</summary>
		protected int _fractDigits = 2;
		/// <summary>Side of the client area the bar hugs; Center puts it in the middle.</summary>
		protected HorAlign _barAlign = HorAlign.Center;
		/// <summary>Side of the bar the labels go to when the bar is centred.</summary>
		protected HorAlign _labAlign = HorAlign.Right;
		/// <summary>Distance of the labels from the bar.</summary>
		protected float _labOffs = 1.0f;
		/// <summary>Unit of the labels.</summary>
		protected UnitAttrib _unitAttr;
		#endregion

		/// <summary>Constructor</summary>
		public VertCylPlotView()
		{
			Init();
		}
		/// <summary>Constructor</summary>
		/// <param name="views">Host plot view</param>
		public VertCylPlotView(CylPlotViews views) : base(views)
		{
			Init();
		}

		private void Init()
		{
			_unitAttr = new UnitAttrib();
			_unitAttr.Factor = 1;
		}

		[Category("Label")]
		public int FractDigits
		{
			get { return _fractDigits; }
			set
			{
				if (_fractDigits != value)
				{
					_fractDigits = value;
					FireChangedEvent();
				}
			}
		}

		[Category("Label")]
		public HorAlign BarAlign
		{
			get { return _barAlign; }
			set
			{
				if (_barAlign != value)
				{
					_barAlign = value;
					FireChangedEvent();
				}
			}
		}

		[Category("Label")]
		public HorAlign LabelAlign
		{
			get { return _labAlign; }
			set
			{
				if (_labAlign != value)
				{
					_labAlign = value;
					FireChangedEvent();
				}
			}
		}

		[Category("Label")]
		public float LabelOffset
		{
			get { return _labOffs; }
			set
			{
				if (_labOffs != value)
				{
					_labOffs = value;
					FireChangedEvent();
				}
			}
		}

		[Category("Unit")]
		public UnitAttrib Unit
		{
			get { return _unitAttr; }
			set
			{
				_unitAttr.Set(value);
				FireChangedEvent();
			}
		}

		/// <summary>
		/// Formats a label value with FractDigits digits; with a negative count the trailing
		/// zeroes are kept, e.g. 1.5 gives "1.50" (-2) or "1.5" (2).
		/// </summary>
		public string FormatLabel(float val)
		{
			int dig = Math.Abs(_fractDigits);
			char ch = _fractDigits < 0 ? '0' : '#';
			string fmt = dig > 0 ? "0." + new string(ch, dig) : "0";
			return val.ToString(fmt, CultureInfo.InvariantCulture);
		}
	}
}
