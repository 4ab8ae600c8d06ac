using System;

using Drareno.Drawing;
using Drareno.Util;

namespace Drareno.Drawing3D
{

	/// <summary>A spatial direction, stored as two angles in degrees. The first
	/// angle (latitude) describes the elevation above the x/y plane
	/// (the z-axis="up").  The second angle (longitude) describes rotation
	/// around the z-axis (0 = x-axis = "east").
	/// </summary>
	[ System.ComponentModel.TypeConverter(
		typeof( System.ComponentModel.ExpandableObjectConverter ) ) ]
  public class Direction3D
  {
    #region Fields grouped by functionality
    private double _lat;       //phi, measured from equator (0 .. 360 deg)
    private double _lon;       //lam, measured eastwards (0 .. 360 deg)
    
    private double _sinLat;
    private double _cosLat;
    private double _sinLon;
    private double _cosLon;
    
    private Point3D _coords;
    #endregion

    #region Constructors
    /// <summary>Creates a new direction with angles 0.</summary>
		public Direction3D()
		{
			// This must come before Set, because each angle setter writes into _coords through
			// UpdateCoords.
			this._coords = new Point3D();

      Set( 0, 0 );
		}

    /// <summary>Creates a new direction with the given angles.</summary>
    /// <param name="lat">The latitude angle (degrees).</param>
    /// <param name="lon">The longitude angle (degrees).</param>
		public Direction3D( double lat, double lon )
		{
			this._coords = new Point3D();
      
      Set( lat, lon );
		}
    
    /// <summary>The direction of a 3D point to (0,0,0).</summary>
    /// <param name="p">The point.</param>
    public Direction3D( IPoint3D p )
		{
			this._coords = new Point3D();

      Set( p );
		}
    #endregion

    #region "Property" methods
    /// <summary>Gets or sets the latitude angle (equator based).</summary>
    public double Lat
    {
      get
      {
        return this._lat;
      }

      set
      {
        // Wraps any angle into [0, 360): -30 gives floor(-0.083) = -1, stored as 330; 370 is
        // stored as 10.
        double x = System.Math.Floor( value/360.0 );
        
        this._lat = value - x*360.0;
        this._sinLat = Drareno.Util.Math.SinD( this._lat );
        this._cosLat = Drareno.Util.Math.CosD( this._lat );
        UpdateCoords();
      }
    }
    
    /// <summary>Gets or sets the longitude angle.</summary>
    public double Lon
    {
      get
      {
        return this._lon;
      }

      set
      {
        double x = System.Math.Floor( value/360.0 );
        
        this._lon = value - x*360.0;
        this._sinLon = Drareno.Util.Math.SinD( this._lon );
        this._cosLon = Drareno.Util.Math.CosD( this._lon );
        UpdateCoords();
      }
    }
    
    /// <summary>Gets the point coordinates of the direction.</summary>
    /// <value>The coordinates.</value>
    public Point3D Point
    {
      get
      {
        return new Point3D( this._coords );
      }
    }
    #endregion
    
    #region "set position" methods
    /// <summary>Sets the angles of the direction.</summary>
    /// <param name="lat">The latitude angle (degrees).</param>
    /// <param name="lon">The longitude angle (degrees).</param>
    public void Set( double lat, double lon )
    {
      this.Lat = lat;
      this.Lon = lon;
    }
    
    /// <summary>Sets the angles of the direction.</summary>
    /// <param name="dir">The direction to get the angles from.</param>
    public void Set( Direction3D dir )
    {
      // A null direction resets both angles to 0.
      if ( dir != null )
      {
        this.Lat = dir.Lat;
        this.Lon = dir.Lon;
      }
      else
      {
        this.Lat = 0;
        this.Lon = 0;
      }
    }
    
    /// <summary>Sets the direction from the position of a point.</summary>
    /// <param name="pt">The point.</param>
    public void Set( IPoint3D pt )
    {
      // Only the point's direction is kept: the Lat and Lon setters below rebuild _coords as a
      // unit vector, so the length is discarded.
      this._coords.Set( pt );
      float pl = this._coords.Length;
      if ( pl > 0 )
      {
        double lt = Drareno.Util.Math.RAD2DEG * System.Math.Asin( this._coords.Z / pl );
        double ln = Drareno.Util.Math.RAD2DEG * System.Math.Atan2( this._coords.Y, this._coords.X );
        this.Lat = lt;
        this.Lon = ln;
      }
      else
      {
        // A zero-length point has no direction, so it falls back to angles 0, which gives the
        // coordinates (1, 0, 0).
        this.Lat = 0;
        this.Lon = 0;
      }
    }
    #endregion
    
    #region Other "behaviour" methods
    /// <summary>Normalizes the lat/lon angles.</summary>
    public void Normalize()
    {
      double lt = this._lat;
      double ln = this._lon;
      // Latitude is stored in [0, 360), so values above 180 are first moved to negative form.
      if ( lt > 180 )
      {
        lt = (-360+lt);
      }
      
      // Past a pole, mirror the latitude and turn the longitude by 180. For example, lat 200
      // becomes -160, then 340 (that is, -20), and the longitude gains 180.
      if ( System.Math.Abs(lt) > 90 )
      {
        ln = ln + 180;
        lt = 180-lt;
      }
      this.Lat = lt;
      this.Lon = ln;
    }

    #endregion
    
    #region Utility methods
    private void UpdateCoords()
    {
      // Gives a unit vector. For example, lat 0 and lon 90 gives (0, 1, 0).
      this._coords.X = (float)( this._cosLon * this._cosLat );
      this._coords.Y = (float)( this._sinLon * this._cosLat );
      this._coords.Z = (float)( this._sinLat );
    }
    #endregion

    #region ToString
    /// <summary>
    /// Returns a string representing this direction.
    /// </summary>
    public override string ToString()
    {
      return "lat=" + Strings.Format( (float)_lat ) + "; lon="+Strings.Format( (float)_lon );
    }
    #endregion
    

  }
}
