using System;
using System.Drawing;
using Drareno.Services;
using Drareno.Util;
using System.Drawing.Drawing2D;
using System.Text;

namespace Drareno.Drawing {

    /// <summary>
    /// Wraps a System.Drawing.Graphics object and applies the settings of a drawing
    /// context. Provides workarounds for PostScript printers and the PDFCreator.
    /// </summary>
    public class GraphicsContext : IGraphics {

        /// <summary>
        /// The interpolation mode of the underlying graphics.
        /// </summary>
        public System.Drawing.Drawing2D.InterpolationMode InterpolationMode {
            get { return _g.InterpolationMode; }
            set { _g.InterpolationMode = value; }
        }

        private Graphics _g;
        private bool _drawBackground;
        private bool _postScript;
        private const int MAX_ERRORS = 100;
        private int _errorCount;
        private float _imageRescale;

        public GraphicsContext(Graphics g){
            _g = g;
            _drawBackground = true;
            _postScript = true;
            _errorCount = 0;
            _imageRescale = 0f;
        }

        public GraphicsContext(Graphics g,DrawContext dc) : this(g){
            // DrawBackground is read from the drawing context and defaults to true when the
            // attribute is absent.
            _drawBackground = dc.GetBool("DrawBackground",true);
            _postScript = true;
        }

        public GraphicsContext(Graphics g,DrawContext dc, bool printDevice) : this(g,dc){
            // Only this constructor turns image rescaling on, with a default of 0.75 when the
            // context has no value.
            _imageRescale = dc.GetFloat("Printer.ImageRescale",0.75f);
        }

        public System.Drawing.Graphics InnerGraphics{
            get{
                return _g;
            }
        }

        /// <summary>
        /// The DrawBackground property. If true (default) fills use the
        /// given brush. If false, background fills are done in white.
        /// </summary>
        public bool DrawBackground{
            get { return _drawBackground; }
            set { _drawBackground=value; }
        }

        /// <summary>
        /// The Postscript property. If true (default) pens are adapted for
        /// PostScript output before drawing.
        /// </summary>
        public bool PostScript{
            get { return _postScript; }
            set { _postScript=value; }
        }

        public Region Clip {
            get { return _g.Clip; }
            set { _g.Clip=value; }
        }

        public Matrix Transform {
            get { return _g.Transform; }
            set { _g.Transform=value; }
        }

        public GraphicsUnit PageUnit{
            get { return _g.PageUnit; }
            set { _g.PageUnit=value; }
        }

        public float PageScale{
            get { return _g.PageScale; }
            set { _g.PageScale=value; }
        }

        public float DpiX{
            get{ return _g.DpiX; }
        }

        public float DpiY{
            get{ return _g.DpiY; }
        }

        private void LogError(String method,Exception ex){
            LogError(method,"",ex);
        }

        private void LogError(String method,String msg,Exception ex){
            // At most MAX_ERRORS errors are logged. The warning is written once, with the
            // hundredth error, and later errors are dropped without a trace.
            if (_errorCount < MAX_ERRORS){
                Logger.LogError(this,method,msg,ex);
                _errorCount++;
                if (_errorCount >= MAX_ERRORS){
                    Logger.LogWarning(this,"LogError","Maximum number of errors exceeded!");
                }
            }
        }

        public GraphicsState Save(){
            return _g.Save();
        }

        public void Restore(GraphicsState state){
            _g.Restore(state);
        }

        public void SetClip(RectangleF rect, CombineMode mode){
            _g.SetClip(rect,mode);
        }

        public void SetClip(Region reg, CombineMode mode){
            _g.SetClip(reg,mode);
        }

        public void TranslateTransform(float tx,float ty){
            _g.TranslateTransform(tx,ty);
        }

        public void ScaleTransform(float sx,float sy){
            _g.ScaleTransform(sx,sy);
        }

        public void RotateTransform(float phi){
            _g.RotateTransform(phi);
        }

        public float GetFontHeight(Font f){
            // A null font has height 0 and is not measured.
            return (f==null)?0:f.GetHeight(_g);
        }

        public SizeF MeasureString(String text,Font font){
            return _g.MeasureString(text,font);
        }

        public SizeF MeasureString(String text,Font font,SizeF size,StringFormat format){
            return _g.MeasureString(text,font,size,format);
        }

        public SizeF MeasureString(String text,Font font,PointF origin, StringFormat format){
            return _g.MeasureString(text,font,origin,format);
        }

        #region Text

        public void DrawString(String text,Font font,Brush brush,float x, float y) {
            try{
                _g.DrawString(text,font,brush,x,y);
            } catch (Exception e){
                LogError("DrawString",e);
            }
        }

        public void DrawString(String text,Font font,Brush brush,float x, float y, StringFormat format){
            try{
                _g.DrawString(text,font,brush,x,y,format);
            } catch (Exception e){
                LogError("DrawString",e);
            }
        }

        public void DrawString(String text,Font font,Brush brush,RectangleF rect){
            try{
                _g.DrawString(text,font,brush,rect);
            } catch (Exception e){
                LogError("DrawString",e);
            }
        }

        public void DrawString(String text,Font font,Brush brush,RectangleF rect,StringFormat format){
            try{
                _g.DrawString(text,font,brush,rect,format);
            } catch (Exception e){
                LogError("DrawString",e);
            }
        }

        public void DrawString(String text,Font font,Brush brush,RectangleF rect,StringFormat format, float phi){
            // The rectangle is moved to the origin and the transform is shifted to its old corner.
            // This makes the rotation by phi degrees turn about the rectangle's top-left corner
            // and not the page origin.
            float tx = rect.X;
            float ty = rect.Y;
            rect.X=0;
            rect.Y=0;
            // The Transform getter returns a copy, so t holds the state before the shift and
            // rotation. The nested DrawString catches its own errors, so the restore below is
            // reached after a drawing failure.
            Matrix t = _g.Transform;
            _g.TranslateTransform(tx,ty);
            _g.RotateTransform(phi);
            DrawString(text,font,brush,rect,format);
            _g.Transform = t;
        }

        public void DrawString(String text,Font font,Brush brush,RectangleF rect,StringFormat format, Brush background){
            try{
                // The background brush goes straight to the inner graphics, so DrawBackground does
                // not whiten it. If the fill throws, the text is not drawn.
                _g.FillRectangle(background,rect);
                _g.DrawString(text,font,brush,rect,format);
            } catch (Exception e){
                LogError("DrawString",e);
            }
        }

        #endregion Text

        #region Images

        public void DrawImage(Image im, float x, float y){
            DrawImage(im,x,y,0,0);
        }

        public void DrawImage(Image im, float x, float y, float w, float h){
            try{
                // A rescale below 0.01 (0 unless the printer constructor was used) means the image
                // is drawn as is. Any larger value routes it through a reduced bitmap.
                if (_imageRescale<0.01f){
                    if (w>0 && h>0){
                        _g.DrawImage(im,x,y,w,h);
                    } else {
                        _g.DrawImage(im,x,y);
                    }
                } else {
                    // Both the pixel size and the DPI shrink by the same factor, so the physical
                    // size stays the same and only detail is lost. For example, 2000x1000 px at
                    // 300 dpi with a scale of 0.75 becomes 1500x750 px at 225 dpi, which is still
                    // 6.67x3.33 inches.
                    int width = (int)(im.Width*_imageRescale);
                    int height = (int)(im.Height*_imageRescale);
                    float dpix = im.HorizontalResolution*_imageRescale;
                    float dpiy = im.VerticalResolution*_imageRescale;
                    Logger.LogDebug(this,"DrawImage","Rescaling Image: scale="+_imageRescale+", width="+width+", height="+height);
                    // The (int) casts truncate, so a very small image can produce a zero width or
                    // height. Bitmap then throws ArgumentException, which is caught and logged
                    // below.
                    using (Bitmap b = new Bitmap(width,height)){
                        b.SetResolution(dpix,dpiy);
                        using (Graphics g = Graphics.FromImage(b)){
                            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            g.DrawImage(im,0,0);
                        }
                        // A width or height of zero or less means the image is drawn at its own
                        // size as given by its resolution. That is why the copy keeps the scaled
                        // DPI.
                        if (w>0 && h>0){
                            _g.DrawImage(b,x,y,w,h);
                        } else {
                            _g.DrawImage(b,x,y);
                        }
                    }
                }
            } catch (Exception e){
                LogError("DrawImage", "Unable to draw the given image on the printer (typically seen on Postscript printers or the PDFCreator). Try to adjust the DrawContext attribute \"Printer.ImageScale\" or reduce the Resolution of the selected output device.", e);
            }
        }       

        #endregion Images

        #region Paths
        
        // Workaround for PDFCreator: Change all Pen's to Lines
        public void DrawPath(Pen p, GraphicsPath path){
            try {
                // PostScript defaults to true, so pens are adapted even on screen unless the
                // property is turned off.
                if (!_postScript){
                    _g.DrawPath(p,path);
                } else {
                    // The using block disposes only the clone. The caller's pen stays untouched
                    // and still owned by the caller.
                    using (Pen pn = PenContainer.CloneForPostScript(p)){
                        _g.DrawPath(pn,path);
                        // Dispose the clone
                    }
                }
            } catch (Exception e){
                // The retry uses a clone of the caller's pen, not the PostScript clone, with width
                // 0, which GDI+ draws as the thinnest possible line. The retry runs outside the
                // try, so a second failure reaches the caller.
                LogError("DrawPath","Pen="+PenContainer.Instance.ToName(p),e);
                using (Pen pn = (Pen)p.Clone()){
                    pn.Width = 0;
                    _g.DrawPath(pn,path);
                }
            }
        }

        // Workaround for PDFCreator: Do not fill with the background
        public void FillPath(Brush b, GraphicsPath path){
            FillPath(b,path,false);
        }

        // Workaround for PDFCreator: Do not fill with the background
        public void FillPath(Brush b, GraphicsPath path, bool foreground){
            // Foreground fills keep their brush even when DrawBackground is off. All other fills
            // are replaced by white.
            if ((!_drawBackground)&&(!foreground)){
                b=Brushes.White;
            }
            // Unlike the Draw methods, fills of paths, rectangles and ellipses are not caught, so
            // their exceptions reach the caller.
            _g.FillPath(b,path);
        }

        #endregion Paths

        #region Lines

        /// <summary>
        /// Draws a Line. Workaround for PDFCreator: Change all Pen's to Lines.
        /// </summary>
        public void DrawLine(Pen p,float x0,float y0,float x1,float y1){
            try{
                if (!_postScript){
                    _g.DrawLine(p,x0,y0,x1,y1);
                } else {
                    using (Pen pn = PenContainer.CloneForPostScript(p)){
                        _g.DrawLine(pn,x0,y0,x1,y1);
                        // Dispose the clone
                    }
                }
            } catch (Exception e){
                LogError("DrawLine","("+x0+";"+y0+"),("+x1+";"+y1+"), Pen="+PenContainer.Instance.ToName(p),e);
                // The thin-pen retry is skipped for NaN coordinates, since it would fail the same
                // way.
                if (!float.IsNaN(x0)&&!float.IsNaN(y0)&&!float.IsNaN(x1)&&!float.IsNaN(y1)){
                    using (Pen pn = (Pen)p.Clone()){
                        pn.Width = 0;
                        _g.DrawLine(pn,x0,y0,x1,y1);
                        // Dispose the clone
                    }
                }
            }
        }

        /// <summary>
        /// Workaround for PDFCreator: Change all Pen's to Lines.
        /// </summary>
        public void DrawLines(Pen p, PointF[] points){
            try {
                if (!_postScript){
                    _g.DrawLines(p,points);
                } else {
                    using (Pen pn = PenContainer.CloneForPostScript(p)){
                        _g.DrawLines(pn,points);
                        // Dispose the clone
                    }
                }
            } catch (Exception e){
                LogError("DrawLines","Pen="+PenContainer.Instance.ToName(p),e);
                using (Pen pn = (Pen)p.Clone()){
                    pn.Width = 0;
                    _g.DrawLines(pn,points);
                }
            }
        }

        #endregion Lines

        #region Rectangles

        /// <summary>
        /// Draws a rectangle. Workaround for PDFCreator: Change all Pen's to Lines.
        /// </summary>
        public void DrawRectangle(Pen p,float x, float y,float w, float h){
            try{
                if (!_postScript){
                    _g.DrawRectangle(p,x,y,w,h);
                } else {
                    using (Pen pn = PenContainer.CloneForPostScript(p)){
                        _g.DrawRectangle(pn,x,y,w,h);
                        // Dispose the clone
                    }
                }
            } catch (Exception e){
                LogError("DrawRectangle","Pen="+PenContainer.Instance.ToName(p),e);
                if (!float.IsNaN(x)&&!float.IsNaN(y)&&!float.IsNaN(w)&&!float.IsNaN(h)){
                    using (Pen pn = (Pen)p.Clone()){
                        pn.Width = 0;
                        _g.DrawRectangle(pn,x,y,w,h);
                        // Dispose the clone
                    }
                }
            }
        }

        /// <summary>
        /// Draws a rectangle. Workaround for PDFCreator: Change all Pen's to Lines.
        /// </summary>
        public void DrawRectangle(Pen p, RectangleF rect){
            DrawRectangle(p,rect.X,rect.Y,rect.Width,rect.Height);
        }

        /// <summary>
        /// Fills a rectangle. Workaround for PDFCreator: Do not fill with the background.
        /// </summary>
        public void FillRectangle(Brush b,float x, float y,float w, float h){
            // With DrawBackground off, every rectangle fill is white, whatever brush the caller
            // passed.
            if (!_drawBackground) b=Brushes.White;
            _g.FillRectangle(b,x,y,w,h);
        }

        /// <summary>
        /// Fills a rectangle. Workaround for PDFCreator: Do not fill with the background.
        /// </summary>
        public void FillRectangle(Brush b, RectangleF rect){
            FillRectangle(b,rect.X,rect.Y,rect.Width,rect.Height);
        }

        #endregion Rectangles

        #region Ellipses

        /// <summary>
        /// Draws an ellipse. Workaround for PDFCreator: Change all Pen's to Lines.
        /// </summary>
        public void DrawEllipse(Pen p,float x,float y,float w,float h){
            try{
                if (!_postScript){
                    _g.DrawEllipse(p,x,y,w,h);
                } else {
                    using (Pen pn = PenContainer.CloneForPostScript(p)){
                        _g.DrawEllipse(pn,x,y,w,h);
                        // Dispose the clone
                    }
                }
            } catch (Exception e){
                LogError("DrawEllipse","Pen="+PenContainer.Instance.ToName(p),e);
                if (!float.IsNaN(x)&&!float.IsNaN(y)&&!float.IsNaN(w)&&!float.IsNaN(h)){
                    using (Pen pn = (Pen)p.Clone()){
                        pn.Width = 0;
                        _g.DrawEllipse(pn,x,y,w,h);
                    }
                }
            }
        }

        public void FillEllipse(Brush b,float x,float y,float w,float h){
            if (!_drawBackground) b=Brushes.White;
            _g.FillEllipse(b,x,y,w,h);
        }

        /// <summary>
        /// Draws an arc. Workaround for PDFCreator: Change all Pen's to Lines.
        /// </summary>
        public void DrawArc(Pen p,float x,float y,float w, float h,float start,float sweep){
            try{
                if (!_postScript){
                    _g.DrawArc(p,x,y,w,h,start,sweep);
                } else {
                    using (Pen pn = PenContainer.CloneForPostScript(p)){
                        _g.DrawArc(pn,x,y,w,h,start,sweep);
                        // Dispose the clone
                    }
                }
            } catch (Exception e){
                LogError("DrawArc","Pen="+PenContainer.Instance.ToName(p),e);
                using (Pen pn = (Pen)p.Clone()){
                    pn.Width = 0;
                    _g.DrawArc(pn,x,y,w,h,start,sweep);
                    // Dispose the clone
                }
            }
        }

        #endregion Ellipses

        #region Polygons

        /// <summary>
        /// Draws a polygon given by the array of points. The drawing starts at the first
        /// point of the array and proceeds to the following points. If the last point in the array
        /// is different to the first point, it is closed automatically.
        /// Workaround for PDFCreator: Change all Pen's to Lines.
        /// </summary>
        public void DrawPolygon(Pen p, PointF[] points){
            try{
                if (!_postScript){
                    _g.DrawPolygon(p,points);
                } else {
                    using (Pen pn = PenContainer.CloneForPostScript(p)){
                        _g.DrawPolygon(pn,points);
                        // Dispose the clone
                    }
                }
            } catch (Exception e){
                LogError("DrawPolygon","Pen="+PenContainer.Instance.ToName(p),e);
                using (Pen pn = (Pen)p.Clone()){
                    pn.Width = 0;
                    // Only here is the retry guarded. Its failure is logged with the points,
                    // because a bad point list is the likely cause.
                    try {
                        _g.DrawPolygon(pn,points);
                    } catch (Exception e3){
                        String msg = FormatPoints(points);
                        LogError("DrawPolygon",msg,e3);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the interior of a polygon defined by an array of points specified by
        /// PointF structures. Workaround for PDFCreator: Do not fill with the background.
        /// </summary>
        public void FillPolygon(Brush b, PointF[] points){
            if (!_drawBackground) b=Brushes.White;
            // Polygon fills are caught and logged with their points, unlike the other fills.
            try {
                _g.FillPolygon(b,points);
            } catch (Exception e){
                String msg = FormatPoints(points);
                LogError("FillPolygon",msg,e);
            }
        }

        /// <summary>
        /// Fills the interior of a polygon defined by an array of points specified by
        /// PointF structures using the given fill mode. Workaround for PDFCreator:
        /// Do not fill with the background.
        /// </summary>
        public void FillPolygon(Brush b, PointF[] points, FillMode mode){
            if (!_drawBackground) b=Brushes.White;
            try {
                _g.FillPolygon(b,points,mode);
            } catch (Exception e){
                String msg = FormatPoints(points);
                LogError("FillPolygon",msg,e);
            }
        }

        /// <summary>
        /// Builds text such as "[1.000,2.500]; [3.000,4.000]" for the log. An empty array yields an
        /// empty string.
        /// </summary>
        private String FormatPoints(PointF[] points){
            StringBuilder sb = new StringBuilder();
            bool first = true;
            foreach (PointF p in points){
                if (!first){
                    sb.Append("; ");
                }
                sb.Append('[');
                sb.Append(Strings.Format(p.X,3));
                sb.Append(',');
                sb.Append(Strings.Format(p.Y,3));
                sb.Append(']');
                first = false;
            }
            return sb.ToString();
        }

        #endregion Polygons

    }

}
