/*
 * Defines 3D curve style flags, fill style flags and the interpolation mode for 3D plots.
 */
using System;

namespace Drareno.Plotting3D
{
    /// <summary>
    /// DrawHull is 0x40|0x80 = 0xC0. Any sets every single bit from 0x0001 to 0x0200, so it equals
    /// 0x03FF.
    /// </summary>
    [Flags]
    [System.ComponentModel.Editor(typeof(Drareno.Controls.Design.CurveStyle3DEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public enum CurveStyle3D : int
    {
        Empty         = 0x0000,
        DrawCurve     = 0x0001,
        DrawDevCurve  = 0x0002,
        DrawPeaks     = 0x0004,
        FillNegative  = 0x0008,
        FillPositive  = 0x0010,
        FillDev       = FillNegative|FillPositive,
        DrawTolerance = 0x0020,
        DrawCrvHull   = 0x0040,
        DrawDevHull   = 0x0080,
        DrawHull      = DrawCrvHull|DrawDevHull,
        DrawCoordAxes = 0x0100,
        DrawCrvOrigins = 0x0200,
        Any           = DrawCurve|DrawDevCurve|DrawPeaks|FillDev|DrawTolerance|DrawCrvHull|DrawDevHull|DrawCrvOrigins|DrawCoordAxes
    }

    /// <summary>
    /// WireFrame is 0, the absence of all bits, so HasFlag(WireFrame) is true for every value.
    /// ShadedDeviations is 0x01|0x02 = 3.
    /// </summary>
    [Flags]
    public enum FillStyle3D : int
    {
        WireFrame       = 0x00,
        Solid           = 0x01,
        Shaded          = 0x02,
        ShadedDeviations = Solid|Shaded,
        OnlyVertEdges   = 0x04
    }

    public enum InterpolationMode
    {
        Linear = 0,
        Radial = 1
    }
}
