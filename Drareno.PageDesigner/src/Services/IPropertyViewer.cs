/*
 * Extends the dialog viewer with showing a diagram's selected object and refreshing its selector.
 */
using System.Windows.Forms;
using WinForms = System.Windows.Forms;

using Drareno.PageDesign.View;

namespace Drareno.PageDesign.Services
{
    internal interface IPropertyViewer : Drareno.Services.Design.IDialogViewer
    {
        void Set(IDiagram diagram, object selected);
        void UpdateSelector();
    }
}
