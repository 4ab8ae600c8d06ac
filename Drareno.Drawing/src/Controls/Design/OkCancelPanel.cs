/*
 * Base for dialog panels that expose an OK and a Cancel button and a Closed event reporting which
 * one was clicked. The constructor creates and positions both buttons but does not add them to
 * Controls, so subclasses must add OkButton and CancelButton themselves. Clicking either button
 * goes through OnClickResult, which raises Closed with the matching DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Drareno.Services.Design;
namespace Drareno.Controls.Design
{
   public abstract class OkCancelPanel : Panel, IDialog
   {
      Button ok;
      Button cancel;

      #region OkCancelPanel ctor/dtor
      public OkCancelPanel ()
      {
         ok = new FlatButton ();
         cancel = new FlatButton ();
            
         ok.DialogResult = DialogResult.OK;
         ok.Name = "ok";
         ok.Text = "OK";
         ok.Location = new Point (32, 392);
         ok.Size = new Size (88, 28);
         // Both buttons share one handler, which tells them apart by sender.
         ok.Click += new EventHandler (this.OnClickResult);

         cancel.DialogResult = DialogResult.Cancel;
         cancel.Name = "cancel";
         cancel.Text = "cancel";
         cancel.Location = new Point (160, 392);
         cancel.Size = new Size (88, 28);
         cancel.Click += new EventHandler (this.OnClickResult);
      }
      #endregion

      #region Properties
      public abstract object Subject { get; set; }

      public event DialogEventHandler Closed;

      public Control EmbeddedControl
      {
         get { return this; }
      }

      public Button OkButton
      {
         get { return ok; }
      }
      public Button CancelButton
      {
         get { return cancel; }
      }
      #endregion

      #region Event handlers
      protected virtual void OnClosed(DialogResult dr)
      {
         // Raises Closed only when handlers are attached.
         if (Closed != null)
            Closed (this, dr);
      }

      private void OnClickResult  (object sender, EventArgs e)
      {
         // Any sender other than ok maps to Cancel.
         DialogResult dr = sender == ok ? DialogResult.OK : DialogResult.Cancel;
         OnClosed (dr);
      }
      #endregion
   }
}
