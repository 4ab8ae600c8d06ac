/*
 * Renders cylinder plots in 3D through a parallel projection, as curves, deviation peaks, filled
 * peak polygons, tolerance rings, a shaded hull between neighbouring curves, origin crosses,
 * coordinate axes, bounding cubes and a legend bar. DrawPlot does it in one pass under a lock on
 * the projection. It first projects every point into window coordinates while collecting
 * primitives in the instance lists lines, triangles, polygons and circles. It then maps the window
 * to the client bounds and hands the lists to DrawHull, FillPolygons and the inline loops, which
 * convert them to screen coordinates and paint them. The lists are cleared at the end of each
 * call. Property setters call FireChangedEvent only when a value actually changes, except Bar,
 * Unit and PosDeviation, which fire on every set.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using Drareno.Util;
using Drareno.Collections;
using Drareno.Drawing;
using Drareno.Drawing3D;
using Drareno.Plotting;

namespace Drareno.Plotting3D.Cyl {

/// <summary>
/// Holds reusable shape objects for axes, arrows, crosses and the bounding cube, plus per-draw
/// primitive lists that only live for one DrawPlot call.
/// </summary>
public class ProjectView : HorCylPlotView {
    /// <summary>
    /// Used in place of a plot's transform for tolerance rings and origins when Centered is set.
    /// </summary>
    static Transform3D EMT = new Transform3D();
    /// <summary>
    /// Shared by the selection box and the design-mode clip box; DrawPlot calls Set on it again
    /// before each use.
    /// </summary>
    IShape3D    _cube;
    Cone        _xArrow;
    Cone        _yArrow;
    Cone        _zArrow;
    Line        _xLine;
    Line        _yLine;
    Line        _zLine;
    Cross       _cross;
    /// <summary>
    /// FillLine objects for curves, deviation curves and single peak segments, drawn last so they
    /// sit on top of fills.
    /// </summary>
    ArrayList   lines = new ArrayList();
    Triangles   triangles = new Triangles();
    /// <summary>
    /// FillPoly objects produced by PeakPairs.ConvertToPolygons and filtered by sign in
    /// FillPolygons.
    /// </summary>
    ArrayList   polygons = new ArrayList();
    /// <summary>
    /// Pairs of PointF arrays, inner then outer tolerance ring, for each curve.
    /// </summary>
    ArrayList   circles = new ArrayList();
    CurveStyle3D _drawStyle;
    FillStyle3D  _fillStyle;
    int         _arrowGrid;
    float       _axLen;
    Point3D     _axPos;
    AxisSet3D   _axes;
    float       _origLen;
    bool        _useDev;
    /// <summary>
    /// Multiplies the X/Y offsets of each plot transform; 0 places every plot at its transform's
    /// X/Y origin, and 1 keeps the offsets as given.
    /// </summary>
    float       _posDev;

    BarAttrib   _barAttr;
    UnitAttrib  _unitAttr;

    public ProjectView() {
        Init();
    }
    public ProjectView(CylPlotViews views) : base(views) {
        Init();
    }

    /// <summary>
    /// Both constructors end here, so the arrows, lines and attribute objects exist before any
    /// property setter touches them. ArrowGrid depends on this because it reads _xArrow.GridSize.
    /// </summary>
    private void Init() {
        _cube = new Cube();
        _xArrow = new Cone(Axis3D.XAxis);
        _yArrow = new Cone(Axis3D.YAxis);
        _zArrow = new Cone(Axis3D.ZAxis);
        _xLine = new Line();
        _yLine = new Line();
        _zLine = new Line();
        // The cross's extents are replaced by DrawOrigins before each draw, so the ±1 box only
        // serves as an initial shape.
        _cross = new Cross(AxisSet3D.XY, -1, 1, -1, 1, -1, 1);;
        _axes = AxisSet3D.XYZ;
        _axPos = new Point3D();
        _axLen = 1;
        _origLen = 1;
        _useDev = true;
        _posDev = 1;

        // ArrowGrid is assigned after the cones are created because its setter writes through to
        // all three of them.
        ArrowLength = 0.1f;
        ArrowGrid = 15;
        _drawStyle = CurveStyle3D.DrawDevCurve | 
            CurveStyle3D.DrawDevHull;
        _fillStyle = FillStyle3D.OnlyVertEdges;
         
        _barAttr = new BarAttrib();
        _barAttr.Factor = 1;
        _unitAttr = new UnitAttrib();
        _unitAttr.Factor = 1;
    }

    [Category("Origins")]
    public float OriginLength {
        get { return _origLen; }
        set {
            // Negative lengths are clamped, so setting -3 stores 0 and draws zero-size crosses.
            float val = System.Math.Max(value, 0);
            if( _origLen != val ) {
                _origLen = val;
                FireChangedEvent();
            }
        }
    }

    #region Axes

    [Category("Axes")]
    public override AxisSet3D Axes {
        get
        {
            return _axes;
        }
        set
        {
            if( _axes != value ) {
                _axes = value;
                FireChangedEvent();
            }
        }
    }
    [Category("Axes")]
    public IPoint3D         AxesPosition {
        get { return _axPos; }
        set {
            // Compared by value, so assigning an equal point does not raise a change event.
            if( !Point3D.Equals(_axPos, value) ) {
                _axPos.Set(value);
                FireChangedEvent();
            }
        }
    }
    [Category("Axes")]
    public float            AxesLength {
        get { return _axLen; }
        set {
            // Clamped like OriginLength; 0 collapses the axis lines and arrows to the axes
            // position.
            float val = System.Math.Max(value, 0);
            if( _axLen != val ) {
                _axLen = val;
                FireChangedEvent();
            }
        }
    }
    [Category("Axes")]
    public int              ArrowGrid {
        get { return _arrowGrid; }
        set {
            // Compares against the cone's grid size, not _arrowGrid, and stores whatever value the
            // cone reports back after assignment.
            if( _xArrow.GridSize != value ) {
                _xArrow.GridSize = _yArrow.GridSize = _zArrow.GridSize = value;
                _arrowGrid = _xArrow.GridSize;
                FireChangedEvent();
            }
        }
    }

    #endregion

    #region Legend

    [Category("Bar")]
    public BarAttrib        Bar {
        get { return _barAttr; }
        set {
            // Copies into the existing attribute object and always fires, even when nothing
            // changed.
            _barAttr.Set(value);
            FireChangedEvent();
        }
    }

    [Category("Unit")]
    public UnitAttrib       Unit {
        get { return _unitAttr; }
        set {
            _unitAttr.Set(value);
            FireChangedEvent();
        }
    }
    #endregion

    #region Deviation

    [Category("Deviation")]
    public float            PosDeviation {
        get { return _posDev; }
        set {
            // No clamping or equality check; every assignment triggers a redraw.
            _posDev = value;
            FireChangedEvent();
        }
    }

    #endregion

    #region Drawing
    [Category("Drawing")]
    public CurveStyle3D CurveStyle {
        get { return _drawStyle; }
        set {
            if( _drawStyle != value ) {
                _drawStyle = value;
                FireChangedEvent();
            }
        }
    }
    [Category("Drawing")]
    public FillStyle3D      FillStyle {
        get { return _fillStyle; }
        set {
            if( _fillStyle != value ) {
                _fillStyle = value;
                FireChangedEvent();
            }
        }
    }

    [Category("Drawing")]
    public bool UseDevForScaling {
        get { return _useDev; }
        set {
            if( _useDev != value ) {
                _useDev = value;
                FireChangedEvent();
            }
        }
    }

    [Editor(typeof(Drawing.Design.CollectionEditor),
     typeof(System.Drawing.Design.UITypeEditor))]
    [Category("Alias")]
    public override ICollection AliasElements {
        get {
            // A new array is built on each read, so editors see the two live attribute objects,
            // not copies.
            return new Alias.IAlias[]{_barAttr, _unitAttr};
        }
    }

    #endregion

    #region Accessors

    /// <summary>
    /// Finds a curve style
    /// </summary>
    /// <param name="st">Drawing style section</param>
    /// <returns>True if found; false otherwise</returns>
    public bool HasCurveStyle(CurveStyle3D st) {
        // True when any bit of st is set; contrast HasFillStyle, which needs every bit.
        return (_drawStyle & st) != 0;
    }
    /// <summary>
    /// Changes the style without calling FireChangedEvent, unlike the CurveStyle property, so the
    /// caller must trigger a redraw itself.
    /// </summary>
    public void SetCurveStyle(CurveStyle3D st, bool val) {
        if( val ) {
            _drawStyle |= st;
        }
        else {
            _drawStyle = 
                _drawStyle & ~st;
        }
    }
    public bool HasFillStyle(FillStyle3D st) {
        // True only if every bit of st is present, so a combined flag passes only when all its
        // parts are set.
        return (_fillStyle & st) == st;
    }
    #endregion

    #region Plot overrides

    protected override void DrawPlot(IGraphics g, object context, IParallelProjection project) {
        // Degenerate client areas are skipped before any list is filled, so nothing is left behind
        // in the shared lists.
        if( Util.Math.LessEps(ClientWidth) || Util.Math.LessEps(ClientHeight) )
            return;
        DrawContext dc = context as DrawContext;
        bool devMode = dc != null && dc.GetBool("Design.DesignMode");

        Range xValRange = Range.CreateMaxMinRange();
        Range yValRange = Range.CreateMaxMinRange();
        Range zValRange = Range.CreateMaxMinRange();

        // Starts at 0..0 instead of empty, so the deviation range always spans zero. DrawHull
        // needs this: a negative deviation is always divided by a nonzero |Min|.
        Range drange = new Range(0, 0);

        Range xPeakRange = Range.CreateMaxMinRange();
        Range yPeakRange = Range.CreateMaxMinRange();
        Range zPeakRange = Range.CreateMaxMinRange();

        // Solid hull fill brush; it is disposed after DrawBar at the end of the method.
        Brush b = new SolidBrush(Attributes.FillColors.Base);
        Pen   tp = Attributes.TolerancePen;
        Direction3D lightSource = Attributes.LightSource;

        // All window projection, the MapWindowToScreen call and the screen conversions happen
        // under this lock. Window coordinates must all be gathered before MapWindowToScreen, and
        // screen conversion must follow it.
        lock( project ) {
            project.ResetWindow();

            // The FillDev style is what drives the peak-pair polygons consumed by FillPolygons.
            bool drawCurve = HasCurveStyle(CurveStyle3D.FillDev);
            bool drawLine = HasCurveStyle(CurveStyle3D.DrawCurve);
            bool drawDevLine = HasCurveStyle(CurveStyle3D.DrawDevCurve);
            bool drawPeaks = HasCurveStyle(CurveStyle3D.DrawPeaks);
            bool drawHull = HasCurveStyle(CurveStyle3D.DrawHull);
            bool drawDevHull = HasCurveStyle(CurveStyle3D.DrawDevHull);
            bool drawTolerance = HasCurveStyle(CurveStyle3D.DrawTolerance) && tp != null;
            bool fillDevHull = HasFillStyle(FillStyle3D.ShadedDeviations);

            Point3D rp = new Point3D();

            for( int i = 0; i < Plots.Count; ++i ) {
                CylPlot curPlot = Plots[i] as CylPlot;
                // Copy of the plot transform whose X/Y offsets are scaled by PosDeviation, e.g.
                // offset 50 with PosDeviation 0.5 becomes 25.
                Transform3D PMT = new Transform3D(curPlot.Transform);
                PMT.XOffset *= _posDev;
                PMT.YOffset *= _posDev;
                PlotCurve3D[] curves = curPlot.Curves.SortedCurves;
                // Each curve transform loses its own X/Y offsets and is prefixed by the plot
                // transform unless Centered. The hull loop below reuses these by curve index.
                Transform3D[] cmt = new Transform3D[curves.Length];
                for( int j = 0; j < curves.Length; ++j ) {
                    PlotCurve3D curve = curves[j];
                    Transform3D t = new Transform3D(curve.Transform);
                    t.XOffset = 0;
                    t.YOffset = 0;
                    // Centered drops the plot transform entirely, so curves sit at their own Z
                    // offsets around the origin.
                    cmt[j] = Centered ? t : PMT * t;
                }
                for( int j = 0; j < curves.Length; ++j ) {
                    PlotCurve3D curve = curves[j];
                    Transform3D curCMT = cmt[j];
                    float peakLength = curve.PeakLen;
                    Pen peakPen = curve.PeakPen;
                    if( peakPen == null )
                        peakPen = Attributes.PeakPen;
                    FillLine curveLine = null;
                    FillLine curveDevLine = null;
                    PeakPairs pPairs = null;
                    PointF[] circPts = null;
                    PointF[] circDevPts = null;
                    if( drawLine )
                        curveLine = new FillLine(curve.Points.Count);
                    if( drawDevLine )
                        curveDevLine = new FillLine(curve.Points.Count);
                    if( drawCurve )
                        pPairs = new PeakPairs();
                    if( drawTolerance ) {
                        circPts = new PointF[curve.Points.Count];
                        circDevPts = new PointF[curve.Points.Count];
                    }
                    for( int c = 0; c < curve.Points.Count; ++c ) {
                        Pt3d pt3d = curve.Points[c] as Pt3d;
                        // rp is reused for every point; it is reset from pt3d before the peak
                        // offset is applied below.
                        rp.Set(pt3d);
                        curCMT.Mult(rp);
                        // Only points of selected plots extend the ranges that size the selection
                        // cube drawn later.
                        if( curPlot.Selected ) {
                            xPeakRange.Adjust(rp.X);
                            yPeakRange.Adjust(rp.Y);
                            zPeakRange.Adjust(rp.Z);
                        }
                        if( devMode ) {
                            xValRange.Adjust(rp.X);
                            yValRange.Adjust(rp.Y);
                            zValRange.Adjust(rp.Z);
                        }
                        PointF proj = project.ProjectToWindow(rp);
                        if( drawLine ) {
                            curveLine.Add(proj, Attributes.GetCurvePen(pt3d));
                        }
                        if( drawPeaks || drawCurve || drawDevLine ) {
                            rp.Set(pt3d);
                            // A nonzero curve PeakLen gives uniform peaks; otherwise the point's
                            // own deviation is used. Example: PeakLen 0, Deviation 0.02, Unit
                            // factor 100 gives a peak 2 units long along angle Phi in the X/Y
                            // plane.
                            float curPeakLen = Util.Math.AbsGreaterEps(peakLength) ?
                                peakLength : pt3d.Deviation;
                            curPeakLen *= _unitAttr.Factor;
                            rp.X += Util.Math.CosF(pt3d.Phi) * curPeakLen;
                            rp.Y += Util.Math.SinF(pt3d.Phi) * curPeakLen;
                            curCMT.Mult(rp);
                            if( curPlot.Selected ) {
                                xPeakRange.Adjust(rp.X);
                                yPeakRange.Adjust(rp.Y);
                                zPeakRange.Adjust(rp.Z);
                            }
                            if( devMode ) {
                                xValRange.Adjust(rp.X);
                                yValRange.Adjust(rp.Y);
                                zValRange.Adjust(rp.Z);
                            }
                            // The deviated point is projected with _useDev, while the base point
                            // above uses the default overload.
                            PointF devProj = project.ProjectToWindow(rp, _useDev);
                            if( drawPeaks && peakPen != null ) {
                                lines.Add(new FillLine(proj, devProj, peakPen));
                            }
                            if( drawCurve )
                                pPairs.Add(new PointF[]{proj, devProj}, pt3d.Deviation);
                            if( drawDevLine ) {
                                curveDevLine.Add(devProj, Attributes.GetDevPen(pt3d));
                                // Deviation curves widen the shared range with raw, unscaled
                                // deviations, the same range used for hull colours and the colour
                                // bar.
                                drange.Adjust(pt3d.Deviation);
                            }
                        }
                        if( drawTolerance ) {
                            // Ring radius is half the plot diameter plus the scaled tolerance
                            // bound, along the point's polar angle. Example: Diameter 20,
                            // Tolerance.Min -0.1, factor 10 gives minR 9.
                            double phiRad = Util.Math.Atan2(pt3d.Y, pt3d.X);
                            float scFactor = _unitAttr.Factor;
                            float minR = curPlot.Diameter / 2 + scFactor * curPlot.Tolerance.Min;
                            float minX = (float)(minR * Util.Math.CosD(phiRad));
                            float minY = (float)(minR * Util.Math.SinD(phiRad));
                            float maxR = curPlot.Diameter / 2 + scFactor * curPlot.Tolerance.Max;
                            float maxX = (float)(maxR * Util.Math.CosD(phiRad));
                            float maxY = (float)(maxR * Util.Math.SinD(phiRad));
                            // The ring takes the curve's Z offset but not its X/Y offsets, and is
                            // transformed by the plot transform only.
                            float offs = (float)curve.Transform.ZOffset;
                            Transform3D ft = Centered ?
                                EMT : PMT;
                            Point3D minP = new Point3D(minX, minY, offs);
                            Point3D maxP = new Point3D(maxX, maxY, offs);
                            ft.Mult(minP);
                            ft.Mult(maxP);
                            circPts[c] = project.ProjectToWindow(minP, _useDev);
                            circDevPts[c] = project.ProjectToWindow(maxP, _useDev);
                        }
                    }
                    if( drawLine )
                        lines.Add(curveLine);
                    if( drawDevLine )
                        lines.Add(curveDevLine);
                    if( drawCurve ) {
                        pPairs.ConvertToPolygons(polygons);
                    }
                    if( drawTolerance ) {
                        circles.Add(circPts);
                        circles.Add(circDevPts);
                    }
                }
                // The hull needs at least two curves and uses the first curve's grid count for
                // every curve.
                if( drawHull && curves.Length > 1 && curves[0].GridPoints.Count > 0 ) {
                    Point3D p1 = new Point3D();
                    Point3D p2 = new Point3D();
                    Point3D p3 = new Point3D();
                    Point3D p4 = new Point3D();
                    // Indices wrap modulo Count-1, so the last grid point is never read as a
                    // corner.
                    int gridCount = curves[0].GridPoints.Count - 1;
                    // Shifts the starting grid index with the view's Z rotation. Example: RotateZ
                    // 30 and 37 grid points give gridCount 36 and rotorOffs -30+90+36+360 = 456,
                    // so c=0 starts at index 456 % 36 = 24. The added terms keep the dividend
                    // positive for rotations below roughly 450 + gridCount.
                    int rotorOffs = -(int)(project.RotateZ + 0.5f) + 90 + gridCount + 360;
                    for( int c = 0; c < gridCount; ++c ) {
                        for( int j = 0; j < curves.Length-1; ++j ) {
                            int c1 = (rotorOffs + c) % gridCount;
                            int c2 = (rotorOffs + c+1) % gridCount;
                            PlotCurve3D cv1 = curves[j];
                            PlotCurve3D cv2 = curves[j+1];
                            Pt3d pt11 = cv1.GridPoints[c1] as Pt3d;
                            Pt3d pt12 = cv1.GridPoints[c2] as Pt3d;
                            Pt3d pt21 = cv2.GridPoints[c1] as Pt3d;
                            Pt3d pt22 = cv2.GridPoints[c2] as Pt3d;
                            // Sums, over the quad's four corners, the change in SqrAqBq between
                            // the plain and the deviated X/Y. The deviation is unscaled here,
                            // unlike the corner shift below.
                            double areaDif = 0;
                            p1.Set(pt11);
                            // Each corner follows the same steps: shift outward by deviation along
                            // Phi (scaled by the unit factor) only for DrawDevHull, then transform
                            // with its own curve's matrix.
                            if( drawDevHull || fillDevHull ) {
                                float val = Util.Math.CosF(pt11.Phi) * pt11.Deviation;
                                float val2 = Util.Math.SinF(pt11.Phi) * pt11.Deviation;
                                if( fillDevHull ) {
                                    double a1 = Util.Math.SqrAqBq(p1.X, p1.Y);
                                    double a2 = Util.Math.SqrAqBq(p1.X + val, p1.Y + val2);
                                    areaDif += a2 - a1;
                                }
                                if( drawDevHull ) {
                                    p1.X += val * _unitAttr.Factor;
                                    p1.Y += val2 * _unitAttr.Factor;
                                }
                            }
                            cmt[j].Mult(p1);

                            p2.Set(pt12);
                            if( drawDevHull || fillDevHull ) {
                                float val = Util.Math.CosF(pt12.Phi) * pt12.Deviation;
                                float val2 = Util.Math.SinF(pt12.Phi) * pt12.Deviation;
                                if( fillDevHull ) {
                                    double a1 = Util.Math.SqrAqBq(p2.X, p2.Y);
                                    double a2 = Util.Math.SqrAqBq(p2.X + val, p2.Y + val2);
                                    areaDif += a2 - a1;
                                }
                                if( drawDevHull ) {
                                    p2.X += val * _unitAttr.Factor;
                                    p2.Y += val2 * _unitAttr.Factor;
                                }
                            }
                            cmt[j].Mult(p2);

                            p3.Set(pt21);
                            if( drawDevHull || fillDevHull ) {
                                float val = Util.Math.CosF(pt21.Phi) * pt21.Deviation;
                                float val2 = Util.Math.SinF(pt21.Phi) * pt21.Deviation;
                                if( fillDevHull ) {
                                    double a1 = Util.Math.SqrAqBq(p3.X, p3.Y);
                                    double a2 = Util.Math.SqrAqBq(p3.X + val, p3.Y + val2);
                                    areaDif += a2 - a1;
                                }
                                if( drawDevHull ) {
                                    p3.X += val * _unitAttr.Factor;
                                    p3.Y += val2 * _unitAttr.Factor;
                                }
                            }
                            cmt[j+1].Mult(p3);

                            p4.Set(pt22);
                            if( drawDevHull || fillDevHull ) {
                                float val = Util.Math.CosF(pt22.Phi) * pt22.Deviation;
                                float val2 = Util.Math.SinF(pt22.Phi) * pt22.Deviation;
                                if( fillDevHull ) {
                                    double a1 = Util.Math.SqrAqBq(p4.X, p4.Y);
                                    double a2 = Util.Math.SqrAqBq(p4.X + val, p4.Y + val2);
                                    areaDif += a2 - a1;
                                }
                                if( drawDevHull ) {
                                    p4.X += val * _unitAttr.Factor;
                                    p4.Y += val2 * _unitAttr.Factor;
                                }
                            }
                            cmt[j+1].Mult(p4);

                            // Diagonals p1→p4 and p2→p3 combine into the quad normal; its scalar
                            // product with the light direction becomes the shading value.
                            Point3D a = p4 - p1;
                            Point3D bVec = p3 - p2;
                            Point3D n = a * bVec;
                            n.Normalize();
                            // Flips the sign when curve j has the larger Z offset, so orientation
                            // does not depend on the order of the pair.
                            float sn = (cmt[j].ZOffset > cmt[j+1].ZOffset) ? -1 : 1; 
                            float orienation = sn * Point3D.SProduct(n, lightSource.Point);
                            Point3D center = new Point3D((p1.X + p2.X + p3.X + p4.X) / 4,
                                (p1.Y + p2.Y + p3.Y + p4.Y) / 4,
                                (p1.Z + p2.Z + p3.Z + p4.Z) / 4); 

                            // View-space depth of the quad centre, stored with the quad for the
                            // Triangles collection.
                            float depth = project.ProjectToViewY(center);
                            // Order p3, p1, p2, p4 makes edges 0–1 and 2–3 the ones between the
                            // two curves at equal grid index, which DrawHull draws alone in
                            // OnlyVertEdges mode.
                            PointF[] screenPoints = new PointF[]{
                                project.ProjectToWindow(p3, _useDev), 
                                project.ProjectToWindow(p1, _useDev), 
                                project.ProjectToWindow(p2, _useDev), 
                                project.ProjectToWindow(p4, _useDev)};
                            float deviation = (float)areaDif / 4;
                            drange.Adjust(deviation);
                            triangles.Add(
                                screenPoints, orienation, depth, deviation);
                        }
                    }
                }
            }
            // Painting order follows: hull, origins, axes, peak polygons, tolerance rings, lines,
            // then the cubes, each over the previous.
            project.MapWindowToScreen(ClientBounds);
            if( triangles.Count > 0 ) {
                DrawHull(g, project, b, drange);
            }
            if( HasCurveStyle(CurveStyle3D.DrawCrvOrigins) )
                DrawOrigins(g, project);
            if( HasCurveStyle(CurveStyle3D.DrawCoordAxes) )
                DrawAxes(g, project);
            if( polygons.Count > 0 )
                FillPolygons(g, project);
            if( circles.Count > 0 ) {
                Pen p = Attributes.TolerancePen;
                if( p != null ) {
                    foreach( PointF[] pts in circles ) {
                        project.ProjectToScreen(pts);
                        g.DrawLines(p, pts);
                    }
                }
            }
            for( int i = 0; i < lines.Count; ++i ) {
                FillLine curLine = (FillLine)lines[i];
                project.ProjectToScreen(curLine.Points);
                curLine.Draw(g);
            }
            // The selection cube appears only if at least one selected plot contributed a point.
            if( xPeakRange.IsValid && yPeakRange.IsValid && zPeakRange.IsValid ) {
                _cube.Set(
                    xPeakRange.Min, xPeakRange.Max, 
                    yPeakRange.Min, yPeakRange.Max, 
                    zPeakRange.Min, zPeakRange.Max);
                _cube.ProjectToWindow(project, false);
                _cube.Draw(g, Pages.FrameDrawUtil.SelectedPen, project);
            }
            // In design mode a clip-pen box encloses every projected point of all plots.
            if( devMode ) {
                Pen clipPen = dc.GetPen("Design.ClipPen");
                if( clipPen != null && xValRange.IsValid && yValRange.IsValid && 
                    zValRange.IsValid 
                ) {
                    _cube.Set(
                        xValRange.Min, xValRange.Max, 
                        yValRange.Min, yValRange.Max, 
                        zValRange.Min, zValRange.Max);
                    _cube.ProjectToWindow(project, false);
                    _cube.Draw(g, clipPen, project);
                }
            }
        }
        // Runs outside the lock and reads drange, then the per-call lists are emptied so the next
        // draw starts clean.
        DrawBar(g, project, drange);
        lines.Clear();
        triangles.Clear();
        polygons.Clear();
        circles.Clear();
        b.Dispose();
    }

    /// <summary>
    /// Converts each quad to screen coordinates and fills it using the first matching fill style,
    /// checked in this order: deviation colours, light shading, solid brush.
    /// </summary>
    private void DrawHull(IGraphics g, IParallelProjection project, Brush b, Range dRange) {
        ColorRange colors = Attributes.FillColors;
        Pen    edgePen = Attributes.EdgePen;
        foreach ( FillTriangle tr in triangles ) {
            project.ProjectToScreen(tr.Points);
            if( HasFillStyle(FillStyle3D.ShadedDeviations) ) {
                double d = tr.Deviation;
                // Maps deviations to -1..1: negatives divide by |Min| and positives by Max.
                // Example: range -2..4 maps -1 to -0.5 and 2 to 0.5.
                if( d < 0 )
                    d /= System.Math.Abs(dRange.Min);
                else if( dRange.Max > 0)
                    d /= dRange.Max;
                using( Brush hb = new SolidBrush(colors.GetColor(d)) ) {
                    g.FillPolygon(hb, tr.Points);
                }
            }
            else if( HasFillStyle(FillStyle3D.Shaded) ) {
                double depth = tr.Orientation;
                double sgn = System.Math.Sign(depth);
                // Keeps the sign but squares the magnitude, so orientation -0.5 becomes -0.25 and
                // faces that only partly face the light are pushed toward the middle colour.
                depth = System.Math.Abs(depth * depth) * sgn;
                using( Brush hb = new SolidBrush(colors.GetColor(depth))) {
                    g.FillPolygon(hb, tr.Points);
                }
            }
            else if( HasFillStyle(FillStyle3D.Solid) && b != null ) {
                g.FillPolygon(b, tr.Points);
            }
            if( edgePen != null ) {
                // Draws just the two edges that join neighbouring curves, as arranged by the point
                // order in DrawPlot.
                if( HasFillStyle(FillStyle3D.OnlyVertEdges) ) {
                    float x1 = tr.Points[0].X;
                    float y1 = tr.Points[0].Y;
                    float x2 = tr.Points[1].X;
                    float y2 = tr.Points[1].Y;
                    g.DrawLine(edgePen, x1, y1, x2, y2);
                    x1 = tr.Points[2].X;
                    y1 = tr.Points[2].Y;
                    x2 = tr.Points[3].X;
                    y2 = tr.Points[3].Y;
                    g.DrawLine(edgePen, x1, y1, x2, y2);
                }
                else
                    g.DrawPolygon(edgePen, tr.Points);
            }
        }
    }
    /// <summary>
    /// Draws axes with the projection's X/Y/Z scales forced to 1, so axis length is not affected by
    /// plot scaling. The scales are restored at the end.
    /// </summary>
    private void DrawAxes(IGraphics g, IParallelProjection pr) {
        float al2 = _axLen * 0.5f;
        // Example: AxesLength 2 and arrow length 0.1 give half-length 1, cone length 0.2 and cone
        // half-width 0.05. The X line runs from x-1 to x+0.8, and the cone covers x+0.8 to x+1.
        float crp = _axLen * _arrLen;
        float crp2 = crp * 0.25f;
        float sx = pr.ScaleX, sy = pr.ScaleY, sz = pr.ScaleZ;
        pr.ScaleX = pr.ScaleY = pr.ScaleZ = 1;
        IParallelProjection p = pr;
        if( _axisPen != null ) {
            if( (_axes & AxisSet3D.X) != 0 ) {
                _xLine.Set(_axPos.X - al2, _axPos.X + al2 - crp, 
                    _axPos.Y, _axPos.Y, _axPos.Z, _axPos.Z);
                _xLine.ProjectToWindow(p, false);
                _xLine.Draw(g, _axisPen, p);
            }
            if( (_axes & AxisSet3D.Y) != 0 ) {
                _yLine.Set(_axPos.X, _axPos.X, _axPos.Y - al2,
                    _axPos.Y + al2 - crp, _axPos.Z, _axPos.Z);
                _yLine.ProjectToWindow(p, false);
                _yLine.Draw(g, _axisPen, p);
            }
            if( (_axes & AxisSet3D.Z) != 0 ) {
                _zLine.Set(_axPos.X, _axPos.X, _axPos.Y, 
                    _axPos.Y, _axPos.Z - al2, _axPos.Z + al2 - crp);
                _zLine.ProjectToWindow(p, false);
                _zLine.Draw(g, _axisPen, p);
            }
        }
        // Cones are drawn independently of the axis pen, each only if its axis is enabled and its
        // arrow pen exists.
        Pen axPen = Attributes.XArrowPen;
        if( (_axes & AxisSet3D.X) != 0 && axPen != null ) {
            _xArrow.Set(_axPos.X + al2 - crp, _axPos.X + al2, 
                _axPos.Y - crp2, _axPos.Y + crp2, _axPos.Z - crp2, _axPos.Z + crp2);
            _xArrow.ProjectToWindow(p, false);
            _xArrow.Draw(g, axPen, p);
        }
        axPen = Attributes.YArrowPen;
        if( (_axes & AxisSet3D.Y) != 0 && axPen != null ) {
            _yArrow.Set(_axPos.X - crp2, _axPos.X + crp2, 
                _axPos.Y + al2 - crp, _axPos.Y + al2, 
                _axPos.Z - crp2, _axPos.Z + crp2);
            _yArrow.ProjectToWindow(p, false);
            _yArrow.Draw(g, axPen, p);
        }
        axPen = Attributes.ZArrowPen;
        if( (_axes & AxisSet3D.Z) != 0 && axPen != null ) {
            _zArrow.Set(_axPos.X - crp2, _axPos.X + crp2,
                _axPos.Y - crp2, _axPos.Y + crp2, 
                _axPos.Z + al2 - crp, _axPos.Z + al2);
            _zArrow.ProjectToWindow(p, false);
            _zArrow.Draw(g, axPen, p);
        }
        if( _axisPen != null && _axes != AxisSet3D.None ) {
            PointF center = p.ProjectToWindow(new Point3D(_axPos.X, _axPos.Y, _axPos.Z), false);
            center = p.ProjectToScreen(center);
            // Marks the axes position with a dot half a unit across in the axis pen's colour.
            g.FillEllipse(_axisPen.Brush, center.X-.25f, center.Y-.25f, .5f, .5f);
        }
        pr.ScaleX = sx;
        pr.ScaleY = sy;
        pr.ScaleZ = sz;
    }

    private void DrawOrigins(IGraphics g, IParallelProjection project) {
        Pen p = Attributes.OriginPen;
        if( p != null ) {
            // Each cross extends half of OriginLength on each side of the curve origin along all
            // three axes.
            float origArm = _origLen / 2;
            Point3D pt = new Point3D();
            for( int i = 0; i < Plots.Count; ++i ) {
                CylPlot curPlot = Plots[i] as CylPlot;
                // Origins use the plot transform with X/Y offsets scaled by PosDeviation and
                // the curve X/Y offsets removed, to match the drawn sections.
                Transform3D PMT = new Transform3D(Centered ? EMT : curPlot.Transform);
                PMT.XOffset *= _posDev;
                PMT.YOffset *= _posDev;
                for( int j = 0; j < curPlot.Curves.Count; ++j ) {
                    PlotCurve3D curve = curPlot.Curves.GetByIndex(j);
                    // Only the curve's Z offset survives, matching how DrawPlot drops curve X/Y
                    // offsets.
                    pt.Set(curve.Transform.Offset);
                    pt.X = 0;
                    pt.Y = 0;
                    PMT.Mult(pt);
                    _cross.Set(
                        pt.X - origArm,
                        pt.X + origArm,
                        pt.Y - origArm,
                        pt.Y + origArm,
                        pt.Z - origArm,
                        pt.Z + origArm);
                    _cross.ProjectToWindow(project, false);
                    _cross.Draw(g, p, project);
                }
            }
        }
    }

    private void FillPolygons(IGraphics g, IParallelProjection project) {
        bool pos = HasCurveStyle(CurveStyle3D.FillPositive);
        bool neg = HasCurveStyle(CurveStyle3D.FillNegative);
        for( int i = 0; i < polygons.Count; ++i ) {
            FillPoly fp = (FillPoly)polygons[i];
            // Draws a polygon only if its sign is enabled: FillPositive for Pos polygons,
            // FillNegative for the rest.
            if( pos && fp.Pos || neg && !fp.Pos ) {
                project.ProjectToScreen(fp.Points);
                Brush b = fp.Pos ? 
                    BrushContainer.Instance.Hill :
                    BrushContainer.Instance.Valley;
                g.FillPolygon(b, fp.Points);
            }
        }
    }

    private void DrawBar(IGraphics g, IParallelProjection project, Range dRange) {
        System.Drawing.Font tFont = FontInfo.ScaleFont(g, _attrib.Font);
        float unFactor = _unitAttr.Factor;
        // Bar scale combines both factors. Example: bar factor 2 and unit factor 10 give 20.
        float baFactor = _barAttr.Factor * unFactor;
        // The colour bar needs a valid deviation range; otherwise the plain bar is drawn.
        if( HasFillStyle(FillStyle3D.ShadedDeviations) && dRange.IsValid ) {
            _barAttr.DrawColorBar(g, 0, 0, baFactor, dRange.Min, dRange.Max, 
                Attributes.FillColors);
        }
        else {
            _barAttr.DrawX(g, 0, 0, baFactor);
        }
        // The unit label is drawn with factor 1/bar factor (0.5 in the example above), then the
        // original factor is restored so later draws use the unchanged unit factor.
        _unitAttr.Factor = 1 / _barAttr.Factor;
        using( SolidBrush tBr = new SolidBrush(_attrib.TextColor) ) {
            _unitAttr.Draw(g, tFont, tBr, GetFillBrush(false));
        }
        _unitAttr.Factor = unFactor;
        // Only a font newly created by ScaleFont is disposed; the attribute's own font is kept.
        if( tFont != null && tFont != _attrib.Font )
            tFont.Dispose();
    }

    #endregion

}

}
