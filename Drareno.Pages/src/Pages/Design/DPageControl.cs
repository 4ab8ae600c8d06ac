/*
 * Shows a page as a WinForms control that sizes itself to the page's paper and paints the page
 * through a scaled graphics context. Assigning Page moves the Changed and PaperInfo.Changed
 * subscriptions to the new page, and these keep Name and Size in step with it. Sizing, painting
 * and mouse coordinates all use ScreenScale.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Drareno.Drawing;
    
namespace Drareno.Pages.Design
{
	public class DPageControl : Control
	{
		private IPage _page;           
		private IScalable _scalable;
		/// <summary>
		/// _changeSize stops UpdateSize from re-entering when its own Size assignment raises
		/// OnSizeChanged. _refresh collapses repeated RequestRepaint calls into one Invalidate
		/// until the next paint.
		/// </summary>
		private bool _changeSize, _refresh;
	
		public DPageControl() 
		{
			InitControl();     
			this.Scalable = null;
			this.Page = null;
		}
		public DPageControl(IPage page) 
		{
			InitControl();           
			this.Scalable = null;
			this.Page = page;
		}
     
		public DPageControl(IPage page, IScalable scal) 
		{
			InitControl();        
			this.Scalable = scal;
			this.Page = page;
		}
   
		public event PaintEventHandler PaintBackground; 
	
		/// <summary>
		/// The global screen scale multiplied by the optional ScaleFactor. For example, 2 with a
		/// factor of 1.5 gives 3, and without an IScalable the result is 2.
		/// </summary>
		public float ScreenScale
		{
			get  
			{
				float tmp = Scaling.ScreenScale;
				IScalable scal = Scalable;
				if (scal != null) 
				{
					tmp *= (float)scal.ScaleFactor;
				}
				return tmp;
			}
		}

		public IScalable Scalable
		{
			get 
			{
				return _scalable;
			}
			set
			{          
				_scalable = value;
			}
		} 
		public IPage Page
		{
			get 
			{
				return _page;
			}
			set
			{      
				// Detaches the handlers from the old page before switching and attaches them to
				// the new one, so a replaced page no longer resizes or renames this control.
				Init(false); 
				_page = value; 
				Init(true); 
			}
		}

		/// <summary>
		/// Converts the cursor's client pixel position to page units by dividing by ScreenScale.
		/// </summary>
		public void GetMousePosition(out float x, out float y)
		{
			Point pos = PointToClient(Control.MousePosition);
			x = pos.X/ScreenScale;
			y = pos.Y/ScreenScale;
		}
      
		public void RequestRepaint()
		{
			if (!_refresh) 
			{                     
				_refresh = true;
				Invalidate();
			}
		}	
		public void SetPaperSize(SizeF size)
		{
			if (_page != null) 
			{
				_page.PaperInfo.PaperFormat = PaperFormat.Userdef;
				_page.PaperInfo.Size = size;
			}
		}   
        
		public void UpdateSize()
		{
			if (_page != null && ! _changeSize) 
			{
				_changeSize = true;
 				
				float scale = ScreenScale;                    
				// Adding 1 before truncation covers partial pixels: a scale of 2 and a width of
				// 100.4 give 201.8, so the control width becomes 201.
				int w = (int)(scale * _page.PaperInfo.Width + 1f);
				int h = (int)(scale * _page.PaperInfo.Height + 1f);

				Size = new Size(w,h);
				_changeSize = false;
			}
		}

		private void InitControl()
		{
			SetStyle(
				ControlStyles.ResizeRedraw |      
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer |
				ControlStyles.UserPaint, true);
           
			SetStyle(ControlStyles.Selectable, false);
			AllowDrop = true;
			BackColor = Color.White;
		}    
		private void Init(bool init)
		{
			if (_page != null) 
			{
				if (init) 
				{
					this.Name = _page.Name;
					_page.Changed += new FrameEventHandler(OnFrameChanged);
					_page.PaperInfo.Changed += new EventHandler(OnPageChanged);
				}
				else 
				{
					_page.Changed -= new FrameEventHandler(OnFrameChanged);
					_page.PaperInfo.Changed -= new EventHandler(OnPageChanged);
				}
			}
		}
  
		protected override void OnBackColorChanged(EventArgs args) 
		{
			if (BackColor != Color.White)
				BackColor = Color.White;
		}
     
		protected override void OnVisibleChanged(EventArgs args) 
		{
			if (Visible) 
			{
				UpdateSize();
			}
			base.OnVisibleChanged(args);
		}
		protected override void OnSizeChanged(EventArgs args) 
		{
			UpdateSize();
			base.OnSizeChanged(args);
		}
		/// <summary>
		/// Positive coordinates are clamped to 0 and negative ones are kept. Reassigning Location
		/// re-enters this method, which then finds nothing to clamp.
		/// </summary>
		protected override void OnLocationChanged(EventArgs e)
		{
			Point p = Location; 
			bool ok = false;
			if (p.X > 0) 
			{
				p.X = 0;
				ok = true;
			}
			if (p.Y > 0) 
			{
				p.Y = 0;
				ok = true;
			}
			if (ok) 
			{
				Location = p;
			}
			base.OnLocationChanged(e);
		} 

		protected override void OnPaint(PaintEventArgs e) 
		{
			if (_page != null)
			{
				DrawContext context;
				GraphicsContext cx;
				Matrix mx;                  
				float scale;
                    
				lock (ContainerBase.GdiSyncRoot)
				{      

					context = _page.DrawContext;
					cx = new GraphicsContext(e.Graphics, context);
					mx = cx.Transform;
					scale = ScreenScale;
                      
					// The page draws in its own units under this scale, and the saved transform is
					// restored afterwards. The GDI lock is held for the whole drawing.
					cx.ScaleTransform(scale, scale);
					_page.Draw(cx, context);
					cx.Transform = mx;
				}
			}
			// Cleared even when there is no page, so the next RequestRepaint invalidates again.
			_refresh = false;
			base.OnPaint(e);
		}
		protected override void OnPaintBackground(PaintEventArgs e) 
		{
			base.OnPaintBackground(e);
			if (PaintBackground != null) 
			{
				PaintBackground(this, e);
			}
		}      
		private void OnPageChanged(object source, EventArgs args) 
		{
			UpdateSize();
		}    
		private void OnFrameChanged(object source, FrameEventArgs args) 
		{
			if (args.OpCode == FrameEventOpCode.NameChanged) 
			{
				this.Name = _page.Name;
			}
		}
	}
}
