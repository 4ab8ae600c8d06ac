/*
 * Page properties dialog that shows one page in five tabs: details, page info, file info, format
 * options and drawing context. SelectedPage must be set first, since it loads every tab from the
 * chosen tab page and stores the page that the change handler syncs. Edits in the details tab, and
 * applies in it or in the drawing-context tab, call Sync on the page at once. ValueChanged then
 * tells the caller whether edits were already applied or need confirmation.
 */
using System;
using System.Windows.Forms;
using Drareno.Controls;
using Drareno.Controls.Tab;
using Drareno.Drawing;

namespace Drareno.PageViewer.View
{
	///////////////////////////////////////////////////////////
	// Page properties dialog with tabpages.
	
	internal class PagePropsDialog: SettingsDialogBase
	{
		IPage _page;
		PropertyTab _propTab;
		FormatOptionsTab _optionsTab;
		DrawContextTab _dcTab;
		FileInfoTab _fileInfoTab;
		PageInfoTab _pageTab;

		public PagePropsDialog(Form owner) : base( owner )
		{
			_propTab = new PropertyTab( );
			_propTab.Text = "Details";
			_propTab.ShowApply = true;
			_propTab.Changed += new EventHandler( OnValueChanged );
			_propTab.Apply += new EventHandler( OnValueChanged );
			
			_optionsTab = new FormatOptionsTab( );
			_optionsTab.ShowDefault = true;
			
			_dcTab = new DrawContextTab( );
			_dcTab.Apply += new EventHandler( OnValueChanged );
			
			_fileInfoTab = new FileInfoTab( this );
			_pageTab = new PageInfoTab( this );
			
			SuspendLayout( );
			AddTabPage( _propTab );
			AddTabPage( _pageTab );
			AddTabPage( _fileInfoTab );
			AddTabPage( _optionsTab );
			AddTabPage( _dcTab );
	
			Name = "PagePropsDialog";
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			StartPosition = FormStartPosition.Manual;
			// Taken after all tabs are added, so the window can be enlarged but never shrunk below
			// its initial size.
			this.MinimumSize = this.Size;
			Text = "Page Properties...";
			ResumeLayout( false );
		}

		protected override void Dispose( bool disposing )
		{
			_page = null;
			if( _propTab != null ) 
			{
				_propTab.Changed -= new EventHandler( OnValueChanged );
				_propTab.Apply -= new EventHandler( OnValueChanged );
				_propTab = null;
			}
			if( _dcTab != null )
			{
				_dcTab.Apply -= new EventHandler( OnValueChanged );
				_dcTab = null;
			}
			_optionsTab = null;
			_fileInfoTab = null;
			_pageTab = null;
			base.Dispose( disposing );
		}
		
		
		public PvTabPage SelectedPage
		{
			set
			{
				// value must be non-null, and its Page must be non-null as well, since each tab is
				// filled from it.
				_page = value.Page;
				_propTab.Selected = _page;
				_propTab.SelectedIndex = value.SelectedIndex;
				_pageTab.PageInfo = _page.PageInfo;
				_fileInfoTab.Storable = _page;
				_dcTab.DrawContext = _page.DrawContext;
				_optionsTab.Options = value.FormatOptions;
			}
		}
		
		
		public int SelectedIndex
		{
			get { return _propTab.SelectedIndex; }
		}
		
		public DrawContext DrawContext
		{
			get { return _dcTab.DrawContext; }
		}
		
		public PageInfo PageInfo
		{
			get { return _pageTab.PageInfo; }
		}
		
		
		public PagePropsChangeState ValueChanged
		{
			get
			{
				// Drawing-context edits count as applied only when the format options have the
				// flag with value 16 set. For example, with options 17 and a changed drawing
				// context the result is Changed, while with options 1 it falls through to the next
				// check.
				if( _propTab.ValueChanged || 
					(_dcTab.ValueChanged && ((int)_optionsTab.Options & 16) != 0) )
					return PagePropsChangeState.Changed;
				if(  _optionsTab.ValueChanged || _pageTab.ValueChanged )
					return PagePropsChangeState.ChangeOnConfirm;
				
				return PagePropsChangeState.Unchanged;
			}
		}
		
		public XmlFormatOptions FormatOptions
		{
			get	{ return _optionsTab.Options; }
		}
		
		
		
		public XmlFormatOptions DefaultOptions
		{
			set	{ _optionsTab.DefaultOptions = value; }
		}
		
		
		/// <summary>
		/// _page is set only by the SelectedPage setter, so this handler relies on that having
		/// happened before any tab raises an event.
		/// </summary>
		private void OnValueChanged( object s, EventArgs e )
		{ _page.Sync( ); }
	}
}
