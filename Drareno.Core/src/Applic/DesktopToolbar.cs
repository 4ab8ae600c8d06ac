using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drareno.Applic
{
	/// <summary>
	/// Screen edge a desktop tool bar sits on; Float leaves it where the user puts it.
	/// </summary>
	public enum AppBarEdges
	{
		Left,
		Top,
		Right,
		Bottom,
		Float
	}

	/// <summary>
	/// How the service bar's buttons show their views: image left of the text, image above the
	/// text, or the image only.
	/// </summary>
	public enum LayoutStyle
	{
		ImageLeft,
		ImageTop,
		ImageOnly
	}

	/// <summary>
	/// A view that can sit on an edge of the screen's working area. On an edge it keeps to that
	/// edge when it is resized; floating, it keeps the place it had before.
	/// </summary>
	public abstract class DesktopToolbar : ServiceView
	{
		private AppBarEdges _edge = AppBarEdges.Float;
		private Point _floatLocation;

		protected DesktopToolbar() : base()
		{
		}

		public AppBarEdges Edge
		{
			get { return _edge; }
			set
			{
				if (_edge != value)
				{
					if (_edge == AppBarEdges.Float)
					{
						_floatLocation = Location;
					}
					_edge = value;
					if (_edge == AppBarEdges.Float)
					{
						Location = _floatLocation;
					}
					TriggerResize();
					PlaceOnEdge();
				}
			}
		}

		/// <summary>
		/// Releases the edge; the bar floats from then on.
		/// </summary>
		protected void AppbarRemove()
		{
			_edge = AppBarEdges.Float;
		}

		/// <summary>
		/// Called when the bar's edge changed, so the bar can fit its size to it.
		/// </summary>
		protected virtual void TriggerResize()
		{
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			PlaceOnEdge();
		}

		private void PlaceOnEdge()
		{
			if (_edge == AppBarEdges.Float)
			{
				return;
			}
			Rectangle area = Screen.FromControl(this).WorkingArea;
			Point location = Location;
			switch (_edge)
			{
				case AppBarEdges.Left:
					location = new Point(area.Left, area.Top);
					break;
				case AppBarEdges.Top:
					location = new Point(area.Left, area.Top);
					break;
				case AppBarEdges.Right:
					location = new Point(area.Right - Width, area.Top);
					break;
				case AppBarEdges.Bottom:
					location = new Point(area.Left, area.Bottom - Height);
					break;
			}
			if (location != Location)
			{
				Location = location;
			}
		}
	}
}
