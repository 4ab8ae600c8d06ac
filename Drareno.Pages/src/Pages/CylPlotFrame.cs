/*
 * A 3D plot frame that owns a collection of CylPlot items and a CylPlotViews set drawn over them,
 * and relays changes in either as frame-changed events. Grid settings are pushed down to every
 * plot's curves. Editing works in four modes: the frame itself (0, 1), views (2) and plots (3).
 * IsInside records the view under the point, SetEditMode copies it into the selected view, and
 * UpdateState steps through the plots, so a hit test must come before the mode change for view
 * editing to target that view.
 */
namespace Drareno.Pages
{
	using System;
	using System.ComponentModel;
	using Drareno.Alias;
	using Drareno.Drawing;
	using Drareno.Drawing.Design;
	using Drareno.Plotting;
	using Drareno.Plotting3D;
	using Drareno.Plotting3D.Cyl;
	using Drareno.Services.Design;
	using Drareno.Shapes;

	public class CylPlotFrame:PlotFrame3D,ICylPlotFrame
	{
		private PlotCollection _plots;
		private CylPlotViews _views;
		private int _pointsOnGrid;
		private InterpolationMode _imode;
		private DialogViewerUtil _dialogUtil;
		private CylPlotView _actView;

		private CylPlotView _selView;
		private int _execEditMode;
		private int _selPlot;
		private int _execPlot;

		public CylPlotFrame()
		{
			Init();
		}

		public CylPlotFrame(string name):base(name)
		{
			Init();
		}

		public CylPlotFrame(string name,float x,float y,float w,float h,float phi):base(name,x,y,w,h,phi)
		{
			Init();
		}

		public CylPlotFrame(string name,RectF r):base(name,r)
		{
			Init();
		}

		/// <summary>
		/// Shared by every constructor: -1 means no plot is selected or executed, and the plot
		/// collection is created and subscribed before SetViews so the views are bound to it.
		/// </summary>
		private void Init()
		{
			_selPlot=-1;
			_execPlot=-1;
			_dialogUtil=new DialogViewerUtil();
			_plots=new PlotCollection(typeof(CylPlot));
			_plots.Changed+=new Drareno.Collections.CollectionEvent(OnPlotsChanged);
			SetViews(new CylPlotViews(_plots));
		}

		public override void Dispose()
		{
			// Removing the handler stops the plot collection from holding a reference back to this
			// frame.
			if(_plots!=null)
			{
				_plots.Changed-=new Drareno.Collections.CollectionEvent(OnPlotsChanged);
				_plots=null;
			}

			_views=null;
			_dialogUtil=null;
			_actView=null;
			_selView=null;
			base.Dispose();
		}

		[Category("Content")]
		public CylPlotViews Views
		{
			get { return _views; }
		}

		public override PlotCollection Plots
		{
			get { return _plots; }
		}

		[Category("Grid")]
		public int PointsOnGrid
		{
			get { return _pointsOnGrid; }

			set
			{
				if(_pointsOnGrid!=value)
				{
					_pointsOnGrid=value;
					// Runs only on a real change; SetGrid reassigns both grid fields and reapplies
					// them to all plots.
					SetGrid(_pointsOnGrid,_imode);
				}
			}
		}

		[Category("Grid")]
		public InterpolationMode InterpolationMode
		{
			get { return _imode; }

			set
			{
				if(_imode!=value)
				{
					_imode=value;
					SetGrid(_pointsOnGrid,_imode);
				}
			}
		}

		// IAliasCollection
		[Editor(typeof(CollectionEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public override System.Collections.ICollection AliasElements
		{
			get
			{
				// A new list on each call: the base elements first, then every view.
				System.Collections.ArrayList l=new System.Collections.ArrayList(base.AliasElements);
				l.AddRange(_views);
				return l;
			}
		}

		public override object EditableObject
		{
			get
			{
				switch(_editMode)
				{
						case 0:
						case 1:
							// Modes 0 and 1 defer to the base; mode 2 edits the selected view;
							// mode 3 edits the selected plot, or null when there is none.
							return base.EditableObject;;

						case 2:
							return _selView;

						case 3:
							return _selPlot>=0?Plots[_selPlot]:null;
				}

				return base.EditableObject;
			}
		}

		public override string EditModeDescriptor
		{
			get
			{
				switch(_editMode)
				{
					case 0:
					case 1:
						return base.EditModeDescriptor;

					case 2:
						return "Views";

					case 3:
						return "Plots";
				}

				return base.EditModeDescriptor;
			}
		}

		public override bool IsInside(float x,float y,SelectionArgument arg)
		{
			bool b=base.IsInside(x,y,arg);

			if(b)
			{
				// Views are hit-tested in shape coordinates. The first matching view wins, and if
				// none matches, the view from an earlier hit is kept.
				ToShapeCoord(ref x,ref y);

				foreach(CylPlotView pv in Views)
				{
					if(pv.IsInside(x,y,null))
					{
						_actView=pv;
						break;
					}
				}

			}

			return b;
		}

		protected override void SetEditMode(int mode)
		{
			_selView=_actView;
			// Wraps the mode into the four known modes, for example 5 becomes 1.
			_editMode=mode%4;
		}

		public override void UpdateState()
		{
			// Clears the highlight on the previous plot before a new one is chosen.
			if(_selPlot>=0)
			{
				CylPlot cp=Plots[_selPlot] as CylPlot;
				cp.Selected=false;
			}

			if(_editMode==3)
			{

				// Steps to the next plot cyclically. With 3 plots, index 2 goes to 0 and -1 goes
				// to 0; an empty collection gives -1.
				if((_selPlot=Plots.Count>0?(_selPlot+1)%Plots.Count:-1)>=0)
				{
					CylPlot cp=Plots[_selPlot] as CylPlot;
					cp.Selected=true;
				}

			}
			else
			{
				_selPlot=-1;
			}
		}

		public override void Execute(IDialogViewer viewer)
		{
			// A dialog opens only when the frame is active, in plot mode, with a plot selected.
			if(SelectionState==SelectionState.Active)
			{
				if(_editMode==3)
				{
					if(_selPlot>=0)
					{
						Plot p=Plots[_selPlot];

						_dialogUtil.ShowItemDialog(viewer,typeof(Controls.Design.PlotDialogPanel),p.Description,p);

						_execEditMode=_editMode;
						_execPlot=_selPlot;
					}
				}

			}
		}

		// ICylPlotFrame
		public void SetGrid(int grid,InterpolationMode mode)
		{
			lock(_plots)
			{
				_pointsOnGrid=grid;
				_imode=mode;

				for(int i=0;i<_plots.Count;i++)
				{
					// The cast assumes each item is a CylPlot.
					CylPlot p=_plots[i] as CylPlot;
					p.Curves.SetGrid(grid,mode);
				}

			}
		}

		internal void SetViews(CylPlotViews views)
		{
			// The old views are unsubscribed and detached from the plots before the new ones are
			// bound.
			if(_views!=null)
			{
				_views.Changed-=new EventHandler(OnPlotViewsChanged);
				_views.SetPlots(null);
			}

			_views=views;
			_views.Changed+=new EventHandler(OnPlotViewsChanged);
			_views.SetPlots(_plots);
		}

		private void OnPlotsChanged(object source,Drareno.Collections.CollectionEventArgs args)
		{
			FireFrameChangedEvent(this);
		}

		private void OnPlotViewsChanged(object source,EventArgs args)
		{
			FireFrameChangedEvent(this);
		}

		protected override void DrawForeground(IGraphics g,object context)
		{
			_views.Draw(g,context,ClientSize,Padding);
		}

		protected override void DrawSelected(IGraphics g,object dc)
		{
			base.DrawSelected(g,dc);

			// The view outline is drawn only in view edit mode.
			if(_editMode==2 && _selView!=null)
			{
				System.Drawing.RectangleF r=_selView.Bounds;
				ShapeDrawUtil.DrawItem(g,r.X,r.Y,r.Width,r.Height);
			}

		}
	}
}
