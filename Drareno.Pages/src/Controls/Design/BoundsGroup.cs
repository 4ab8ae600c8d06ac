/*
 * Provides WinForms group boxes for editing plot geometry as numbers. BoundsGroupBase lays out one
 * row with two labelled numeric boxes and routes their ContentValidChanged events to the group's
 * OnContentValidChanged handler. BoundsGroup adds a width/height row and exposes all four values
 * as a RectangleF. RadiusGroup relabels the one row as inner and outer radius and exposes it as a
 * PointF. ContentValid is chained through the subclasses, and each PlotBounds getter reads values
 * only when all its boxes are valid.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Drareno.Drawing;
using Drareno.Controls;

namespace Drareno.Controls.Design {

	// base group with left/top content controls 

	abstract class BoundsGroupBase : GroupBase {
		/// <summary>
		/// Protected so subclasses can relabel the row and read or write the boxes' Number values.
		/// </summary>
		protected Label leftLabel;
		protected Label topLabel;
		protected MagicTextBox leftBox;
		protected MagicTextBox topBox;

		public BoundsGroupBase() : base() {
			leftLabel = new Label();
			leftBox = new MagicTextBox();
			topLabel = new Label();
			topBox = new MagicTextBox();

			// gui initialization

			leftLabel.Location  = new Point(8, 24);
			// Columns in pixels: label at x 8, box at 56 (48 wide, ends at 104), label at 120, box
			// at 168 (ends at 216), leaving 16 px inside the 232-wide group.
			leftLabel.Size      = new Size(48, 24);
			leftLabel.Name      = "leftLabel";
			leftLabel.TextAlign = ContentAlignment.MiddleLeft;

			leftBox.Location       = new Point(56, 24);
			leftBox.Size           = new Size(48, 22);
			leftBox.Text           = "0";
			leftBox.TextAlign      = HorizontalAlignment.Right;
			leftBox.Domain         = TextBoxDomain.Numbers;
			leftBox.ContentValidChanged  +=
				new EventHandler(OnContentValidChanged);

			topLabel.Location     = new Point(120, 24);
			topLabel.Size         = new Size(48, 24);
			topLabel.Name         = "topLabel";
			topLabel.TextAlign  = ContentAlignment.MiddleLeft;

			topBox.Location       = new Point(168, 24);
			topBox.Size           = new Size(48, 22);
			topBox.Text           = "0";
			topBox.TextAlign      = HorizontalAlignment.Right;
			topBox.Domain         = TextBoxDomain.Numbers;
			topBox.ContentValidChanged  +=
				new EventHandler(OnContentValidChanged);

			Controls.Add(leftLabel);
			Controls.Add(leftBox);
			Controls.Add(topLabel);
			Controls.Add(topBox);
    
			// Height 88 leaves room for a second row at y 56 (56+22=78); BoundsGroup fills that
			// row and RadiusGroup trims it away.
			FlatStyle = FlatStyle.Flat;
			TabStop   = false;
			Location  = new Point(8, 8);
			Size      = new Size(232, 88);
		}
		
		/// <summary>
		/// Subclasses with more boxes extend this with their own &amp;&amp; checks.
		/// </summary>
		public override bool ContentValid {
			get { return leftBox.ContentValid && topBox.ContentValid; }
		}

		/// <summary>
		/// A new EventHandler removes the one added earlier because delegates compare equal by
		/// target and method.
		/// </summary>
		protected override void Dispose(bool disposing) {
			leftBox.ContentValidChanged -= 
				new EventHandler(OnContentValidChanged);
			topBox.ContentValidChanged -= 
				new EventHandler(OnContentValidChanged);
			base.Dispose(disposing);
		}
	}
	
	// bounds group with width/height content controls

	internal class BoundsGroup : BoundsGroupBase {
		private MagicTextBox widthBox;
		private MagicTextBox heightBox;
		
		public BoundsGroup() : base() { 
			Label widthLabel  = new Label();
			widthBox = new MagicTextBox();

			Label heightLabel = new Label();
			heightBox = new MagicTextBox();

			// gui initialization
			
			leftLabel.Text = "Left:";
			topLabel.Text = "Top:";
			
			widthLabel.Location   = new Point(8, 56);
			widthLabel.Size       = new Size(48, 24);
			widthLabel.Name       = "widthLabel";
			widthLabel.Text       = "Width:";
			widthLabel.TextAlign  = ContentAlignment.MiddleLeft;

			widthBox.Location       = new Point(56, 56);
			widthBox.Size           = new Size(48, 22);
			widthBox.Text           = "0";
			widthBox.TextAlign      = HorizontalAlignment.Right;
			// Width and height take PositiveNumbers, whereas the inherited left and top boxes use
			// Numbers.
			widthBox.Domain         = TextBoxDomain.PositiveNumbers;
			widthBox.ContentValidChanged  +=
				new EventHandler(OnContentValidChanged);

			heightLabel.Location  = new Point(120, 56);
			heightLabel.Size      = new Size(48, 24);
			heightLabel.Name      = "heightLabel";
			heightLabel.Text      = "Height:";
			heightLabel.TextAlign = ContentAlignment.MiddleLeft;

			heightBox.Location       = new Point(168, 56);
			heightBox.Size           = new Size(48, 22);
			heightBox.Text           = "0";
			heightBox.TextAlign      = HorizontalAlignment.Right;
			heightBox.Domain         = TextBoxDomain.PositiveNumbers;
			heightBox.ContentValidChanged  +=
				new EventHandler(OnContentValidChanged);

			Controls.Add(widthLabel);
			Controls.Add(widthBox);
			Controls.Add(heightLabel);
			Controls.Add(heightBox);
    
			Name      = "boundsGroup";
			Text      = "Bounds:";
		}

		/// <summary>
		/// Yields an all-zero rectangle unless all four boxes are valid; e.g. a blank height box
		/// gives (0,0,0,0) even if left reads 10.
		/// </summary>
		public RectangleF PlotBounds {
			get {
				RectangleF r = new RectangleF();

				if (ContentValid) {
					r.X      = (float) leftBox.Number;
					r.Y      = (float) topBox.Number;
					r.Width  = (float) widthBox.Number;
					r.Height = (float) heightBox.Number;
				}
				return r;
			}
			set {
				leftBox.Number   = value.X;
				topBox.Number    = value.Y;
				widthBox.Number  = value.Width;
				heightBox.Number = value.Height;
			}
		}

		public override bool ContentValid {
			get { return base.ContentValid && 
					widthBox.ContentValid && heightBox.ContentValid; }
		}

		protected override void Dispose(bool disposing) {
			widthBox.ContentValidChanged -= 
				new EventHandler(OnContentValidChanged);
			heightBox.ContentValidChanged -= 
				new EventHandler(OnContentValidChanged);
			base.Dispose(disposing);
		}
	}
	
	// radius group with inner/outer radius content controls

	internal class RadiusGroup : BoundsGroupBase {
		/// <summary>
		/// Reuses the inherited left box for the inner radius and the top box for the outer radius.
		/// </summary>
		public RadiusGroup() : base() { 
			leftLabel.Text = "Inner:";
			topLabel.Text = "Outer:";

			Name      = "radiusGroup";
			Text      = "Radius:";
			// 56 fits the single row, whose boxes end at 24+22=46.
			Size      = new Size(232, 56);
		}

		/// <summary>
		/// X holds the inner radius and Y the outer; the getter returns (0,0) unless both boxes are
		/// valid.
		/// </summary>
		public PointF PlotBounds {
			get {
				PointF p = new PointF();

				if (ContentValid) {
					p.X = (float) leftBox.Number;
					p.Y = (float) topBox.Number;
				}
				return p;
			}
			set {
				leftBox.Number = value.X;
				topBox.Number = value.Y;
			}
		}
	}
}
