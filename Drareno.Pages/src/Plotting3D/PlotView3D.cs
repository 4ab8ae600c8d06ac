using D = System.Drawing;
using System.ComponentModel;
using System.Text;
using Drareno.Attributes;
using Drareno.Drawing;
using Drareno.Drawing3D;
using Drareno.Shapes;
using Drareno.Util;

namespace Drareno.Plotting3D {
    /// <summary>
    /// 3D plot
    /// </summary>
    [Category("Views"), Named("Partial", true), TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class PlotView3D : DRect {
        /// <summary>
        /// Default ctor
        /// </summary>
        public PlotView3D() {
            Init();
        }

        /// <summary>
        /// Ctor from bounds (dimensions should be positive and is not verified)
        /// </summary>
        /// <param name="x">x coordinate of bounds</param>
        /// <param name="y">y coordinate of bounds</param>
        /// <param name="w">width</param>
        /// <param name="h">height</param>
        public PlotView3D(float x, float y, float w, float h) : base(x, y, w, h) {
            Init();
        }

        /// <summary>
        /// Ctor from rectangle (width/height should be positive and is not verified)
        /// </summary>
        /// <param name="r">bounds</param>
        public PlotView3D(D.RectangleF r) : base((RectF)r) {
            Init();
        }

        private void Init() {
            // Every constructor calls this, so the margin getters never see a null Spacing.
            _spacing = new Spacing();
            _clip = false;
        }

        private bool _clip;
        private Spacing _spacing;
        private System.EventHandler _changed;

        /// <summary>
        /// Changed event.
        /// </summary>
        public event System.EventHandler Changed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { _changed += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { _changed -= value; }
        }

        /// <summary>Gets an alias id for the plot type (unique for every shape type).</summary>
        public override string AliasId { get { return "[" + GetType().Name + "]"; } }

        /// <summary>Gets a Boolean value indicating whether this shape supports rotation.
        /// Return false or true.</summary>
        protected override bool CanRotate { get { return false; } }

        /// <summary>
        /// Gets or sets Boolean value indicating whether foreground items are clipped at the corners of the bounding rectangle.
        /// </summary>
        [Category("Drawing")]
        public bool Clip { get { return _clip; } set { if (_clip != value) { _clip = value; FireChangedEvent(); } } }

        /// <summary>
        /// Gets or sets the client's inner margin.
        /// </summary>
        [Category("Insets")]
        public Spacing Spacing {
            get { return _spacing; }
            // The value is copied into the existing Spacing instance, so the field keeps its
            // reference. The event fires only when the value actually differs.
            set { if (!_spacing.Equals((object)value)) { _spacing.Set(value); FireChangedEvent(); } }
        }

        /// <summary>Gets the width available for foreground drawing.</summary>
        [Category("Geometry")]
        public float ClientWidth {
            // Client width is the outer width minus both side margins, floored at zero. For
            // example, width 100 with left 10 and right 15 gives 75, and margins summing past the
            // width give 0, never a negative size.
            get { float l = _spacing.Left, w = _w-_spacing.Right; return System.Math.Max(0f, w-l); }
        }

        /// <summary>Gets the height available for foreground drawing.</summary>
        [Category("Geometry")]
        public float ClientHeight {
            // Same rule vertically. Height 80 with top 5 and bottom 5 gives 70.
            get { float t = _spacing.Top, h = _h-_spacing.Bottom; return System.Math.Max(0f, h-t); }
        }

        /// <summary>Gets the inner bounding rectangle of the view.</summary>
        [Browsable(false)]
        public D.RectangleF ClientBounds { get { return new D.RectangleF(0, 0, ClientWidth, ClientHeight); } }

        /// <summary>Gets offset for inner origin from outer origin.</summary>
        public override D.PointF InnerOffset { get { return new D.PointF(Spacing.Left, Spacing.Top); } }

        protected void FireChangedEvent() {
            // A local copy keeps the delegate stable if a handler is removed on another thread
            // between the null check and the call.
            var ev = _changed;
            if (ev != null) ev(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Sets the view's bounds.
        /// </summary>
        /// <param name="x">Item to set</param>
        /// <param name="y">Item to set</param>
        /// <param name="w">Item to set</param>
        /// <param name="h">Item to set</param>
        /// <param name="phi">Rotation angle</param>
        public override void Set(float x, float y, float w, float h, float phi) {
            base.Set(x, y, w, h, phi);
            // This runs after the base applies the new bounds, so subclasses see the updated size.
            OnBoundsChanged();
        }

        /// <summary>Override to draw the foreground of this item.</summary>
        /// <param name="g">Graphics API</param>
        /// <param name="context">Context if supplied to Draw method</param>
        protected override void DrawForeground(IGraphics g, object context) {
            // Clip and translation are undone by the Restore at the end, so they never leak into
            // later drawing on the same graphics.
            var s = g.Save();
            float l1 = _x + _spacing.Left, t1 = _y+_spacing.Top;

            if(_clip) {
                var c = context as DrawContext;
                // The context may be null or another type. The outline is drawn only for a
                // DrawContext in design mode that also supplies a pen.
                var dm = c != null && c.GetBool("Design.DesignMode");

                if(dm) {
                    var pen = c.GetPen("Design.ClipPen");
                    if(pen != null) {
                        // The outline is drawn before the clip is set, so it is not cut by it.
                        var r0 = new D.RectangleF(X, Y, Width, Height);
                        g.DrawRectangle(pen, r0.X, r0.Y, r0.Width, r0.Height);
                    }
                }

                ClipForeground(g, X, Y, Width, Height);
            }

            // The translation is applied after clipping, so the clip rectangle stays in outer
            // coordinates. The plot then draws relative to the inner origin, which is why
            // ClientBounds starts at 0,0.
            g.TranslateTransform(l1, t1);

            DrawPlot(g, context, Projection);

            g.Restore(s);
        }

        /// <summary>Gets pretty-printed description of this item.</summary>
        /// <returns>Description</returns>
        public override string ToString() {
            var sb = new StringBuilder(100);
            sb.Append(AliasId);
            sb.Append(' ');
            sb.Append(Strings.Format((double)_x));
            sb.Append("; ");
            sb.Append(Strings.Format((double)_y));
            sb.Append("; ");
            sb.Append(Strings.Format((double)_w));
            sb.Append("; ");
            sb.Append(Strings.Format((double)_h));
            return sb.ToString();
        }

        /// <summary>Draw the plot inside this view's foreground.</summary>
        /// <param name="g">Graphics device.</param>
        /// <param name="context">Context.</param>
        /// <param name="project">Projection matrix.</param>
        protected virtual void DrawPlot(IGraphics g, object context, IParallelProjection project) { }

        protected abstract IParallelProjection Projection { get; }

        protected virtual void OnBoundsChanged() { }
    }
}
