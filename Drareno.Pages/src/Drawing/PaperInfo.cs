using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;

namespace Drareno.Drawing
{
	/// <summary>
	/// Paper of a page: format, orientation, size and margins, all in millimetres. Width and
	/// Height are those of the paper as it lies, so a landscape A4 is 297 wide. The standard
	/// formats take their size from the table below; only Userdef keeps a size of its own.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PaperInfo
	{
		public const float DefaultMargin = 10F;

		/// <summary>
		/// Short and long side of each PaperFormat, in declaration order (Userdef starts as A4;
		/// A to E are the ANSI sheets).
		/// </summary>
		private static readonly float[,] _sizes =
		{
			{ 210F, 297F },			// Userdef
			{ 841F, 1189F },		// A0
			{ 594F, 841F },			// A1
			{ 420F, 594F },			// A2
			{ 297F, 420F },			// A3
			{ 210F, 297F },			// A4
			{ 148F, 210F },			// A5
			{ 105F, 148F },			// A6
			{ 215.9F, 279.4F },		// A (Letter)
			{ 279.4F, 431.8F },		// B (Ledger)
			{ 431.8F, 558.8F },		// C
			{ 558.8F, 863.6F },		// D
			{ 863.6F, 1117.6F }		// E
		};

		/// <summary>
		/// Two sizes match when each side differs by less than this (hundredths of an inch).
		/// </summary>
		private const int MatchTolerance = 5;

		private PaperFormat		_format;
		private PageOrientation	_orientation;
		private float			_width;
		private float			_height;
		private float			_left;
		private float			_right;
		private float			_top;
		private float			_bottom;
		private bool			_userChanged;

		public event EventHandler Changed;

		/// <summary>
		/// A4 portrait with default margins.
		/// </summary>
		public PaperInfo() : this(PaperFormat.A4, PageOrientation.Portrait)
		{
		}

		public PaperInfo(PaperFormat format, PageOrientation orientation)
		{
			_format = format;
			_orientation = orientation;
			_width = _sizes[0, 0];
			_height = _sizes[0, 1];
			_left = _right = _top = _bottom = DefaultMargin;
			UpdateSize();
		}

		/// <summary>
		/// Short form "format,orientation", e.g. "A4,P" or "A3,L" (P portrait, L landscape), the
		/// form ToString writes.
		/// </summary>
		public PaperInfo(string paper) : this()
		{
			string[] parts = paper.Split(',');
			_format = (PaperFormat)Enum.Parse(typeof(PaperFormat), parts[0].Trim(), true);
			if (parts.Length > 1 && parts[1].Trim().ToUpper().StartsWith("L"))
				_orientation = PageOrientation.Landscape;
			UpdateSize();
		}

		[RefreshProperties(RefreshProperties.All)]
		public PaperFormat PaperFormat
		{
			get { return _format; }
			set
			{
				if (_format != value)
				{
					_format = value;
					UpdateSize();
					OnChanged();
				}
			}
		}

		[RefreshProperties(RefreshProperties.All)]
		public PageOrientation Orientation
		{
			get { return _orientation; }
			set
			{
				if (_orientation != value)
				{
					_orientation = value;
					UpdateSize();
					OnChanged();
				}
			}
		}

		[Browsable(false)]
		public bool Portrait
		{
			get { return _orientation == PageOrientation.Portrait; }
		}

		[Browsable(false)]
		public bool Landscape
		{
			get { return _orientation == PageOrientation.Landscape; }
			set { Orientation = value ? PageOrientation.Landscape : PageOrientation.Portrait; }
		}

		/// <summary>
		/// Paper width; set it for the Userdef format, the others keep their standard size.
		/// </summary>
		public float Width
		{
			get { return _width; }
			set
			{
				if (_width != value)
				{
					_width = value;
					OnChanged();
				}
			}
		}

		public float Height
		{
			get { return _height; }
			set
			{
				if (_height != value)
				{
					_height = value;
					OnChanged();
				}
			}
		}

		[Browsable(false)]
		public SizeF Size
		{
			get { return new SizeF(_width, _height); }
			set
			{
				if (_width != value.Width || _height != value.Height)
				{
					_width = value.Width;
					_height = value.Height;
					OnChanged();
				}
			}
		}

		public float LeftMargin
		{
			get { return _left; }
			set { if (_left != value) { _left = value; OnChanged(); } }
		}

		public float RightMargin
		{
			get { return _right; }
			set { if (_right != value) { _right = value; OnChanged(); } }
		}

		public float TopMargin
		{
			get { return _top; }
			set { if (_top != value) { _top = value; OnChanged(); } }
		}

		public float BottomMargin
		{
			get { return _bottom; }
			set { if (_bottom != value) { _bottom = value; OnChanged(); } }
		}

		/// <summary>
		/// Sets the four margins at once.
		/// </summary>
		[Browsable(false)]
		public float AllMargins
		{
			set
			{
				if (_left != value || _right != value || _top != value || _bottom != value)
				{
					_left = _right = _top = _bottom = value;
					OnChanged();
				}
			}
		}

		/// <summary>
		/// The whole paper, from (0,0).
		/// </summary>
		[Browsable(false)]
		public RectangleF OuterBounds
		{
			get { return new RectangleF(0F, 0F, _width, _height); }
		}

		/// <summary>
		/// Set once the user has chosen the paper of a page, so that a page's own paper (an HPGL
		/// plot's) no longer replaces it.
		/// </summary>
		[Browsable(false)]
		public bool UserChanged
		{
			get { return _userChanged; }
			set { _userChanged = value; }
		}

		/// <summary>
		/// Copies format, orientation, size and margins, and raises Changed once if any differs.
		/// Null sets the defaults (A4 portrait).
		/// </summary>
		public void Set(PaperInfo info)
		{
			if (info == null) info = new PaperInfo();
			bool changed = _format != info._format || _orientation != info._orientation
				|| _width != info._width || _height != info._height
				|| _left != info._left || _right != info._right
				|| _top != info._top || _bottom != info._bottom;
			_format = info._format;
			_orientation = info._orientation;
			_width = info._width;
			_height = info._height;
			_left = info._left;
			_right = info._right;
			_top = info._top;
			_bottom = info._bottom;
			if (changed) OnChanged();
		}

		/// <summary>
		/// Tells the listeners again, e.g. to lay out a page that was hidden.
		/// </summary>
		public void Refresh()
		{
			OnChanged();
		}

		/// <summary>
		/// A printer paper size of this paper, upright (printing turns landscape pages).
		/// </summary>
		public PaperSize ConvertToPaperSize()
		{
			return new PaperSize(_format.ToString(), ToHundredthInch(ShortSide), ToHundredthInch(LongSide));
		}

		/// <summary>
		/// True when a printer's paper size has the size of this paper, upright or turned.
		/// </summary>
		public bool MatchPaperSize(PaperSize size)
		{
			int s = System.Math.Min(size.Width, size.Height);
			int l = System.Math.Max(size.Width, size.Height);
			return System.Math.Abs(s - ToHundredthInch(ShortSide)) < MatchTolerance
				&& System.Math.Abs(l - ToHundredthInch(LongSide)) < MatchTolerance;
		}

		public override string ToString()
		{
			return _format + "," + (Portrait ? "P" : "L");
		}

		private float ShortSide { get { return System.Math.Min(_width, _height); } }

		private float LongSide { get { return System.Math.Max(_width, _height); } }

		private static int ToHundredthInch(float mm)
		{
			return (int)System.Math.Round(mm / 0.254F);
		}

		/// <summary>
		/// Standard formats take the table's size; a user-defined paper is turned when the
		/// orientation no longer fits its sides.
		/// </summary>
		private void UpdateSize()
		{
			float w = _width, h = _height;
			if (_format != PaperFormat.Userdef)
			{
				w = _sizes[(int)_format, 0];
				h = _sizes[(int)_format, 1];
			}
			if ((_orientation == PageOrientation.Landscape) == (w < h))
			{
				float t = w; w = h; h = t;
			}
			_width = w;
			_height = h;
		}

		private void OnChanged()
		{
			EventHandler handler = Changed;
			if (handler != null) handler(this, EventArgs.Empty);
		}
	}
}
