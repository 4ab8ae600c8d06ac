/*
 * Places report frames onto the body frame of the current page, stacking each one below the
 * content already there and opening a new inner page when it does not fit. CreateFrame builds a
 * frame from the template's "Frame" alias, names and sizes it from a report entry and inserts the
 * entry's aliases. It then hands the frame to LayoutFrame, which positions it and its optional
 * label and returns the label height as an offset.
 */
using System;

using Drareno.Alias;
using Drareno.Drawing;
using Drareno.Pages;
using Drareno.Printing.Data;
using Drareno.Services;
using Drareno.Xml;

namespace Drareno.Printing.Layout
{
	internal abstract class FrameBaseLayouter : EntryLayouter
	{
		protected FrameBaseLayouter(ReportLayouter layouter, Type type) : base(layouter, type)
		{
		}

		protected float LayoutFrame(IFrame frame)
		{
			float offset = 0;
			IFrame body = _layouter.GetBodyFrame();
			if (body == null)
				return 0;

			float y = _layouter.GetBottomOffset(body);

			// Only one new page is tried; the frame is placed on it even if it is still taller
			// than the body.
			if (y + frame.Height > body.Height)
			{
				_layouter.CreateInnerPage();
				body = _layouter.GetBodyFrame();
				if (body == null)
					return offset;
				y = _layouter.GetBottomOffset(body);
			}

			frame.X = 0;
			frame.Y = y;

			IFrame label = frame.FindFrame("LabelFrame");
			if (label != null)
			{
				offset = label.Height;

				// bind label and frame size 
				float horBorder = label.Width - frame.Width;
				label.X = 0;
				label.Width = frame.Width;

				if (label.Shapes.Count > 0)
				{
					ITextShape ts = label.Shapes[0] as ITextShape;
					if (ts != null)
						ts.Width -= horBorder;
				}
				frame.Spacing.Top = 0f;
				
				switch (_layouter.LayoutAttributes.LabelAlign)
				{
					case LabelAlignMode.None:
					case LabelAlignMode.Bottom:
						label.Y = Math.Max(0, frame.Height - label.Height);
						break;
					case LabelAlignMode.Top:
						label.Y = -label.Height;
						frame.Spacing.Top = label.Height;
						break;
					case LabelAlignMode.Hidden:
						// Hidden labels are moved far above the frame and add no offset.
						label.Y = -1000;
						offset = 0;
						break;
				}
			}

			body.Shapes.Add(frame);
			return offset;
		}

		protected IFrame CreateFrame(RFrameBase item, string prefix, out float labelHeight)
		{
            IReportTemplate template = _layouter.Template;
			IFrame frame = AliasUtil.LookupFirst(template, "Frame") as IFrame;
			if (frame == null)
			{
				Logger.LogWarning(this, nameof(CreateFrame), "'Frame'-Frame not found in Template");
				labelHeight = 0;
				return null;
			}

			IFrame f = (IFrame)XmlFacade.Copy(frame);
			// The name is the prefix plus the entry's index, so "Entry" with index 3 gives
			// "Entry3". A width of 0 or less keeps the template's width.
			f.Name = $"{prefix}{_layouter.Workpiece.GetEntryIndex(item)}";
			f.Height = Math.Max(0, item.Height);
			if (item.Width > 0)
				f.Width = item.Width;

			AliasUtil.InsertAliases(f, item.GetAliases());
			labelHeight = LayoutFrame(f);
			// PageNr is recorded after LayoutFrame so it reflects any page break that layout
			// caused.
			item.PageNr = _layouter.CurrentPageNr;
			return f;
		}
	}
}
