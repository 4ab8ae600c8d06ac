/*
 * Stores a horizontal and a vertical alignment separately and converts them to and from one
 * combined Align value. In that value the horizontal part sits in the low four bits and the
 * vertical part in the next four, as the masks below define. Static helpers decode a packed
 * integer, split and join Align values, and map a horizontal alignment to a GDI+ StringAlignment.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Drareno.Drawing
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AlignedAttrib : IAlignable, IAssignable
	{
		public const Align HorBitMask = (Align)0x0f;
		public const Align VertBitMask = (Align)0xf0;

		/// <summary>
		/// Reads the horizontal choice from the low byte and the vertical choice from bits 16 to
		/// 23. Any value other than 1, 2 or 3 in a field adds nothing. Example: 0x20003 gives Right
		/// with Middle, and 0x00002 gives Center alone.
		/// </summary>
		public static Align ParseAlign(int aln)
		{
			Align align = Align.None;

			switch(aln & 0xff)
			{
				case 1:
					align = Align.Left;
					break;
				case 2:
					align = Align.Center;
					break;
				case 3:
					align = Align.Right;
					break;
			}
			switch(aln & 0xff0000)
			{
				case 0x10000:	//65536
					align |= Align.Top;
					break;
				case 0x20000:	//131072
					align |= Align.Middle;
					break;
				case 0x30000:	//196608
					align |= Align.Bottom;
					break;
			}
			return align;
		}

		public static Align ToAlign(HorAlign hor, VertAlign vert)
		{
			// Joins the halves by adding them, so the result splits back through the masks only
			// while each half stays inside its own four bits.
			return (Align)((int)hor + (int)vert);
		}

		public static HorAlign ToHorAlign(Align align)
		{
			return (HorAlign)(align & HorBitMask);
		}

		public static VertAlign ToVertAlign(Align align)
		{
			return (VertAlign)(align & VertBitMask);
		}

		public static StringAlignment ToStringAlign(HorAlign align)
		{
			switch(align)
			{
				case HorAlign.Center:
					return StringAlignment.Center;
				case HorAlign.Right:
					return StringAlignment.Far;
				default:
					// Left and any value not listed fall back to Near.
					return StringAlignment.Near;
			}
		}


		#region IAlignable members

		HorAlign _hor;
		VertAlign _vert;

		[System.ComponentModel.CategoryAttribute("Alignment")]
		public HorAlign HorAlign
		{
			get
			{
				return _hor;
			}
			set
			{
				_hor = value;
			}
		}

		[System.ComponentModel.CategoryAttribute("Alignment")]
		public VertAlign VertAlign
		{
			get
			{
				return _vert;
			}
			set
			{
				_vert = value;
			}
		}

		[System.ComponentModel.CategoryAttribute("Alignment")]
		public Align Align
		{
			get
			{
				return AlignedAttrib.ToAlign(_hor, _vert);
			}
			set
			{
				HorAlign = AlignedAttrib.ToHorAlign(value);
				VertAlign = AlignedAttrib.ToVertAlign(value);
			}
		}
		#endregion

		#region IAssignable members
		[Browsable(false)]
		public virtual bool IsEmpty
		{
			get 
			{
				// A value with only one direction set is not empty.
				return _hor == 0 && _vert == 0;
			}
		}

		public  virtual void Set(object orig)
		{
			// Anything that is not an AlignedAttrib, null included, resets both halves to None.
			if(orig is AlignedAttrib)
				Align = ((AlignedAttrib)orig).Align;
			else
				Align = Align.None;
		}

		public  virtual object Copy()
		{
			return  new AlignedAttrib(this); 
		}
		#endregion

		public AlignedAttrib() 
		{
		}

		public AlignedAttrib(HorAlign hor, VertAlign vert)
		{
			HorAlign = hor;
			VertAlign = vert;
		}

		public AlignedAttrib(Align align)
		{
			Align = align;
		}

		public AlignedAttrib(AlignedAttrib attr)
		{
			Align = attr.Align;
		}

		public override string ToString()
		{
			return Align.ToString();
		}
	}
}
