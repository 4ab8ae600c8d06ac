/*
 * Edits a shape collection from a property grid in a modal window. When DialogServiceLocator has
 * an active service, EditValue shows a ShapeCollectionPanel titled "Shapes" through it. Without
 * one, it fills a ShapeCollectionDialog, shows it, calls Apply and then disposes it.
 */
using Drareno.Controls.Design;
using Drareno.Drawing;
using Drareno.Services.Design;
using Drareno.Util;
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Drareno.Collections.Design
{
	public class ShapeCollectionEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IDialogService dlgService = DialogServiceLocator.ActiveDialogService;
			// A non-null value of another type throws InvalidCastException here, while null passes
			// through as null.
			IShapeCollection shapes = (IShapeCollection)value;

			if(dlgService != null)
				dlgService.ShowDialog(typeof(ShapeCollectionPanel), "Shapes", shapes);
			else
			{
				using(ShapeCollectionDialog dlg = new ShapeCollectionDialog())
				{
					dlg.Items = shapes;
					dlg.ShowDialog();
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
