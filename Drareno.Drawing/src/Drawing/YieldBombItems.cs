/*
 * Two marker shapes built as GraphicsPath outlines around the origin. Each is sized from the
 * smaller of the requested width and height. The yield marker is two nested triangles that point
 * toward positive y. The bomb marker is a circle with a gap, a fuse line, and small strokes whose
 * ends shift with the pen width.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Drareno.Drawing
{
	/* ----------------------------------------------------------------- */
	/// <summary>
	/// YieldItem
	/// </summary>
	/* ----------------------------------------------------------------- */
	internal class YieldItem : MarkerItem
	{
		public YieldItem() : base(MarkerId.Yield)
		{
		}

		public override GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			GraphicsPath path = new GraphicsPath();
			// 85% of the smaller side is used. For example, w=h=20 gives size 17 and rd 8.5.
			float size = Math.Min(w, h) * 0.85f;
			float rd = size / 2;
			float r  = rd / 2;
			float x1 = rd / 4;

			// ベクター長
			float dx = 0.57735f * size;
			float dy = rd;

			// 遊び長
			float s  = size / 5f;

			// 線
			var p1 = new PointF[] { new PointF(0, dy), new PointF(dx, -dy), new PointF(-dx, -dy) };
			path.AddPolygon(p1);

			// 遊び
			dx -= s * 0.866025f;

			// The inner triangle's apex is moved in by s and its base by s/2. Its half-base
			// shrinks by s·0.866. With size 17: s=3.4, half-base about 6.87, apex y 5.1, base y
			// -6.8.
			var p2 = new PointF[] { new PointF(0, dy - s), new PointF(dx, -dy + s / 2f), new PointF(-dx, -dy + s / 2f) };
			path.AddPolygon(p2);

			path.CloseFigure();
			return path;
		}
	}
	/* ----------------------------------------------------------------- */
	///  BombItem
	/* ----------------------------------------------------------------- */
	internal class BombItem : MarkerItem
	{
		public BombItem() : base(MarkerId.Bomb)
		{
		}

		public override GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			GraphicsPath path = new GraphicsPath();
			float size = Math.Min(w, h);
			// Because d2 = 1.5·half and p = 0.75·half, d2 equals 2p. The arc box (-p,-p,d2,d2) is
			// therefore a circle of radius p centred at the origin. For example, size 16 gives p=6
			// and a 12-unit box.
			float half = size / 2;

			float d1 = half / 2;
			float d2 = half + d1;

			float s = half / 4f;
			float p = d1 + s;
			float m = half / 8f;

			// なぞり
			path.AddArc(-p, -p, d2, d2, 240, 330);

			// 針
			float ax = -0.866025f * p;
			// (ax,ay) is the point at 210° on that circle. Swapping the coordinates into (dx,dy)
			// gives the point at 240°, so the fuse runs between two points near the opening,
			// shifted by -ls.
			float ay = -0.5f * p;
			float dx = ay;
			float dy = ax;

			float ls   = half / 6;
			float rd1  = ls + ls;
			float rd2  = ls + rd1;
			float rd3  = rd1 + rd1;

			path.AddLine(ax-ls,ay-ls,dx-ls,dy-ls);
			path.CloseFigure();

			// 内側の点々
			float cx = (ax + dx) / 2;
			float cy = (ay + dy) / 2;
			// 0.7071 and 0.33 times the pen width nudge the stroke ends, so that thicker pens do
			// not make the strokes overlap.
			float ppw = 0.7071f * penWidth;
			float pow = 0.33f   * penWidth;

			path.AddLine(cx-ls, cy-ls, cx-rd1, cy-rd1);
			path.CloseFigure();

			path.AddLine(cx-rd1+ppw, cy-rd1-ppw, cx-rd2-pow, cy-ls+pow);
			path.CloseFigure();

			path.AddLine(cx-rd2, cy-ls-pow, cx-rd2, cy+ls+pow);
			path.CloseFigure();

			path.AddLine(cx-rd2+pow, cy+ls-pow, cx-rd3, cy+rd1);
			path.CloseFigure();

			return path;
		}
	}
}
