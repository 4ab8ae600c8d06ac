/*
 * Extends a projection with a rotation and a scale setting for each of the three axes.
 */
namespace Drareno.Drawing3D
{
    public interface IParallelProjection : IProjection
    {
        float RotateX { get; set; }
        float RotateY { get; set; }
        float RotateZ { get; set; }
        float ScaleX  { get; set; }
        float ScaleY  { get; set; }
        float ScaleZ  { get; set; }
    }
}
