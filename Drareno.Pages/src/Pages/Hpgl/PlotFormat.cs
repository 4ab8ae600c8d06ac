/*
 * Maps a plot size to a named paper format by comparing its longer and shorter sides, within a
 * fixed tolerance, against a table of known sizes. The orientation of the size does not matter,
 * and a size that matches nothing becomes Userdef.
 */
namespace Drareno.Pages.Hpgl {
	using System;
	using Drareno.Drawing;

	internal class PlotFormat {
		/// <summary>
		/// The tolerance is inclusive: a side is matched when it differs from the table value by at
		/// most 2.0.
		/// </summary>
		private static readonly float			DELTA = 2.0f;
		private float _min;
		private float _max;
		private PaperFormat _format;
		/// <summary>
		/// Each entry is (long side, short side). The table is searched in order and the first
		/// match wins, so when entries overlap, the earlier one takes precedence.
		/// </summary>
		private static readonly PlotFormat[]		FORMATS = new PlotFormat[] { 
			new PlotFormat(1018.23f, 720.00f, PaperFormat.A0),
			new PlotFormat(958.29f, 720.00f, PaperFormat.E),
			new PlotFormat(720.00f, 509.12f, PaperFormat.A1),
			new PlotFormat(720.00f, 479.15f, PaperFormat.D),
			new PlotFormat(509.12f, 360.00f, PaperFormat.A2),
			new PlotFormat(479.15f, 370.29f, PaperFormat.C),
			new PlotFormat(392.00f, 277.18f, PaperFormat.A3),
			new PlotFormat(370.29f, 239.15f, PaperFormat.B),
			new PlotFormat(360.00f, 254.56f, PaperFormat.A3),
			new PlotFormat(285.00f, 197.00f, PaperFormat.A4),
			new PlotFormat(278.60f, 197.00f, PaperFormat.A4),
			new PlotFormat(254.56f, 180.00f, PaperFormat.A4),
			new PlotFormat(239.15f, 185.06f, PaperFormat.A)
		};

		public static PaperFormat Lookup(float w, float h) {
			// Sorting the sides first makes portrait and landscape look the same. For example,
			// Lookup(720, 1018) gives min 720 and max 1018, which matches the A0 entry.
			float min = Math.Min(w, h);
			float max = Math.Max(w, h);
			foreach (PlotFormat format in FORMATS) {
				if (Math.Abs(max-format._max) <= DELTA) {
					if (Math.Abs(min-format._min) <= DELTA) {
						return format._format;
					}
				}
			}
			
			return PaperFormat.Userdef;
		}

		/// <summary>
		/// The arguments are taken as max then min, the reverse of the field order.
		/// </summary>
		private PlotFormat(float max, float min, PaperFormat format) {
			_min    = min;
			_max    = max;
			_format = format;
		}
	}
}
