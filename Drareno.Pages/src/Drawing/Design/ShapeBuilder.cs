/*
 * Finds, once per process, every non-abstract IShape type in this assembly that is not flagged
 * "Partial" and has a public parameterless constructor, and registers it. ShapeTypes exposes that
 * list, and BuildInstance creates new shapes only from types in it.
 */
using System;
using System.Collections;
using System.Reflection;

using Drareno.Attributes;
using Drareno.Services;

namespace Drareno.Drawing.Design
{
	public class ShapeBuilder
	{
		private static IList _table;

		static ShapeBuilder()
		{
			_table = new ArrayList();

			// initialize builders with available types
			Assembly a = typeof(ShapeBuilder).Assembly;
			// If loading or scanning throws, the error is logged and only types added before the
			// failure stay registered.
			try
			{
				Type[] types	= a.GetTypes();
				foreach (Type argtype in types)
				{
					bool partial	= NamedAttribute.LookupNamedAttribute(argtype, "Partial", false);
					if (typeof(IShape).IsAssignableFrom(argtype)
						&& !argtype.IsAbstract
						&& !partial)
					{
						ConstructorInfo cinf	= argtype.GetConstructor(Type.EmptyTypes);
						if (cinf != null
							&& cinf.IsPublic)
						{
							_table.Add(argtype);
						}
					}
				}
			}
			catch (Exception exc)
			{
				Logger.LogError(null, "ShapeBuilder.<cctor>", "Unable to load types of assembly " + a.FullName, exc);
			}
		}

		public static IList ShapeTypes
		{
			get { return _table; }
		}

		public static IShape BuildInstance(Type type)
		{
			IShape rc				= null;
			// An unregistered or null type yields null.
			if (type != null
				&& _table.Contains(type))
			{
				ConstructorInfo cinf	= type.GetConstructor(Type.EmptyTypes);
				if (cinf != null)
				{
					rc	= cinf.Invoke(Type.EmptyTypes) as IShape;
				}
			}
			return rc;
		}
	}
}
