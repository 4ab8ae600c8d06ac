using System.Drawing;

namespace Drareno.Controls
{
	/// <summary>
	/// Text colours of input boxes for valid and invalid content.
	/// </summary>
	public sealed class NetColors
	{
		private NetColors()
		{
		}

		public static Color ValidText
		{
			get { return SystemColors.WindowText; }
		}

		public static Color InvalidText
		{
			get { return Color.Red; }
		}
	}
}
