namespace RalraNor.Gear.SpiralBevelGear.Plot
{
    /// <summary>
    /// Structure to hold plot point information
    /// </summary>
    public struct LPoint
    {
        /// <summary>
        /// (x,y) position of point
        /// </summary>
        public double x, y;
        /// <summary>
        /// Contact Pattern values.
        /// </summary>
        public double Parameter, Distance;

        /// <summary>
        /// Classification is a bare integer; no value range is enforced here.
        /// </summary>
        public int Classification;

        /// <summary>
        /// Both are plain ints that default to zero when the struct is created with new.
        /// </summary>
        public int PointIndex, DivisionValue;

    }; // public struct LPoint
}
