namespace RalraNor.Gear.SpiralBevelGear.Plot
{   
    /// <summary>
    /// Define all known colors for points and lines (curve drawing).
    /// </summary>
    public enum CurveColors
    {
        Orchid,

        black,
        Black,
        /// <summary>
        /// Red and Green sit at 312 and 313, and values before Red count up from zero, so a member
        /// inserted above Red never shifts the stored numbers of the named colours.
        /// </summary>
        Red = 312,
        Green = 313,

        Blue = 512,
        Yellow = 513,
        Orange = 514,
        GreenYellow = 515,
        Cyan = 516,
        White,
        Pink,

    }; // public enum CurveColors


    /// <summary>
    /// Define all known curve types.
    /// </summary>
    /// 
    public enum CurveStyle
    {
        /// <summary>
        /// Empty.
        /// </summary>
        Empty = 0,

        /// <summary>
        /// Delineated points are connected to represent a curve.
        /// </summary>
        DrawCurve = 1,

        DrawDevCurve = 2,

        DrawPeaks = 4,

        FillNegative = 8,
        FillPositive = 16,
        /// <summary>
        /// FillDev is the bitwise union of the two fill flags (8 | 16 = 24), so testing either fill
        /// bit matches it.
        /// </summary>
        FillDev = 24, // FillPositive | FillNegative
        Any = 31, // DrawCurve|DrawDevCurve|DrawPeaks|FillNegative|FillPositive

        /// <summary>
        /// Chart styles start at 256, above every bit of Any (31), so masking with Any never picks
        /// them up.
        /// </summary>
        BarChart = 256,
        StepCurve = 512,
        DrawOpenChart = 1024,
        DrawVertChart = 2048,
        FillChart = 4096,
        // Line style of a curve drawn dash-dot.
        StyleDashDot = 8192,
    }; // public enum CurveStyle
}
