/*
 * Declares what a diagram window exposes to the services: its page control, selection tree, dirty
 * and source flags, scaling, format options and grid, and selection notification to observers.
 */
using System;

using Drareno.Drawing;
using Drareno.Pages.Design;
using Drareno.PageDesign.View;

namespace Drareno.PageDesign.Services
{
    internal delegate void SelectionChanged(object source, SelectionNode root, bool invalid);

    internal interface IDiagram : IPageRef, IScalable, IStorableRef
    {
        event SelectionChanged SelectionChanged;

        DPageControl PageControl { get; }
        IPageRef Properties { get; }
        SelectionNode RootNode { get; }
        bool Dirty { get; set; }
        bool ShowSource { get; set; }
        
        ScaleMode ScaleMode { set; }  
        XmlFormatOptions FormatOptions { get; set; }
        GridInfo GridInfo { get; }
        int Index { get; }

        void UpdateTitle();
        void ClearSelection();
        void DisableNotification();
        void NotifyObservers(SelectionNode node, bool invalid);
    }

    /// <summary>
    /// Ways a diagram can be fitted into its view; it is set through IDiagram.ScaleMode, which is
    /// write-only.
    /// </summary>
    internal enum ScaleMode
    {
        BestFit, MaxWidth, MaxHeight
    }
}
