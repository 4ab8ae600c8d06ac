using System;
using System.Drawing;
using Drareno.Util;

namespace Drareno.Drawing
{
	/// <summary>Abstract base class for various atachible properties.</summary>
    public abstract class AttribBase
	{
		#region Auxiliary methods
		/// <summary>Checks whether a string is empty.</summary>
		/// <param name="s">String representation</param>
		/// <returns>true-if string is null or the length is 0.</returns>
        static public Boolean IsEmptyString(String s)
		{
			// Null and zero length both count as empty.
			return s == null || s.Length < 1;
		}
		/// <summary>Protected method to be used by inheriting classes.</summary>
		/// <param name="phi">Number to convert</param>
		/// <returns>Formatted number.</returns>
		protected String Format(double phi)
		{
			return Strings.Format(phi);
		}
		/// <summary>Protected method to be used by inheriting classes.</summary>
		/// <param name="p">Pen to convert</param>
		/// <returns>Name of the pen.</returns>
		protected String Format(Pen p)
		{
			// A null pen is written as "<null>" instead of a pen name.
			return p != null ? PenContainer.Instance.ToName(p) : "<null>";
		}
		#endregion
	}
}
