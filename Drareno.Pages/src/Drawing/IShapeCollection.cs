/*
 * Declares a drawable list of shapes with point lookup, which an optional type can narrow, plus a
 * name check and an append.
 */
using System;
using System.Xml.Serialization;
using System.Drawing.Design;
using System.Collections;
using System.ComponentModel;
using Drareno.Collections.Design;

namespace Drareno.Drawing
{
    /// <summary>
    /// Property editing goes to ShapeCollectionEditor as the UITypeEditor.
    /// </summary>
    [Editor(typeof(ShapeCollectionEditor), typeof(UITypeEditor))]
    public interface IShapeCollection : IList, IDrawable
    {
        IShape this[float x, float y] { get; }
        IShape this[float x, float y, Type t] { get; }
        bool IsUnique(string name);
        void Append(IShape child);
    }
}
