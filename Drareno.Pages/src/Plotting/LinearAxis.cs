/*
 * Maps model values to plot positions along a straight line through the calibration pairs
 * (_m1,_p1) and (_m2,_p2).
 */
namespace Drareno.Plotting
{
	/// <summary>
	/// Summary description for LinearAxis.
	/// </summary>
	public abstract class LinearAxis : PlotAxis
	{
		/// <summary>
		/// The dp/dm
		/// </summary>
		protected float DpDivByDm
		{
			get
			{
				return ( _p2 - _p1 ) / ( _m2 - _m1 );
			}
		}

		public LinearAxis() : base()
		{
		}

		override public float P( float m )
		{
			// E.g. m1=0, p1=10, m2=100, p2=210 gives slope 2, so m=50 maps to 110.
			return _p1 + ( m - _m1 ) * this.DpDivByDm;
		}

		virtual public float M( float p )
		{
			return _m1 + ( p - _p1 ) / this.DpDivByDm;
		}

		override public float PDis( float dm )
		{
			return dm * this.DpDivByDm;
		}
	}
}
