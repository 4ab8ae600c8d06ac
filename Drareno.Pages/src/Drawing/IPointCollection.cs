/*
 * A list of IPoint with a typed indexer that hides IList's object indexer. Property grids edit any
 * property of this type through PointCollectionEditor.
 */
using Drareno.Collections.Design;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;

namespace Drareno.Drawing
{
    [Editor(typeof(PointCollectionEditor), typeof(UITypeEditor))]
    public interface IPointCollection : IList
    {
        new IPoint this[int index] { get; set; }
    }
}
