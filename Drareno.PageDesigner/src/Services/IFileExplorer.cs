/*
 * Declares the file explorer's selected file and its most-recently-used list with a settable
 * maximum length.
 */
using System.Collections;
using System.Windows.Forms;

using Drareno.Serial;
using Drareno.PageDesign.View;
using Drareno.PageDesign.Services;

namespace Drareno.PageDesign.Services
{
    internal interface IFileExplorer
    {
        string SelectedFile { get; set; }
        ICollection MruList { get; set; }
        int MaxMruLength { get; set; }
    }
}
