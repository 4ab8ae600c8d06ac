/*
 * Lays out RImage entries. It gets a frame from CreateFrame with the "Img_" prefix and adds one
 * image shape holding the image content; other entry types go to the base layouter.
 */
using Drareno.Printing.Data;
using Drareno.Drawing;
using Drareno.Shapes;

namespace Drareno.Printing.Layout
{
	/// <summary>
	/// Summary description for ImageLayouter.
	/// </summary>
	internal class ImageLayouter : FrameBaseLayouter
	{
		public ImageLayouter(ReportLayouter layouter) : 
			base(layouter, typeof(RImage))
		{
		}

		public override void Layout(REntry entry)
		{
			RImage rImg = entry as RImage;
			if (rImg == null)
				base.Layout(entry);
			else LayoutImage(rImg);
		}

		private void LayoutImage(RImage item)
		{
			float labRat;
			IFrame owner = this.CreateFrame(item, "Img_", out labRat);
			// If no frame is created, the image is skipped.
			if (owner != null)
			{
				// The shape starts at the frame origin and uses the full width and the height less
				// labRat; for example, a height of 50 with labRat 8 gives 42.
				DImageShape ims = new DImageShape(0, 0, 
					owner.Width, owner.Height - labRat, 0);
				ims.Image = item.Content;
				owner.Shapes.Add(ims);
			}
		}
	}
}
