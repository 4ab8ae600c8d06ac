/*
 * Holds the pens, fill colours and light direction used to draw a cylinder plot, plus pass-through
 * properties for the border, text and axis settings of an owning CylPlotViews. Style setters
 * notify the owner through FireChangedEvent, while pass-through setters only write to the owner.
 * GetCurvePen and GetDevPen resolve a pen for each point from the PlotAttribProxy and fall back to
 * the style pens. Without a views object, the pass-through properties return neutral values and no
 * notifications are raised.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;    
    
using Drareno.Services;   
using Drareno.Services.Drawing;
using Drareno.Drawing;
using Drareno.Plotting;
using Drareno.Plotting.Design;
    
    
namespace Drareno.Plotting3D.Cyl 
{
	[TypeConverter(typeof(ExpandableObjectConverter))]    
	public class CylPlotDrawAttributes : ITextFormat
	{
		/// <summary>
		/// The arrow, edge, origin and tolerance pens stay null until SetDefaults or Set assigns
		/// them. The peak, curve and deviation pens fall back to _default while null.
		/// </summary>
		private Pen _xArrowPen ;
		private Pen _yArrowPen ;
		private Pen _zArrowPen ;
        	private Pen _edgePen;
       		private Pen _origPen;
		private Pen _peakPen;
		private Pen _curvePen;
		private Pen _tolPen;
		private Pen _devPen;
		private Pen _default;

		/// <summary>
		/// The FillColors and LightSource setters copy into these instances, while Set replaces
		/// them with the source's own instances.
		/// </summary>
		private ColorRange _fillCols;    
		private Drawing3D.Direction3D _light;
		private PlotAttribProxy _proxy;
		/// <summary>
		/// The owner that receives change notifications and backs the design-support properties; it
		/// may be null.
		/// </summary>
		private CylPlotViews _views;

		public CylPlotDrawAttributes():
			this((CylPlotViews)null)
		{}
		/// <summary>
		/// Starts with the container's default pen, an empty colour range and a light direction of
		/// (0, 0). The other pens stay null until SetDefaults or Set runs.
		/// </summary>
		public CylPlotDrawAttributes(CylPlotViews views)
		{
			_views = views;
			_default= PenContainer.Instance.Default;
			_fillCols = new ColorRange();
			_light = new Drawing3D.Direction3D(0, 0);
			_proxy = new PlotAttribProxy();
		}     

		#region design support
		[Category("Attributes")] 
		[TypeConverter(typeof(PlotAttribProxyConverter))]
		public PlotAttribProxy PlotAttribs{ get { return _proxy;}}

		/// <summary>
		/// Each design-support property returns null, None, 0 or Color.Empty when there is no views
		/// object, and its setter is ignored in that case. None of these setters fires a change
		/// event.
		/// </summary>
		[Category("Drawing")]
		[Editor(typeof(Drareno.Drawing.Design.PenEditor), typeof(UITypeEditor))]       
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverter))]
		public Pen BorderPen
		{
			get { return _views != null ? _views.Pen : null;} 
			set
			{ 
				if (_views != null) 
				{
					_views.Pen = value; 
				}
			}
		}
		[Category("Border")]
		public BorderStyle BorderStyle
		{
			get { return _views != null ? _views.BorderStyle : BorderStyle.None;} 
			set
			{ 
				if (_views != null) 
				{
					_views.BorderStyle = value; 
				}
			}
		}
		[Category("Border")]
		public float BorderRadius
		{
			get { return _views != null ? _views.BorderRadius : 0;} 
			set
			{ 
				if (_views != null) 
				{
					_views.BorderRadius = value; 
				}
			}
		}
	
		[Category("Text")] 
		public Font Font
		{
			get { return _views != null ? _views.Font : null;} 
			set
			{ 
				if (_views != null) 
				{
					_views.Font = value; 
				}
			}
		}
		[Category("Text")] 
		public Color TextColor
		{
			get { return _views != null ? _views.TextColor : Color.Empty;} 
			set
			{ 
				if (_views != null) 
				{
					_views.TextColor = value; 
				}
			}
		}
		[Category("Text")] 
		public TextStyle TextStyle
		{
			get { return _views != null ? _views.TextStyle : TextStyle.None;} 
			set
			{ 
				if (_views != null) 
				{
					_views.TextStyle = value; 
				}
			}
		}
	   
		[Category("Drawing")]
		[Editor(typeof(Drareno.Drawing.Design.PenEditor), typeof(UITypeEditor))]       
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverter))]
		public Pen AxisPen
		{
			get { return _views != null ? _views.AxisPen : null;} 
			set
			{ 
				if (_views != null) 
				{
					_views.AxisPen = value; 
				}
			}
		}
		#endregion

		#region styles
		[Category("Drawing")]
		public ColorRange FillColors
		{
			get         
			{
				return  _fillCols;
			}
			// Copies the given range into the existing instance instead of replacing it, and
			// notifies even when the values are unchanged.
			set        
			{            
				_fillCols.Set(value);               
				FireChangedEvent();
			}
		}       
	
		[Category("Drawing")]
		[Editor(typeof(Drareno.Drawing.Design.PenEditor), typeof(UITypeEditor))]       
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverter))]
		public Pen XArrowPen
		{
			get { return _xArrowPen;} 
			set
			{ 
				// Pens are compared by reference, so assigning an equal but distinct Pen object
				// still counts as a change and notifies.
				if (_xArrowPen != value)
				{
					_xArrowPen = value; 
					FireChangedEvent();
				}
			}
		}     
		
		[Category("Drawing")]
		[Editor(typeof(Drareno.Drawing.Design.PenEditor), typeof(UITypeEditor))]       
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverter))]
		public Pen YArrowPen
		{
			get { return _yArrowPen;} 
			set
			{ 
				if (_yArrowPen != value)
				{
					_yArrowPen = value; 
					FireChangedEvent();
				}
			}
		}     
			
		[Category("Drawing")]
		[Editor(typeof(Drareno.Drawing.Design.PenEditor), typeof(UITypeEditor))]       
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverter))]
		public Pen ZArrowPen
		{
			get { return _zArrowPen;} 
			set
			{ 
				if (_zArrowPen != value)
				{
					_zArrowPen = value; 
					FireChangedEvent();
				}
			}
		}     
		[Category("Drawing")]
		[Editor(typeof(Drareno.Drawing.Design.PenEditor), typeof(UITypeEditor))]       
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverter))]
		public Pen EdgePen
		{
			get { return _edgePen;} 
			set
			{ 
				if (_edgePen != value)
				{
					_edgePen = value;
					FireChangedEvent();
				}
			}
		}
								 
		[Category("Drawing")]
		[Editor(typeof(Drareno.Drawing.Design.PenEditor), typeof(UITypeEditor))]       
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverter))]
		public Pen OriginPen
		{
			get { return _origPen;} 
			set
			{ 
				if (_origPen != value)
				{
					_origPen = value;    
					FireChangedEvent();
				}
			}
		}
		[Category("Drawing")]
		[Editor(typeof(Drareno.Drawing.Design.PenEditor), typeof(UITypeEditor))]       
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverter))]
		public Pen PeakPen
		{
			// Returns _default while no own pen is set, and assigning null restores that fallback.
			get { return _peakPen != null ? _peakPen : _default;} 
			set
			{ 
				if (_peakPen != value)
				{
					_peakPen = value;    
					FireChangedEvent();
				}
			}
		}
		[Category("Drawing")]
		[Editor(typeof(Drareno.Drawing.Design.PenEditor), typeof(UITypeEditor))]       
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverter))]
		public Pen CurvePen
		{
			get { return _curvePen != null ? _curvePen : _default;} 
			set
			{ 
				if (_curvePen != value)
				{
					_curvePen = value;    
					FireChangedEvent();
				}
			}
		}
		[Category("Drawing")]
		[Editor(typeof(Drareno.Drawing.Design.PenEditor), typeof(UITypeEditor))]       
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverter))]
		public Pen DeviationPen
		{
			get { return _devPen != null ? _devPen : _default;} 
			set
			{ 
				if (_devPen != value)
				{
					_devPen = value;    
					FireChangedEvent();
				}
			}
		}       
		[Category("Drawing")]
		[Editor(typeof(Drareno.Drawing.Design.PenEditor), typeof(UITypeEditor))]       
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverter))]
		public Pen TolerancePen
		{
			get { return _tolPen;} 
			set
			{ 
				if (_tolPen != value)
				{
					_tolPen = value;    
					FireChangedEvent();
				}
			}
		}

		[Category("Drawing")]
		[Editor(typeof(Drareno.Drawing.Design.PenEditor), typeof(UITypeEditor))]       
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverter))]
		public Pen DefaultPen
		{
			get { return _default;} 
			set
			{ 
				// Null is ignored, so the fallback used by PeakPen, CurvePen and DeviationPen
				// cannot be cleared through this property.
				if (value != null && _default != value)
				{
					_default = value;
					FireChangedEvent();
				}
			}
		}

		#endregion
		
		#region view 
		[Category("Drawing")]
		public Drawing3D.Direction3D LightSource
		{
			get 
			{
				return  _light;
			}
			set        
			{            
				_light.Set(value);               
				FireChangedEvent();
			}
		}       
		#endregion

	
		/// <summary>
		/// For a good point, a DevAttrib of 0 means no override and yields null, while any other
		/// value selects a point attribute. A bad point uses the attribute of its class, whatever
		/// its DevAttrib is.
		/// </summary>
		private PlotAttrib GetDevAttrib(PlotPoint pt)
		{
			if (pt.IsGood) 
			{
				if (pt.DevAttrib != 0) 
				{
					return _proxy.GetPointAttrib(pt.DevAttrib);
				}
			}
			else 
			{
				return _proxy.GetBadPointAttrib(pt.Class);
			}
			return null;
		}
		/// <summary>
		/// The same rule as GetDevAttrib, but keyed on CurveAttrib.
		/// </summary>
		private PlotAttrib GetCrvAttrib(PlotPoint pt)
		{
			if (pt.IsGood) 
			{
				if (pt.CurveAttrib != 0) 
				{
					return _proxy.GetPointAttrib(pt.CurveAttrib);
				}
			}
			else 
			{
				return _proxy.GetBadPointAttrib(pt.Class);
			}
			return null;
		}

		/// <summary>
		/// Resolution order is the attribute's own pen, then CurvePen, which in turn falls back to
		/// DefaultPen. For example, a good point with a CurveAttrib of 0 gets CurvePen, and so does
		/// a bad point whose class attribute has no pen.
		/// </summary>
		public Pen GetCurvePen(PlotPoint pt)
		{
			PlotAttrib attrib = GetCrvAttrib(pt);
			return attrib != null && attrib.Pen != null ? attrib.Pen : CurvePen;
		}
		public Pen GetDevPen(PlotPoint pt)
		{
			PlotAttrib attrib = GetDevAttrib(pt);
			return attrib != null && attrib.Pen != null ? attrib.Pen : DeviationPen;
		}
		
		/// <summary>
		/// Each arrow pen is built with width 0.175 and bevel joins, then replaced by what the pen
		/// service returns for it. The other pens are fetched from the service by name. _default
		/// and the light direction are left unchanged.
		/// </summary>
		public void SetDefaults()
		{
			IPenService provider = PenContainer.Instance;
			_xArrowPen = new Pen(Color.Red, 0.175F);
			_xArrowPen.LineJoin = LineJoin.Bevel ;
			_xArrowPen = provider.Get(_xArrowPen);
			_yArrowPen = new Pen(Color.YellowGreen, 0.175F);
			_yArrowPen.LineJoin = LineJoin.Bevel ;
			_yArrowPen = provider.Get(_yArrowPen);
			_zArrowPen = new Pen(Color.Blue, 0.175F);
			_zArrowPen.LineJoin = LineJoin.Bevel ;
			_zArrowPen = provider.Get(_zArrowPen);
			_fillCols.Set(Color.Orange, Color.WhiteSmoke, Color.DimGray);
			_edgePen = provider.Get("LightGray");
			_origPen = provider.Get("Ivory");
			_peakPen = provider.Get("Yellow");
			_curvePen = provider.Get("Black");
			_tolPen = provider.Get("P52");
			_devPen = provider.Get("Red");
			FireChangedEvent();
		}
		/// <summary>
		/// Pens are read through the getters, so a source with no peak, curve or deviation pen
		/// passes on its default pen as a fixed value. Afterwards both objects share the same
		/// colour range and light direction. A null argument applies the defaults, which notifies
		/// once, and the final call then notifies a second time.
		/// </summary>
		public void Set(CylPlotDrawAttributes attrib)
		{
			if (attrib != null) 
			{      
				_xArrowPen = attrib.XArrowPen;
				_yArrowPen = attrib.YArrowPen;
				_zArrowPen = attrib.ZArrowPen;
				_default = attrib.DefaultPen;
				_peakPen = attrib.PeakPen;
				_curvePen = attrib.CurvePen;
				_devPen = attrib.DeviationPen;
				_origPen = attrib.OriginPen;
				_edgePen = attrib.EdgePen;
				_tolPen = attrib.TolerancePen;
				_fillCols = attrib.FillColors;
				_light = attrib.LightSource;
			}
			else 
			{
				SetDefaults();
			}
			FireChangedEvent();
		}

		public override string ToString()
		{
			return  "";
		}

		/// <summary>
		/// Passes this object as the changed item, and does nothing without a views object.
		/// </summary>
		private void FireChangedEvent()
		{
			if (_views != null) 
			{
				_views.FireChangedEvent(this);
			}
		}
	}
	 
}
