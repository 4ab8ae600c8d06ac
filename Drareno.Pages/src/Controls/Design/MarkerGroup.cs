/*
 * Group box for editing a marker's X and Y offsets and its marker type. The setter loads a
 * MarkerAttrib into the controls and remembers it. The getter builds a fresh MarkerAttrib from
 * that remembered one, overlaying the combo's type and, only when both number boxes are valid, the
 * typed coordinates. Validity counts the two boxes only.
 */
namespace Drareno.Controls.Design
{
 using System.Drawing;
 using System.Windows.Forms;
 using Drareno.Plotting;

 internal class MarkerGroup : GroupBase
 {
  /// <summary>
  /// Last value assigned through Marker. The getter copies it first so that fields this group does
  /// not edit are carried over.
  /// </summary>
  private MarkerAttrib	_orig;

  private MagicTextBox	mxBox;
  private MagicTextBox	myBox;
  private MarkerCombo	mtypeCombo;

  public MarkerGroup()
  {
	Label	mxlabel = new Label();
	Label	mylabel = new Label();

	mxBox		= new MagicTextBox();
	myBox		= new MagicTextBox();
	mtypeCombo	= new MarkerCombo();

	mxlabel.Location = new Point(8, 24);
	mxlabel.Size = new Size(24, 24);
	mxlabel.Name = "mxLabel";
	mxlabel.Text = "X:";
	mxlabel.TextAlign = ContentAlignment.MiddleLeft;

	mxBox.Location		= new Point(32, 24);
	mxBox.Size			= new Size(48, 22);
	mxBox.Text			= "0";
	mxBox.TextAlign		= HorizontalAlignment.Right;
	mxBox.Domain		= TextBoxDomain.Numbers;
	mxBox.ContentValidChanged += new System.EventHandler(OnContentValidChanged);

	mylabel.Location = new Point(104, 24);
	mylabel.Size = new Size(24, 24);
	mylabel.Name = "myLabel";
	mylabel.Text = "Y:";
	mylabel.TextAlign = ContentAlignment.MiddleLeft;

	myBox.Location		= new Point(128, 24);
	myBox.Size			= new Size(48, 22);
	myBox.Text			= "0";
	myBox.TextAlign		= HorizontalAlignment.Right;
	myBox.Domain		= TextBoxDomain.Numbers;
	myBox.ContentValidChanged += new System.EventHandler(OnContentValidChanged);

	Label mtypeLabel = new Label();
	mtypeLabel.Location = new Point(8, 56);
	mtypeLabel.Size = new Size(56, 24);
	mtypeLabel.Name = "mtypeLabel";
	mtypeLabel.Text = "Type:";
	mtypeLabel.TextAlign = ContentAlignment.MiddleLeft;

	mtypeCombo.Location	= new Point(64, 56);
	mtypeCombo.Size		= new Size(112, 24);

	this.Controls.Add(mxlabel);
	this.Controls.Add(mxBox);

	this.Controls.Add(mylabel);
	this.Controls.Add(myBox);

	this.Controls.Add(mtypeLabel);
	this.Controls.Add(mtypeCombo);

	this.Location = new Point(144, 168);
	this.Size = new Size(192, 88);
	this.TabStop = false;
	this.Name = "markerGroup";
	this.Text = "Marker:";
   }

   public MarkerAttrib Marker
   {
	get
	{
	  MarkerAttrib m = new MarkerAttrib();
	  m.Set(_orig);
	  m.Id = mtypeCombo.MarkerId;
	  // With invalid text in either box, X and Y stay as copied from the remembered marker instead
	  // of taking the partial input.
	  if(ContentValid)
	  {
	   m.X = (float)mxBox.Number;
	   m.Y = (float)myBox.Number;
	  }
	  return m;
	}

	set
	{
	  if(value != null)
	  {
	   mxBox.Number = (double)value.X;
	   myBox.Number = (double)value.Y;
	   mtypeCombo.MarkerId = value.Id;
	  }
	  // A null value leaves the controls showing their previous contents but still clears the
	  // remembered marker.
	  _orig = value;
	}
   }

   public override bool ContentValid
   {
	get{return mxBox.ContentValid && myBox.ContentValid;}
   }

   protected override void Dispose(bool disposing)
   {
	// Removal works with a new delegate because delegates compare equal by target and method.
	mxBox.ContentValidChanged -= new System.EventHandler(OnContentValidChanged);
	myBox.ContentValidChanged -= new System.EventHandler(OnContentValidChanged);
	base.Dispose(disposing);
   }
 }
}
