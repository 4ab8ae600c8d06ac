namespace Drareno.Services.Common
{
    /// <summary>
    /// Unlike the plotting ScaleMode, this one chooses how a page fits its area.
    /// </summary>
    public enum ScaleMode
    {
        AutoScale,
        BestFit,
        MaxWidth,
        MaxHeight
    }
}
