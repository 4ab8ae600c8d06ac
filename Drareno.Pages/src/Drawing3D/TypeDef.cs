/*
 * Defines axis values for 3D drawing: single axes, and Flags sets of them.
 */
using System;

namespace Drareno.Drawing3D
{
    /// <summary>
    /// Carries no Flags attribute, yet uses the same bits, 1, 2 and 4, as AxisSet3D's X, Y and Z.
    /// </summary>
    public enum Axis3D
    {
        XAxis = 1,
        YAxis = 2,
        ZAxis = 4
    }

    /// <summary>
    /// The pair values are bit sums, for example XZ = X|Z = 1|4 = 5.
    /// </summary>
    [Flags]
    [System.ComponentModel.Editor(typeof(Drareno.Controls.Design.AxisSet3DEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public enum AxisSet3D
    {
        None = 0,
        X = 1,
        Y = 2,
        Z = 4,
        XY = 3,
        YZ = 6,
        XZ = 5,
        XYZ = 7
    }
}
