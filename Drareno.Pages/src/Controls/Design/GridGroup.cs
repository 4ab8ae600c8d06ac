/*
 * Group box with a numeric distance field and a pen picker for grid settings. Callers read and
 * write the values through Distance and Pen. ContentValid reports whether both inputs currently
 * hold acceptable content.
 */
namespace Drareno.Controls.Design
{
 using System.Drawing;
 using System.Windows.Forms;

 internal class GridGroup : GroupBase
 {
  private MagicTextBox	distanceBox;
  private PenCombo		gridPenCombo;

  public GridGroup()
  {
	Label	dislabel = new Label();
	Label	penlabel = new Label();

	distanceBox		= new MagicTextBox();
	gridPenCombo	= new PenCombo();

	dislabel.Location = new Point(8, 24);
	dislabel.Size = new Size(80, 24);
	dislabel.Name = "distanceLabel";
	dislabel.Text = "Distance:";
	dislabel.TextAlign = ContentAlignment.MiddleLeft;

	distanceBox.Location	= new Point(104, 24);
	distanceBox.Size		= new Size(72, 22);
	distanceBox.Text		= "0";
	distanceBox.Domain		= TextBoxDomain.Numbers;
	distanceBox.TextAlign	= HorizontalAlignment.Right;
	// Only the distance box reports validity changes to the group's inherited handler. The pen
	// combo is polled in ContentValid but is not subscribed.
	distanceBox.ContentValidChanged += new System.EventHandler(OnContentValidChanged);

	penlabel.Location = new Point(8, 56);
	penlabel.Size = new Size(48, 24);
	penlabel.Name = "gridPenLabel";
	penlabel.Text = "Pen:";
	penlabel.TextAlign = ContentAlignment.MiddleLeft;

	gridPenCombo.Location	= new Point(64, 56);
	gridPenCombo.Size		= new Size(112, 22);
	gridPenCombo.Text		= "";

	this.Controls.Add(dislabel);
	this.Controls.Add(distanceBox);
	this.Controls.Add(gridPenCombo);
	this.Controls.Add(penlabel);

	this.Location = new Point(144, 72);
	this.Size = new Size(192, 88);
	this.TabStop = false;
	this.Name = "gridGroup";
	this.Text = "Grid:";
   }

   public float Distance
   {
	// The box's number is narrowed to float on read, so typed values beyond float precision come
	// back rounded.
	get{return (float)distanceBox.Number;}
	set{distanceBox.Number = (double)value;}
   }

   public Pen Pen
   {
	get{return gridPenCombo.Pen;}
	set{gridPenCombo.Pen = value;}
   }

   public override bool ContentValid
   {
	get{return distanceBox.ContentValid && gridPenCombo.ContentValid;}
   }
 }
}
