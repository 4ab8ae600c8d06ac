/*
 * Tab control that shows a property tab for the current diagram and selection, and hosts dialogs
 * as extra tab pages. Set enables the panel only when a diagram is given and passes an ArrayList
 * on as a list, anything else as a single item. ShowDialog creates the type through its
 * parameterless constructor, embeds its control in a new tab and listens for Closed. Both
 * CloseDialog and a dialog's own close lead to OnDialogClosed, which removes and disposes the tab,
 * defers a property refresh and asks the selected page to repaint.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;

namespace Drareno.PageDesign.View
{
   using Drareno.Controls;
   using Drareno.PageDesign.Services;
   using Drareno.Services;
   using Drareno.Services.Design;


   internal class PropertyPanel : TabControl, IPropertyViewer, IDialogViewer, ISettingsDialog
	{
      private DsgMainView _view;
      private DiagramTab _props;

		public PropertyPanel(DsgMainView view)
		{
         _view = view;
         _props = new DiagramTab(view.DiagramHandler);
         
         TabPages.Add(_props);

         Name = "PropertyPanel";
         Multiline = true;
         // Stays disabled until Set receives a diagram.
         Enabled = false;
         Dock = DockStyle.Fill;
         Alignment = TabAlignment.Bottom;
      }


      #region IDialogViewer interface
      public Form Owner
      {
         get { return FindForm(); }
      }

      public bool EnableOk
      {
         // Maps onto the whole panel's Enabled, so disabling OK disables every tab.
         get { return this.Enabled; }
         set { this.Enabled = value; }
      }
      #endregion


      #region IPropertyViewer interface
      public void Set(IDiagram diagram, object selected)
      {
         this.Enabled = diagram != null;
         _props.Diagram = diagram;

         ArrayList list = selected as ArrayList;

         if (list != null)
         {
            _props.SelectedItems = list;
         }
         else
         {
            _props.SelectedItem = selected;
         }
      }

      public void UpdateSelector()
      {
         _props.UpdateSelector();
      }
      #endregion

      #region IDialogViewer interface
      public IDialog ShowDialog(Type type, string text, object arg)
      {
         try
         {
            // A type with no public parameterless constructor, or one that is not an IDialog,
            // fails inside the try; the failure is logged and the method returns null.
            ConstructorInfo ci = type.GetConstructor(Type.EmptyTypes);
            IDialog dlg = ci.Invoke(null) as IDialog;
            dlg.Subject = arg; 
            dlg.Closed += new DialogEventHandler(OnDialogClosed);

            TabPage tp = new TabPage(text);
            tp.DockPadding.Bottom = 8;
            tp.Tag = dlg;
            tp.Controls.Add(dlg.EmbeddedControl);

            TabPages.Add(tp);
            SelectedTab = tp;

            return dlg;
         }
         catch (Exception err)
         {
            Logger.LogError(this, "ShowDialog", 
               "Unable to instantiate '" + type.FullName + "'", err);
         }

         return null;
      }

      public void CloseDialog(object arg)
      {
         for (int i = 0; i < TabPages.Count; i++)
         {
            TabPage tp = TabPages[i];
            IDialog dlg = tp.Tag as IDialog;

            // Only the first tab whose dialog Subject matches arg is closed, and it is reported as
            // Cancel.
            if ((dlg != null) && (dlg.Subject == arg))
            {
               OnDialogClosed(dlg, DialogResult.Cancel);
               break;
            }
         }
      }
      #endregion

      private void OnDialogClosed(object source, DialogResult result)
      {
         IDialog dlg = source as IDialog;
         // Unsubscribes first, so each dialog is handled once.
         dlg.Closed -= new DialogEventHandler(OnDialogClosed);

         // Finds the tab through the embedded control's parent, as ShowDialog arranged it.
         TabPage tp = dlg.EmbeddedControl.Parent as TabPage;
         TabPages.Remove(tp);
         tp.Dispose();
         // The editor writes its value after this handler; the grid shows it once reloaded.
         BeginInvoke(new MethodInvoker(_props.Refresh));

         if (_view.DiagramHandler.Selected != null)
         {
            _view.DiagramHandler.Selected.PageControl.RequestRepaint();
         }
      }
   }
}
