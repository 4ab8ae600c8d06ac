/*
 * Holds a legend's points as offsets from one point to the next in an ArrayList-backed list, and
 * builds the drawing path from a begin point through those offsets to an end point. The typed
 * members and the explicit IList members share the same storage, and the IList members cast
 * incoming objects to PointF.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Xml;
using Drareno.Collections;
using Drareno.Plotting.Design;

namespace Drareno.Plotting
{
	public class LegendPoints : ListBase, IList
	{
		//////// Constructors ////////
		public LegendPoints() : base()
		{
		}

		//////// Properties ////////
		public PointF this[int index] {
			get { 
				// The index wraps modulo Count, so with 3 points index 4 reads element 1. On an
				// empty list, the modulo by zero throws a DivideByZeroException.
				return (PointF)_list[index  % _list.Count]; }
			set{ 
				_list[index % _list.Count] = value; 
			}
		}

		//////// Methods ////////
		public int Add(PointF pt)
		{
			return _list.Add(pt);
		}
		public int Add(float x, float y)
		{
			return _list.Add(new PointF(x, y)); 
		}
		public bool Contains(PointF pt)
		{
			return _list.Contains(pt);
		}
		public void Insert(int index, PointF pt)
		{
			_list.Insert(index, pt);
		}
		public void Remove(PointF pt)
		{
			_list.Remove(pt);
		}
		internal GraphicsPath GetPath(float bx, float by, float ex, float ey)
		{
			// Each point is added to the previous vertex to give the next one, so the offsets
			// accumulate.
			float x1 = bx;
			float y1 = by;
			float x2 = bx;
			float y2 = by;
			GraphicsPath gp = new GraphicsPath();
			for(int ii = 0; ii < Count; ii++){
				PointF pt = (PointF)_list[ii];
				x2 = x1 + pt.X;
				y2 = y1 + pt.Y;
				gp.AddLine(x1, y1, x2, y2);
				x1 = x2;
				y1 = y2;
			}
			// With no points, x2 and y2 are still the begin point, so the path is a single line
			// from begin to end.
			gp.AddLine(x2, y2, ex, ey);
			return gp;
		}

		//////// Implementation of IList ////////
		object IList.this[int index] {
			get { 
				return this[index]; }
			set{ 
				this[index] = (PointF)value; 
			}
		}
		int IList.Add(object obj)
		{
			return Add((PointF)obj);
		}
		bool IList.Contains(object obj)
		{
			// The object is passed through without a cast, so an object that is not a PointF is
			// simply not found.
			return _list.Contains(obj);
		}
		int IList.IndexOf(object obj)
		{
			return _list.IndexOf(obj);
		}
		void IList.Insert(int index, object obj)
		{
			Insert(index, (PointF)obj);
		}
		void IList.Remove(object obj)
		{
			Remove((PointF)obj);
		}
	}
}
