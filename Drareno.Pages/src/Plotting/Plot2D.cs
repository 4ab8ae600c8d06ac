/*
 * Abstract base for two-axis plots that leaves the X and Y axes to subclasses. It creates and owns
 * the section markers and the collections of scaled lines, circles, labels, curves and shifted
 * curves. Each collection is built with this plot as owner, and each setter copies values into the
 * existing instance through Set, so the instances last as long as the plot. The scale counts as
 * usable only when both axes report it usable. Alias elements are gathered as curves first, then
 * labels.
 */
using System.ComponentModel;
using System.Collections;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Xml;

using Drareno.Alias;
using Drareno.Applic;
using Drareno.Collections;
using Drareno.Controls;
using Drareno.Drawing;
using Drareno.Drawing.Design;
using Drareno.Plotting.Design;
using Drareno.Shapes;
using Drareno.Pages;


namespace Drareno.Plotting
{
	public abstract class Plot2D : Plot
	{
		//////// Constructor ////////
		public Plot2D() : base()
		{

			_secMark = new SectionMarkers();
	
			// Each collection receives this plot when constructed.
			_lines = new ScaledLines(this);
			_circles = new ScaledCircles(this);
			_labels = new ScaledLabels(this);
			_curves = new Curves(this);
			_shifted = new ShiftedCurves(this);

		}

		//////// Properties ////////
		[Category("Axes")]
		public abstract PlotAxis XAxis{
			get;
		}

		[Category("Axes")]
		public abstract PlotAxis YAxis{
			get;
		}

		[Category("Drawing")]
		public SectionMarkers SectionMarkers{
			get{ 
				return _secMark; 
			}
			set{ 
				// Set copies the incoming values, so the object returned by the getter stays the
				// same instance.
				_secMark.Set(value); 
			}
		}
		[Category("Elements"),
		TypeConverter(typeof(NamedListConverter))]
		public ScaledLines ScaledLines{
			get{ 
				return _lines; 
			}
			set{ 
				_lines.Set(value); 
			}
		}
		[Category("Elements"),
		TypeConverter(typeof(NamedListConverter))]
		public ScaledCircles ScaledCircles{
			get{ 
				return _circles; 
			}
			set{ 
				_circles.Set(value); 
			}
		}
		[Category("Elements"),
		TypeConverter(typeof(NamedListConverter))]
		public ScaledLabels ScaledLabels{
			get{ 
				return _labels; 
			}
			set{ 
				_labels.Set(value); 
			}
		}
		[Category("Elements"),
		TypeConverter(typeof(NamedListConverter))]
		public Curves Curves{
			get{ 
				return _curves; 
			}
			set{ 
				_curves.Set(value); 
			}
		}
		[Category("Elements"),
		TypeConverter(typeof(NamedListConverter))]
		public ShiftedCurves ShiftedCurves{
			get{ 
				return _shifted; 
			}
			set{ 
				_shifted.Set(value); 
			}
		}
		[Category("Scale")]
		public bool IsScaleOk{
			get{ 
				// Both axes must be non-null here, because they are read without a null check.
				return XAxis.IsScaleOk && YAxis.IsScaleOk;
			}
		}
		[Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
		public override ICollection AliasElements{
			get{ 
				// A new ArrayList is built on each call, and subclasses may cast it back to
				// ArrayList and append to it.
				ArrayList list = new ArrayList(Curves.Values);
				list.AddRange(ScaledLabels.Values);
				return list;
			}
		}

		//////// Methods ////////
		protected void SetFloatScales()
		{
			// Floating scale is turned on only when both axes exist. Otherwise neither axis is
			// changed.
			if(XAxis != null && YAxis != null){
				XAxis.FixedScale = YAxis.FixedScale = false;
			}
		}
	
		//////// Data members ////////
		private SectionMarkers _secMark;
		private ScaledLines _lines;
		private ScaledCircles _circles;
		private ScaledLabels _labels;
		private Curves _curves;
		private ShiftedCurves _shifted;

	}
}
