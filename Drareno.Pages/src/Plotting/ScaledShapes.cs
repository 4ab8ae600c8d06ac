using Drareno.Shapes;
using Drareno.Drawing;
using Drareno.Collections;

namespace Drareno.Plotting
{
	/// <summary>
	/// Base class for named lists of shapes drawn on a plot.
	/// </summary>
	public abstract class ScaledShapes : NamedListBase
	{
		/// <summary>
		/// Public required ctor
		/// </summary>
		public ScaledShapes() : base()
		{
		}

		internal ScaledShapes( Plot2D plot ) : base( plot )
		{
		}

		public DShape this[ string name ]
		{
			get
			{
				// Returns null both for an unknown name and for an entry that is not a DShape.
				return _list[ name ] as DShape;
			}
		}
	}
}
