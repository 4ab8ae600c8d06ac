/*
 * Groups four plot views (projection, main axis, excenter and basis) into one fixed collection of
 * four that can be indexed, enumerated and exposed as alias elements. The shared properties fan
 * each setter out to all four views, and each getter reports a single value only when the views
 * agree. Changed events from each view, the auto layout and the plot collection are forwarded to
 * this object's Changed subscribers through FireChangedEvent. While a bulk setter is writing to
 * the views, the _changing flag drops those forwarded events, and one event is raised once the
 * write is done. Draw runs the auto layout first, then draws the views it marks visible, then
 * draws the selection highlight.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using Drareno.Alias;
using Drareno.Collections;
using Drareno.Drawing;
using Drareno.Drawing.Design;
using Drareno.Drawing3D;
using Drareno.Plotting;
using Drareno.Xml;

namespace Drareno.Plotting3D.Cyl
{
	/// <summary>
	/// Summary description for CylPlotViews.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class CylPlotViews : System.Collections.ICollection, IAliasCollection
	{
		/// <summary>
		/// Unknown is what Clip reports when the four views disagree; assigning Unknown to Clip
		/// changes nothing.
		/// </summary>
		public enum TriState
		{
			False,
			True,
			Unknown
		};

		/// <summary>
		/// Backing store for AliasKey.
		/// </summary>
		private string _key;
		private ProjectView _projView;
		private MainAxisView _axisView;
		private ExcenterView _excView;
		private BasisView _basisView;
		private CylAutoLayout _autoLayout;
		private PlotCollection _plots;
		/// <summary>
		/// Defaults to a TriPar2Projection in Init; the Projection setter replaces it without
		/// raising Changed.
		/// </summary>
		private IParallelProjection _project;
		/// <summary>
		/// Aggregate spacing handed out by the Spacing getter; its observer, UpdateSpacing, pushes
		/// edits made through it to all four views.
		/// </summary>
		private SpacingSubject _spacing;
		private CylPlotDrawAttributes _attribs;
		private bool _centered;
		/// <summary>
		/// True while a setter writes the same value to every view, so FireChangedEvent ignores the
		/// views' own notifications until the single closing event.
		/// </summary>
		private bool _changing;
		/// <summary>
		/// True only while the Spacing getter refreshes _spacing from the views, so UpdateSpacing
		/// does not copy the values back and raise Changed.
		/// </summary>
		private bool _updateFlag;

		private EventHandler ah;
		/// <summary>
		/// View to highlight in Draw; null means no highlight.
		/// </summary>
		private CylPlotView _selView;

		public CylPlotViews()
		{ 
			Init();
		}

		/// <summary>
		/// SetPlots runs before Init so the plot subscription exists before the views are created.
		/// </summary>
		public CylPlotViews(PlotCollection plots)
		{
			SetPlots(plots);
			Init();
		}

		/// <summary>
		/// Assigning the views through their properties, not the fields, sets each view's
		/// back-reference and subscribes OnViewChanged.
		/// </summary>
		private void Init()
		{
			ProjectView = new ProjectView(this);
			MainAxisView = new MainAxisView(this);
			ExcenterView = new ExcenterView(this);
			BasisView = new BasisView(this);
			_autoLayout = new CylAutoLayout(this);
			_autoLayout.Changed += new EventHandler(OnViewChanged);
			_project = new TriPar2Projection();
			_spacing = new SpacingSubject(new SpacingObserver(UpdateSpacing));
			_attribs = new CylPlotDrawAttributes(this);
			_attribs.SetDefaults();
			_centered = true;
			_updateFlag = false;
		}

		public event EventHandler Changed
		{
			add { ah += value; }
			remove { ah -= value; }
		}

		/// <summary>
		/// Index order 0 to 3 matches CopyTo, AliasElements and ViewEnumerator; any other index
		/// returns null.
		/// </summary>
		public CylPlotView this[int index]
		{
			get
			{
				switch (index)
				{
					case 0:		return _projView;
					case 1:		return _axisView;
					case 2:		return _excView;
					case 3:		return _basisView;
					default:	return null;
				}
			}
		}

		[System.ComponentModel.Category("Projection")]
		public IParallelProjection Projection
		{
			get { return _project; }
			set { _project = value; }
		}

		[System.ComponentModel.Category("Attributes")]
		public CylPlotDrawAttributes Attributes
		{
			get { return _attribs; }
			set
			{
				_attribs.Set(value);
				FireChangedEvent(this);
			}
		}

		[System.ComponentModel.Category("Layout")]
		public CylAutoLayout AutoLayout
		{
			get { return _autoLayout; }
		}

		[System.ComponentModel.Category("Drawing")]
		public bool Centered
		{
			get { return _centered; }
			set
			{
				if (value != _centered)
				{
					_centered = value;
					FireChangedEvent(this);
				}
			}
		}

		[System.ComponentModel.Category("Drawing")]
		public TriState Clip
		{
			// True or False only when all four views agree; for example true, true, false, true
			// gives Unknown.
			get
			{
				bool p = _projView.Clip;
				if (p != _axisView.Clip || p != _excView.Clip || p != _basisView.Clip)
				{
					return TriState.Unknown;
				}
				return p ? TriState.True : TriState.False;
			}
			set
			{
				// Unknown is ignored without an event, so reading Clip and writing the result back
				// leaves mixed views as they are.
				if (value != TriState.Unknown)
				{
					_changing = true;
					bool flag = (value == TriState.True);
					_projView.Clip = _axisView.Clip = _excView.Clip = _basisView.Clip = flag;
					_changing = false;
					FireChangedEvent(this);
				}
			}
		}

		[System.ComponentModel.Category("Insets")]
		public Drareno.Drawing.Spacing Spacing
		{
			// Each side is compared on its own, and a side where the views differ becomes NaN. For
			// example, left spacings 5, 5, 5, 8 give Left NaN while the other sides keep their
			// shared values.
			get
			{
				float l, r, t, b;
				l = _projView.Spacing.Left;
				if (l != _axisView.Spacing.Left ||
					l != _excView.Spacing.Left ||
					l != _basisView.Spacing.Left)
				{
					l = float.NaN;
				}
				r = _projView.Spacing.Right;
				if (r != _axisView.Spacing.Right ||
					r != _excView.Spacing.Right ||
					r != _basisView.Spacing.Right)
				{
					r = float.NaN;
				}
				t = _projView.Spacing.Top;
				if (t != _axisView.Spacing.Top ||
					t != _excView.Spacing.Top ||
					t != _basisView.Spacing.Top)
				{
					t = float.NaN;
				}
				b = _projView.Spacing.Bottom;
				if (b != _axisView.Spacing.Bottom ||
					b != _excView.Spacing.Bottom ||
					b != _basisView.Spacing.Bottom)
				{
					b = float.NaN;
				}
				// The flag makes UpdateSpacing skip any callback this refresh triggers, so reading
				// Spacing never writes to the views.
				_updateFlag = true;
				_spacing.Set(l, r, t, b);
				_updateFlag = false;
				return _spacing;
			}
		}

		internal PlotCollection Plots
		{
			get { return _plots; }
		}

		internal ProjectView ProjectView
		{
			get { return _projView; }
			// Detaches the old view by clearing its back-reference and unsubscribing, then
			// attaches the new one. The unsubscribe matches because delegates to the same target
			// and method compare equal.
			set
			{
				if (_projView != null)
				{
					_projView.Views = null;
					_projView.Changed -= new EventHandler(OnViewChanged);
				}
				_projView = value;
				if (_projView != null)
				{
					_projView.Views = this;
					_projView.Changed += new EventHandler(OnViewChanged);
				}
			}
		}

		internal MainAxisView MainAxisView
		{
			get { return _axisView; }
			set
			{
				if (_axisView != null)
				{
					_axisView.Views = null;
					_axisView.Changed -= new EventHandler(OnViewChanged);
				}
				_axisView = value;
				if (_axisView != null)
				{
					_axisView.Views = this;
					_axisView.Changed += new EventHandler(OnViewChanged);
				}
			}
		}

		internal ExcenterView ExcenterView
		{
			get { return _excView; }
			set
			{
				if (_excView != null)
				{
					_excView.Views = null;
					_excView.Changed -= new EventHandler(OnViewChanged);
				}
				_excView = value;
				if (_excView != null)
				{
					_excView.Views = this;
					_excView.Changed += new EventHandler(OnViewChanged);
				}
			}
		}

		internal BasisView BasisView
		{
			get { return _basisView; }
			set
			{
				if (_basisView != null)
				{
					_basisView.Views = null;
					_basisView.Changed -= new EventHandler(OnViewChanged);
				}
				_basisView = value;
				if (_basisView != null)
				{
					_basisView.Views = this;
					_basisView.Changed += new EventHandler(OnViewChanged);
				}
			}
		}

		internal Pen Pen
		{
			get
			{
				// Pens are compared by reference, so equal-looking but separate pens still count
				// as a mismatch and give null.
				Pen pen = _projView.Pen;
				if (pen != _axisView.Pen ||
					pen != _excView.Pen ||
					pen != _basisView.Pen)
				{
					return null;
				}
				return pen;
			}
			set
			{
				_changing = true;
				// The chained assignment gives every view the same value; _changing keeps this to
				// one Changed event.
				_projView.Pen = _axisView.Pen = _excView.Pen = _basisView.Pen = value;
				_changing = false;
				FireChangedEvent(this);
			}
		}

		internal BorderStyle BorderStyle
		{
			get
			{
				BorderStyle border = _projView.BorderStyle;
				if (border != _axisView.BorderStyle ||
					border != _excView.BorderStyle ||
					border != _basisView.BorderStyle)
				{
					// On a mismatch the getter returns 0, the enum's zero value, rather than any
					// view's style.
					return 0;
				}
				return border;
			}
			set
			{
				_changing = true;
				_projView.BorderStyle = _axisView.BorderStyle = _excView.BorderStyle = _basisView.BorderStyle = value;
				_changing = false;
				FireChangedEvent(this);
			}
		}

		internal float BorderRadius
		{
			get
			{
				float radius = _projView.BorderRadius;
				if (radius != _axisView.BorderRadius ||
					radius != _excView.BorderRadius ||
					radius != _basisView.BorderRadius)
				{
					// A mismatch gives 0, which a caller cannot tell apart from a shared radius of
					// 0.
					return 0;
				}
				return radius;
			}
			set
			{
				_changing = true;
				_projView.BorderRadius = _axisView.BorderRadius = _excView.BorderRadius = _basisView.BorderRadius = value;
				_changing = false;
				FireChangedEvent(this);
			}
		}

		internal Pen AxisPen
		{
			get
			{
				Pen pen = _projView.AxisPen;
				if (pen != _axisView.AxisPen ||
					pen != _excView.AxisPen ||
					pen != _basisView.AxisPen)
				{
					return null;
				}
				return pen;
			}
			set
			{
				_changing = true;
				_projView.AxisPen = _axisView.AxisPen = _excView.AxisPen = _basisView.AxisPen = value;
				_changing = false;
				FireChangedEvent(this);
			}
		}

		internal Font Font
		{
			get
			{
				Font f = _projView.Font;
				if (f != _axisView.Font || f != _excView.Font || f != _basisView.Font)
				{
					return null;
				}
				return f;
			}
			set
			{
				_changing = true;
				_projView.Font = _axisView.Font = _excView.Font = _basisView.Font = value;
				_changing = false;
				FireChangedEvent(this);
			}
		}

		internal Color TextColor
		{
			get
			{
				Color c = _projView.TextColor;
				if (c != _axisView.TextColor ||
					c != _excView.TextColor ||
					c != _basisView.TextColor)
				{
					// Color.Empty marks a mismatch.
					return Color.Empty;
				}
				return c;
			}
			set
			{
				_changing = true;
				_projView.TextColor = _axisView.TextColor = _excView.TextColor = _basisView.TextColor = value;
				_changing = false;
				FireChangedEvent(this);
			}
		}

		internal TextStyle TextStyle
		{
			get
			{
				TextStyle a = _projView.TextStyle;
				if (a != _axisView.TextStyle ||
					a != _excView.TextStyle ||
					a != _basisView.TextStyle)
				{
					// The zero TextStyle marks a mismatch.
					return 0;
				}
				return a;
			}
			set
			{
				_changing = true;
				_projView.TextStyle = _axisView.TextStyle = _excView.TextStyle = _basisView.TextStyle = value;
				_changing = false;
				FireChangedEvent(this);
			}
		}

		internal CylPlotView Selected
		{
			set { _selView = value; }
		}

		/// <summary>
		/// Observer callback for _spacing: copies an edit to all four views and raises one Changed,
		/// unless the Spacing getter is refreshing.
		/// </summary>
		private void UpdateSpacing(float l, float r, float t, float b)
		{
			if (!_updateFlag)
			{
				_projView.Spacing.Set(l, r, t, b);
				_axisView.Spacing.Set(l, r, t, b);
				_excView.Spacing.Set(l, r, t, b);
				_basisView.Spacing.Set(l, r, t, b);
				FireChangedEvent(this);
			}
		}

		/// <summary>
		/// Moves the OnPlotsChanged subscription from the old collection to the new one; null
		/// detaches.
		/// </summary>
		internal void SetPlots(PlotCollection plots)
		{
			if (_plots != null)
			{
				_plots.Changed -= new CollectionEvent(OnPlotsChanged);
			}
			_plots = plots;
			if (_plots != null)
			{
				_plots.Changed += new CollectionEvent(OnPlotsChanged);
			}
		}

		public void Draw(IGraphics g, object context, SizeF frameSize, Padding pad)
		{
			// Layout runs before drawing so each view has its bounds and the Show flags are
			// current for this frame size and padding.
			_autoLayout.DoLayout(frameSize, pad);
			if (_projView != null && _autoLayout.ShowProjectView)
			{
				_projView.Draw(g, context);
			}
			if (_axisView != null && _autoLayout.ShowMainAxisView)
			{
				_axisView.Draw(g, context);
			}
			if (_excView != null && _autoLayout.ShowExcenterView)
			{
				_excView.Draw(g, context);
			}
			if (_basisView != null && _autoLayout.ShowBasisView)
			{
				_basisView.Draw(g, context);
			}
			// The highlight is two rectangles in one path, the view bounds and the bounds grown by
			// 8 on each side. The path's default alternate fill paints only the ring between them.
			// Dividing by m11, the horizontal scale of the current transform, keeps the ring about
			// 8 device units wide; at scale 2 the bounds grow by 4 units. The same factor is used
			// for both axes.
			if (_selView != null)
			{
				foreach (CylPlotView view in this)
				{
					if (view == _selView)
					{	
						float m11 = g.Transform.Elements[0];
						using (GraphicsPath path = new GraphicsPath())
						{
							RectangleF bounds = view.Bounds;
							path.AddRectangle(bounds);
							bounds.Inflate(8.0F / m11, 8.0F / m11);
							path.AddRectangle(bounds);					
							g.FillPath(Drareno.Pages.FrameDrawUtil.SelectedBrush, path);
						}
						break;
					}
				}
			}
		}

		public override string ToString()
		{
			return "";
		}

		/// <summary>
		/// The original source is passed on, so subscribers see which view or collection changed.
		/// </summary>
		internal void FireChangedEvent(object source)
		{
			if (!_changing && ah != null)
			{
				ah(source, EventArgs.Empty);
			}
		}

		private void OnViewChanged(object source, EventArgs args)
		{
			FireChangedEvent(source);
		}

		private void OnPlotsChanged(object source, CollectionEventArgs args)
		{
			FireChangedEvent(source);
		}

		#region ICollection Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new ViewEnumerator(this);
		}

		bool System.Collections.ICollection.IsSynchronized
		{
			get { return false; }
		}

		object System.Collections.ICollection.SyncRoot
		{
			get { return this; }
		}

		int System.Collections.ICollection.Count
		{
			// Always 4, even when a view field is null.
			get { return 4; }
		}

		void System.Collections.ICollection.CopyTo(Array array, int index)
		{
			// Writes four slots from index in indexer order; null views are written as null.
			array.SetValue(_projView, index++);
			array.SetValue(_axisView, index++);
			array.SetValue(_excView, index++);
			array.SetValue(_basisView, index++);
		}

		#endregion

		#region IAliasCollection Members

		[System.ComponentModel.Category("Alias")]
		public string AliasId
		{
			get
			{
				// Gives the type name in brackets, for example "[CylPlotViews]".
				return "[" + GetType().Name + "]";
			}
		}

		[System.ComponentModel.Category("Alias")]
		public string AliasKey
		{
			get { return _key; }
			set { _key = value; }
		}

		[System.ComponentModel.Category("Alias")]
		[System.ComponentModel.Editor(typeof(CollectionEditor),typeof(UITypeEditor))]
		public System.Collections.ICollection AliasElements
		{
			get
			{
				// A new array is built on each read, so changing it does not affect the views.
				IAlias[] array = new IAlias[4];
				array[0] = _projView;
				array[1] = _axisView;
				array[2] = _excView;
				array[3] = _basisView;
				return array;
			}
		}

		#endregion
	}

	/// <summary>
	/// Walks indices 0 to 3 through the CylPlotViews indexer.
	/// </summary>
	internal class ViewEnumerator : System.Collections.IEnumerator
	{
		private CylPlotViews _views;
		private int _index;

		internal ViewEnumerator(CylPlotViews views)
		{ 
			_views = views;
			// -1 puts the enumerator before the first view, so the first MoveNext lands on index
			// 0.
			Reset();
		}

		#region IEnumerator Members

		public object Current
		{
			// Before the first MoveNext or after the last one, the index is -1 or 4, and the
			// indexer returns null.
			get { return _views[_index]; }
		}

		public void Reset()
		{
			_index = -1;
		}

		public bool MoveNext()
		{
			// Returns true for indices 0 to 3 and false from the fifth call on.
			return (++_index) < 4;
		}

		#endregion
	}
}
