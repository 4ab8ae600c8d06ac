namespace RalraNor.Gear.SpiralBevelGear.Lib
{
    #region Enumeratations
    /// <summary>
    /// Configure bevel gear or pinion
    /// </summary>
    public enum SpiralBevelType
    {
        /// <summary>
        /// Gear has value 0, so a default-initialized setting means gear, not pinion.
        /// </summary>
        Gear,
        Pinion
    }

    /// <summary>
    /// Spiral clockwise or counter-clockwise
    /// </summary>
    public enum Rotation
    {
        /// <summary>
        /// Clockwise has value 0 and is the default; reordering members changes stored numeric
        /// values.
        /// </summary>
        Clockwise,
        AntiClockwise
    }

    /// <summary>
    /// Applied tip and assignment type
    /// </summary>
    public enum TipType
    {
        SingleTip,  // single tip
        MultiTips   // multi-tip
    }

    public enum TipAssignmentType
    {  // perform assignment of tips to teeth
        /// <summary>
        /// OneTip has value 0 and is the default; inserting a member before it shifts every later
        /// value.
        /// </summary>
        OneTip,       // single high spot for all teeth
        StarTips,     // use the tip number of left and right flanks of master tooth
        AutoAlign     // automatic alignment from master tooth
    }

    public enum PointType
    {
        /// <summary>
        /// TouchPoint has value 0, so an unset point type is a touch point.
        /// </summary>
        TouchPoint,   // high spot with respect to CMM probe size
        MovePoint
    }

    public enum PitchPointDefMode
    {
        PosInMasterGrid,    // radial position defined by pitch point's position in master grid 
        RadAndZCoordOnPitchPoint                    // radial position and ZCoordinate defined by pitch points, i.e., pitch point's position in pitch point definition 
    }

    public enum MeasureMode
    {
        /// <summary>
        /// Scanning has value 0, so an unset mode means scanning.
        /// </summary>
        Scanning,       // control equipment w/ scanning mode
        StepByStep
    }
    #endregion
}
