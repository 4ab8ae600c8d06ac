/*
 * Property-grid editor that opens a modal items dialog on the edited value, cast to
 * ITableItemCollection, and returns the same object once the dialog has closed and been disposed.
 */
namespace Drareno.Collections.Design
{
 using System;
 using System.ComponentModel;
 using System.Drawing.Design;
 using Drareno.Collections;
 using Drareno.Controls.Design;

 public class TableEntryEditor : UITypeEditor
 {
  public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
  {
	return UITypeEditorEditStyle.Modal;
  }

  public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
  {
	ItemsDialog dlg = new ItemsDialog();
	dlg.Items = (ITableItemCollection)value;
	dlg.ShowDialog();
	dlg.Dispose();

	return value;
  }

  public override bool GetPaintValueSupported(ITypeDescriptorContext context)
  {
	return false;
  }
 }
}
