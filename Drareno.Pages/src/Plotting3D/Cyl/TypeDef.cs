/*
 * Defines cylinder plot settings: horizontal and vertical orderings, and flags for what to draw.
 */
using System;

namespace Drareno.Plotting3D.Cyl
{
    /// <summary>
    /// The six values are the six orderings of the parts Pro, Axis and Exc, numbered 0 to 5.
    /// </summary>
    public enum CylHorAlign
    {
        ProAxisExc = 0,
        ProExcAxis = 1,
        AxisProExc = 2,
        AxisExcPro = 3,
        ExcProAxis = 4,
        ExcAxisPro = 5
    }

    public enum CylVertAlign
    {
        ProBas  = 0,
        BasProj = 1
    }

    /// <summary>
    /// Each No* value is All with one bit removed: All is 31, so NoDot is 31 - 8 = 23 and NoLabels
    /// is 31 - 16 = 15.
    /// </summary>
    [Flags]
    [System.ComponentModel.Editor(typeof(Drareno.Controls.Design.ExcDrawStylesEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public enum ExcDrawStyles
    {
        None       = 0,
        Ellipse    = 1,
        Axis       = 2,
        Vector     = 4,
        Dot        = 8,
        Labels     = 16,
        NoEllipse  = Axis|Vector|Dot|Labels,
        NoAxis     = Ellipse|Vector|Dot|Labels,
        NoVector   = Ellipse|Axis|Dot|Labels,
        NoDot      = Ellipse|Axis|Vector|Labels,
        NoLabels   = Ellipse|Axis|Vector|Dot,
        All        = Ellipse|Axis|Vector|Dot|Labels
    }
}
