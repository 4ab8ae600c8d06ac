/*
 * Declares the tool bar the diagram uses: the shape type picked for drawing, a reset of that
 * choice, and image lookup per shape.
 */
using System;
using System.Windows.Forms;

using Drareno.Drawing;
using Drareno.PageDesign.View;

namespace Drareno.PageDesign.Services
{
    internal interface IToolBar
    {
        bool Enabled { get; }
        System.Type SelectedType { get; }
        ImageList ImageList { get; }
        void ResetSelectedType();
        int GetImageIndex(IShape shape);
    }
}
