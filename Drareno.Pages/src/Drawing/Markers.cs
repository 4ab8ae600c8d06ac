/*
 * Keeps a single shared table of numbered marker shapes, plus a small value-type handle that looks
 * up a marker by id when first needed. The MarkerContainer instance is created on the first read
 * of Instance. Its indexer returns a copy of the stored DMarkerShape, so callers can move or
 * rotate what they get without changing the table. Each Set overload builds a new DMarkerShape and
 * replaces any entry that has the same id. XML export and import wrap the whole SortedList in
 * Data.
 */
using System;
using System.Collections;
using System.Drawing;

using Drareno.Services.Drawing;
using Drareno.Shapes;
using Drareno.Xml;

namespace Drareno.Drawing
{
	/// <summary>
	/// Proxy for symbol marker.
	/// </summary>
	public struct MarkerProxy {
		/// <summary>
		/// An id of 0 is never looked up, so Marker stays null for it even though the container
		/// stores an entry at 0.
		/// </summary>
		private int _id;
		private IMarker _marker;
		
		public MarkerProxy(int id)
		{
			_id = id;
			_marker = null;
		}
		
		public int Id {
			get { return _id; }
			// Changing the id drops the cached marker, so the next Marker read fetches the one for
			// the new id.
			set {
				if (_id != value) {
					_id = value;
					_marker = null;
				}
			}
		}
		
		public IMarker Marker
		{
			get {
				// The result is cached in this struct instance only, so a copied MarkerProxy does
				// its own lookup.
				if (_id != 0 && _marker == null) {
					_marker = MarkerContainer.Instance[_id];
				}
				return _marker;
			}
		}
		
		internal void SetMarker(IMarker m) {
			_marker = m;		
		}

		public override string ToString() {
			return "id=" + _id + ", resolved=" + (_marker != null);
		}
	}

	public class MarkerContainer : ContainerBase, IMarkerService
	{
		public static IMarkerService Instance {
			get {
				lock(typeof(MarkerContainer)) {
					// The constructor stores itself in _instance, so the new object is not used
					// directly. The lock stops two threads from both creating an instance.
					if (_instance == null) new MarkerContainer();
					return _instance;
				}
			}
		}
		
		/// <summary>
		/// Helper draw routine.
		/// </summary>
		public static void DrawMarker(IGraphics g, DrawContext dc, IMarker m, float x, float y, float phi) {
			if (m != null) {
				// The angle is offset only while drawing and then restored, but X and Y keep the
				// new position.
				m.X = x; m.Y = y; m.Phi += phi;
				m.Draw(g, dc);
				m.Phi -= phi;
			}
		}
			
		private static MarkerContainer _instance = null;

		#region Constructors and Destructor
		
		private MarkerContainer()
		{
			if (_instance == null) {
				_instance = this;
				Init();
			}
		}

		public IMarker this[int id] {
			get { 
				// A SortedList returns null for a missing key, so an unknown id yields null
				// instead of throwing.
				DMarkerShape m = _list[id] as DMarkerShape;
				if (m != null) m = new DMarkerShape(m);
				return m;
			}
			set { Set(id, value); }
		}

		public IMarker Empty {
			get { return this[0]; }
		}
		
		public IMarker Default {
			get { return this[1]; }
		}

		#endregion

		#region Override

		protected override void CreateDefaultProfile() {
			IPenService ps = PenContainer.Instance;
			Pen pen = ps.Default, slim = ps.Empty;

			// Id 0 is the "none" marker drawn with the empty pen. Ids 16 and 17 are the same
			// filled arrow, with 17 turned 180 degrees.
			Set(0, MarkerId.None, 5, 0, slim, null);
			Set(1, MarkerId.Circle,  5, 0, pen, null);
			Set(10, MarkerId.Box, 5, 0, pen, null);
			Set(16, MarkerId.Arrow, 10, 0, pen, pen.Brush);
			Set(17, MarkerId.Arrow, 10, 180, pen, pen.Brush);
		}

		public override void ExportToXml(System.IO.Stream stream) {
			Data xmlObj = new Data();
			xmlObj.List = _list;
			XmlFacade.Format(xmlObj, stream);
		}

		public override void ImportFromXml(System.IO.Stream stream) {
			Data xmlObj = (Data)XmlFacade.Parse(stream);
			// Replaces the whole table with the parsed list, so every entry set before the import
			// is gone.
			_list   = xmlObj.List;
		}

		#endregion

		#region IMarkerService Members

		public void Set(int id, MarkerId mark, float size, float phi, Pen pen, Brush brush) {
			Set(id, mark, size, phi, pen, brush, false);
		}

		public void Set(int id, MarkerId mark, float size, float phi, Pen pen, Brush brush, bool fill)
		{
			DMarkerShape m = new DMarkerShape(0, 0, size, size, phi);
			m.Pen = pen; m.Brush = brush;
			m.MarkerId = mark;
			m.Filled = fill;
			// The old entry is removed first because SortedList.Add throws on a duplicate key.
			if (_list.Contains(id)) {
				_list.Remove(id);
			}
			_list.Add(id, m);
		}
		
		public void Set(int id, IMarker mark)
		{
			// Copies the fields into a new shape, so later changes to mark do not reach the table.
			// A null mark throws here.
			DMarkerShape m = new DMarkerShape(mark.X, mark.Y, mark.Width, mark.Height, mark.Phi);
			m.Pen = mark.Pen; m.Brush = mark.Brush;
			m.MarkerId = mark.MarkerId;
			m.Filled = mark.Filled;
			if (_list.Contains(id)) {
				_list.Remove(id);
			}
			_list.Add(id, m);
		}

		#endregion
		
		#region Overrides
		
		public override string ToString() {
			return "[MarkerContainer] " + base.ToString(); 
		}
		
		#endregion
		
		#region Store data helpers

		public class Data: IContainerData
		{
			public SortedList List;
		}

		public class MarkerData: IContainerData
		{
			public MarkerId MarkerId;
			public float    X,Y;
			public float	Width,Height;
			public float	Phi;
			public Brush	Brush;
			public Pen	    Pen;
			
			public MarkerData() {}
			
			public MarkerData(IMarker m) {
				MarkerId = m.MarkerId;
				X = m.X; Y = m.Y;
				Width = m.Width; Height = m.Height;
				Phi = m.Phi;
				Brush = m.Brush; Pen = m.Pen;
			}
			
			public IMarker ToMarker() {
				IMarker m = new DMarkerShape(X, Y, Width, Height, Phi, MarkerId);
				m.Brush = Brush; m.Pen = Pen;
				return m;
			}
			
			/// <summary>
			/// Turns each stored marker into a MarkerData record under the same id, for
			/// serialization; ConvertFrom below does the reverse.
			/// </summary>
			internal static SortedList ConvertTo(SortedList list) {
				SortedList xmlList = new SortedList(list.Count);
				foreach (DictionaryEntry e in list) {
					int id = (int)e.Key;
					IMarker m = e.Value as IMarker;
					xmlList.Add(id, new MarkerData(m));
				}
				return xmlList;
			}
			
			internal static SortedList ConvertFrom(SortedList list) {
				SortedList panes = new SortedList(list.Count);
				foreach (DictionaryEntry e in list) {
					int id = (int)e.Key;
					MarkerData md = e.Value as MarkerData;
					panes.Add(id, md.ToMarker());
				}
				return panes;
			}
		}

		#endregion
	}
}
