using System;
using System.Drawing;
using System.ComponentModel;

namespace Drareno.Drawing {

	///	<summary>
	///	A table of colors depending on a key value.
	///	</summary>
	///
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public interface IColorTable {
		/// <summary>
		/// Gets the color.
		/// </summary>
		/// <param name="key">
		/// The key.
		/// </param>
		/// <returns>
		/// The color corresponding to the key or null if no such key exists in this table.
		/// </returns>
		/// <seealso cref="ColorTable.GetColor(System.Double)" />
		///
		Color GetColor(double key);
	}

}
