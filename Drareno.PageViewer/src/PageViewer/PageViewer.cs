/*
 * Acts as the single page-handler service: a lazily started application whose main view shows
 * pages, and whose IPageHandler calls come in from other threads. Instance starts the application
 * once, and the private constructor stores itself as the shared instance. CreateView builds the
 * main view and binds the delegates that Add, Remove, Select, RemoveAll and RequestLock marshal
 * onto the view's thread. Static helpers pass page numbering and page removal to a plot service
 * once Init has supplied one.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using Drareno.Applic;
using Drareno.Drawing;
using Drareno.Icons;
using Drareno.Services;
using Drareno.Services.Common;
using Drareno.Services.Pages;
using Drareno.Services.Plotting;

namespace Drareno.PageViewer
{
	internal class PageViewer: PApplicBase, IPageHandler
	{
	
		
		///////////////////////////////////////////////////////
		// singleton pattern
		private static readonly IPage[] EMPTY = new IPage[ 0 ];
		/// <summary>
		/// Assigned only by the private constructor, which StartApp runs; the getter returns
		/// whatever this holds after the starter has been created.
		/// </summary>
		private static PageViewer _instance = null;
		internal static IPageHandler Instance
		{
			get
			{
				// Locking on the type serialises concurrent first calls, so only one
				// ApplicationStarter is created while _instance is still null.
				lock( typeof( PageViewer ) )
				{
					if( _instance == null )
						new ApplicationStarter( "PageViewer", 
							new ApplicationInit( StartApp ) );

					return _instance;
				}
			}
		}
		
		private static void StartApp( )
		{ new PageViewer( ); }

		///////////////////////////////////////////////////////
		// shared data
		private static IPlotService _plotService = null;
		/// <summary>
		/// Fallback page counter, used only while no plot service has been supplied.
		/// </summary>
		private static int _pageNr = 0;
		
		
		internal static int GeneratePageNumber( )
		{
			// Without a plot service, numbering is local and starts at 1: the first call returns
			// 1, the second 2.
			if( _plotService != null )
				return _plotService.GeneratePageNumber( );
			else
				return ++_pageNr;
		}
		
		/// <summary>
		/// With no plot service set, removal is silently skipped.
		/// </summary>
		internal static void RemovePage( IPage page )
		{
			if( _plotService != null )
			{
				_plotService.RemovePage( page );
			}
		}
		
		internal static void RemoveAllPages( )
		{
			if( _plotService != null )
			{
				_plotService.DelAllPages( );
			}
		}

		///////////////////////////////////////////////////////
		// "instance" methods go here!

		/////////////////////////////////////////////////
		// private constructor for singleton pattern
		private PageViewer( )
		{
			_instance = this;
			Start( );
		}
		
		public void Init( IPlotService plotService )
		{
			_plotService = plotService;
		}

		/////////////////////////////////////////////////
		// request from IPrinterHandler
		protected override IPrinterClient PrintClient
		{
			get { return _view; }
		}

		/////////////////////////////////////////////////
		// request from Application
		private PvMainView _view;

		/// <summary>
		/// Bound to the view's methods in CreateView, so they stay null until the view exists; the
		/// callers' _view null check covers that window.
		/// </summary>
		private PageDelegate _add, _remove, _select;
		private VoidDelegate _removeAll, _lock;
		
		protected override ServiceView CreateView( )
		{ 
			_view = new PvMainView( this );
			
			_add = new PageDelegate( _view.Add );
			_remove = new PageDelegate( _view.Remove );
			_select = new PageDelegate( _view.Select );
			_removeAll = new VoidDelegate( _view.RemoveAll );
			_lock = new VoidDelegate( _view.RequestLock );
			
			return _view;
		}

		/// <summary>
		/// Holds at most one page: a fresh one-element array when the view has a selection,
		/// otherwise the shared empty array.
		/// </summary>
		public ICollection SelectedPages
		{
			get 
			{ 
				if( _view != null && _view.SelectedPage != null )
				{
					IPage[] selected = new IPage[ 1 ];
					selected[0] = _view.SelectedPage;
					return selected;
				}
				else
					return EMPTY;
			}
		}

		///////////////////////////////////////////////////////
		// request from IPageHandler

		public void RequestLock( )
		{
			try
			{
				// Invoke waits for the view's thread to run the lock request, unlike the other
				// calls, which queue with BeginInvoke and return at once. Both need a created
				// window handle, hence the IsHandleCreated check.
				if( _view != null && _view.IsHandleCreated )
					_view.Invoke( _lock );
			}
			catch( NullReferenceException ex )
			{
				Logger.LogError( this, "RequestLock", "", ex );
			}
		}
		
		/// <summary>
		/// Calls arriving before the view exists or has a handle are dropped, not queued.
		/// </summary>
		public void Add( IPage page )
		{
			try 
			{
				if( _view != null && _view.IsHandleCreated )	
					_view.BeginInvoke( _add, new object[] { page } );
			}
			catch( NullReferenceException ex )
			{
				Logger.LogError( this, "Add", "", ex );
			}
		}

		public void Remove( IPage page )
		{
			try
			{
				if( _view != null && _view.IsHandleCreated )	
					_view.BeginInvoke( _remove, new object[] { page } );
			}
			catch( NullReferenceException ex )
			{
				Logger.LogError( this, "Remove", "", ex );
			}
		}

		public void RemoveAll( )
		{
			try
			{
				if( _view != null && _view.IsHandleCreated )	
					_view.BeginInvoke( _removeAll );
			}
			catch( NullReferenceException ex )
			{
				Logger.LogError( this, "RemoveAll", "", ex );
			}
		}
		
		public void Select( IPage page )
		{
			try
			{
				if( _view != null && _view.IsHandleCreated )	
					_view.BeginInvoke( _select, new object[] { page } );
			}
			catch( NullReferenceException ex )
			{
				Logger.LogError( this, "Select", "", ex );
			}
		}
	
		// =====================================================
		// new Interfaces
		string IBrowsableService.Name { get { return Name; } }
		/// <summary>
		/// These explicit interface members only forward to the inherited members of the same name.
		/// </summary>
		Image IBrowsableService.Image { get { return Image; } }
		void Services.Common.IPrinterHandler.UsePrinter( string a ) { UsePrinter( a ); }
		void Services.Common.IPrinterHandler.OnPrinterChanged( string a ) { OnPrinterChanged( a ); }
		string Services.Common.IPrinterHandler.PrinterName { get { return PrinterName; } }
		event PrinterDelegate Services.Common.IPrinterHandler.PrinterChanged 
		{
			add { PrinterChanged += value; }
			remove { PrinterChanged -= value; }
		}
	}
}
