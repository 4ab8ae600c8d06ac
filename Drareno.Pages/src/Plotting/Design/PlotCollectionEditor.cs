/*
 * Lets a property grid edit a plot collection in a modal window, and describes a single named-list
 * value as an editable property. EditValue uses the active dialog service when there is one and
 * otherwise opens a local dialog. NamedEntryDescriptor keeps its own copy of the list's value.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using Drareno.Collections;
using Drareno.Controls.Design;
using Drareno.Services.Design;
using Drareno.Util;

namespace Drareno.Plotting.Design
{
	public class PlotCollectionEditor: UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
		
		/// <summary>
		/// Both branches return the same value object, so any change must be made to that
		/// collection in place. The local dialog is applied after it closes, however it was closed.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IDialogService ds = DialogServiceLocator.ActiveDialogService;
					
			if(ds != null)
			{
				ds.ShowDialog(typeof(PlotCollectionPanel), "Plots", value);
			}
			else
			{
				using(PlotCollectionDialog f = new PlotCollectionDialog())
				{
					f.PlotCollection = (PlotCollection)value;
					f.ShowDialog();
					f.Apply();
				}
			}
			
			return value;
		}		
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }
	}
		
	class NamedEntryDescriptor: PropertyDescriptor
	{
		NamedListBase _list;
		
		/// <summary>
		/// Snapshot of the list's Value, taken in the constructor. SetValue replaces only this copy
		/// and never writes back to the list.
		/// </summary>
		object _val;
		
		public NamedEntryDescriptor(NamedListBase list): base("Item", null)
		{
			_list = list;
			_val = _list.Value;
		}
		
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}
		
		public override Type ComponentType
		{
			get
			{
				return _list.GetType();
			}
		}
		
		public override Type PropertyType
		{
			get
			{
				return _val != null ? _val.GetType() : typeof(object);
			}
		}
		
		public override TypeConverter Converter
		{
			get
			{
				return new NamedEntryConverter(_list);
			}
		}

		public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
        
        public override bool CanResetValue(object component)
        {
            return false;
        }
        
        public override void ResetValue(object component)
        {
        }
		
		public override object GetValue(object component)
		{
			return _val;
		}	
		
		public override void SetValue(object c, object v)
		{
			_val = v;
		}
	}
		
}
