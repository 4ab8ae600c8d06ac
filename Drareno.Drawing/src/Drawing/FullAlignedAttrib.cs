namespace Drareno.Drawing {
	using System;
	using System.Drawing;

	/// <summary>
	/// This class describes attributes that provide all or some information and formatting
	/// aids for end-to-end print alignment of common controls.
	/// </summary>
	public class FullAlignedAttrib : AlignedAlias, IFullAlignable {
		//
		// Variables wrapped by FullAlignedAttrib settable properties...
		//
		private Font _font;
		/// <summary>
		/// Color.Empty here marks "no text color set"; IsEmpty tests it through
		/// ColorContainer.IsEmpty.
		/// </summary>
		private System.Drawing.Color _color;
		private TextStyle _textStyle;
		private NumberStyle _numStyle;
		/// <summary>
		/// NumberFormat.UnusedFractDigits, not zero, means "digits unspecified", so zero stays a
		/// valid request for no fractional digits.
		/// </summary>
		private int _digits;
		private Unit _unit;
		private UnitPrefix _prefix;
		private ImageAlign _imAlign;
		/// <summary>
		/// NaN means "no scale set"; any other value is never below ImageAttrib.MinImageScale.
		/// </summary>
		private float _imScale;

		/// <summary>
		/// Provides an empty FullAlignedAttrib.
		/// Use <see cref="FullAlignedAttrib.IsEmpty"/> to check if any of its properties are set.
		/// </summary>
		public FullAlignedAttrib() {
			// Passing null sets every field to its "unspecified" value, so a new instance reports
			// IsEmpty as true as long as the base part is empty too.
			SetAttrib(null);
		}

		/// <summary>
		/// Duplicate a FullAlignedAttrib.
		/// </summary>
		/// <param name="attrib"></param>
		public FullAlignedAttrib(FullAlignedAttrib attrib)
			: base(attrib) {
			// The base constructor copies the inherited settings first; this call then copies the
			// fields declared here.
			SetAttrib(attrib);
		}

		/// <summary>
		/// Get or set the desired TextStyle for the control text.
		/// </summary>
		[System.ComponentModel.Category("Text")]
		public TextStyle TextStyle {
			get {
				return _textStyle;
			}
			set {
				_textStyle = value;
			}
		}

		/// <summary>
		/// Get or set the desired text color.
		/// </summary>
		[System.ComponentModel.Category("Text")]
		public Color TextColor {
			get {
				return _color;
			}
			set {
				_color = value;
			}
		}

		/// <summary>
		/// Get or set the font used to render text.
		/// </summary>
		[System.ComponentModel.Category("Text")]
		public Font Font {
			get {
				return _font;
			}
			set {
				_font = value;
			}
		}

		/// <summary>
		/// Get or set the unit to be displayed by the control. Use <see cref="Unit.None"/> to leave the unit unspecified.
		/// </summary>
		[System.ComponentModel.Category("Number")]
		public Unit Unit {
			get {
				return _unit;
			}
			set {
				_unit = value;
			}
		}

		/// <summary>
		/// Get or set the unit prefix to be displayed by the number.
		/// </summary>
		[System.ComponentModel.Category("Number")]
		public UnitPrefix Prefix {
			get {
				return _prefix;
			}
			set {
				_prefix = value;
			}
		}

		/// <summary>
		/// Get or set the number style to be displayed by the control.
		/// Use <see cref="NumberStyle.None"/> to leave the number style unspecified.
		/// </summary>
		[System.ComponentModel.Category("Number")]
		public NumberStyle NumberStyle {
			get {
				return _numStyle;
			}
			set {
				_numStyle = value;
			}
		}

		/// <summary>
		/// Get or set the number of fractional digits for numbers displayed by the control.
		/// Use <see cref="NumberFormat.UnusedFractDigits"/> to leave the number of digits unspecified.
		/// </summary>
		[System.ComponentModel.Category("Number")]
		public int FractDigits {
			get {
				return _digits;
			}
			set {
				_digits = value;
			}
		}

		/// <summary>
		/// Get or set the image alignment to be used by the control.
		/// </summary>
		[System.ComponentModel.Category("Image")]
		public ImageAlign ImageAlign {
			get {
				return _imAlign;
			}
			set {
				_imAlign = value;
			}
		}

		/// <summary>
		/// Get or set the image scale to be used by the control.
		/// </summary>
		[System.ComponentModel.Category("Image")]
		public float ImageScale {
			get {
				return _imScale;
			}
			set {
				// NaN is kept as the "unset" marker and skips clamping. Any other value is raised
				// to at least ImageAttrib.MinImageScale, so a copy can never carry a smaller
				// scale.
				_imScale = (!float.IsNaN(value)) ? Math.Max(value, ImageAttrib.MinImageScale) : float.NaN;
			}
		}

		//
		// IAliasable...
		//

		/// <summary>
		/// Required by <see cref="IAliasable"/> to return itself and make this class eligible for aliasing.
		/// </summary>
		public override object AliasValue {
			get {
				return this;
			}
			set {
				// Assigning an alias value copies its settings into this instance, so the returned
				// object stays the same reference.
				Set(value);
			}
		}

		//
		// IIsEmpty...
		//

		/// <summary>
		/// Exposes the <see cref="IIsEmpty"/> interface of this class.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public override bool IsEmpty {
			get {
				// The text color counts as empty only when ColorContainer reports it so. The image
				// scale counts as empty only when it is NaN, because zero or a positive number is
				// a real setting.
				return base.IsEmpty &&
					(_font == null) &&
					ColorContainer.IsEmpty(_color) &&
					TextStyle == TextStyle.None &&
					Unit == Unit.None &&
					Prefix == UnitPrefix.None &&
					NumberStyle == NumberStyle.None &&
					FractDigits == NumberFormat.UnusedFractDigits &&
					ImageAlign == ImageAlign.None &&
					float.IsNaN(_imScale);
			}
		}

		//
		// --- Duplication ---
		//

		private void SetAttrib(FullAlignedAttrib attr) {
			if (attr != null) {
				Font = attr.Font;
				TextColor = attr.TextColor;
				TextStyle = attr.TextStyle;
				NumberStyle = attr.NumberStyle;
				FractDigits = attr.FractDigits;
				Unit = attr.Unit;
				Prefix = attr.Prefix;
				ImageAlign = attr.ImageAlign;
				ImageScale = attr.ImageScale;
			}
			else {
				Font = null;
				TextColor = Color.Empty;
				TextStyle = TextStyle.None;
				NumberStyle = NumberStyle.None;
				FractDigits = NumberFormat.UnusedFractDigits;
				Unit = Unit.None;
				Prefix = UnitPrefix.None;
				ImageAlign = ImageAlign.None;
				ImageScale = float.NaN;
			}
		}

		/// <summary>
		/// Copies settings from another FullAlignedAttrib into itself.
		/// </summary>
		/// <param name="orig"></param>
		public override void Set(object orig) {
			// The base settings are copied first, whatever type orig is. If orig is not a
			// FullAlignedAttrib, including null, the fields declared here are reset to
			// "unspecified" rather than left as they were.
			base.Set(orig);
			FullAlignedAttrib attr = orig  as FullAlignedAttrib;
			if (attr != null) {
				Font = attr.Font;
				TextColor = attr.TextColor;
				TextStyle = attr.TextStyle;
				NumberStyle = attr.NumberStyle;
				FractDigits = attr.FractDigits;
				Unit = attr.Unit;
				Prefix = attr.Prefix;
				ImageAlign = attr.ImageAlign;
				ImageScale = attr.ImageScale;
			}
			else {
				Font = null;
				TextColor = Color.Empty;
				TextStyle = TextStyle.None;
				NumberStyle = NumberStyle.None;
				FractDigits = NumberFormat.UnusedFractDigits;
				Unit = Unit.None;
				Prefix = UnitPrefix.None;
				ImageAlign = ImageAlign.None;
				ImageScale = float.NaN;
			}
		}

		/// <summary>
		/// Duplicate FullAlignedAttrib.
		/// </summary>
		/// <returns></returns>
		public override object Copy() {
			return new FullAlignedAttrib(this);
		}

		/// <summary>
		/// Returns an empty string.
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			return "";
		}
	}
}
