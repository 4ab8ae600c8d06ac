/*
 * Base for a cylindrical 3D plot view that holds an axis pen and text attributes, and raises a
 * change event when one of them is set to a different value. Plots, draw attributes, projection
 * and centering come from an owning CylPlotViews, attached either by the constructor or later
 * through Views. Resizing a view turns off the owner's auto layout, and that layout state decides
 * how the selection is drawn.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;

using Drareno.Plotting;
using Drareno.Shapes;
using Drareno.Drawing;
using Drareno.Drawing3D;
using Drareno.Drawing.Design;

#endregion

namespace Drareno.Plotting3D.Cyl
{
	public abstract class CylPlotView : PlotView3D, ITextFormat
	{
		/// <summary>
		/// Owner of this view. It stays null after the parameterless constructor until Views is
		/// set. Plots and Attributes then return null, while Projection and Centered need it to be
		/// set.
		/// </summary>
		private CylPlotViews _views;

		protected Pen _axisPen;

		protected TextAttrib _attrib;

		public CylPlotView()
		{
			Init();
		}

		public CylPlotView(CylPlotViews views)
		{
			_views = views;
			Init();	
		}

		private void Init()
		{           
			_attrib = new TextAttrib();
            _attrib.Font = FontContainer.Instance.DefaultFont;
			_attrib.Align = Align.Right | Align.Bottom;

			_axisPen = new Pen(Color.Black, 0.175f);
			_axisPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;         
		}

		
		#region Public Properties

		[Category("Drawing"),
        Editor(typeof(PenEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(PenConverter))]
		public Pen AxisPen
		{
			get { return _axisPen; }

			set
			{
				// The field is replaced and the event raised only when PenContainer.Equals reports
				// a different pen, so assigning an equal pen does nothing.
				if(PenContainer.Equals(_axisPen, value) == false)
				{
					_axisPen = value;
					FireChangedEvent();
				}
			}
		}

		[Category("Text")]
		public Font Font
		{
			get { return _attrib.Font; }

			set
			{
				if(!_attrib.Font.Equals(value))
				{					
					_attrib.Font = value;
					FireChangedEvent();
				}
			}
		}

		[Category("Text")]
		public Color TextColor
		{
			get { return _attrib.TextColor; }

			set
			{
				if(!_attrib.TextColor.Equals(value))
				{
					_attrib.TextColor = value;
					FireChangedEvent();
				}
			}
		}

		[Category("Text")]
		public TextStyle TextStyle
		{
			get { return _attrib.TextStyle; }

			set
			{
				if(_attrib.TextStyle != value)
				{
					_attrib.TextStyle = value;
					FireChangedEvent();
				}
			}
		}
		#endregion

		#region Property Getter/Setter
		protected PlotCollection Plots
		{
			get { return  _views != null ? _views.Plots : null; }
		}

		protected CylPlotDrawAttributes Attributes
		{
			get { return _views != null ? _views.Attributes : null; }
		}

		protected override IParallelProjection Projection
		{
			get { return _views.Projection; }
		}
		#endregion

		#region Internal Properties
		internal bool Centered
		{
			get { return _views.Centered; }
		}

		internal CylPlotViews Views
		{
			set { _views = value;}
		}

		#endregion

		#region Overrode ShapeObject methods

		public override string TypeName
		{
			get { return GetType().Name; }
		}

		protected override void OnBoundsChanged()
		{
			// A bounds change disables the owner's auto layout before the base handling runs.
			if(_views != null)
			{
				_views.AutoLayout.Enabled = false;
			}
			base.OnBoundsChanged ();
		}

		protected override void DrawSelected(IGraphics g, object dc)
		{
			// The base selection drawing runs only when there is an owner whose auto layout is
			// off. With no owner, or with auto layout on, only a selection-pen rectangle around
			// ClipBounds is drawn.
			if(_views != null && _views.AutoLayout.Enabled == false)
			{
				base.DrawSelected (g, dc);
			}
			else
			{				
				RectangleF bounds = ClipBounds;
				g.DrawRectangle(ShapeDrawUtil.SelectionPen, 
					bounds.X, bounds.Y, bounds.Width, bounds.Height);
			}
		}
		#endregion
	}
}
