/*
 * Pairs a rectangle with an integer index that only the constructor sets, while the rectangle can
 * be replaced whole or changed one coordinate or size at a time.
 */
using System.Drawing;

namespace Drareno.Controls
{
	internal class MultiRect
	{
		protected Rectangle _rect;
		protected int _index;

		public MultiRect ( Rectangle rect, int index)
		{
			_rect	= rect;
			_index	= index;
		}
		
		public int Index
		{
			get
			{
				return _index;
			}
		}

		public Rectangle Rect
		{
			get
			{
				return _rect;
			}
			set
			{
				_rect = value;
			}
		}

		public int X
		{
			get
			{
				return _rect.X;
			}
			set
			{
				// Writes into the stored struct field itself, so the change is kept rather than
				// applied to a copy.
				_rect.X = value;
			}
		}

		public int Y
		{
			get
			{
				return _rect.Y;
			}
			set
			{
				_rect.Y = value;
			}
		}

		public int Width
		{
			get
			{
				return _rect.Width;
			}
			set
			{
				_rect.Width = value;
			}
		}
		public int Height
		{
			get
			{
				return _rect.Height;
			}
			set
			{
				_rect.Height = value;
			}
		}
	}
}
