using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;

namespace Drareno.Drawing.Design
{
	/* ----------------------------------------------------------------- */
	/// <summary>
	/// PenConverterStd
	/// </summary>
	///
	/// <remarks>
	/// 標準の ValueConverter 動作。
	/// </remarks>
	/* ----------------------------------------------------------------- */
	public class PenConverterStd : ContainerConverter
	{
		/// <summary>
		/// Passing true makes the standard values exclusive, limiting choices to named pens in the
		/// container.
		/// </summary>
		public PenConverterStd() :
			base(PenContainer.Instance, true)
		{
		}
	}

	/* ----------------------------------------------------------------- */
	/// <summary>
	/// PenConverter
	/// </summary>
	///
	/// <remarks>
	/// Non-exclusive like BrushConverter: a pen name outside the list may also be entered.
	/// </remarks>
	/* ----------------------------------------------------------------- */
	public class PenConverter : ContainerConverter
	{
		public PenConverter() :
			base(PenContainer.Instance, false)
		{
		}
	}

	/* ----------------------------------------------------------------- */
	/// <summary>
	/// BrushConverterStd
	/// </summary>
	///
	/// <remarks>
	/// 標準の ValueConverter 動作。
	/// </remarks>
	/* ----------------------------------------------------------------- */
	public class BrushConverterStd : ContainerConverter
	{
		/// <summary>
		/// Exclusive list of named brushes from the brush container.
		/// </summary>
		public BrushConverterStd() :
			base(BrushContainer.Instance, true)
		{
		}
	}

	/* ----------------------------------------------------------------- */
	/// <summary>
	/// BrushConverter
	/// </summary>
	///
	/// <remarks>
	/// 独自動作。GetStandardValuesExclusive が false になる点が兄弟クラスと異なります。
	/// </remarks>
	/* ----------------------------------------------------------------- */
	public class BrushConverter : ContainerConverter
	{
		/// <summary>
		/// Non-exclusive, so a value outside the named brushes may also be entered.
		/// </summary>
		public BrushConverter() :
			base(BrushContainer.Instance, false)
		{
		}
	}
}
