/*
 * Declares the contract for a shape on a page. A shape belongs to a parent frame and can reach its
 * root page. It carries a position, a rotation, a brush, a pen and a selection state, and converts
 * points between its own coordinates and page coordinates. It also takes part in drawing, alias
 * lookup and disposal through the interfaces it extends.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Drawing.Design;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using Drareno.Alias;
using Drareno.Services.Design;

namespace Drareno.Drawing
{
    /// <summary>
    /// ExpandableObjectConverter shows a shape held in a property as an expandable node in a
    /// property grid.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public interface IShape : IDrawable, IAliasCollection, IDisposable
    {
        IFrame Parent { get; set; }
        IPage Root { get; }
        string TypeName { get; }
        float X { get; set; }
        float Y { get; set; }
        float Phi { get; set; }
        Brush Brush { get; set; }
        Pen Pen { get; set; }
        float ShadowOffset { get; set; }
        bool Movable { get; }
        bool Selectable { get; }
        SelectionState SelectionState { get; set; }
        int EditMode { get; set; }
        string EditModeDescriptor { get; }
        object EditableObject { get; }
        RectangleF Bounds { get; set; }
        int DrawOrder { get; set; }
        PointF InnerOffset { get; }
        PointF CenterOffset { get; }

        void UpdateState();
        void ClearSelectionState();
        void Execute(IDialogViewer viewer);
        IShape Copy();
        /// <summary>
        /// Both conversions take ref parameters, so the caller passes its own variables and reads
        /// the converted values back from them.
        /// </summary>
        void ToShapeCoord(ref float x, ref float y);
        void ToPageCoord(ref float x, ref float y);
        bool IsInside(float x, float y, SelectionArgument arg);
        bool Intersects(RectangleF r);
        void AppendTransform(Matrix m);
        void Move(float dx, float dy);
        void Resize(float dx, float dy, SelectionArgument arg);
        void SwitchTo(int index);
        /// <summary>
        /// Declared twice, once with no arguments and once with a children flag; the default the
        /// first one uses belongs to the implementing class.
        /// </summary>
        void AlignToGrid();
        void AlignToGrid(bool children);
    }
}
