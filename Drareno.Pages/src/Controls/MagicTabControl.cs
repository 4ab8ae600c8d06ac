using System;
using System.Windows.Forms;

namespace Drareno.Controls
{
	/// <summary>
	/// How the tabs of a MagicTabControl look.
	/// </summary>
	public enum VisualAppearance
	{
		MultiBox,
		Pad
	}

	/// <summary>
	/// Drawing style of a MagicTabControl.
	/// </summary>
	public enum VisualStyle
	{
		IDE,
		Flat
	}

	/// <summary>
	/// Thin tab control of the plot editors: a WinForms TabControl with the settings the
	/// editors make. Appearance Pad shows flat buttons; the tabs sit at the top or the bottom.
	/// </summary>
	public class MagicTabControl : TabControl
	{
		private VisualAppearance	_appearance = VisualAppearance.MultiBox;
		private VisualStyle			_style = VisualStyle.IDE;
		private bool				_pixelBorder;
		private bool				_showClose = true;
		private bool				_showArrows = true;

		public new VisualAppearance Appearance
		{
			get { return _appearance; }
			set
			{
				_appearance = value;
				base.Appearance = (value == VisualAppearance.Pad) ? TabAppearance.FlatButtons : TabAppearance.Normal;
			}
		}

		public VisualStyle Style
		{
			get { return _style; }
			set { _style = value; }
		}

		public bool IDEPixelBorder
		{
			get { return _pixelBorder; }
			set { _pixelBorder = value; }
		}

		public bool PositionTop
		{
			get { return Alignment == TabAlignment.Top; }
			set { Alignment = value ? TabAlignment.Top : TabAlignment.Bottom; }
		}

		public bool ShowClose
		{
			get { return _showClose; }
			set { _showClose = value; }
		}

		public bool ShowArrows
		{
			get { return _showArrows; }
			set { _showArrows = value; }
		}
	}

	/// <summary>
	/// Page of a MagicTabControl; Title is the tab's text.
	/// </summary>
	public class MagicTabPage : TabPage
	{
		public string Title
		{
			get { return Text; }
			set { Text = value; }
		}
	}
}
