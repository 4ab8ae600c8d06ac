/*
 * Describes an end marker as a marker id, an integer mode and an alignment, with the marker held
 * through a MarkerProxy. The default state of id 0, mode 0 and left/middle alignment appears in
 * the parameterless constructor, in Set(null) and in IsEmpty, so these three must be changed
 * together.
 */
using System.ComponentModel;

using Drareno.Drawing;
using Drareno.Drawing.Design;


namespace Drareno.Plotting
{
	[
		TypeConverter(typeof(ExpandableObjectConverter))
	]
	public class EndMarkerAttrib : AttribBase
	{
		private Align       _align;
		private MarkerProxy _marker;
		private int         _mode;

		public EndMarkerAttrib()
		{
			_marker = new MarkerProxy(0);
			_mode   = 0;
			// Joins the horizontal and vertical parts into one Align value with a bitwise OR.
			_align  = (Align)HorAlign.Left|(Align)VertAlign.Middle;
		}

		public EndMarkerAttrib(int mrk, int mode, Align align)
		{
			_marker = new MarkerProxy(mrk);
			_mode   = mode;
			_align  = align;
		}

		[
			Category("Marker"),
			TypeConverter(typeof(MarkerConverter))
		]
		public int Id
		{
			get { return _marker.Id; }
			set { _marker.Id = value; }
		}

		[Category("Marker")]
		public IMarker Marker
		{
			// Read-only and taken from the proxy, so it follows whatever Id was last set.
			get { return _marker.Marker; }
		}

		internal MarkerProxy Proxy
		{
			get { return _marker; }
			set { _marker = value; }
		}

		[Category("Alignment")]
		public int Mode
		{
			get { return _mode; }
			set { _mode = value; }
		}

		[Category("Alignment")]
		public Align Align
		{
			get { return _align; }
			set { _align = value; }
		}

		[Browsable(false)]
		public bool IsEmpty
		{
			get {
				return (
					_marker.Id == 0 && _mode == 0 &&
					_align == ((Align)HorAlign.Left|(Align)VertAlign.Middle)
				);
			}
		}

		public void Set(EndMarkerAttrib a)
		{
			if (a != null) {
				// Copies only the id into the existing proxy and does not take the other object's
				// proxy, so the two instances never share one.
				_marker.Id = a.Id;
				_mode      = a.Mode;
				_align     = a.Align;
			} else {
				_marker.Id = 0;
				_mode      = 0;
				_align     = (Align)HorAlign.Left|(Align)VertAlign.Middle;
			}
		}

		public override string ToString()
		{
			return "id="+_marker.Id+"; mode="+_mode+"; align="+_align;
		}
	} // class EndMarkerAttrib
} // namespace Drareno.Plotting
