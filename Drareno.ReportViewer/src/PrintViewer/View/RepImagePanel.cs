namespace Drareno.PrintViewer.View
{
    using Drareno.Controls;
    using Drareno.Drawing;
    using Drareno.Printing;
    using Drareno.Util;

    /// <summary>
    /// Implements the plotting panel subclass for a ReportViewer.
    /// </summary>
    internal class RepImagePanel : PlotPanelBase
    {
        #region Protected Members

        private IReport _report;

        #endregion

        #region Public Operations

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public RepImagePanel(RepMainView view, IReport report, System.Windows.Forms.Control parent, Rulers rulers)
            : base(view, parent, rulers)
        {
            _report = report;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the subject name that appears in the layout frame.
        /// </summary>
        public override string SubjectName
        {
            // The report is cast to IStorable here, so the panel assumes every report it is given
            // also implements that interface; otherwise this throws.
            get { return _report.File;}
        }
        #endregion

        #region PlotPanelBase Overrides

        /// <summary>
        /// Gets the page associated with this panel.
        /// </summary>
        protected override IPage Page
        {
            get { return _report.SelectedPage; }
        }

        /// <summary>
        /// Gets the DrawContext associated with this panel.
        /// </summary>
        protected override DrawContext DrawContext
        {
            get { return _report.DrawContext; }
        }

        /// <summary>
        /// Exposes the report the panel was built with; after Dispose it returns null.
        /// </summary>
        internal IReport Report
        {
            get { return _report; }
        }

        /// <summary>
        /// Disposes of the panel and custom graphics objects.
        /// </summary>
        protected override void Dispose(bool d)
        {
            // The reference is dropped before base disposal, so Page, DrawContext and SubjectName
            // must not be read once the panel is disposed.
            _report = null;
            base.Dispose(d);
        }

        #endregion
    }
}
