/*
 * Replaces the panel's mouse wheel handling. While Scaling is false, each wheel notch scrolls by
 * an eighth of the panel height: vertically, or horizontally when Ctrl is held. While Scaling is
 * true, wheel messages are swallowed and nothing scrolls.
 */
using System.Drawing;
using System.Windows.Forms;
using Drareno.Controls;
using Drareno.Drawing;

namespace Drareno.PageDesign.View
{
	internal class DiagramScrollPanel : Panel
	{
		bool _scaling;

		internal bool Scaling
		{
			get { return _scaling; }
			set { _scaling=value; }
		}

		protected override void WndProc(ref Message m)
		{
			// listen to the mouse wheel message
			if (m.Msg == 0x020A)
			{
				if (!_scaling)
				{
					bool ctrl = KeysUtil.CtrlPressed;

					int z = unchecked((int)m.WParam.ToInt64());
					// The signed wheel delta sits in the high word of WParam, and one notch is
					// 120. On a 400-pixel-high panel, a delta of 240 gives 2 steps and s = 2*400/8
					// = 100 pixels. Partial notches below 120 truncate to 0.
					int delta = ( z >> 16 );
					int steps = delta / 120;
					int s = steps * this.Height / 8;
					int x, y;
					if (ctrl)
					{
						x=this.AutoScrollPosition.X+s;
						y=this.AutoScrollPosition.Y;
					}
					else
					{
						x=this.AutoScrollPosition.X;
						y=this.AutoScrollPosition.Y+s;
					}
					// AutoScrollPosition reads back as negative offsets but is set with positive
					// ones, hence the negation.
					AutoScrollPosition=new Point(-x,-y);
				}
			}
			else
				base.WndProc( ref m );
		}
	}
}
