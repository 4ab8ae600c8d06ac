/*
 * Keeps named DLine shapes for a plot, widens axis ranges to cover their end points, and draws
 * each line by mapping both ends through the plot's X and Y axes. Adding under an existing name
 * replaces that line and raises a change event.
 */
using System;
using Drareno.Shapes;
using Drareno.Drawing;
using Drareno.Collections;


namespace Drareno.Plotting
{
	/// <summary>
	/// Named list of lines drawn on a plot.
	/// </summary>
	public class ScaledLines : ScaledShapes
	{
		public ScaledLines() : base()
		{
		}

		internal ScaledLines( Plot2D plot ) : base( plot )
		{
		}

		///<summary>
		///Add an element with the provided Name and value variable.
		///</summary>
		public override object Add( string name )
		{
			// An existing name is left untouched and yields null.
			if( !_list.Contains( name ) )
			{
				DLine line = new DLine();
				this.Add( name, line );
				return line;
			}
			return null;
		}

		public bool Add( string name, DLine line )
		{
			bool preExisting = _list.Contains( name );
			if( preExisting )
			{
				_list.Remove( name );
			}
			_list.Add( name, line );
			FireChangedEvent( CollectionOpCode.ItemAdded, line );
			return preExisting;
		}

		/// <summary>
		/// Folds both end points of every line into the caller's ranges; with no lines, the ranges
		/// and flags stay as passed.
		/// </summary>
		public void GetScale( ref float xmin, ref float xmax, ref float ymin, ref float ymax, ref bool xscaled, ref bool yscaled )
		{
			float val;
			foreach( DLine line in this.Values )
			{
				val = line.StartPoint.X;
				xmin = Math.Min( xmin, val );
				xmax = Math.Max( xmax, val );
				val = line.StartPoint.Y;
				ymin = Math.Min( ymin, val );
				ymax = Math.Max( ymax, val );

				val = line.EndPoint.X;
				xmin = Math.Min( xmin, val );
				xmax = Math.Max( xmax, val );
				val = line.EndPoint.Y;
				ymin = Math.Min( ymin, val );
				ymax = Math.Max( ymax, val );
			}
			if( Count > 0 )
				xscaled = yscaled = true;
		}

		public void Draw( IGraphics gc )
		{
			// Works for any Plot2D rather than one plot kind; lines without a Pen are skipped.
			Plot2D plt = this.Plot as Plot2D;
			if( plt != null )
			{
				float xp, yp, xn, yn;
				foreach( DLine line in this.Values )
				{
					if( line.Pen != null )
					{
						xp = plt.XAxis.P( line.StartPoint.X );
						yp = plt.YAxis.P( line.StartPoint.Y );
						xn = plt.XAxis.P( line.EndPoint.X );
						yn = plt.YAxis.P( line.EndPoint.Y );
						gc.DrawLine( line.Pen, xp, yp, xn, yn );
					}
				}
			}
		}
	}
}
