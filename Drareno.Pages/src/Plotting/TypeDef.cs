/*
 * Defines plotting enums: arrow modes, curve style flags, linear or logarithmic scale, and flags
 * choosing which data a scale uses.
 */
using System;

namespace Drareno.Plotting
{
    public enum ArrowMode
    {
        None    = 0,
        Lines   = 1,
        Outlined  = 2,
        Solid   = 3
    }

    /// <summary>
    /// The low bits 0x01 to 0x10 cover curve drawing and fills; FillDev is 0x08|0x10 = 0x18 and Any
    /// is 0x1F. The chart bits from 0x100 upward lie outside Any, so masking with Any clears them.
    /// </summary>
    [Flags]
    [System.ComponentModel.Editor(typeof(Drareno.Controls.Design.CurveStyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public enum CurveStyle
    {
        Empty         = 0x00000000,
        DrawCurve     = 0x00000001,
        DrawDevCurve  = 0x00000002,
        DrawPeaks     = 0x00000004,
        FillNegative  = 0x00000008,
        FillPositive  = 0x00000010,
        FillDev       = FillNegative|FillPositive,
        Any           = DrawCurve|DrawDevCurve|DrawPeaks|FillDev,

        BarChart      = 0x00000100,
        StepCurve     = 0x00000200,

        DrawOpenChart = 0x00000400,
        DrawVertChart = 0x00000800,
        FillChart     = 0x00001000
    }

    public enum ScaleMode
    {
        Lin = 0,
        Log = 1
    }

    /// <summary>
    /// The bits combine, for example X|Y is 3 and X|Y|Bad is 7.
    /// </summary>
    [Flags]
    [System.ComponentModel.Editor(typeof(Drareno.Controls.Design.UseForScaleModeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public enum UseForScaleMode
    {
        None = 0,
        X = 1,
        Y = 2,
        Bad = 4
    }
}
