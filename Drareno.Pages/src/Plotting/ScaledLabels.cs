using System;
using Drareno.Collections;
using Drareno.Shapes;
using Drareno.Drawing;

namespace Drareno.Plotting
{
	/// <summary>
	/// ScaledLables for polar plots are aligned so that the same is true
	/// in cartesian space.  E.g. a ScaledLables that is at the uppermost
	/// point of a circle (in polar space) will have its lower left hand
	/// corner be at the top of the circle.  If you want the middle of the
	/// text right at the top, then use an offset of width/2.
	/// 
	/// For LinearPlots, X,Y refer to cartisian coords.  In this case, the
	/// DrawPolar nomenclature can be misleading (we want pos in cartesian
	/// space be at x,y (of the text, i.e. the ll corner).
	/// 
	/// For LogPlots, the first character of the Key is the signifier that
	/// if the rest of the key is a double, then the annotation is flagged
	/// to be drawn as a number.  DHCContourPlot uses this to denote countour
	/// lines.
	/// </summary>
	public class ScaledLabels : ScaledShapes
	{
		public ScaledLabels() : base()
		{
		}

		internal ScaledLabels( Plot2D plot ) : base( plot )
		{
		}

		///<summary>
		///Add an element with the provided Name and value variable.
		///</summary>
		public override object Add( string name )
		{
			if( !_list.Contains( name ) )
			{
				DTextShapeBase ann;
				// A leading '#' makes a number label and is stripped, so "#1.5" is stored under
				// "1.5"; an empty name gives a text label.
				if( name.Length > 0 && name[ 0 ] == '#' )
				{
					name = name.Substring( 1 );
					ann = new DNumberShape();
				}
				else
				{
					ann = new DTextShape();
				}
				this.Add( name, ann );
				return ann;
			}
			return null;
		}

		public bool Add( string name, DTextShapeBase shape )
		{
			bool preExisting = _list.Contains( name );
			if( preExisting )
			{
				_list.Remove( name );
			}
			_list.Add( name, shape );
			FireChangedEvent( CollectionOpCode.ItemAdded, shape );
			return preExisting;
		}

		public void DrawPolar( IGraphics gc )
		{
			PolarPlot plt = this.Plot as PolarPlot;
			if( Count > 0 && plt != null )
			{
				float x, y;
				foreach( DTextShapeBase shape in this.Values )
				{
					// Labels without a font are kept but never drawn.
					if( shape.Font != null )
					{
						x = shape.X;
						y = shape.Y;
						// The position is swapped to pixels for Draw and restored afterwards so
						// stored values stay in model units; an exception in Draw would leave them
						// in pixels.
						shape.X = plt.YAxis.PDis( shape.X );
						shape.Y = plt.YAxis.PDis( shape.Y );
						shape.Draw( gc, null );
						shape.X = x;
						shape.Y = y;
					}
				}
			}
		}

		public void DrawLinear( IGraphics gc )
		{
			LinearPlot plt = this.Plot as LinearPlot;
			if( Count > 0 && plt != null )
			{
				float x, y;
				foreach( DTextShapeBase shape in this.Values )
				{
					if( shape.Font != null )
					{
						x = shape.X;
						y = shape.Y;
						shape.X = plt.XAxis.P( x );
						shape.Y = plt.YAxis.P( y );
						shape.Draw( gc, null );
						shape.X = x;
						shape.Y = y;
					}
				}
			}
		}
	}
}
