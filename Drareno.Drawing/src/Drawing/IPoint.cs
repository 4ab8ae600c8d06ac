/*
 * Declares a float point with X and Y, and a 3D point adding Z; both expand in property grids.
 */
using System.ComponentModel;

namespace Drareno.Drawing
{
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public interface IPoint
  {
    float X { get; set; }
    float Y { get; set; }
  }

  [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
  public interface IPoint3D : IPoint
  {
		float Z { get; set; }
  }// end interface IPoint3D

}// end namespace Drareno.Drawing
