/*
 * Plot panel that draws a single page, taking its drawing context and subject name from that page;
 * the page reference is released on dispose.
 */
using System.Windows.Forms;
using Drareno.Controls;
using Drareno.Drawing;

namespace Drareno.PageViewer.View
{
	internal class PvImagePanel: PlotPanelBase
	{
		IPage _page;

		public PvImagePanel( PvMainView view, IPage page, Control parent, 
			                 Rulers rulers ): base( view, parent, rulers )
		{
			_page = page;
		}
		
		
		public override string SubjectName
		{
			get { return _page.DefaultFileName; }
		}

		protected override IPage Page
		{
			get { return _page; }
		}

		protected override DrawContext DrawContext
		{
			get { return _page.DrawContext; }
		}

		protected override void Dispose( bool d )
		{
			_page = null;
			base.Dispose( d );
		}
	}
}
