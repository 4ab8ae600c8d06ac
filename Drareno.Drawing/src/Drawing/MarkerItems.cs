/*
 * Defines the concrete marker shapes, each a MarkerItem subclass that passes its MarkerId to the
 * base constructor and overrides GetPath to build and return a new GraphicsPath for a w by h box.
 * Most shapes are centred on the origin and scaled by Math.Min(w, h), so a box that is not square
 * still yields a square figure. The DAw, DoubleArrow and horizontal and vertical line items
 * instead run from 0 to w (or h) and override TransX or TransY to 0. Several shapes pass the path
 * to the base helpers GetAsterisk, GetStar or GetPolygon with different counts and angles, while
 * rings, faces and borders are built from nested closed figures, which GraphicsPath's default
 * alternate fill mode turns into holes when filled. Each call allocates a fresh path that the
 * caller receives and, since GraphicsPath is disposable, must dispose.
 */
using System;

namespace Drareno.Drawing
{
	#region GEOMETRY
	internal class DoubleTriangleMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public DoubleTriangleMarkerItem()
			: base(MarkerId.DoubleTriangle) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Builds two triangles that meet at the origin, where the two long segments cross, with
		/// short caps at top and bottom. For example, w = 20 and h = 10 give size 5 and half-width
		/// 1.5, so the outline runs (-1.5,-5) to (1.5,5) to (-1.5,5) to (1.5,-5) and back to
		/// (-1.5,-5).
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h) / 2f;
			// The cap half-width is 0.3 of the half-height, so the figure is 0.6 * size wide and 2
			// * size tall for any box.
			float tan15 = 0.3f * size;
			float cX = w / 2f;
			float cY = h / 2f;
			path.AddLine(-tan15, -size, tan15, size);
			path.AddLine(tan15, size, -tan15, size);
			path.AddLine(-tan15, size, tan15, -size);
			path.AddLine(tan15, -size, -tan15, -size);
			// The last segment already ends at the start point. Closing marks the figure closed,
			// so the pen draws a join at that corner instead of two loose ends.
			path.CloseFigure();
			return path;
		}

		#endregion

	}

	internal class DAwMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public DAwMarkerItem()
			: base(MarkerId.DAw) { }

		#endregion

		#region PUBLIC

		/// <summary>
		/// Returns 0 rather than the base value, which matches a path that starts at x = 0 and runs
		/// to w instead of being centred.
		/// </summary>
		public override float TransX { get { return 0f; } }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Draws a shaft from (0,0) to (w,0) with a head at each end. Each tip sits 2 * penWidth
		/// inside its end of the shaft. This is the only item in the file whose path depends on
		/// filled.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float cY = size / 2f;
			float penWidth2 = 2f * penWidth;
			// Head depth is ARR_SIZE * size but never more than 3, so large boxes keep small
			// heads. arrowLength, the half-height of each head, is derived from it by TAN_15.
			float arrowWidth = (float)Math.Min(ARR_SIZE * size, 3.0);
			float arrowLength = arrowWidth * TAN_15;
			// Filled: each head is a V of two connected segments, and closing it adds the back
			// edge at x = arrowWidth to make a triangle.
			if (filled)
			{
				path.AddLine(arrowWidth, arrowLength, penWidth2, 0f);
				path.AddLine(penWidth2, 0f, arrowWidth, -arrowLength);
				path.CloseFigure();
				path.AddLine(w - arrowWidth, arrowLength, w - penWidth2, 0f);
				path.AddLine(w - penWidth2, 0f, w - arrowWidth, -arrowLength);
			}
			else
			{
				// Outline only: every stroke is closed on its own, so each head stays an open V
				// with no back edge.
				path.AddLine(arrowWidth, arrowLength, penWidth2, 0f);
				path.CloseFigure();
				path.AddLine(penWidth2, 0f, arrowWidth, -arrowLength);
				path.CloseFigure();
				path.AddLine(w - arrowWidth, arrowLength, w - penWidth2, 0f);
				path.CloseFigure();
				path.AddLine(w - penWidth2, 0f, w - arrowWidth, -arrowLength);
			}
			// Closes the last head (a triangle when filled, a lone stroke otherwise), so the shaft
			// below starts a separate figure.
			path.CloseFigure();
			// The shaft is a separate figure along y = 0 across the full width.
			path.AddLine(0, 0, w, 0);
			return path;
		}

		#endregion

	}

	internal class DoubleArrowMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public DoubleArrowMarkerItem()
			: base(MarkerId.DoubleArrow) { }

		#endregion

		#region PUBLIC

		/// <summary>
		/// Returns 0 for the same reason as DAwMarkerItem: this path starts at x = 0 and runs to w.
		/// </summary>
		public override float TransX { get { return 0f; } }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Traces one closed outline of ten segments. It starts at the left tip (2 * penWidth, 0),
		/// goes to the head's back at x = arrowWidth, along a shaft of half-height shaftHeight,
		/// then around the mirrored right head, whose tip is at w - 2 * penWidth.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float cY = size / 2f;
			float penWidth2 = 2f * penWidth;
			// The w/4 - size/8 cap keeps both heads together (4 * arrowLength) within w - size/2,
			// so a shaft always remains; since size <= w the value is at least w/8. For example, w
			// = 40 and h = 10 give min(5, 8.75) = 5, heads 10 deep and a shaft from x = 10 to 30
			// with half-height 5/3. With w = h = 10 the value is min(5, 1.25) = 1.25.
			float arrowLength = Math.Min(size / 2f, w / 4f - size / 8f);
			float arrowWidth = arrowLength + arrowLength;
			float shaftHeight = arrowLength / 3f;
			path.AddLine(penWidth2, 0f, arrowWidth, -arrowLength);
			path.AddLine(arrowWidth, -arrowLength, arrowWidth, -shaftHeight);
			path.AddLine(arrowWidth, -shaftHeight, w - arrowWidth, -shaftHeight);
			path.AddLine(w - arrowWidth, -shaftHeight, w - arrowWidth, -arrowLength);
			path.AddLine(w - arrowWidth, -arrowLength, w - penWidth2, 0f);
			path.AddLine(w - penWidth2, 0f, w - arrowWidth, arrowLength);
			path.AddLine(w - arrowWidth, arrowLength, w - arrowWidth, shaftHeight);
			path.AddLine(w - arrowWidth, shaftHeight, arrowWidth, shaftHeight);
			path.AddLine(arrowWidth, shaftHeight, arrowWidth, arrowLength);
			path.AddLine(arrowWidth, arrowLength, penWidth2, 0f);
			path.CloseFigure();
			return path;
		}

		#endregion

	}

	internal class RingMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public RingMarkerItem()
			: base(MarkerId.Ring) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Adds two concentric circles centred on the origin, the inner one 0.75 of the outer.
		/// Under alternate fill only the band between them is painted. For example, size 20 gives
		/// radii 10 and 7.5.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float radOuter = size / 2f;
			float sizeInner = 0.75f * size;
			float radInner = 0.75f * radOuter;
			path.AddEllipse(-radOuter, -radOuter, size, size);
			path.AddEllipse(-radInner, -radInner, sizeInner, sizeInner);
			path.CloseFigure();
			return path;
		}

		#endregion

	}

	internal class TripodMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public TripodMarkerItem()
			: base(MarkerId.Tripod) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Delegates to GetAsterisk with half of Math.Min(w, h) as the radius and a count of 3. The
		/// Plus, Cross, Minus and DoubleCross items differ from this one only in the count and the
		/// optional angle they pass.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float rad = size / 2f;
			GetAsterisk(path, rad, 3);
			return path;
		}

		#endregion

	}

	internal class CrossMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public CrossMarkerItem()
			: base(MarkerId.Cross) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Makes the same call as PlusMarkerItem plus the extra 45.0 argument.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float rad = size / 2f;
			GetAsterisk(path, rad, 4, 45.0);
			return path;
		}

		#endregion

	}

	internal class DoubleCrossMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public DoubleCrossMarkerItem()
			: base(MarkerId.DoubleCross) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Passes count 8 with no angle argument; for example, a 16 by 16 box gives radius 8.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float rad = size / 2f;
			GetAsterisk(path, rad, 8);
			return path;
		}

		#endregion

	}

	internal class StarMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public StarMarkerItem()
			: base(MarkerId.Star) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Uses the same radius and count as PentagramMarkerItem; only the last GetStar argument
		/// differs (true here).
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float rad = size / 2f;
			GetStar(path, rad, 5, true);
			return path;
		}

		#endregion

	}

	internal class OctagonMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public OctagonMarkerItem()
			: base(MarkerId.Octagon) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Makes two GetPolygon calls with 8 corners on the same path, the second at 4/5 of the
		/// first radius. For example, size 20 gives radii 10 and 8.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float rad = size / 2f;
			GetPolygon(path, rad, 8);
			GetPolygon(path, 4f * rad / 5f, 8);
			return path;
		}

		#endregion

	}

	internal class CompassMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public CompassMarkerItem()
			: base(MarkerId.Compass) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Passes GetStar 4 points and the same true flag as StarMarkerItem.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float rad = size / 2f;
			GetStar(path, rad, 4, true);
			return path;
		}

		#endregion

	}

	internal class ClockMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public ClockMarkerItem()
			: base(MarkerId.Clock) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Builds a rim, eleven tick marks, an L of two hands and a hub, all centred on the origin
		/// with radOuter = Math.Min(w, h) / 2.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float cX = w / 2f;
			float cY = h / 2f;
			float size = Math.Min(w, h);
			float radOuter = size / 2f;
			float penWidth2 = 2f * penWidth;
			// The inner circle is 0.94 of the outer, so under alternate fill the rim is 3% of the
			// diameter thick. For example, size 100 gives radii 50 and 47.
			float sizeInner = size * 0.94f;
			float radInner = sizeInner / 2f;
			path.AddEllipse(-radOuter, -radOuter, size, size);
			path.AddEllipse(-radInner, -radInner, sizeInner, sizeInner);
			path.CloseFigure();
			// num runs from 1 to 11, so no tick is drawn at the top, where the vertical hand
			// reaches. Multiples of 3 get the major tick shape.
			for (int num = 1; num < 12; ++num)
			{
				// Half the angular width of a tick: π/60 (3 degrees) for num 3, 6 and 9, otherwise
				// π/120 (1.5 degrees).
				double tan15 = ((num % 3 == 0) ? (Math.PI / 60.0) : (Math.PI / 120.0));
				// Subtracting π/2 puts num = 3 at angle 0 (along +x) and num = 6 at π/2 (along +y,
				// which points down in GDI+ screen space). The ticks therefore step clockwise from
				// the top.
				double a1 = (double)num * Math.PI / 6.0 - Math.PI / 2.0;
				double a2 = a1 - tan15;
				double a3 = a1 + tan15;
				// Each tick starts at radius r1 and is pushed outward by a vector of length r2.
				// Major ticks span 0.65 to 0.9 of radOuter and minor ticks 0.75 to 0.9, so all of
				// them end at about the same outer radius.
				float r1 = radOuter * ((num % 3 == 0) ? 0.65f : 0.75f);
				float r2 = radOuter * ((num % 3 == 0) ? 0.25f : 0.15f);
				float ax1 = (float)((double)r1 * Math.Cos(a2));
				float ay1 = (float)((double)r1 * Math.Sin(a2));
				float ax2 = (float)((double)r2 * Math.Cos(a1));
				float ay2 = (float)((double)r2 * Math.Sin(a1));
				float ax3 = (float)((double)r1 * Math.Cos(a3));
				float ay3 = (float)((double)r1 * Math.Sin(a3));
				// The corners run from the inner edge at angle a2, out along a1, across the tick,
				// then back in to the inner edge at a3. CloseFigure keeps each tick a separate
				// figure.
				path.AddLine(ax1, ay1, ax1 + ax2, ay1 + ay2);
				path.AddLine(ax1 + ax2, ay1 + ay2, ax3 + ax2, ay3 + ay2);
				path.AddLine(ax3 + ax2, ay3 + ay2, ax3, ay3);
				path.CloseFigure();
			}
			// The hands have half-width radOuter/15; the vertical hand reaches 0.9 of radOuter and
			// the horizontal one 0.55. For example, radOuter 15 gives half-width 1 and lengths
			// 13.5 and 8.25.
			float hourWidth = radOuter / 15f;
			float hourLength = radOuter * 0.9f;
			float minLength = radOuter * 0.55f;
			// One closed L-shaped outline: up the left side of the vertical hand, across its tip,
			// down to the join, out along the top of the horizontal hand and back along its
			// bottom.
			path.AddLine(-hourWidth, hourWidth, -hourWidth, -hourLength);
			path.AddLine(-hourWidth, -hourLength, hourWidth, -hourLength);
			path.AddLine(hourWidth, -hourLength, hourWidth, -hourWidth);
			path.AddLine(hourWidth, -hourWidth, minLength, -hourWidth);
			path.AddLine(minLength, -hourWidth, minLength, hourWidth);
			path.AddLine(minLength, hourWidth, -hourWidth, hourWidth);
			path.CloseFigure();
			// A short segment at x = hourWidth across the join, closed on its own so it does not
			// connect to the L outline.
			path.AddLine(hourWidth, -hourWidth, hourWidth, hourWidth);
			path.CloseFigure();
			// The hub is a circle of diameter hourWidth centred on the origin.
			path.AddEllipse(-hourWidth / 2, -hourWidth / 2, hourWidth, hourWidth);
			return path;
		}

		#endregion

	}

	internal class FlagMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public FlagMarkerItem()
			: base(MarkerId.Flag) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Unlike most items, this one scales with half of w and half of h separately, so the flag
		/// fills the whole box. cX and cY are half-extents measured from the origin.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float cX = w / 2f;
			float cY = h / 2f;
			float size = Math.Min(w, h);
			float rad = size / 2f;
			float penWidth2 = 2f * penWidth;
			// The stick is a tenth of w wide and the wave amplitude is a twentieth of h. For
			// example, w = h = 20 give a stick from x = -10 to -8 over the full height and an
			// amplitude of 1.
			float stickDepth = cX / 5f;
			float flagHeight = cY / 10f;
			// The stick rectangle is its own closed figure.
			path.AddLine(-cX, -cY, -cX + stickDepth, -cY);
			path.AddLine(-cX + stickDepth, -cY, -cX + stickDepth, cY);
			path.AddLine(-cX + stickDepth, cY, -cX, cY);
			path.AddLine(-cX, cY, -cX, -cY);
			path.CloseFigure();
			// The cloth is a cardinal spline along the top from the stick to the top-right corner,
			// a line down the right edge to y = -stickDepth, then a second spline back to the
			// stick at y = 0. GDI+ bridges from (cX, -stickDepth) to the second spline's first
			// point (cX, -flagHeight) with a straight segment, and CloseFigure adds the edge up
			// the stick side.
			path.AddCurve(new System.Drawing.PointF[4]
			{
				new System.Drawing.PointF(-cX + stickDepth, -cY + flagHeight),
				new System.Drawing.PointF(-cX / 3, -cY),
				new System.Drawing.PointF(cX / 3, -cY + flagHeight),
				new System.Drawing.PointF(cX, -cY)
			});
			path.AddLine(cX, -cY, cX, -stickDepth);
			path.AddCurve(new System.Drawing.PointF[4]
			{
				new System.Drawing.PointF(cX, -flagHeight),
				new System.Drawing.PointF(cX / 3, 0),
				new System.Drawing.PointF(-cX / 3, -flagHeight),
				new System.Drawing.PointF(-cX + stickDepth, 0)
			});
			path.CloseFigure();
			return path;
		}

		#endregion

	}

	internal class ExclamationMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public ExclamationMarkerItem()
			: base(MarkerId.Exclamation) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Draws a tapered bar over a round dot, centred horizontally and inset by dotRadius from
		/// the top and bottom of the square. For example, size 12 gives cY 6, a bar top at y -5.5
		/// spanning x ±2, a bar bottom at y 2 spanning x ±0.67, and a dot box from x -1 to 1 and y
		/// 3.5 to 5.5.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float cY = size / 2f;
			// barHeight serves as the half-width of the bar's top edge and as the dot's diameter.
			float barHeight = size / 6f;
			float triangleWidth = barHeight / 3f;
			float dotDiameter = barHeight / 2f;
			float dotRadius = dotDiameter / 2f;
			path.AddLine(-barHeight, dotRadius - cY, barHeight, dotRadius - cY);
			path.AddLine(barHeight, dotRadius - cY, triangleWidth, barHeight);
			path.AddLine(triangleWidth, barHeight, -triangleWidth, barHeight);
			path.AddLine(-triangleWidth, barHeight, -barHeight, dotRadius - cY);
			path.CloseFigure();
			// The ellipse starts at x = -dotDiameter with width barHeight = 2 * dotDiameter, so
			// the dot is centred on x = 0.
			path.AddEllipse(-dotDiameter, -dotRadius + cY - barHeight, barHeight, barHeight);
			return path;
		}

		#endregion

	}

	internal class QuestionmarkMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public QuestionmarkMarkerItem()
			: base(MarkerId.Questionmark) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Builds a hook outline from four chained arcs, closed into one figure, plus a separate
		/// dot. The widths halve at each step: size 12 gives questionmarkWidth 4, then 2, then 1,
		/// and dotDiameter 0.5.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float cY = size / 2f;
			float questionmarkWidth = size / 3f;
			float questionmarkWidth2 = questionmarkWidth / 2f;
			float questionmarkWidth4 = questionmarkWidth2 / 2f;
			float dotDiameter = questionmarkWidth4 / 2f;
			// The arcs alternate between diameter questionmarkWidth and questionmarkWidth2, and
			// between sweeps of +225 and -225 degrees (positive runs clockwise on screen). GDI+
			// joins each arc's end to the next arc's start with a straight segment, and
			// CloseFigure joins the last arc back to the first.
			path.AddArc(-questionmarkWidth2, dotDiameter - cY, questionmarkWidth, questionmarkWidth, 180f, 225f);
			path.AddArc(-questionmarkWidth4, dotDiameter - questionmarkWidth4, questionmarkWidth2, questionmarkWidth2, 225f, -225f);
			path.AddArc(-questionmarkWidth2, dotDiameter - questionmarkWidth2, questionmarkWidth, questionmarkWidth, 0f, 225f);
			path.AddArc(-questionmarkWidth4, dotDiameter - questionmarkWidth - questionmarkWidth4, questionmarkWidth2, questionmarkWidth2, 45f, -225f);
			path.CloseFigure();
			// The dot has diameter questionmarkWidth2, is centred on x = 0 and sits with its
			// bottom dotDiameter above the square's lower edge; size 12 gives y from 3.5 to 5.5.
			path.AddEllipse(-questionmarkWidth4, -dotDiameter + cY - questionmarkWidth2, questionmarkWidth2, questionmarkWidth2);
			return path;
		}

		#endregion

	}

	internal class PlusMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public PlusMarkerItem()
			: base(MarkerId.Plus) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Passes GetAsterisk count 4 with no angle argument.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float rad = size / 2f;
			GetAsterisk(path, rad, 4);
			return path;
		}

		#endregion

	}

	internal class MinusMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public MinusMarkerItem()
			: base(MarkerId.Minus) { }

		#endregion
		#region PROTECTED

		/// <summary>
		/// Passes GetAsterisk count 2 with angle 90.0.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float rad = size / 2f;
			GetAsterisk(path, rad, 2, 90.0);
			return path;
		}
		#endregion

	}

	internal class SmileyMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public SmileyMarkerItem()
			: base(MarkerId.Smiley) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Adds the face circle, two eyes and a crescent mouth as separate figures. Under alternate
		/// fill the eyes and mouth become holes in a filled face.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float rad = size / 2f;
			float eyesOffset = size / 4f;
			float eyesWidth = size / 8f;
			float smileRad = size / 5f;
			float smileOffset = size / 10f;
			float smileDiameter = 2f * smileRad;
			float smileRadius2 = 3f * smileRad;
			float smileOffset2 = 3f * smileOffset;
			path.AddEllipse(-rad, -rad, size, size);
			path.CloseFigure();
			// The eyes are mirror images: the left box starts at -eyesOffset and the right one
			// ends at +eyesOffset. For example, size 40 gives eyes at x -10 to -5 and 5 to 10,
			// both at y -10 to -5.
			path.AddEllipse(-eyesOffset, -eyesOffset, eyesWidth, eyesWidth);
			path.AddEllipse(eyesOffset - eyesWidth, -eyesOffset, eyesWidth, eyesWidth);
			path.CloseFigure();
			// The mouth band is an inner arc of radius smileRad from 22.5 to 157.5 degrees, the
			// lower part of the circle since y points down. The outer arc then returns over the
			// same span. smileRadius2 is a box width: size 40 gives smileRad 8 and an outer box
			// from -12 to 12 (radius 12), both centred on the origin.
			path.AddArc(-smileRad, -smileRad, smileDiameter, smileDiameter, 22.5f, 135f);
			path.AddArc(-smileOffset2, -smileOffset2, smileRadius2, smileRadius2, 157.5f, -135f);
			path.CloseFigure();
			return path;
		}

		#endregion

	}

	internal class GrumpeyMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public GrumpeyMarkerItem()
			: base(MarkerId.Grumpey) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Uses the same face and eyes as SmileyMarkerItem. The mouth arcs use the upper span from
		/// 202.5 to 337.5 degrees, and both move down by smileOffset2 + smileOffset (0.4 of size)
		/// so they stay concentric. For example, size 40 gives centre (0, 16) and radii 8 and 12.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float rad = size / 2f;
			float eyesOffset = size / 4f;
			float eyesWidth = size / 8f;
			float smileRad = size / 5f;
			float smileOffset = size / 10f;
			float smileDiameter = 2f * smileRad;
			float smileDiameter2 = 3f * smileRad;
			float smileOffset2 = 3f * smileOffset;
			path.AddEllipse(-rad, -rad, size, size);
			path.CloseFigure();
			path.AddEllipse(-eyesOffset, -eyesOffset, eyesWidth, eyesWidth);
			path.AddEllipse(eyesOffset - eyesWidth, -eyesOffset, eyesWidth, eyesWidth);
			path.CloseFigure();
			path.AddArc(-smileRad, -smileRad + smileOffset2 + smileOffset, smileDiameter, smileDiameter, 202.5f, 135f);
			path.AddArc(-smileOffset2, -smileOffset2 + smileOffset2 + smileOffset, smileDiameter2, smileDiameter2, 337.5f, -135f);
			path.CloseFigure();
			return path;
		}

		#endregion

	}

	internal class IndiffSmileyMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public IndiffSmileyMarkerItem()
			: base(MarkerId.IndiffSmiley) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// The flat mouth is a rectangle. For example, size 40 gives x from -10 to 10 (width rad)
		/// and y from 4 to 8, centred on x = 0 below the eyes.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float rad = size / 2f;
			float eyesOffset = size / 4f;
			float eyesWidth = size / 8f;
			float smileRad = size / 5f;
			float smileOffset = size / 10f;
			float smileDiameter = 2f * smileRad;
			float smileDiameter2 = 3f * smileRad;
			float smileOffset2 = 3f * smileOffset;
			path.AddEllipse(-rad, -rad, size, size);
			path.CloseFigure();
			path.AddEllipse(-eyesOffset, -eyesOffset, eyesWidth, eyesWidth);
			path.AddEllipse(eyesOffset - eyesWidth, -eyesOffset, eyesWidth, eyesWidth);
			path.CloseFigure();
			path.AddRectangle(new System.Drawing.RectangleF(-eyesOffset, smileOffset, rad, smileOffset));
			path.CloseFigure();
			return path;
		}

		#endregion

	}

	internal class LightningMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public LightningMarkerItem()
			: base(MarkerId.Lightning) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Builds one closed zigzag outline in units of a tenth of size, spanning y from -rad to
		/// rad. For example, size 20 gives unit 2. The outline runs from (2,-10) to (-2,-2), curves
		/// to (0,0), goes out to (4,-2) and down to (0,6), then through (-2,6), (-1,10) and (4,6).
		/// It then passes (2,6) and (6,-2), curves to (4,-4), and finishes via (0,-2) at (4,-10).
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float rad = size / 2f;
			float unit = size / 10f;
			path.AddLine(unit, -rad, -unit, -unit);
			path.AddBezier(-unit, -unit, -3f * unit / 2f, 0f, -unit, unit / 2f, 0f, 0f);
			path.AddLine(0f, 0f, 2f * unit, -unit);
			path.AddLine(2f * unit, -unit, 0f, 3f * unit);
			// This segment starts at (-unit, 3 * unit), not where the last one ended. GDI+ bridges
			// such gaps inside a figure with a straight line, as it also does before the segment
			// two lines below.
			path.AddLine(-unit, 3f * unit, -unit / 2f, rad);
			path.AddLine(-unit / 2f, rad, 2f * unit, 3f * unit);
			path.AddLine(unit, 3f * unit, 3f * unit, -unit);
			path.AddBezier(3f * unit, -unit, 3f * unit + unit / 2f, -2f * unit, 3f * unit, -5f * unit / 2f, 2f * unit, -2f * unit);
			path.AddLine(2f * unit, -2f * unit, 0f, -unit);
			path.AddLine(0f, -unit, 2f * unit, -rad);
			path.CloseFigure();
			return path;
		}

		#endregion

	}

	internal class RefPointMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public RefPointMarkerItem()
			: base(MarkerId.RefPoint) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Draws a crosshair through the origin plus a circle. Each line is closed on its own so
		/// the two strokes stay separate figures. For example, size 20 gives lines from -10 to 10
		/// and a circle of radius 5 (box from -smallRad with width rad).
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float rad = size / 2f;
			float smallRad = size / 4f;
			path.AddLine(-rad, 0f, rad, 0f);
			path.CloseFigure();
			path.AddLine(0f, -rad, 0f, rad);
			path.CloseFigure();
			path.AddEllipse(-smallRad, -smallRad, rad, rad);
			return path;
		}

		#endregion

	}

	internal class PentagramMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public PentagramMarkerItem()
			: base(MarkerId.Pentagram) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Passes GetStar the false flag; otherwise this is the same call as StarMarkerItem.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float rad = size / 2f;
			GetStar(path, rad, 5, false);
			return path;
		}

		#endregion

	}

	internal class HorLineMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public HorLineMarkerItem()
			: base(MarkerId.HorLine) { }

		#endregion

		#region PUBLIC

		public override float TransX { get { return 0f; } }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Draws a line from (0,0) to (w,0) and ignores h; TransX is 0 to match a path that starts
		/// at x = 0.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float width = w;
			path.AddLine(0, 0f, width, 0f);
			return path;
		}

		#endregion

	}

	internal class VertLineMarkerItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public VertLineMarkerItem()
			: base(MarkerId.VertLine) { }

		#endregion

		#region PUBLIC

		public override float TransY { get { return 0f; } }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Draws a line from (0,0) to (0,h) and ignores w; TransY is 0 to match a path that starts
		/// at y = 0.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float height = h;
			path.AddLine(0, 0f, 0f, height);
			return path;
		}

		#endregion

	}

	internal class ForwardItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public ForwardItem()
			: base(MarkerId.Forward) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Draws a right-pointing triangle to the right of the origin. For example, size 16 gives
		/// rad 8, shiftX 2, dy 6 and corners (2,-6), (8,0) and (2,6). AddPolygon already closes its
		/// own figure.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float rad = size / 2f;
			float shiftX = size / 8f;
			float dx = rad - shiftX;
			float dy = dx;
			System.Drawing.PointF[] points = new System.Drawing.PointF[3]
			{
				new System.Drawing.PointF(shiftX, -dy),
				new System.Drawing.PointF(rad, 0f),
				new System.Drawing.PointF(shiftX, dy)
			};
			path.AddPolygon(points);
			path.CloseFigure();
			return path;
		}

		#endregion

	}

	internal class BackwardItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public BackwardItem()
			: base(MarkerId.Backward) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Mirrors ForwardItem across the y axis; size 16 gives corners (-2,-6), (-8,0) and (-2,6).
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float rad = size / 2f;
			float dx = rad - size / 8f;
			float dy = dx;
			System.Drawing.PointF[] points = new System.Drawing.PointF[3]
			{
				new System.Drawing.PointF(-size / 8f, -dy),
				new System.Drawing.PointF(-rad, 0f),
				new System.Drawing.PointF(-size / 8f, dy)
			};
			path.AddPolygon(points);
			path.CloseFigure();
			return path;
		}

		#endregion

	}

	internal class FastForwardItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public FastForwardItem()
			: base(MarkerId.FastForward) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Adds ForwardItem's triangle plus an equal triangle shifted left by rad, whose tip
		/// touches the origin. For example, size 16 gives (2,-6), (8,0), (2,6) and (-6,-6), (0,0),
		/// (-6,6), leaving a gap of shiftX between the pair.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float rad = size / 2f;
			float shiftX = size / 8f;
			float dx = rad - shiftX;
			float dy = dx;
			System.Drawing.PointF[] points = new System.Drawing.PointF[3]
			{
				new System.Drawing.PointF(shiftX, -dy),
				new System.Drawing.PointF(rad, 0f),
				new System.Drawing.PointF(shiftX, dy)
			};
			path.AddPolygon(points);
			path.CloseFigure();
			points = new System.Drawing.PointF[3]
			{
				new System.Drawing.PointF(shiftX - rad, -dy),
				new System.Drawing.PointF(0f, 0f),
				new System.Drawing.PointF(shiftX - rad, dy)
			};
			path.AddPolygon(points);
			path.CloseFigure();
			return path;
		}

		#endregion

	}

	internal class FastBackwardItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public FastBackwardItem()
			: base(MarkerId.FastBackward) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Mirrors FastForwardItem; size 16 gives (-2,-6), (-8,0), (-2,6) and (6,-6), (0,0), (6,6).
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float rad = size / 2f;
			float shiftX = size / 8f;
			float dx = rad - shiftX;
			float dy = dx;
			System.Drawing.PointF[] points = new System.Drawing.PointF[3]
			{
				new System.Drawing.PointF(-shiftX, -dy),
				new System.Drawing.PointF(-rad, 0f),
				new System.Drawing.PointF(-shiftX, dy)
			};
			path.AddPolygon(points);
			path.CloseFigure();
			points = new System.Drawing.PointF[3]
			{
				new System.Drawing.PointF(rad - shiftX, -dy),
				new System.Drawing.PointF(0f, 0f),
				new System.Drawing.PointF(rad - shiftX, dy)
			};
			path.AddPolygon(points);
			path.CloseFigure();
			return path;
		}

		#endregion

	}

	internal class ForwardBackwardItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public ForwardBackwardItem()
			: base(MarkerId.ForwardBackward) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Draws two outward-pointing triangles whose half-height is size/3 rather than rad -
		/// size/8. For example, size 18 gives rad 9, shiftX 2.25 and triHeight 6, so the corners
		/// are (2.25,-6), (9,0), (2.25,6) and their mirror, with the bases 4.5 apart.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float rad = size / 2f;
			float shiftX = size / 8f;
			float triHeight = size / 3f;
			System.Drawing.PointF[] points = new System.Drawing.PointF[3]
			{
				new System.Drawing.PointF(shiftX, -triHeight),
				new System.Drawing.PointF(rad, 0f),
				new System.Drawing.PointF(shiftX, triHeight)
			};
			path.AddPolygon(points);
			path.CloseFigure();
			points = new System.Drawing.PointF[3]
			{
				new System.Drawing.PointF(-shiftX, -triHeight),
				new System.Drawing.PointF(-rad, 0f),
				new System.Drawing.PointF(-shiftX, triHeight)
			};
			path.AddPolygon(points);
			path.CloseFigure();
			return path;
		}

		#endregion

	}

	internal class WarningItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public WarningItem()
			: base(MarkerId.Warning) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Draws a triangular border with an exclamation mark inside. The triangle uses 0.85 of
		/// Math.Min(w, h), while the mark is sized separately from a third of Math.Min(w, h).
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h) * 0.85f;
			float rad = size / 2f;
			float dotRad = size / 4f;
			float dotDiameter = size / 8f;
			float triWidth = 0.57735f * size;
			float triHeight = rad;
			float borderWidth = size / 5f;
			System.Drawing.PointF[] points = new System.Drawing.PointF[3]
			{
				new System.Drawing.PointF(0f, -triHeight),
				new System.Drawing.PointF(triWidth, triHeight),
				new System.Drawing.PointF((0f - triWidth) + 0f, triHeight)
			};
			// The outer and inner triangles are two polygons on one path and form a border band
			// under alternate fill. For example, a minimum side of 20 gives size 17 and
			// borderWidth 3.4. The outer apex is (0,-8.5) with base corners (±9.81, 8.5); the
			// inner half-width is 9.81 - 2.94 = 6.87, with apex (0,-5.1) and base at y 6.8.
			path.AddPolygon(points);
			triWidth -= borderWidth * 0.866025f;
			points = new System.Drawing.PointF[3]
			{
				new System.Drawing.PointF(0f, (0f - triHeight) + borderWidth),
				new System.Drawing.PointF(triWidth, triHeight - borderWidth / 2f),
				new System.Drawing.PointF((0f - triWidth) + 0f, triHeight - borderWidth / 2f)
			};
			path.AddPolygon(points);
			path.CloseFigure();
			// size and rad are reassigned here, so the triangle's values no longer apply to the
			// mark.
			size = Math.Min(w, h) / 3f;
			rad = size / 2f;
			float dx = size / 3f;
			dotRad = size / 6f;
			float dotRad3 = dotRad / 3f;
			float dotRad2 = dotRad / 2f;
			float dotRad4 = dotRad2 / 2f;
			// The mark is a tapered bar and a dot shifted down by dx. For example, a minimum side
			// of 20 gives size 6.67: the bar top is at y -0.83 spanning x ±1.11, the bottom at y
			// 3.33 spanning ±0.37, and the dot of diameter 1.11 spans y 4.17 to 5.28, inside the
			// inner base at 6.8.
			path.AddLine(0f - dotRad, dotRad4 - rad + dx, dotRad, dotRad4 - rad + dx);
			path.AddLine(dotRad, dotRad4 - rad + dx, dotRad3, dotRad + dx);
			path.AddLine(dotRad3, dotRad + dx, 0f - dotRad3, dotRad + dx);
			path.AddLine(0f - dotRad3, dotRad + dx, 0f - dotRad, dotRad4 - rad + dx);
			path.CloseFigure();
			path.AddEllipse(-dotRad2, 0f - dotRad4 + rad - dotRad + dx, dotRad, dotRad);
			return path;
		}

		#endregion

	}

	internal class InfoItem : MarkerItem
	{
		#region CONSTRUCTOR, DISPOSE

		public InfoItem()
			: base(MarkerId.Info) { }

		#endregion

		#region PROTECTED

		/// <summary>
		/// Draws a dot above an i-shaped stem, in units of cornerSize = Math.Min(w, h) / 3. For
		/// example, size 24 gives a dot box from x -2 to 2 and y -8 to -4. The stem polygon runs
		/// (-4,-2), (2,-2), (2,6), (4,6), (4,8), (-4,8), (-4,6), (-2,6), (-2,0), (-4,0), giving a
		/// flag at the top left and a foot across the bottom.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetPath(float w, float h, float penWidth, bool filled)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			float size = Math.Min(w, h);
			float cornerSize = size / 3f;
			float cornerSizeHalf = cornerSize / 2f;
			float cornerSize4 = cornerSize / 4f;
			float cornerSize8 = cornerSize / 8f;
			path.AddEllipse(-cornerSize4, -cornerSize, cornerSizeHalf, cornerSizeHalf);
			path.CloseFigure();
			System.Drawing.PointF[] pts = new System.Drawing.PointF[10]
			{
				new System.Drawing.PointF(-cornerSizeHalf, -cornerSize4),
				new System.Drawing.PointF(cornerSize4, -cornerSize4),
				new System.Drawing.PointF(cornerSize4, cornerSize - cornerSize4),
				new System.Drawing.PointF(cornerSizeHalf, cornerSize - cornerSize4),
				new System.Drawing.PointF(cornerSizeHalf, cornerSize),
				new System.Drawing.PointF(-cornerSizeHalf, cornerSize),
				new System.Drawing.PointF(-cornerSizeHalf, cornerSize - cornerSize4),
				new System.Drawing.PointF(-cornerSize4, cornerSize - cornerSize4),
				new System.Drawing.PointF(-cornerSize4, 0f),
				new System.Drawing.PointF(-cornerSizeHalf, 0f)
			};
			path.AddPolygon(pts);
			path.CloseFigure();
			return path;
		}

		#endregion

	}

	#endregion
}
