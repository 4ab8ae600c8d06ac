/*
 * Keeps named DCircle shapes for a plot, reports their radius range for axis scaling, and draws
 * them with polar or linear axis mapping. Each add raises a change event, which makes the owning
 * plot resync.
 */
using System;
using Drareno.Shapes;
using Drareno.Drawing;
using Drareno.Collections;

namespace Drareno.Plotting
{
	/// <summary>
	/// Same as ScaledLines, but for circles
	/// </summary>
	public class ScaledCircles : ScaledShapes
	{
		public ScaledCircles() : base()
		{
		}

		internal ScaledCircles( Plot2D plot ) : base( plot )
		{
		}

		///<summary>
		///Add an element with the provided Name and value variable.
		///</summary>
		public override object Add( string name )
		{
			// An existing name is left untouched and yields null; only a new name creates a fresh
			// circle.
			if( !_list.Contains( name ) )
			{
				DCircle circ = new DCircle();
				this.Add( name, circ );
				return circ;
			}
			return null;
		}

		public bool Add( string name, DCircle circ )
		{
			// Removing first lets a circle of the same name be replaced; returns true in that
			// case.
			bool preExisting = _list.Contains( name );
			if( preExisting )
			{
				_list.Remove( name );
			}
			_list.Add( name, circ );
			FireChangedEvent( CollectionOpCode.ItemAdded, circ );
			return preExisting;
		}

		/// <summary>
		/// Only widens the caller's rmin and rmax; with no circles, scaled keeps its passed value.
		/// </summary>
		public void GetRScale( ref float rmin, ref float rmax, ref bool scaled )
		{
			float val;
			foreach( DCircle circ in this.Values )
			{
				val = circ.Radius;
				rmin = Math.Min( rmin, val );
				rmax = Math.Max( rmax, val );
			}
			if( Count > 0 )
				scaled = true;
		}

		public void DrawPolar( IGraphics gc )
		{
			PolarPlot plt = this.Plot as PolarPlot;
			if( Count > 0 && plt != null )
			{
				float xd, yd, r, d, x, y;
				foreach( DCircle circ in this.Values )
				{
					if( circ.Pen != null )
					{
						xd = plt.YAxis.PDis( circ.X );
						yd = plt.YAxis.PDis( circ.Y );
						r = plt.YAxis.P( circ.Radius );
						d = 2 * r;
						x = plt.XAxis.PMid - d / 2 + xd;
						y = plt.YAxis.PMid - d / 2 - yd;

						gc.DrawEllipse( circ.Pen, x, y, d, d );
					}
				}
			}
		}

		public void DrawLinear( IGraphics gc )
		{
			LinearPlot plt = this.Plot as LinearPlot;
			if( Count > 0 && plt != null )
			{
				float x, y, r, dx, dy, x1, y1;
				foreach( DCircle circ in this.Values )
				{
					if( circ.Pen != null )
					{
						x = plt.XAxis.P( circ.X );
						y = plt.YAxis.P( circ.Y );
						r = circ.Radius;
						// Each axis scales the radius on its own, so unequal scales draw an
						// ellipse: r=5 with PDis factors 2 and 3 gives a 20 by 30 box.
						dx = 2 * plt.XAxis.PDis( r );
						dy = 2 * plt.YAxis.PDis( r );
						x1 = x - dx / 2;
						y1 = y - dy / 2;

						gc.DrawEllipse( circ.Pen, x1, y1, dx, dy );
					}
				}
			}
		}
	}
}
