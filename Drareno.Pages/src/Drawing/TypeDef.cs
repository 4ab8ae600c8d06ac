/*
 * Gathers the enums and delegates shared by the drawing code. They cover label alignment, lock
 * levels, page breaks, page info fields, paper format and orientation, row filters, selection
 * details and states, table layout and expressions, and tolerance modes. PageBreakMode alone
 * carries the Flags attribute; the others are declared without it, so each value stands for one
 * choice.
 */
using System;
using System.Collections.Generic;

namespace Drareno.Drawing
{
    public enum LabelAlignMode
    {
        None   = 0,
        Top    = 1,
        Bottom = 2,
        Hidden = 3
    }

    public delegate void LayoutEventHandler(object src, bool updateLayout);

    /// <summary>
    /// Internal, so it is visible only inside this assembly; its values rise from None (0) through
    /// PaperFormat (1) to All (2).
    /// </summary>
    internal enum LockLevel
    {
        None = 0,
        PaperFormat = 1,
        All = 2
    }

    /// <summary>
    /// The values are powers of two so they combine: TitlePage|Entries is 1|4 = 5, and None (0) is
    /// the empty set. PageBreakModeEditor edits the value as its UITypeEditor.
    /// </summary>
    [Flags]
    [System.ComponentModel.Editor(typeof(Drareno.Controls.Design.PageBreakModeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public enum PageBreakMode
    {
        None            = 0,
        TitlePage       = 1,
        TableOfContents = 2,
        Entries         = 4
    }

    /// <summary>
    /// The codes run from 0x01 to 0x0C, one step apart, with no Flags attribute, so each code names
    /// a single field. Unknown (0x00) is what an uninitialised value reads as.
    /// </summary>
    public enum PageInfoField
    {
        Unknown              = 0x00,
        PageNumber           = 0x01,
        MaxPageNumber        = 0x02,
        PaperFormat          = 0x03,
        PageOrientation      = 0x04,
        FileName             = 0x05,
        ArchiveName          = 0x06,
        ShortName            = 0x07,
        FullName             = 0x08,
        UserName             = 0x09,
        MachineName          = 0x0A,
        CreationTime         = 0x0B,
        Version              = 0x0C
    }

    public enum PageOrientation
    {
        Portrait  = 0,
        Landscape = 1
    }

    /// <summary>
    /// Only Userdef has an explicit value and the rest count up from it, so A0 is 1, A4 is 5 and E
    /// is 12. Inserting a member shifts every later value and changes what any stored number maps
    /// to.
    /// </summary>
    public enum PaperFormat
    {
        Userdef = 0,
        A0,
        A1,
        A2,
        A3,
        A4,
        A5,
        A6,
        A,
        B,
        C,
        D,
        E
    }

    /// <summary>
    /// Values 1 to 8 are single choices, not flags: Overflow|UnderFlow gives 3, which is
    /// OutOfTolerance.
    /// </summary>
    public enum RowFilterMode
    {
        None              = 0,
        Overflow          = 1,
        UnderFlow         = 2,
        OutOfTolerance    = 3,
        InsideTolerance   = 4,
        OutOfWarnThreshold  = 5,
        InsideWarnThreshold = 6,
        Always            = 7,
        Never             = 8
    }

    /// <summary>
    /// Outside is 0, so an unset detail reads as Outside.
    /// </summary>
    public enum SelectionDetail
    {
        Outside    = 0,
        Inside     = 1,
        Border     = 2,
        GrabHandle = 3,
        Origin     = 4,
        Dot        = 5,
        Segment    = 6,
        Switch     = 7
    }

    /// <summary>
    /// None is 0, the state of a freshly created value.
    /// </summary>
    public enum SelectionState
    {
        None      = 0, 
        Active    = 1,
        Passive   = 2,
        Contained = 3
    }

    public delegate void SpacingObserver(float l, float r, float t, float b);

    /// <summary>
    /// None is 0, so an unset layout means no automatic layout mode.
    /// </summary>
    public enum TableAutoLayout
    {
        None      = 0,
        Grid    = 1,
        Fill    = 2,
        LeftToRight = 3,
        Design  = 4,
        List    = 5,
        ListIgnoreFirst = 6
    }

    /// <summary>
    /// Sum is 0 and is the default operation of an unset value.
    /// </summary>
    public enum TableExprOperation
    {
        Sum = 0,
        Minimum = 1,
        Maximum = 2,
        Range = 3,
        Average = 4
    }

    public enum TableExprScope
    {
        Column = 0,
        Row = 1
    }

    public enum TolScaleMode
    {
        None      = 0,
        AutoScale = 1,
        Tolerance = 2
    }

    public enum ToleranceType
    {
        Normal = 0,
        Form = 1,
        Centered = 2
    }
}
