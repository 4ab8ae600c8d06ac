/*
 * Group box holding a single numeric field labelled M, exposed as the float property M. Its
 * validity is that of the one box, whose validity changes are forwarded to the inherited handler.
 */
namespace Drareno.Controls.Design
{
 using System;
 using System.Drawing;
 using System.Windows.Forms;

 internal class YofXAxisGroup : GroupBase
 {
  private MagicTextBox	mBox;

  public YofXAxisGroup()
  {
	Label	mlabel = new Label();

	mBox		= new MagicTextBox();

	mlabel.Location = new Point(8, 24);
	mlabel.Size = new Size(48, 24);
	mlabel.Name = "mLabel";
	mlabel.Text = "M:";
	mlabel.TextAlign = ContentAlignment.MiddleLeft;

	mBox.Location	= new Point(64, 24);
	mBox.Size		= new Size(112, 22);
	mBox.Text		= "0";
	mBox.Domain		= TextBoxDomain.Numbers;
	mBox.TextAlign	= HorizontalAlignment.Right;
	mBox.ContentValidChanged += new EventHandler(OnContentValidChanged);

	this.Controls.Add(mlabel);
	this.Controls.Add(mBox);

	this.Location = new Point(144, 72);
	this.Size = new Size(192, 56);
	this.TabStop = false;
	this.Name = "yOfXGroup";
	this.Text = "Y of X Axis:";
   }

   public float M
   {
	// The box's number is narrowed to float on read, so precision beyond a float is dropped.
	get{return (float)mBox.Number;}
	set{mBox.Number = value;}
   }

   public override bool ContentValid
   {
	get{return mBox.ContentValid;}
   }
 }
}
