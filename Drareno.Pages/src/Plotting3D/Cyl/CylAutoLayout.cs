/*
 * Keeps a four-view layout for a cylinder coordinate plot as percentages: the left and right
 * column widths and the top row height. The Show properties derive from these which views get
 * nonzero room. DoLayout turns the percentages into positions and sizes on the views of the
 * assigned CylPlotViews, ordered by HorAlign and VertAlign. Setters raise Changed only on a real
 * change, and DoLayout does nothing until views are given through the constructor or Views.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Drareno.Drawing;

namespace Drareno.Plotting3D.Cyl
{
	/// <summary>
	/// Steht für die Einstellung von Positionen der Ansichten im Zülinderkoördiantensystem.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class CylAutoLayout
	{
		/// <summary>
		/// Percent of the width left after padding; the setters keep left plus right within 100,
		/// and the middle column gets the rest.
		/// </summary>
		float _leftWidth;
		float _topHeight;
		float _rightWidth;
		/// <summary>
		/// Stored enable flag; Enabled also needs _views, so true alone does not activate DoLayout.
		/// </summary>
		bool _state;
		CylPlotViews _views;
		CylHorAlign _horAlign;
		CylVertAlign _vertAlign;


		internal CylAutoLayout()
		{
			Init();
		}

        internal CylAutoLayout(CylPlotViews views)
        {
            _views = views;
            Init();
        }

        /// <summary>
        /// The defaults leave the middle column 20 percent and the bottom row 10 percent, so all
        /// four views show.
        /// </summary>
        private void Init()
        {
            _state = true;
            _leftWidth = 60;
            _rightWidth = 20;
            _topHeight = 90;
        }

		public event EventHandler Changed;

		#region Eigenschaften
		[Category("Status")]
		public bool Enabled
		{
			get {return _state && _views != null;}
			set {_state = value;}
		}

		[Category("View")]
		public bool ShowProjectView
		{
			get {return _topHeight > 0 && _leftWidth > 0;}
		}

		[Category("View")]
		public bool ShowMainAxisView
		{
			// The main axis view sits in the middle column, which has room only when the side
			// columns leave part of the 100 percent.
			get {return _topHeight > 0 && _leftWidth + _rightWidth < 100;}
		}

		[Category("View")]
		public bool ShowExcenterView
		{
			get {return _topHeight > 0 && _rightWidth > 0;}
		}

		[Category("View")]
		public bool ShowBasisView
		{
			get {return _topHeight < 100 && _leftWidth > 0;}
		}

		[Category("Align")]
		public CylVertAlign VertAlign
		{
			get  {return _vertAlign;}
			set  
			{
                if (_vertAlign != value)
                {
                    _vertAlign = value;
                    FireChangedEvent();
                }
			}
		}

		[Category("Align")]
		public CylHorAlign HorAlign
		{
			get  {return _horAlign;}
			set  
			{
                if (_horAlign != value)
                {
                    _horAlign = value;
                    FireChangedEvent();
                }
			}
		}

        /// <summary>
        /// Clamped to 0 through 100 minus RightColumnWidth, e.g. with right at 20 a value of 95 is
        /// stored as 80.
        /// </summary>
        [Category("Layout")]
        public float LeftColumnWidth { get { return _leftWidth; } set { var w = Math.Max(Math.Min(value, 100 - _rightWidth), 0); if (_leftWidth != w) { _leftWidth = w; FireChangedEvent(); } } }

        [Category("Layout")]
        public float RightColumnWidth { get { return _rightWidth; } set { var w = Math.Max(Math.Min(value, 100 - _leftWidth), 0); if (_rightWidth != w) { _rightWidth = w; FireChangedEvent(); } } }

        [Category("Layout")]
        public float TopRowHeight { get { return _topHeight; } set { var h = Math.Max(Math.Min(value, 100), 0); if (_topHeight != h) { _topHeight = h; FireChangedEvent(); } } }

		internal CylPlotViews Views { set {_views = value;} }

		#endregion

		#region Öffentliche Methoden

		/// <summary>
		/// Copies percentages, aligns and the enabled flag but keeps this instance's own views, and
		/// raises Changed even if nothing differed.
		/// </summary>
		public void Set(CylAutoLayout layout)
		{
			_rightWidth	= layout._rightWidth;
			_horAlign	= layout._horAlign;
			_topHeight	= layout._topHeight;
			_leftWidth	= layout._leftWidth;
			_state		= layout._state;
			_vertAlign	= layout._vertAlign;
			FireChangedEvent();
		}

		/// <summary>
		/// Removes all views from the layout.
		/// </summary>
		public void Clear()
		{
			// With all three values zero, every Show property is false.
			_state = true;
			_leftWidth = 0f;
			_rightWidth = 0f;
			_topHeight = 0f;
			FireChangedEvent();
		}
		#endregion

		private void FireChangedEvent ()
		{
			if (Changed != null)
				Changed (this, EventArgs.Empty);
		}

		/// <summary>
		/// Berechnet die Anordnung der Ansichten für gegebene Grösse.
		/// </summary>
		/// <param name="frameSize">Grösse der Zeichenfläche.</param>
		/// <param name="pad">Abstände zwischen den Ansichten.</param>
		public void DoLayout(SizeF frameSize, Padding pad)
		{
			if (Enabled)
            {
                // Counts the padding gaps between shown columns and rows; with all four views
                // shown, dimx is 2 and dimy is 1.
                var dimx = (ShowProjectView ? 1 : 0) + (ShowMainAxisView ? 1 : 0) + (ShowExcenterView ? 1 : 0) - 1;
                var dimy = (ShowProjectView ? 1 : 0) + (ShowBasisView ? 1 : 0) - 1;

                var gx = frameSize.Width - dimx*pad.X;
                var gy = frameSize.Height - dimy*pad.Y;

                // Example with defaults, a 400 by 300 frame and padding 10: gx 380 and gy 290 give
                // l 228, r 76, m 76, t 261, b 29.
                var l = gx*_leftWidth/100.0f;
                var r = gx*_rightWidth/100.0f;
                var m = gx - l - r;

                var t = gy*_topHeight/100.0f;
                var b = gy - t;

                //VertAlign 
                float n, d;
                // ProBas keeps the top row at 0 and puts the basis row below it at t + pad.Y (271
                // in the example); otherwise the basis row starts at 0 and the top row follows at
                // b + pad.Y (39).
                if (_vertAlign == CylVertAlign.ProBas)
                {
                    n = 0f;
                    d = t > 0 ? t + pad.Y : 0f;
                }
                else
                {
                    d = 0f;
                    n = b > 0 ? b + pad.Y : 0f;
                }

                //HorAlign
                float x1, x2, x3;
                // Places the columns in the named order, adding padding only after a column with
                // nonzero width; in the example ProAxisExc gives x1 0, x2 238, x3 324, ending
                // exactly at 400.
                switch (_horAlign)
                {
                    default:
                    case CylHorAlign.ProAxisExc:
                        x1 = 0;
                        x2 = l > 0 ? l + pad.X : 0;
                        x3 = m > 0 ? x2 + m + pad.X : x2;
                        break;
                    case CylHorAlign.ProExcAxis:
                        x1 = 0;
                        x3 = l > 0 ? l + pad.X : 0;
                        x2 = r > 0 ? x3 + r + pad.X : x3;
                        break;
                    case CylHorAlign.AxisProExc:
                        x2 = 0;
                        x1 = m > 0 ? m + pad.X : 0;
                        x3 = l > 0 ? x1 + l + pad.X : x1;
                        break;
                    case CylHorAlign.AxisExcPro:
                        x2 = 0;
                        x3 = m > 0 ? m + pad.X : 0;
                        x1 = r > 0 ? x3 + r + pad.X : x3;
                        break;
                    case CylHorAlign.ExcProAxis:
                        x3 = 0;
                        x1 = r > 0 ? r + pad.X : 0;
                        x2 = l > 0 ? x1 + l + pad.X : x1;
                        break;
                    case CylHorAlign.ExcAxisPro:
                        x3 = 0;
                        x2 = r > 0 ? r + pad.X : 0;
                        x1 = m > 0 ? x2 + m + pad.X : x2;
                        break;
                }

                _views.ProjectView.Set(x1, n, l, t);
                _views.MainAxisView.Set(x2, n, m, t);
                _views.ExcenterView.Set(x3, n, r, t);

                // The basis view reuses the left column's x and width.
                _views.BasisView.Set(x1, d, l, b);

                _state = true;
            }
        }

		/// <summary>
		/// Gibt wieder, ob die Anordnungsvorschrift aktiv ist.
		/// </summary>
		public override string ToString()
		{
			return Enabled.ToString();
		}
	}
}
