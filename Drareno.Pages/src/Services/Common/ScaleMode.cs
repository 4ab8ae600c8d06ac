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
        MaxHeight,
        /// <summary>
        /// Neither auto scale nor a fit: the page keeps its zoom factor. The viewers name it
        /// NoScale (PageViewer) or None (ReportViewer), and the ReportViewer's auto scale fits
        /// the Width.
        /// </summary>
        NoScale,
        None = NoScale,
        Width = MaxWidth
    }
}
