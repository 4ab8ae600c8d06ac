/*
 * Two flat check boxes decide whether reversed mode is allowed and whether it is on. The Reversed
 * box is only usable while Enabled is checked, and the Reversed property is exposed as a sign
 * factor of -1 or 1.
 */
namespace Drareno.Controls.Design
{
 using System;
 using System.Drawing;
 using System.Windows.Forms;

 internal class RevGroup : GroupBox
 {
  private CheckBox	enabled;
  private CheckBox	reversed;

  public RevGroup()
  {
	enabled = new FlatCheckBox();
	reversed = new FlatCheckBox();

	enabled.FlatStyle = FlatStyle.Flat;
	enabled.Location = new Point(16, 24);
	enabled.Size = new Size(104, 24);
	enabled.Name = "enabled";
	enabled.Text = "Enabled";
	enabled.CheckedChanged += new EventHandler(OnEnabledChanged);

	reversed.FlatStyle = FlatStyle.Flat;
	reversed.Location = new Point(16, 56);
	reversed.Size = new Size(104, 24);
	reversed.Name = "reversed";
	reversed.Text = "Reversed";
	reversed.Enabled = false;

	this.Controls.Add(enabled);
	this.Controls.Add(reversed);

	this.Location = new Point(8, 168);
	this.Size = new Size(128, 88);
	this.TabStop = false;
	this.Name = "revGroup";
	this.Text = "Reversed Mode:";
   }

   public bool AllowRev
   {
	get{return enabled.Checked;}
	// Set AllowRev before Reversed. The Reversed setter only checks the box when it is enabled, so
	// setting -1 while it is disabled leaves the getter returning 1.
	set{reversed.Enabled = enabled.Checked = value;}
   }

   public int Reversed
   {
	get{return (reversed.Enabled && reversed.Checked) ? -1 : 1;}
	set{reversed.Checked = (value < 0) && reversed.Enabled;}
   }

   private void OnEnabledChanged(object sender, EventArgs e)
   {
	reversed.Enabled = enabled.Checked;
	// Unchecking Enabled also clears Reversed, so re-enabling starts from the non-reversed state.
	if(!enabled.Checked) reversed.Checked = false;
   }
 }
}
