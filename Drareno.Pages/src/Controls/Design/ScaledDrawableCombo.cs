using System;
using System.Collections;
using System.Reflection;
using Drareno.Drawing;

namespace Drareno.Controls.Design
{
	internal class ScaledDrawableCombo
		: TextComboBox
	{
		private class Wrapper
		{
			public Type Type;

			public Wrapper(Type t)
			{
				Type = t;
			}

			public override string ToString()
			{
				return this.Type.Name;
			}
		}

		private static ArrayList _types;


		/// <summary>
		/// The list is built once per AppDomain, so assemblies loaded later never appear. GetTypes
		/// throws if any loaded assembly cannot be fully loaded, which aborts the whole scan.
		/// </summary>
		static ScaledDrawableCombo()
		{
			// look through all loaded assemblies containing types that
			// derive from IScaledDrawable, and that supply a default
			// public constructor.
			_types = new ArrayList();

			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type type in assembly.GetTypes())
					if (!type.IsAbstract && typeof(IScaledDrawable).IsAssignableFrom(type))
					{
						ConstructorInfo info =
							type.GetConstructor(Type.EmptyTypes);

						if (info != null)
							_types.Add(type);
					}
		}

		public static IScaledDrawable BuildInstance(Type type)
		{
			IScaledDrawable drawable = null;

			// Only types found by the scan are constructed, so any other type yields null instead
			// of an instance.
			if (type != null && _types.Contains(type))
			{
				ConstructorInfo info = type.GetConstructor(Type.EmptyTypes);
				if (info != null)
					drawable = info.Invoke(Type.EmptyTypes) as IScaledDrawable;
			}

			return drawable;
		}

		public ScaledDrawableCombo()
		{
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Sorted = true;

			Wrapper defaultWrapper = null;

			// add a wrpper for each of the scaled drawable types we found
			foreach (Type type in _types)
			{
				Wrapper wrapper = new Wrapper(type);
				this.Items.Add(wrapper);

				// this is the default
				if (type == typeof(Drareno.Drawing.TextAttrib))
					defaultWrapper = wrapper;
			}

			// If TextAttrib was not found by the scan, this stays null and nothing is selected.
			this.SelectedItem = defaultWrapper;
		}

		/// <summary>
		/// The currently selected type
		/// </summary>
		public Type SelectedType
		{
			// Throws when nothing is selected, because the cast succeeds on null but reading .Type
			// on it does not.
			get { return ((Wrapper)this.SelectedItem).Type; }
			// A type that is not in the list leaves the current selection unchanged.
			set
			{
				foreach (Wrapper wrapper in this.Items)
				{
					if (wrapper.Type == value)
					{
						this.SelectedItem = wrapper;
						break;
					}
				}
			}
		}
	}
}
