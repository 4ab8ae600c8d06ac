/*
 * Group box with two numeric fields, labelled sr and sp, exposed as the float properties ShrinkRef
 * and ShrinkValue. Both boxes forward validity changes to the inherited handler, and ContentValid
 * needs both of them to be valid. Dispose detaches those subscriptions before the base cleanup
 * runs.
 */
namespace Drareno.Controls.Design
{
 using System;
 using System.Drawing;
 using System.Windows.Forms;

 internal class ShrinkGroup : GroupBase
 {
  private MagicTextBox	srefBox;
  private MagicTextBox	svalBox;

  public ShrinkGroup()
  {
	Label	sreflabel = new Label();
	Label	svallabel = new Label();

	srefBox		= new MagicTextBox();
	svalBox		= new MagicTextBox();

	sreflabel.Location = new Point(8, 24);
	sreflabel.Size = new Size(40, 24);
	sreflabel.Name = "srefLabel";
	sreflabel.Text = "sr:";
	sreflabel.TextAlign = ContentAlignment.MiddleLeft;

	srefBox.Location	= new Point(48, 24);
	srefBox.Size		= new Size(64, 22);
	srefBox.Text		= "0";
	srefBox.Domain		= TextBoxDomain.Numbers;
	srefBox.TextAlign	= HorizontalAlignment.Right;
	srefBox.ContentValidChanged += new EventHandler(OnContentValidChanged);

	svallabel.Location = new Point(8, 56);
	svallabel.Size = new Size(40, 24);
	svallabel.Name = "svalLabel";
	svallabel.Text = "sp:";
	svallabel.TextAlign = ContentAlignment.MiddleLeft;

	svalBox.Location	= new Point(48, 56);
	svalBox.Size		= new Size(64, 22);
	svalBox.Text		= "0";
	svalBox.Domain		= TextBoxDomain.Numbers;
	svalBox.TextAlign	= HorizontalAlignment.Right;
	svalBox.ContentValidChanged += new EventHandler(OnContentValidChanged);

	this.Controls.Add(sreflabel);
	this.Controls.Add(srefBox);

	this.Controls.Add(svallabel);
	this.Controls.Add(svalBox);

	this.Location = new Point(8, 72);
	this.Size = new Size(128, 88);
	this.TabStop = false;
	this.Name = "shrinkGroup";
	this.Text = "Shrink Mode:";
   }

   public float ShrinkRef
   {
	// Reading narrows the box's number to float, so values beyond float precision come back
	// rounded.
	get{return (float)srefBox.Number;}
	set{srefBox.Number = value;}
   }

   public float ShrinkValue
   {
	get{return (float)svalBox.Number;}
	set{svalBox.Number = value;}
   }

   public override bool ContentValid
   {
	get{return srefBox.ContentValid && svalBox.ContentValid;}
   }

   protected override void Dispose(bool disposing)
   {
	// The handlers are removed before base disposal so the boxes stop calling back into a group
	// that is being torn down. A fresh delegate matches the earlier one by target and method.
	srefBox.ContentValidChanged -= new EventHandler(OnContentValidChanged);
	svalBox.ContentValidChanged -= new EventHandler(OnContentValidChanged);
	base.Dispose(disposing);
   }
 }
}
