namespace Drareno.PrintViewer.View
{
    using System.IO;

    using Drareno.Controls;
    using Drareno.Drawing;
    using Drareno.Printing;
    using Drareno.Serial;
    using Drareno.Services;
    using Drareno.Services.Printing;
    using Drareno.Services.Common;
    using Drareno.Services.Drawing;
    using Drareno.Services.Log;
    using Drareno.Util;

    /// <summary>
    /// Defines data transfer struct for runtime properties.
    /// </summary>
    public class ReportViewerProperties : PViewerProperties
    {
        /// <summary>
        /// Directory containing Reports.
        /// </summary>
        public string ReportDir	= "";

        /// <summary>
        /// Report file name prototype for SaveAs.
        /// </summary>
        public string TemplateFile		= "";

        /// <summary>
        /// Directory containing templates.
        /// </summary>
        public string TemplateDir = "";

        /// <summary>
        /// Chooses what a send-to action covers; a new instance defaults to the current page only.
        /// </summary>
        public SendToEnum SendToBehaviour = SendToEnum.CurrentPage;
    }
}
