/*
 * Holds a border's settings (style, pen, corner radius, horizontal and vertical padding,
 * visibility) and draws that border inside a given width and height. Draw insets the area by half
 * the padding on each side, gets the outline from GetBorderPath, and strokes it with the pen.
 * GetPath and GetBorderPath pick a plain rectangle, a rounded rectangle, a folded note, or a pair
 * of lines, based on the style and radius. Set copies another instance or resets to defaults, and
 * all constructors go through it or the clamping setters.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using Drareno.Util;
using Drareno.Drawing.Design;

using Math = System.Math;

namespace Drareno.Drawing {
/// <summary>ボーダ属性</summary>
public class BorderAttrib: IScaledDrawable, IDisposable {
	
//////////////////////////////////////////////////////////////////////////////
// 内部状態

	/// <summary>ボーダスタイル</summary>
	private BorderStyle	_style;
	/// <summary>ペン</summary>
	private Pen			_pen;
	/// <summary>ボーダ角丸半径</summary>
	private float		_rad;
	/// <summary>横パディング</summary>
	private float		_px;
	/// <summary>縦パディング</summary>
	private float		_py;
	/// <summary>可視フラグ</summary>
	private bool		_visible;

	/// <summary>表示文字列からのボーダスタイルパーサ</summary>
	public static BorderStyle ParseBorderStyle(String style){
		// None is the result for null, empty or unrecognised input.
		BorderStyle	bst = BorderStyle.None;
		if (style!=null && 0<style.Length){
			bool	ok = false;
			try {
				// Matches enum names regardless of case; a failed parse throws, is swallowed, and
				// leaves ok false so the fallback runs.
				bst = (BorderStyle)Enum.Parse(typeof(BorderStyle), style, true);
				ok = true;
			}catch(Exception){}
			if (!ok){
				// Falls back on the first letter, so "rect" gives Rectangle and "vert" gives
				// Vertical; any other letter leaves None.
				switch (Char.ToLower(style[0])){
				case 'h': bst = BorderStyle.Horizontal; break;
				case 'v': bst = BorderStyle.Vertical;   break;
				case 'r': bst = BorderStyle.Rectangle;  break;
				case 'n': bst = BorderStyle.Note;       break;
				}
			}
		}
		return bst;
	}

	/// <summary>指定された座標での領域から描画パス（ストローク未考慮）を得る</summary>
	public static GraphicsPath GetPath(BorderStyle bst, RectangleF rect, float rad){
		// The radius is used only for Rectangle and Note; every other style, or a radius within
		// epsilon of zero, gets a plain rectangle.
		if (Drareno.Util.Math.GreaterEps(rad)){
			if (bst==BorderStyle.Rectangle)
				 return GetRoundedPath(rect, rad);
			else if (bst==BorderStyle.Note)
				 return GetFoldedPath(rect, rad);
		}
		GraphicsPath	path = null;
		// Returns null when the area has no positive width or height, so callers must check.
		if (rect.Width>0 && rect.Height>0){
			path = new GraphicsPath();
			path.AddRectangle(rect);
		}
		return path;
	}

	/// <summary>指定された座標での領域から描画パス（ストローク考慮）を得る</summary>
	public static GraphicsPath GetBorderPath(BorderStyle bst, RectangleF rect, float rad){
		float	x  = rect.X;
		float	y  = rect.Y;
		float	w  = rect.Width;
		float	h  = rect.Height;
		if (Drareno.Util.Math.GreaterEps(rad)){
			if (bst==BorderStyle.Rectangle)
				 return GetRoundedPath(rect, rad);
			else if (bst==BorderStyle.Note){
				GraphicsPath	fpath = GetFoldedPath(rect, rad);
				// Same clamp as GetFoldedPath, so the crease meets the cut corner; for a 40×20
				// rect with rad 15, dept = min(15, 10) = 10.
				float			dept = Math.Max(Math.Min(rad, Math.Min(w/2, h/2)), 0.01f);
				// StartFigure keeps the crease as its own open figure, so it is not joined to the
				// closed outline.
				fpath.StartFigure();
					fpath.AddLines(new PointF[]{
						new PointF(x+dept, y),
						new PointF(x+dept, y+dept),
						new PointF(x, y+dept),
					});
				return fpath;
			}
		}
		// None yields an empty path, so Draw strokes nothing.
		GraphicsPath	path = new GraphicsPath();
		if (bst==BorderStyle.Horizontal){
			path.AddLine(x, y, x+w, y);
			// StartFigure between the two edges stops the path from drawing a connecting diagonal.
			path.StartFigure();
			path.AddLine(x, y+h, x+w, y+h);
		}else if (bst==BorderStyle.Vertical){
			path.AddLine(x,   y, x,   y+h);
			path.StartFigure();
			path.AddLine(x+w, y, x+w, y+h);
		}else if (bst!=BorderStyle.None)
			path.AddRectangle(new RectangleF(x, y, w, h));
		return path;
	}

	/// <summary>角丸な描画パスを得る</summary>
	private static GraphicsPath GetRoundedPath(RectangleF rect, float rad){
		float			x  = rect.X;
		float			y  = rect.Y;
		float			w  = rect.Width;
		float			h  = rect.Height;
		// The radius is capped at half the shorter side and floored at 0.01 so the arcs keep a
		// nonzero size; with w=100, h=30 and rad 20, rd=15 and ri=30, and the vertical edges
		// shrink to zero length.
		float			rd = Math.Max(Math.Min(rad, Math.Min(w/2, h/2)), 0.01f);
		float			ri = rd + rd;
		float			xr = w - rd;
		float			xi = w - ri;
		float			yb = h - rd;
		float			yi = h - ri;
		GraphicsPath	path = new GraphicsPath();
		// Runs clockwise from the top edge through the corner arcs at 270, 0, 90 and 180 degrees,
		// with each segment joined to the previous one.
		path.AddLine(x+rd, y,   x+xr, y);
		path.AddArc( x+xi, y,   ri, ri, 270, 90);
		path.AddLine(x+w,  y+rd, x+w,  y+yb);
		path.AddArc( x+xi, y+yi, ri, ri, 0,   90);
		path.AddLine(x+xr, y+h,  x+rd, y+h);
		path.AddArc( x,    y+yi, ri, ri, 90,  90);
		path.AddLine(x,    y+yb, x,    y+rd);
		path.AddArc( x,    y,    ri, ri, 180, 90);
		return path;
	}

	/// <summary>折り返した描画パスを得る</summary>
	private static GraphicsPath GetFoldedPath(RectangleF rect, float rad){
		float			x  = rect.X;
		float			y  = rect.Y;
		float			w  = rect.Width;
		float			h  = rect.Height;
		float			rd = Math.Max(Math.Min(rad, Math.Min(w/2, h/2)), 0.01f);
		GraphicsPath	path = new GraphicsPath();
		// A pentagon whose top-left corner is cut off diagonally by rd.
		path.AddPolygon(new PointF[]{
			new PointF(x+rd, y),
			new PointF(x+w,  y),
			new PointF(x+w,  y+h),
			new PointF(x,    y+h),
			new PointF(x,    y+rd),
		});
		path.CloseFigure();
		return path;
	}

//////////////////////////////////////////////////////////////////////////////
// パブリック メソッド

	/// <summary>コンストラクタ</summary>
	public BorderAttrib(){
		Set(null);
	}

	/// <summary>コンストラクタ</summary>
	public BorderAttrib(BorderAttrib attr){
		Set(attr);
	}

	/// <summary>コンストラクタ</summary>
	/// <param name="pen">ボーダ線に使用するペン</param>
	/// <param name="style">ボーダスタイル</param>
	/// <param name="rad">ボーダ角丸半径</param>
	/// <param name="px">横パディング</param>
	/// <param name="py">縦パディング</param>
	public BorderAttrib(Pen pen, BorderStyle style, float rad, float px, float py) {
		// Goes through the setters, so a negative radius or padding becomes 0.
		Pen = pen;
		BorderStyle = style;
		BorderRadius = rad;
		PadX = px;
		PadY = py;
		Visible = true;
	}

	/// <summary>可視フラグへのアクセサ</summary>
	public bool Visible {
		get { return _visible; }
		set { _visible = value; }
	}

	/// <summary>ボーダスタイルへのアクセサ</summary>
    [Category("Border")]
	public BorderStyle BorderStyle	{
		get { return _style; }
		set { _style = value; }
	}

	/// <summary>ペンへのアクセサ</summary>
    [Category("Border"), TypeConverter(typeof(PenConverter)), Editor(typeof(PenEditor), typeof(UITypeEditor))]
	public Pen Pen {
		get { return _pen; }
		set { _pen = value; }
	}

	/// <summary>ボーダ角丸半径へのアクセサ</summary>
    [Category("Border")]
	public float BorderRadius {
		get { return _rad; }
		// Negative values clamp to 0, as for both paddings.
		set { _rad = Math.Max(value, 0); }
	}

	/// <summary>横パディングへのアクセサ</summary>
    [Category("Padding")]
	public float PadX {
		get { return _px; }
		set { _px = Math.Max(value, 0); }
	}

	/// <summary>縦パディングへのアクセサ</summary>
    [Category("Padding")]
	public float PadY {
		get { return _py; }
		set { _py = Math.Max(value, 0); }
	}

	/// <summary>開放</summary>
	public virtual void Dispose() {
	}

	/// <summary>初期化</summary>
	public void Init(Object context) {}

	/// <summary>自身のコピーを得る</summary>
	public Object Copy(){ return new BorderAttrib(this); }

	/// <summary>要素の複写</summary>
	public void Set(BorderAttrib attr){
		// Only the Pen reference is copied, so both instances share one Pen object.
		if (attr!=null){
			_style = attr.BorderStyle;
			_pen   = attr.Pen;
			_rad   = attr.BorderRadius;
			_px    = attr.PadX;
			_py    = attr.PadY;
			_visible = attr.Visible;
		}else{
			_style = BorderStyle.None;
			_pen   = null;
			_rad   = 0;
			_px    = 0;
			_py    = 0;
			// The defaults are visible but have no pen, so Draw does nothing until a pen is set.
			_visible = true;
		}
	}

	/// <summary>必要最小サイズ取得（既定では指定サイズに依存しない）</summary>
	public SizeF GetMinimumSize(IGraphics g, Object context) {
		// The border imposes no minimum size.
		return new SizeF();
	}

	/// <summary>描画</summary>
	public void Draw(IGraphics g, float width, float height) {
		Draw(g, width, height, null);
	}

	/// <summary>独自コンテキスト指定で描画</summary>
	public void Draw(IGraphics g, float width, float height, Object context) {
		// Skips drawing when hidden, when there is no pen, or when the padding leaves no room.
		if (!_visible || _pen == null || width <= _px || height <= _py) {
			return;
		}
		// Padding is split evenly on both sides; for width 100 and PadX 10, the border is 90 wide
		// and starts at x = 5.
		float			w = width  - _px;
		float			h = height - _py;
		float			x = _px / 2;
		float			y = _py / 2;
		GraphicsPath	path = GetBorderPath(_style, new RectangleF(x, y, w, h), _rad);
		if (path!=null)
			g.DrawPath(_pen, path);
	}

	/// <summary>自身を表す文字列</summary>
	public override string ToString(){ return "[BorderAttrib]"; }
}

}
