using System;
using System.Drawing;

using Drareno.Drawing;
using Drareno.Xml;


namespace Drareno.Plotting
{
	/// <summary>
	/// Base class for all plot areas. Plot areas arrange and align a collection of plots.
	/// </summary>
	public abstract class PlotArea : IScaledDrawable, IDisposable
	{
		/// <summary>
		/// The proxy holds the attributes passed on to all plots.
		/// </summary>
		private PlotAttribProxy _proxy;		// attributes to be passed to all plots
		private PlotCollection _plots;			// collection of plots
		private SectionMarkers _secMark;		// section markers
		private ScaleAttrib _scaleY;			// vertical scaling of plot areas
		private PaperScaleAttrib _pscaleY;		// paper scaling of plot areas

		private bool _visible;


		/// <summary>
		/// Gets or sets a flag specifying whether the plot is visible or not.
        /// </summary>
		public bool Visible
		{
			get
			{
				return _visible;
			}
			set
			{
				_visible = value;
			}
		}

		/// <summary>
		/// Initializes an empty instance of the PlotArea class.
		/// </summary>
		public PlotArea()
		{
			_secMark = new SectionMarkers();
			_pscaleY = new PaperScaleAttrib();
			// Scaling starts with Unify false and the value -1.
			_scaleY = new ScaleAttrib(false, -1);

			_proxy = new PlotAttribProxy();
			_plots = new PlotCollection();

			_visible = true;
		}

		/// <summary>
		/// Disposes the plot area.
		/// </summary>
		public virtual void Dispose()
		{
			// Dispose only drops the references. Any property used after this throws
			// NullReferenceException.
			_secMark = null;
			_pscaleY = null;
			_scaleY = null;

			_proxy = null;
			_plots = null;
		}

		/// <summary>
		/// Gets the collection of plots.
		/// </summary>
		[System.ComponentModel.Category("Plots")]
		public PlotCollection Plots
		{
			get
			{
				return _plots;
			}
		}

		/// <summary>
		/// Gets the common plot attributes.
		/// </summary>
		[System.ComponentModel.Category("Attributes")]
		[System.ComponentModel.TypeConverter(typeof(Design.PlotAttribProxyConverter))]
		public PlotAttribProxy PlotAttribs
		{
			get
			{
				return _proxy;
			}
		}

		/// <summary>
		/// Gets or sets the section markers (top, middle, bottom).
		/// </summary>
		[System.ComponentModel.Category("Drawing")]
		public SectionMarkers SectionMarkers
		{
			get
			{
				return _secMark;
			}
			set
			{
				// The setters copy values into the existing objects instead of replacing them, so
				// references already handed out stay valid.
				_secMark.Set(value);
			}
		}

		/// <summary>
		/// Gets or sets the paper scaling settings.
		/// </summary>
		[System.ComponentModel.Category("Scale")]
		public PaperScaleAttrib YPScale
		{
			get
			{
				return _pscaleY;
			}
			set
			{
				_pscaleY.Set(value);
			}
		}
		/// <summary>
		/// Gets or sets the vertical scaling settings.
		/// </summary>
		[System.ComponentModel.Category("Scale")]
		public ScaleAttrib YScale
		{
			get
			{
				return _scaleY;
			}
			set
			{
				_scaleY.Set(value);
				// Unify is false inside this branch, so each plot's FixedScale is set to false.
				if (!_scaleY.Unify)
				{
					// for non-unified plot areas, update plots:
					for (int i = 0; i < Plots.Count; ++i)
					{
						// The "as" cast gives null for a plot that is not a Plot2D, and the next
						// line then throws.
						Plot2D plot = Plots[i] as Plot2D;
						plot.YAxis.FixedScale = _scaleY.Unify;
					}
				}
			}
		}


		/// <summary>
		/// Initializes the plot area.
		/// </summary>
        /// <param name="context">The drawing context.</param>
        public void Init(object context)
		{
		}

		/// <summary>
		/// Gets a deep copy of this instance.
		/// </summary>
		public object Copy()
		{
			// The deep copy is made through the XML facade.
			return Drareno.Xml.XmlFacade.Copy(this);
		}


		/// <summary>
		/// Gets the minimum size required to draw the plot.
		/// </summary>
		/// <param name="g">The graphics.</param>
		/// <param name="context">The drawing context.</param>
		public SizeF GetMinimumSize(IGraphics g, object context)
		{
			// determine minimum size from plots:
			SizeF msz = new SizeF();
			// The minimum size is the largest width and the largest height taken separately,
			// possibly from different plots. With no plots it is 0 x 0.
			foreach (Plot plot in Plots)
			{
				SizeF psz = plot.Size;
				if (msz.Width < psz.Width)
					msz.Width = psz.Width;
				if (msz.Height < psz.Height)
					msz.Height = psz.Height;
			}	
		    return msz;
		}

		
		/// <summary>
		/// Draws the plot entirely to the given graphics.
		/// </summary>
		/// <param name="g">The graphics to draw to.</param>
		/// <param name="width">The total width available.</param>
		/// <param name="height">The total height available.</param>
		public void Draw(IGraphics g, float width, float height)
		{
            // Draws with a null context, so the derived Draw must accept null.
            this.Draw(g, width, height, null);
		}

	    /// <summary>
	    /// Draws the plot area entirely to the given graphics.
	    /// </summary>
	    /// <param name="g">The graphics to draw to.</param>
	    /// <param name="width">The width available for drawing.</param>
	    /// <param name="height">The height available for drawing.</param>
        /// <param name="context">The drawing context.</param>
	    public abstract void Draw(IGraphics g, float width, float height, object context);



		/// <summary>
		/// Retrieves common attributes from the given context object.
		/// </summary>
		/// <param name="context">The context object.</param>
		/// <param name="design">The (out) design mode flag.</param>
		/// <param name="padX">The (out) horizontal padding of the parent.</param>
		/// <param name="padY">The (out) vertical padding of the parent.</param>
		protected void GetContextAttributes(object context,
			out bool design, out float padX, out float padY)
		{
			// default values:
			design = false;
			padX = 0;
			padY = 0;

			// drawing context:
			DrawContext dc = context as DrawContext;
			// Design mode is read only when the context is a DrawContext; otherwise it stays
			// false.
			if (dc != null)
				design = dc.GetBool("Design.DesignMode");

			IFrameResolver frameResolver = context as IFrameResolver;
			// Padding is read only when a frame is resolved; otherwise it stays 0, 0.
			if (frameResolver != null && frameResolver.Frame != null)
			{
				padX = frameResolver.Frame.Padding.X;
				padY = frameResolver.Frame.Padding.Y;
			}
		}

        
        override public string ToString()
        {
            return "[" + this.GetType().Name + "]";
        }

	}

}
