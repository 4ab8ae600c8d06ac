/*
 * Holds fixed scale bounds of 0.125 to 8 and a screen scale factor. InScaleRange tests a value
 * inclusively and MapToScaleRange clamps it, so 10 becomes 8.
 */
using System;

namespace Drareno.Drawing
{
	// scale limits and screen scale factor
	public sealed class Scaling
	{
		public static readonly float ScreenScale = 3.937008f;
		public static readonly double DefaultMaxScale = 8d;
		public static readonly double DefaultMinScale = 0.125;

		private Scaling()
		{
		}

		public static bool InScaleRange( double scale )
		{
			return scale >= DefaultMinScale && scale <= DefaultMaxScale;
		}

		public static double MapToScaleRange( double scale )
		{
			return Math.Max( Math.Min( scale, DefaultMaxScale ), DefaultMinScale );
		}
	}
}
