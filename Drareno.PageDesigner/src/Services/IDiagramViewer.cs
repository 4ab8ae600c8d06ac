/*
 * Declares a viewer that shows a selection tree node and refreshes its displayed names.
 */
using System.Windows.Forms;

using Drareno.PageDesign.Services;
using Drareno.PageDesign.View;

namespace Drareno.PageDesign.Services
{
    internal interface IDiagramViewer
    {
        bool Entered { get; }
        void Set(SelectionNode node, bool invalid);
        void UpdateNames();

    }
}
