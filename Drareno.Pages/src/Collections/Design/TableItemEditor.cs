/*
 * Modal property-grid editor for an ITableElementList. It shows the list through the active dialog
 * service when one is registered, and otherwise through a local TableItemDialog. Either way it
 * returns the same list object.
 */
namespace Drareno.Collections.Design
{
 using System;
 using System.ComponentModel;
 using System.Drawing.Design;
 using Drareno.Services.Design;
 using Drareno.Util;

 public class TableItemEditor : UITypeEditor
 {
  public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
  {
	return UITypeEditorEditStyle.Modal;
  }

  public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
  {
	IDialogService ds = DialogServiceLocator.ActiveDialogService;
	
	ITableElementList coll = (ITableElementList)value;
	if(ds != null)
	{
	  ds.ShowDialog(typeof(Drareno.Controls.Design.TableItemPanel), coll.Description, coll);
	}
	else
	{
	  using(Drareno.Controls.Design.TableItemDialog dlg = new Drareno.Controls.Design.TableItemDialog())
	  {
	   dlg.Elements = coll;
	   dlg.ShowDialog();
	   // Apply runs after ShowDialog returns, whatever the dialog result was, and before the using
	   // block disposes the dialog.
	   dlg.Apply();
	  }
	}

	return value;
  }

  public override bool GetPaintValueSupported(ITypeDescriptorContext context)
  {
	return false;
  }
 }
}
