/*
 * A scalable drawable that draws nothing and always reports itself as not visible. It only carries
 * a width and height, which it returns as its minimum size, so it works as a fixed-size
 * placeholder in layout. Init, Dispose and both Draw overloads are empty. The property setters
 * clamp the size to at least zero; the constructors store the values as given.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Drareno.Drawing
{
	/* ----------------------------------------------------------------- */
	/// <summary>
	/// FillAttrib
	/// </summary>
	/* ----------------------------------------------------------------- */
	public class FillAttrib : IScaledDrawable, IDisposable
	{
		#region Constructors

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// FillAttrib
		/// </summary>
		/* ----------------------------------------------------------------- */
		public FillAttrib() {
			// The default size is 0 by 0, so the minimum size is empty.
			_w = 0;
			_h = 0;
		}

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// FillAttrib
		/// </summary>
		/* ----------------------------------------------------------------- */
		public FillAttrib(float width) {
			// Only the width is set; the height stays 0.
			_w = width;
			_h = 0;
		}

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// FillAttrib
		/// </summary>
		/* ----------------------------------------------------------------- */
		public FillAttrib(float width, float height) {
			// These values are not clamped, unlike the setters, so a negative argument is kept as
			// it is.
			_w = width;
			_h = height;
		}

		#endregion

		#region Properties

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// Visible
		/// </summary>
		/* ----------------------------------------------------------------- */
		public bool Visible {
			// Always false; assignments are discarded.
			get { return false; }
			set {}
		}

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// Width
		/// </summary>
		/* ----------------------------------------------------------------- */
		[Category("Size")]
		public float Width {
			get { return _w; }
			// Negative values become 0. For example, -3 is stored as 0 and 5 stays 5.
			set { _w = Math.Max(value, 0); }
		}

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// Height
		/// </summary>
		/* ----------------------------------------------------------------- */
		[Category("Size")]
		public float Height {
			get { return _h; }
			// Clamped to zero like Width.
			set { _h = Math.Max(value, 0); }
		}

		#endregion

		#region Methods

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// Dispose
		/// </summary>
		/* ----------------------------------------------------------------- */
		public virtual void Dispose() {
		}

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// Init
		/// </summary>
		/* ----------------------------------------------------------------- */
		public void Init(object context) {
		}

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// Copy
		/// </summary>
		/* ----------------------------------------------------------------- */
		public object Copy() {
			// The copy goes through the two-argument constructor, so it keeps the stored values
			// exactly as they are.
			return new FillAttrib(Width, Height);
		}

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// GetMinimumSize
		/// </summary>
		/* ----------------------------------------------------------------- */
		public SizeF GetMinimumSize(IGraphics g, object context) {
			// The graphics object and context are ignored; the result is just the stored size.
			return new SizeF(_w, _h);
		}

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// Draw
		/// </summary>
		/* ----------------------------------------------------------------- */
		public void Draw(IGraphics g, float width, float height) {
		}

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// Draw
		/// </summary>
		/* ----------------------------------------------------------------- */
		public void Draw(IGraphics g, float width, float height, object context) {
		}

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// ToString
		/// </summary>
		/* ----------------------------------------------------------------- */
		public override string ToString()
		{
			// Writes both dimensions inside square brackets, separated by "; ", using the
			// project's number formatter.
			return "[" + Util.Strings.Format((double)_w) + "; " + Util.Strings.Format((double)_h) + "]";
		}

		#endregion

		#region Variables
		/* ----------------------------------------------------------------- */
		private float _w; // Width
		private float _h; // Height
		#endregion
	}
}
