/*
 * Shows an object's properties for editing: a bordered panel filled by a PropertyGrid, with an OK
 * button below it. Clicking OK raises Closed with DialogResult.OK. Subject and SelectedObject both
 * write the grid's selected object, and EmbeddedControl hands the panel itself to the host.
 * DigitsBox edits a digit count that may also be the word none, mapped to
 * NumberFormat.UnusedFractDigits both ways.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Drareno.Controls.Design;
using Drareno.Controls.Tab;

namespace Drareno.Controls.Design {
   public class DialogPanel : Panel, Drareno.Services.Design.IDialog {

      private Panel panel;
      private PropertyGrid grid;
      private Button ok;
      private Drareno.Services.Design.DialogEventHandler _closed;

      public DialogPanel() {
         panel = new Panel();
         grid  = new PropertyGrid();
         ok    = new FlatButton();
         this.SuspendLayout();

         panel.BorderStyle = BorderStyle.FixedSingle;
         panel.Location    = new Point(0, 0);
         panel.Size = new Size(378, 504);
         panel.Name = "panel";
         panel.Controls.Add(grid);

         grid.CommandsVisibleIfAvailable = true;
         // Docked to Fill, the grid takes the bordered panel's whole client area, so layout
         // overrides the Location and Size set below.
         grid.Dock = DockStyle.Fill;
         grid.HelpVisible = false;
         grid.LargeButtons = false;
         grid.ToolbarVisible = false;
         grid.Location = new Point(144, 4);
         grid.Size     = new Size(348, 276);
         grid.TabIndex = 1;
         grid.LineColor = SystemColors.ScrollBar;
         grid.ViewBackColor = SystemColors.Window;
         grid.ViewForeColor = SystemColors.WindowText;

         ok.DialogResult = DialogResult.OK;
         // The button sits 12 pixels below the 504-pixel-high panel, and its right edge at 362
         // stays inside the panel's width of 378.
         ok.Location = new Point(290, 516);
         ok.Size     = new Size(72, 24);
         ok.Name     = "ok";
         ok.Text     = "OK";
         ok.Click   += new EventHandler(OnClickOk);

         this.Controls.Add(ok);
         this.Controls.Add(panel);
         this.Name   = "DialogPanel";
         this.Dock       = DockStyle.Fill;
         this.AutoScroll = true;
         this.DockPadding.Bottom = 8;
         this.ResumeLayout(false);
      }

      public event Drareno.Services.Design.DialogEventHandler Closed {
         // Handlers are added and removed under a lock on this instance, so concurrent
         // subscriptions don't overwrite each other's change to _closed.
         [MethodImpl(MethodImplOptions.Synchronized)]
         add    { _closed += value; }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { _closed -= value; }
      }

      /// <summary>Setzt das selektierte Objekt.</summary>
      public object SelectedObject {
         set { grid.SelectedObject = value; }
      }

      /// <inheritdoc/>
      public Control EmbeddedControl {
         get { return this; }
      }

      /// <inheritdoc/>
      public object Subject {
         get { return grid.SelectedObject; }
         set { grid.SelectedObject = value; }
      }

      protected virtual void OnClosed(DialogResult result) {
         if ((object)_closed!=null)  _closed(this, result);
      }

#region Event-Handler

      private void OnClickOk(object sender, EventArgs e) {
         OnClosed(DialogResult.OK);
      }

#endregion

   }


   internal class DigitsBox : Drareno.Controls.MagicTextBox {

      bool IsNone {
         // The comparison ignores case, so None, NONE and none all count.
         get { return Text.ToLower().Equals("none"); }
      }

      public int Digits {
         get { return IsNone ? Drareno.Drawing.NumberFormat.UnusedFractDigits : Integer; }
         set { 
            if (value==Drareno.Drawing.NumberFormat.UnusedFractDigits) {
               Text = "None";
            }
            else {
               Integer = value;
            }
         }
      }

      protected override bool Valid {
         get { return IsNone || Integer>Int32.MinValue; }
      }

      protected override void OnValidating(System.ComponentModel.CancelEventArgs e) {
         if (!IsNone) {
            // A typed number equal to the unused-digits value is rewritten as None before base
            // validation, so the text matches what the Digits setter writes.
            if (Integer==Drareno.Drawing.NumberFormat.UnusedFractDigits) {
               Text = "None";
            }
         }
         base.OnValidating (e);
      }

   }

}
