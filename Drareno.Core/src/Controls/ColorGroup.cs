using System.Drawing;

namespace Drareno.Controls
{
	/// <summary>
	/// Colours of the owner-drawn menus, derived from the system colours; Update recomputes them
	/// after the system colours changed.
	/// </summary>
	public class ColorGroup
	{
		private Color _stripe;
		private Color _selection;
		private Color _border;
		private Color _background;

		public ColorGroup()
		{
			Update();
		}

		/// <summary>Icon column at the left of a menu.</summary>
		public Color Stripe
		{
			get { return _stripe; }
		}

		/// <summary>Fill of the selected item.</summary>
		public Color Selection
		{
			get { return _selection; }
		}

		/// <summary>Frame of the selected item.</summary>
		public Color Border
		{
			get { return _border; }
		}

		/// <summary>Fill behind the item texts.</summary>
		public Color Background
		{
			get { return _background; }
		}

		public void Update()
		{
			_stripe = Blend(SystemColors.Control, SystemColors.Window, 0.5f);
			_selection = Blend(SystemColors.Highlight, SystemColors.Window, 0.3f);
			_border = SystemColors.Highlight;
			_background = Blend(SystemColors.Menu, SystemColors.Window, 0.2f);
		}

		/// <summary>
		/// Mixes weight parts of a with the rest of b.
		/// </summary>
		private static Color Blend(Color a, Color b, float weight)
		{
			return Color.FromArgb(
				(int)(a.R * weight + b.R * (1 - weight)),
				(int)(a.G * weight + b.G * (1 - weight)),
				(int)(a.B * weight + b.B * (1 - weight)));
		}
	}
}
