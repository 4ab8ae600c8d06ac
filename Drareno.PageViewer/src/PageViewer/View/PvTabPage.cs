/*
 * Tab page that hosts the image panel for one page, labelled with the page's number, and redraws
 * its view whenever the page raises Changed. Dispose removes the page handler and disposes the
 * panel, so a closed tab no longer reacts to the page. SelectedIndex is only stored here for
 * others to read and write.
 */
using System.Windows.Forms;
using Drareno.Drawing;
using Drareno.Controls;

namespace Drareno.PageViewer.View
{
	///////////////////////////////////////////////////////////
	// TabPage for a page and its image panel
	
	internal class PvTabPage: PlotTabPageBase, IPageRef
	{
		IPage _page;
		PvImagePanel _imPanel;
		int _selected;
		
		public PvTabPage( PvMainView view, 
						  IPage page,
					      PageViewerProperties props ): 
					      base( props.RepaintTimeout, 
					            props.RulerInfo, 
						        props.Layout,
						        view.SourceMenu )
		{
			_page = page;
			_page.Changed += new FrameEventHandler( OnFrameChanged );
			// The panel is placed in the base class's PagePanel and shares its rulers.
			_imPanel = new PvImagePanel( view, page, PagePanel, Rulers );
			Text = _page.PageNumber.ToString( );
			ContextMenu = view.PageMenu;
		}


		protected override void Dispose( bool d )
		{
			ContextMenu = null;
			if( _imPanel != null )
			{
				_imPanel.Dispose( );
				_imPanel = null;
			}
			if( _page != null )
			{ 
				// Without this unsubscribe, the page would keep the disposed tab alive and keep
				// calling InvalidateView on it.
				_page.Changed -= new FrameEventHandler( OnFrameChanged );
				_page = null;
			}
			base.Dispose(d);
		}
		
		public override IStorable Storable
		{
			get { return _page; }
		}
		
		public IPage Page
		{
			get { return _page; }
		}
		
		internal int SelectedIndex
		{
			get { return _selected; }
			set { _selected = value; }
		}
		
		internal PvImagePanel ImagePanel
		{
			get { return _imPanel; }
		}
		
		private void OnFrameChanged( object source, FrameEventArgs args )
		{ 
			InvalidateView( );
		}
	}
}
