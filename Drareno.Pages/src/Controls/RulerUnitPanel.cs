/*
 * Paints a bordered box showing a ruler's unit label: "mm" when the shared RulerInfo is metric,
 * "in" otherwise. The label is centred at the top in the ruler's label colour and font. All
 * drawing happens in OnPaintBackground, and Dispose releases the string format.
 */
using System.Drawing;
using System.Windows.Forms;
using Drareno.Drawing;

namespace Drareno.Controls
{
	public class RulerUnitPanel : Panel
	{
		RulerInfo	_info = null;
		StringFormat	_cStrFormat = null;

		public RulerUnitPanel (RulerInfo info)
		{
			_info = info;
			_cStrFormat = new StringFormat ();
			_cStrFormat.Alignment = StringAlignment.Center;
		}

		protected override void Dispose (bool disposing)
		{
			_info = null;
			if (_cStrFormat != null)
			{
				_cStrFormat.Dispose ();
				_cStrFormat = null;
			}

			base.Dispose (disposing);
		}

		protected override void OnPaintBackground (PaintEventArgs e)
		{
			Graphics graph 			= e.Graphics;
			Brush brush 		= new SolidBrush (_info.LabelColor);	

			graph.Clear (SystemColors.Control);

			// Subtracting 1 places the border lines on the last visible pixel column and row.
			int					rWidth = Width - 1;
			int					rHeight = Height - 1;	

			graph.DrawLine (SystemPens.ControlDarkDark, 0, rHeight, rWidth, rHeight);
			graph.DrawLine (SystemPens.ControlDarkDark, rWidth, 0, rWidth, rHeight);
			graph.DrawLine (SystemPens.ControlDarkDark, 0, 0, rWidth, 0);
			graph.DrawLine (SystemPens.ControlDarkDark, 0, 0, 0, rHeight);
			
			// With no font only the border is drawn; the brush is disposed either way.
			if (_info.Font != null)
			graph.DrawString (_info.Metric? "mm": "in", _info.Font, brush,
						rWidth/2, 1, _cStrFormat);		
			brush.Dispose ();
		}
	}
}
