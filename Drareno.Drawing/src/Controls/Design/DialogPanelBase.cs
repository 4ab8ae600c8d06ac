/*
 * Builds a fixed-layout dialog panel from the subclass's name combo, a "Show all Properties" check
 * box, the subclass's property group, and an example box framing the subclass's demo panel. It
 * also adds the OK and Cancel buttons that OkCancelPanel creates. Subclasses supply the three
 * content controls through the abstract properties, which the constructor reads while building the
 * layout. The property group's ContentValidChanged event decides whether OK is enabled, and the
 * check box passes its state on to the property group's ShowAll. The check box stays disabled
 * until a subclass sets ShowAll to true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drareno.Controls.Design
{
   public abstract class DialogPanelBase : OkCancelPanel
   {
      GroupBox nameGroup;
      GroupBox demoGroup;
      PropGroupBase propGroup;
      CheckBox genCheck;

      #region DialogPanelBase ctor/dtor
      public DialogPanelBase ()
      {
         nameGroup = new GroupBox ();
         genCheck = new FlatCheckBox ();

         // The abstract properties are read from the base constructor, so the overrides run before
         // the subclass constructor body and must not rely on state that body sets up.
         propGroup = PropGroup;
         demoGroup = new GroupBox ();
         nameGroup.SuspendLayout ();
         this.SuspendLayout ();

         // nameGroup
         nameGroup.Controls.Add (NameCombo);
         nameGroup.Location = new Point (8, 8);
         nameGroup.Size = new Size (264, 56);
         nameGroup.Name = "nameGroup";
         nameGroup.Text = "Name:";
         nameGroup.TabStop = false;
         // genCheck
         genCheck.Location = new Point (16, 72);
         genCheck.Size = new Size (184, 24);
         genCheck.Name = "genCheck";
         genCheck.Text = "Show all Properties";
         genCheck.AutoCheck = true;
         // Starts disabled; only the ShowAll setter enables it.
         genCheck.Enabled = false;
         genCheck.CheckedChanged += new EventHandler (this.OnGenCheckedChanged);
         // propGroup
         propGroup.ContentValidChanged += new EventHandler(this.OnContentValidChanged);
         // demoGroup
         Panel demoPanel = DemoPanel;
         demoPanel.Location = new Point (8, 16);
         demoPanel.Size = new Size (248, 56);
         demoPanel.BackColor = Color.White;
         demoPanel.BorderStyle = BorderStyle.FixedSingle;
         demoGroup.Controls.Add (demoPanel);

         demoGroup.Location = new Point (8, 296);
         demoGroup.Size = new Size (264, 80);
         demoGroup.Name = "demoGroup";
         demoGroup.Text = "Example:";
         demoGroup.TabStop = false;
         // this
         this.Controls.Add (nameGroup);
         this.Controls.Add (genCheck);
         this.Controls.Add (propGroup);
         this.Controls.Add (demoGroup);
         // OkCancelPanel only creates and places the buttons, so adding them to Controls here is
         // what puts them on the panel.
         this.Controls.Add (OkButton);
         this.Controls.Add (CancelButton);
         this.AutoScroll = true;
         this.Dock = DockStyle.Fill;
         // A height of 430 leaves room for the buttons placed at y 392 with height 28, which end
         // at 420.
         this.Size = new Size (282, 430);
         this.Name = "DialogPanelBase";
         nameGroup.ResumeLayout (false);
         this.ResumeLayout (false);
      }

      protected override void Dispose( bool disposing )
      {
         // Removes the handler attached in the constructor; a new delegate over the same method
         // and target compares equal, so -= finds it.
         propGroup.ContentValidChanged -= new EventHandler(this.OnContentValidChanged);
         base.Dispose (disposing);
      }
      #endregion

      #region Properties
      internal abstract ContainerCombo NameCombo { get; }
      internal abstract PropGroupBase PropGroup { get; }
      internal abstract Panel DemoPanel { get; }

      public string SelectedName
      {
         get { return NameCombo.Text; }
      }

      /// <summary>
      /// Write-only: it enables or disables the check box but changes neither its checked state nor
      /// the property group's ShowAll.
      /// </summary>
      protected bool ShowAll
      {
         set { genCheck.Enabled = value; }
      }

      bool ContentValid
      {
         get { return propGroup.ContentValid; }
      }
      #endregion

      #region Event handlers
      private void OnContentValidChanged (object sender, EventArgs e)
      {
         // OK follows the property group's validity each time it changes; the constructor sets no
         // initial state, so OK keeps its Enabled value until the first change event.
         OkButton.Enabled = ContentValid;
      }

      private void OnGenCheckedChanged  (object sender, EventArgs e)
      {
         propGroup.ShowAll = genCheck.Checked;
      }
      #endregion
   }
}
