/*
 * Draws a vertical linear plot axis: the axis line with its marker, up to three tick levels with
 * labels, a units label, and grid lines or crosses across a companion axis. P and M convert
 * between values and pixels with the direction inverted. DrawAndLabelTics drives the drawing:
 * first the grid, then each tick level through DrawTick, then DrawUnits.
 */
using System;
using System.Drawing;
using Drareno.Drawing;

namespace Drareno.Plotting
{
	public class LinearPlotYAxis : LinearAxis
	{
		public LinearPlotYAxis()
		{
		}
		#region Properties
		protected override bool IsVertical { get { return true; } }
		#endregion Properties
		#region Methods
		public override float P( float m )
		{
			// Pixel position falls as the value rises. For example, with _m1=0, _p2=100 and
			// DpDivByDm=10, P(0)=100 and P(4)=60.
			return _p2-(m-_m1)*DpDivByDm;
		}

		public override float M( float p )
		{
			// Inverse of P, measured from the other end: with _m2=10, _p1=0 and DpDivByDm=10,
			// M(60)=10-6=4.
			return _m2-(p-_p1)/DpDivByDm;
		}

		public override void DrawAxis( IGraphics gc, float x )
		{
			if ( Pen != null )
			{
				gc.DrawLine( Pen, x, P1, x, P2 );
			}
			MarkerAttrib marker = Marker;
			MarkerContainer.DrawMarker( gc, null, marker.Marker, x+marker.X, P1+marker.Y, 0 );
		}

		public override void DrawBar( IGraphics g, float x, float y )
		{
			// Bar length in pixels for Bar.Factor units: with DpDivByDm=10 and a Factor of 2,
			// |P(2)-P(0)|=20.
			float len = Math.Abs( P( Bar.Factor )-P( 0 ) );
			Bar.DrawY( g, x, y, len );
			CombiBar.Draw( g, x, y, DpDivByDm, false );
		}

		protected override float GetGridDelta( Tick tic, float delta )
		{
			return PDis( delta );
		}

		protected override void DrawGridLine( IGraphics gc, float c0, PlotAxis ax )
		{
			// Full lines span the companion axis from ax.P1 to ax.P2. Otherwise small crosses,
			// sized by this axis's first tick length, sit at cnt positions starting at ax's first
			// tick and stepping d pixels.
			if ( DrawGridLines || ax.Ticks[0]==null )
			{
				gc.DrawLine( GridPen, ax.P1, c0, ax.P2, c0 );
			}
			else
			{
				float d;
				int cnt;
				ax.GetGrid( out cnt, out d );
				float half = this._tics[0].Length/2;
				float m = ax.Ticks[0].GetFirstM( ax.M1, ax.M2 );
				float xt = ax.P( m );
				for ( int i=1; i<=cnt; i++ )
				{
					gc.DrawLine( GridPen, xt-half, c0, xt+half, c0 );
					gc.DrawLine( GridPen, xt, c0-half, xt, c0+half );
					xt += d;
				}
			}
		}

		public void DrawAndLabelTics( IGraphics gc, float xpa, float xaxpos, PlotAxis ax )
		{
			if ( !IsScaleOk )
				return;
			Tick tic = _tics[0];
			if ( tic != null )
			{
				bool res = false;
				DrawGrid( gc, ax );
				// Level 0 takes its raster from the value span. Levels 1 and 2 derive theirs from
				// the level above and are drawn only when every coarser level exists.
				tic.AutomaticRaster( Math.Abs( _m2-_m1 ) );
				int n = tic.Tics( _m1, _m2 );
				if ( n>0 )
				{
					if ( tic.Pen != null )
						res |= DrawTick( gc, tic, 0, n, xpa, xaxpos );
				}
				tic = _tics[1];
				if ( tic != null )
				{
					tic.AutomaticRaster( _tics[0].Raster );
					n = tic.Tics( _m1, _m2 );
					if ( tic.Pen != null && n>0 )
						res |= DrawTick( gc, tic, 1, n, xpa, xaxpos );
					tic = _tics[2];
					if ( tic != null )
					{
						tic.AutomaticRaster( _tics[1].Raster );
						n = tic.Tics( _m1, _m2 );
						if ( tic.Pen != null && n>0 )
							res |= DrawTick( gc, tic, 2, n, xpa, xaxpos );
					}
				}
				string unit_name = "";
				// The units label appears only if at least one tick label was drawn.
				if ( res && Unit.GetUnitsLabel( ref unit_name ) )
					DrawUnits( gc, _tics[0], xpa, unit_name );
			}
		}

		private bool DrawTick( IGraphics gc, Tick tic, int ord, int tics, float xpa, float xaxpos )
		{
			bool res = false;
			using ( StringFormat format = new StringFormat() )
			{
				format.LineAlignment = StringAlignment.Center;
				Font basef = GetDefaultTickFont( tic );
				Font font = FontInfo.ScaleFont( gc, basef );
				SizeF ss = GetMaxLabelSize( gc, font );
				float labw = ss.Width;
				float labh = ss.Height;
				float half = tic.Length/2;
				float xL = xpa-half;
				float xR = xpa+half;
				float m = tic.GetFirstM( M1, M2 );
				float seg = tic.LabelOffset;
				float x;
				if ( seg<=0 )
				{
					// A zero or negative LabelOffset puts right-aligned labels left of the tick,
					// ending |seg| pixels past its left end. A positive offset puts left-aligned
					// labels on the right.
					x = xL+seg-labw;
					format.Alignment = StringAlignment.Far;
				}
				else
				{
					x = xR+seg;
					format.Alignment = StringAlignment.Near;
				}
				int gap = tic.LabelEach;
				Pen pen = tic.Pen;
				using ( System.Drawing.Brush textBrush = new SolidBrush( tic.TextColor ) )
				{
					for ( int i=1; i<=tics; i++ )
					{
						// A tick is drawn only when AbsGreaterDelta accepts its distance from
						// xaxpos and OnRaster is false. m advances either way, so the positions
						// stay in step.
						if ( Drareno.Util.Math.AbsGreaterDelta( (double)( m - xaxpos ) ) && !OnRaster( ord, m ) )
						{
							float y = P( m );
							if ( pen != null )
								gc.DrawLine( pen, xL, y, xR, y );
							// Because i starts at 1, a LabelEach of 3 labels the 3rd, 6th and 9th
							// ticks, and zero labels none.
							if ( gap>0 && ( i%gap )==0 )
							{
								res = true;
								y -= labh/2;
								double vl = m*Unit.NormalizedFactor;
								string s = tic.FormatLabel( vl, Unit.NormalizedFactor );
								RectangleF r = new RectangleF( x, y, labw, labh );
								gc.DrawString( s, font, textBrush, r, format, -tic.LabelDirection );
							}
						}
						m += tic.Raster*Rev;
					}
				}
				// Only a font newly created by ScaleFont is disposed here.
				if ( basef != font )
					font.Dispose();
			}
			return res;
		}

		private void DrawUnits( IGraphics gc, Tick tic, float xpa, string lab )
		{
			using ( StringFormat format = new StringFormat() )
			{
				Font basef = GetDefaultTickFont( tic );
				Font font = FontInfo.ScaleFont( gc, basef );
				// The left side uses the width of "-12.345" rather than the unit's own width, so
				// the unit starts where such a label would.
				SizeF ssn = gc.MeasureString( "-12.345", font );
				float ln = ssn.Width;
				SizeF ss = gc.MeasureString( lab, font );
				float lu = ss.Width;
				float labh = ss.Height;
				// The unit is centred at the M2 end of the axis and then shifted by Unit.X and
				// Unit.Y.
				float y = P( M2 )-labh/2;
				float half = tic.Length/2;
				float xL = xpa-half;
				float xR = xpa+half;
				float seg = tic.LabelOffset;
				float x;
				if ( seg<=0 )
				{
					x = xL+seg-ln;
					format.Alignment = StringAlignment.Far;
				}
				else
				{
					x = xR+seg;
					format.Alignment = StringAlignment.Near;
				}
				x += Unit.X;
				y += Unit.Y;
				RectangleF r = new RectangleF( x, y, lu, labh );
				using ( System.Drawing.Brush textBrush = new SolidBrush( tic.TextColor ) )
				{
					gc.DrawString( lab, font, textBrush, r, format, Brushes.White );
				}
				if ( basef != font )
					font.Dispose();
			}
		}
		#endregion Methods
	}
} //end of root namespace
