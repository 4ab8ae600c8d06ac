/*
 * Builds rulers around a parent control: a horizontal ruler docked at the top, and a left panel
 * holding a corner unit panel above a vertical ruler. Update shows or hides both sides according
 * to RulerInfo.Enabled. Clicks on any of the three parts are forwarded through a single Click
 * event. Repaint hands the same bounds, page and angle to both rulers. Dispose detaches the
 * handlers and disposes the two rulers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Drareno.Drawing;

namespace Drareno.Controls
{
	public class Rulers: IDisposable
	{
		RulerPanel _horRuler;
		RulerPanel _vertRuler;
		Panel      _leftPanel;
        Panel      _corner;
        RulerInfo  _info;
        int        _size;
        EventHandler _click;

		//-----------------------------------------------------------
		public Rulers(Control parent, RulerInfo info, int size)
		{
			_info = info;
			_size = size;

			_horRuler = new RulerPanel(info, size, true);
			_horRuler.Location = new Point(size, 0);
            _horRuler.Dock     = DockStyle.Top;
			_horRuler.VisibleChanged += new EventHandler(OnVisibleChanged);
			_horRuler.Click += new EventHandler(OnClick);
			parent.Controls.Add(_horRuler);

			_leftPanel = new Panel();
            _leftPanel.Location = new Point(0, size);
            _leftPanel.Size = new Size(size, size);
			_leftPanel.Dock = DockStyle.Left;
			parent.Controls.Add(_leftPanel);

			_vertRuler = new RulerPanel(info, size, false);
			_vertRuler.Location = new Point(0, size);
			// Fill gives the vertical ruler whatever space in the left panel is left below the
			// corner docked at the top.
			_vertRuler.Dock = DockStyle.Fill;
			_vertRuler.Click += new EventHandler(OnClick);
			_leftPanel.Controls.Add(_vertRuler);

			_corner = new RulerUnitPanel(info);
			_corner.Dock = DockStyle.Top;
			_corner.Location = new Point(0, 0);
            _corner.Size = new Size(size, size);
			_corner.Click += new EventHandler(OnClick);
			_leftPanel.Controls.Add(_corner);

			// Sets the initial visibility from info.Enabled.
			Update();
		}
        //-----------------------------------------------------------
        public void Dispose()
        {
            if (_horRuler != null)
            {
                _horRuler.VisibleChanged -= new EventHandler(OnVisibleChanged);
                _horRuler.Click -= new EventHandler(OnClick);
                _horRuler.Dispose();
                _horRuler = null;
            }
            if (_vertRuler != null)
            {
                _vertRuler.Click -= new EventHandler(OnClick);
                _vertRuler.Dispose();
                _vertRuler = null;
            }
            // The corner and the info are only dereferenced here; their handlers and the left
            // panel are not touched.
            _corner = null;
            _info = null;
        }
		//-----------------------------------------------------------
		// B E G I N    E V E N T S
		//-----------------------------------------------------------
        public event EventHandler Click
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _click += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _click -= value;
            }
        }
        //---------------------------------------------
		// E N D		E V E N T S
		//---------------------------------------------
        public int Size { get { return _size; } }
		//-----------------------------------------------------------
		public void Update()
		{
			// The left panel holds the vertical ruler and the corner, so hiding it hides both
			// along with the horizontal ruler.
			_horRuler.Visible = _leftPanel.Visible = _info.Enabled;
			_corner.Invalidate(false);
		}
		//-----------------------------------------------------------
		public void Repaint(RectangleF bounds, IPageRef page, int angle)
		{
			_horRuler.Repaint(bounds, page, angle);
			_vertRuler.Repaint(bounds, page, angle);
		}
		//-----------------------------------------------------------
		private void OnVisibleChanged(object sender, EventArgs e)
		{
			// Sizes are restored each time the rulers reappear; with size 20 the top ruler is 20
			// high, the left panel 20 wide and the corner 20 by 20.
			if (_horRuler.Visible)
			{
				_horRuler.Height = _size;
				_leftPanel.Width = _size;
				_corner.Size = new Size(_size, _size);
			}
		}
		//-----------------------------------------------------------
		private void OnClick(object source, EventArgs args)
		{
			// The original sender is passed on, so subscribers can tell which part was clicked.
			if (_click != null)
			{
				_click(source, args);
			}
		}
	}
}
