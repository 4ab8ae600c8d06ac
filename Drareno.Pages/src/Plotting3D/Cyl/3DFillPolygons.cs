/*
 * Holds the shapes that get filled or drawn: triangles ordered by Distance, polylines with a pen
 * per segment, and signed polygons built from point pairs. Triangles keeps each FillTriangle in a
 * SortedList keyed by the triangle itself, so enumeration follows FillTriangle.CompareTo.
 * PeakPairs collects pairs in order, and ConvertToPolygons splits them into runs whose deviations
 * share a sign, turning each run into one FillPoly.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using Drareno.Alias;
using Drareno.Collections;
using Drareno.Util;
using Drareno.Plotting;
using Drareno.Drawing;

namespace Drareno.Plotting3D.Cyl
{
	#region Triangles
	/// <summary>
	/// A collection of FillTriangle objects.  Sortable along Distance value.
	/// </summary>
	class Triangles :
		IEnumerable
	{
		private SortedList _list = new SortedList(10000);

		public Triangles() { }
		public int Count { get { return _list.Count; } }

		public void Add(PointF[] points, float orient, float dist, float dev)
		{
			FillTriangle t = new FillTriangle(points, orient, dist, dev);
			// Key and value are the same object; since CompareTo never returns 0, equal distances
			// never raise a duplicate-key error.
			_list.Add(t, t);
		}
		public void Clear()
		{
			_list.Clear();
		}
		public IEnumerator GetEnumerator()
		{
			return new SortedListEnumerator(_list.GetEnumerator());
		}
	}
	#endregion

	#region FillShape
	abstract class FillShape
	{
		public PointF[] Points;

		public FillShape(PointF[] pts)
		{
			Points = pts;
		}
		public override string ToString()
		{
			StringBuilder buf = new StringBuilder();
			buf.Append("[");
			buf.Append(GetType().Name);
			buf.Append("] ");
			if (Points!=null) {
				foreach (PointF p in Points) {
					buf.Append(p.ToString());
					buf.Append(" ");
				}
			}
			return buf.ToString();
		}
	}
	#endregion

	#region FillTriangle
	class FillTriangle :
		FillShape, IComparable
	{
		public float Orientation;
		public float Distance;
		public float Deviation;

		internal FillTriangle(PointF[] pts, float orient, float dist, float dev) : base(pts)
		{
			Orientation = orient;
			Deviation = dev;
			Distance = dist;
		}
		public int CompareTo(object obj)
		{
			FillTriangle t = obj as FillTriangle;
			if (t==null)
				throw new ArgumentException("Can't compare different types");
			// Reversed order puts larger Distance first, e.g. 5 versus 2 returns -1, so 5
			// enumerates before 2; ties fall back to hash codes.
			if (Distance<t.Distance)
				return +1;
			else if (Distance>t.Distance)
				return -1;
			else
				return (GetHashCode()<t.GetHashCode()? -1 : +1);
		}
	}
	#endregion

	#region FillLine
	class FillLine :
		FillShape
	{
		public Pen[] Pens;
		private int _index;

		internal FillLine(PointF a, PointF b, Pen p) : base(new PointF[2])
		{
			Points[0] = a;
			Points[1] = b;
			// _index counts filled slots, so this two-point line starts full.
			_index = 2;
			Pens = new Pen[]{p};
		}
		internal FillLine(int length) : base(new PointF[length])
		{
			Pens = new Pen[length];
			_index = 0;
		}
		public void Add(PointF pt, Pen pen)
		{
			// Callers must add at most the constructor's length points, or this write runs past
			// the array.
			Points[_index] = pt;
			Pens[_index] = pen;
			_index++;
		}
		public void Draw(IGraphics g)
		{
			PointF p1 = Points[0];
			for (int i=1; i<_index; i++) {
				PointF p2 = Points[i];
				// The pen at i-1 colours the segment from point i-1 to i, so three points draw two
				// segments with Pens[0] and Pens[1].
				Pen pen = Pens[i-1];
				if (pen!=null)
					g.DrawLine(pen, p1.X, p1.Y, p2.X, p2.Y);
				else
					Services.Logger.LogError(this, "Draw", "Pen = null! i="+i+", index="+_index, null);
				p1 = p2;
			}
		}
	}
	#endregion

	#region FillPoly
	class FillPoly :
		FillShape
	{
		public bool Pos;

		internal FillPoly(PointF[] pts, bool pos) : base(pts)
		{
			Pos = pos;
		}
	}
	#endregion

	#region PeakPairs
	class PeakPairs
	{
		ArrayList _list = new ArrayList();

		internal PeakPairs() { }

		private Pair this[int index]
		{
			get { return _list[index] as Pair; }
		}

		public void Add(PointF[] pts, float dev)
		{
			_list.Add(new Pair(pts, dev));
		}
		public void ConvertToPolygons(ArrayList polygons)
		{
			int j;
			PointF old = new PointF();
			for (int n=_list.Count, i=0; i<n; i=j)	{
				float norm = this[i].Deviation;
				j = i+1;
				// A positive product means the same sign; a zero deviation ends a run, e.g.
				// deviations +1, +2, -1 give runs [0..1] and [2].
				while (j<n && this[j].Deviation*norm>0)
					j++;
				ArrayList list = new ArrayList();
				if (i>0)
					list.Add(old);	// insert the previous point
				for (int curr=i; curr<j; curr++)
					list.Add(this[curr].PointPair[0]);
				if (j<n) {	// calculate the intersection between two lines
					Pair p1 = this[j-1];
					Pair p2 = this[j];
					try {
						// Crosses the line through the first points of pairs j-1 and j with the
						// line through their second points, where the sign changes.
						old = Drareno.Util.Math.Intersect(p1.PointPair[0], p2.PointPair[0], p1.PointPair[1], p2.PointPair[1]);
						list.Add(old);
					}
					catch (Exception) {
						list.Add(p1.PointPair[0]);
						old = p2.PointPair[1];
					}
				}
				// Walking back along the second points closes the outline.
				for (int curr=j-1; curr>=i; curr--)
					list.Add(this[curr].PointPair[1]);
				PointF[] pts = new PointF[list.Count];
				list.CopyTo(pts);
				polygons.Add(new FillPoly(pts, norm>0));
			}
		}

		private class Pair
		{
			public PointF[] PointPair;
			public float Deviation;

			internal Pair(PointF[] pair, float dev)
			{
				PointPair = pair;
				Deviation = dev;
			}
		}
	}
	#endregion
}
