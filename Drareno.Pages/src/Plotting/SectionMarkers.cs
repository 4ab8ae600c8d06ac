namespace Drareno.Plotting {
	using System;
	using System.ComponentModel;
	using Drareno.Drawing;

	/// <summary>
	/// Class providing Markers in the network file.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class SectionMarkers {
		/// <summary>
		/// Begin marker
		/// </summary>
		private MarkerProxy _begin;
		/// <summary>
		/// End marker
		/// </summary>
		private MarkerProxy _end;
		
		/// <summary>
		/// Creates a new SectionMarkers instance.
		/// </summary>
		public SectionMarkers() {
		}
		/// <summary>
		/// Creates a new SectionMarkers instance.
		/// </summary>
		/// <param name="b">Start ID</param>
		/// <param name="e">End ID</param>
		public SectionMarkers(int b, int e) {
			// Only this constructor creates the proxies; after the parameterless one, Begin, End
			// and IsEmpty throw until proxies are assigned.
			_begin = new MarkerProxy(b);
			_end   = new MarkerProxy(e);
		}
		/// <summary>
		/// Id of the begin marker
		/// </summary>
		[Category("Content"), TypeConverter(typeof(Drareno.Drawing.Design.MarkerConverter))]
		public int Begin {
			get	{	return _begin.Id; }
			set { _begin.Id = value; }
		}
		internal MarkerProxy BeginProxy {
			get {return _begin; }
			set {_begin = value; }
		}
		/// <summary>
		/// Id of the end marker
		/// </summary>
		[Category("Content"), TypeConverter(typeof(Drareno.Drawing.Design.MarkerConverter))]
		public int End {
			get	{	return _end.Id; }
			set { _end.Id = value; }
		}
		internal MarkerProxy EndProxy {
			get {return _end; }
			set {_end = value; }
		}
		/// <summary>
		/// DOes this Section have a [0;0]-range assigned?
		/// </summary>
		[Browsable(false)]
		public bool IsEmpty {
			get {
				// An id of 0 on both ends counts as no range; a single zero end does not.
				return Begin == 0 && End == 0;
			}
		}
		/// <summary>
		/// Copy parameters from another SectionMarkers. Spreading of 'this' will be lsot.
		/// </summary>
		/// <param name="s">Another SectionMarkers</param>
		public void Set(SectionMarkers s) {
			if(s!=null) {
				// Only the ids are copied into the existing proxies; the proxy objects themselves
				// are not shared.
				Begin = s.Begin;
				End  = s.End;
			} else {
				// A null source resets both ids to 0, leaving the section empty.
				Begin = 0;
				End  = 0;
			}			
		}
		/// <summary>
		/// Get the begin marker
		/// </summary>
		/// <param name="def">At this point a default can be supplied.</param>
		public IMarker GetBegin(SectionMarkers def) {
			// An id of 0 means unset and falls back to the default's marker, so def must be
			// non-null whenever Begin is 0.
			return Begin != 0 ? _begin.Marker : def._begin.Marker ;
		}
		/// <summary>
		/// Get the end marker
		/// </summary>
		/// <param name="def">At this point a default can be supplied.</param>
		public IMarker GetEnd(SectionMarkers def) {
			// As with GetBegin, an End of 0 takes the default's marker and needs a non-null def.
			return End != 0? _end.Marker : def._end.Marker ;
		}
		/// <summary>
		/// @see Object.ToString
		/// </summary>
		public override string ToString() {
			return  "begin="+Begin+"; end="+End;
		}
	}
}
