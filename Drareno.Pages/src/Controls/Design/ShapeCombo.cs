/*
 * Drop-down lists for picking a type: each entry wraps a Type and shows its Name, and the list is
 * sorted. Subclasses fill the list in Init and return the entry to preselect. ShapeCombo lists
 * ShapeBuilder.ShapeTypes minus page types, with Frame preselected; PointCombo offers only DPoint.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;

using Drareno.Drawing.Design;
using Drareno.Pages;
using Drareno.Shapes;
using Drareno.Controls;
using Drareno.Util;


namespace Drareno.Controls.Design
{
	internal abstract class ShapeComboBase: TextComboBox
	{
		//-----------------------------------------------------------
		public ShapeComboBase()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			Sorted = true;
			// Init is called from the base constructor, so it runs before any subclass constructor
			// body.
			SelectedItem = Init();
		}
		protected abstract Object Init();

		protected object CreateWrapper(Type t)
		{
			return new Wrapper(t);
		}
		//-----------------------------------------------------------
		public Type SelectedType
		{
			set
			{
				// Every item is cast to Wrapper; if no entry holds the given type, the current
				// selection stays as it is.
				foreach (Wrapper o in Items)
				{
					if (o.Type == value)
					{
						SelectedItem = o;
						break;
					}					
				}
			}
			get
			{
				// When nothing is selected the cast yields null and reading Type then throws.
				return ((Wrapper)SelectedItem).Type;
			}
		}

		//---------------------------------------------
		class Wrapper
		{
			public Type Type;
			public Wrapper(Type t)
			{
				Type = t;
			}
			//-----------------------------------------------------------
			public override String ToString()
			{
				return Type.Name;
			}
		}
	}
	//---------------------------------------------------------------

	internal class ShapeCombo: ShapeComboBase
	{
		//-----------------------------------------------------------
		protected override object Init()
		{
			object result = null;
			foreach (Type t in ShapeBuilder.ShapeTypes)
			{
				if (!typeof(Drareno.Drawing.IPage).IsAssignableFrom(t))
				{
					object o = CreateWrapper(t);
					Items.Add(o);
					// The result stays null when Frame is not among the listed types, leaving
					// nothing selected.
					if (t == typeof(Frame))
					{
						result = o;
					}
				}
			}
			return result;
		}
	}
	//---------------------------------------------

	internal class PointCombo: ShapeComboBase
	{
		//-----------------------------------------------------------
		protected override object Init()
		{
			object result = CreateWrapper(typeof(DPoint));
			Items.Add(result);
			return result;
		}
	}
}
