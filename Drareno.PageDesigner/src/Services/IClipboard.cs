/*
 * Declares the clipboard contract: a change event, the outer and inner selections it holds, an
 * emptiness check, and clearing or adding a list of elements.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Drareno.PageDesign.Services;
using Drareno.PageDesign.View;

namespace Drareno.PageDesign.Services
{
    internal interface IClipboard
    {
        event EventHandler Changed;
        IList OuterSelection { get; }
        object InnerSelection { get; }
        bool IsEmpty { get; }
        void Clear();
        bool Add(IList elements);
    }
}
