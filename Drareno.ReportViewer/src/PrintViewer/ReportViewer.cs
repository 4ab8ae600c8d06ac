/*
 * Singleton report-viewer application that exposes its main view as a report service and as a page
 * provider for printing. Add, Remove, Select, RemoveAll and RequestLock pass their work to the
 * view's thread through delegates bound in CreateView. These calls are dropped while the view or
 * its window handle does not exist yet. SelectedPages turns the selected report and the view's
 * send-to mode into pages, evaluating aliases first. The print service given to Init is kept
 * statically for the static remove helpers.
 */
using Drareno.Applic;
using Drareno.Printing;
using Drareno.Services;
using Drareno.Services.Common;
using Drareno.Services.Pages;
using Drareno.Services.Printing;
using Drareno.Services.PrinterOptions;
using System;
using System.Collections;
using System.Drawing;

namespace Drareno.PrintViewer
{
	internal class ReportViewer : PApplicBase, IReportService, IPageProvider
	{
		private static readonly IReport[] EMPTY = new IReport[0];

		private ReportDelegate _add;
		private ReportDelegate _remove;
		private ReportDelegate _select;
		private VoidDelegate   _removeAll;
		private VoidDelegate   _lock;
		private View.RepMainView _view;
		private static ReportViewer _instance = null;
		private static IPrintService _printService = null;

		/// <summary>
		/// Creation goes through ApplicationStarter with StartApp, whose constructor stores itself
		/// in _instance; the lock serialises the null check and the start, and the getter returns
		/// whatever _instance holds afterwards.
		/// </summary>
		internal static IReportService Instance
		{
			get
			{ 
				lock( typeof(ReportViewer) ) // safe singleton
				{
					if ( _instance == null )
					{
						new ApplicationStarter("ReportViewer", new ApplicationInit(ReportViewer.StartApp));
					}
					return _instance;
				}
			}
		}

		private static void StartApp()
		{
			new ReportViewer();
		}
        
		/// <summary>
		/// Does nothing until Init has supplied a print service; RemoveAllReports behaves the same
		/// way.
		/// </summary>
		internal static void RemoveReport(IReport report)
		{
			if ( _printService != null )
			{
				_printService.RemoveReport(report);
			}
		}

		internal static void RemoveAllReports()
		{
			if ( _printService != null )
			{
				_printService.DeleteAllReports();
			}
		}

		private ReportViewer() : base()
		{
			_instance = this;
			Start();
		}

		protected override IPrinterClient PrintClient
		{
			get{ return _view; }
		}
        
		/// <summary>
		/// Binds the marshalling delegates to the new view; until this runs, _view is null and the
		/// IReportService methods skip their work.
		/// </summary>
		protected override ServiceView CreateView()
		{
			_view = new View.RepMainView(this);
			_add = new ReportDelegate(_view.Add);
			_remove = new ReportDelegate(_view.Remove);
			_select = new ReportDelegate(_view.Select);
			_removeAll = new VoidDelegate(_view.RemoveAll);
			_lock = new VoidDelegate(_view.RequestLock);
			return _view;
		}
		#region IBrowsableService Members

		string IBrowsableService.Name
		{
			get{ return base.Name; }
		}

		Image IBrowsableService.Image
		{
			get { return base.Image; }
		}

		#endregion
		#region IPageProvider Members

		/// <summary>
		/// Pages to print/bundle
		/// </summary>
		public ICollection SelectedPages
		{
			get
			{ 
				IReport report = _view.SelectedReport;
				if ( report!= null )
				{
					// Waits for layout to finish before pages are read and their aliases
					// evaluated.
					report.WaitForLayout();
					switch(_view.SendToBehaviour)
					{
						// Current page only; when the report has no selected page, control leaves
						// the switch and EMPTY is returned.
						case PrintViewer.View.SendToEnum.CurrentPage:
						{
							Drawing.IPage page = report.SelectedPage;
							if ( page != null )
							{
								Alias.AliasUtil.EvaluateAliases(page, typeof(Drawing.PageInfoAttrib), page.DrawContext);
								return new Drawing.IPage[1]{page};
							}
							break;
						}
						case PrintViewer.View.SendToEnum.AllPages:
						{
							foreach(Drawing.IPage page in report.Pages)
							{
								Alias.AliasUtil.EvaluateAliases(page, typeof(Drawing.PageInfoAttrib), page.DrawContext);
							}
							return report.Pages;
						}
						// The template is returned as is, without alias evaluation.
						case PrintViewer.View.SendToEnum.Template:
						{
							return new Drawing.IPage[1] { report.Template };
						}
					}
				}
				return EMPTY; 
			}
		}

		#endregion
		#region IReportService Members

		public void Add(IReport r)
		{
			try
			{
				if ( _view != null && _view.IsHandleCreated )
				{
					// BeginInvoke queues the call on the view's thread and returns at once, so the
					// report may be added only after this method has returned.
					_view.BeginInvoke(_add, new object[]{r});
				}
			}
			catch(NullReferenceException ex)
			{
                Services.Logger.LogError(this, "Add", "", ex);
			}
		}

		public void Remove(IReport r)
		{
			try
			{
				if ( _view != null && _view.IsHandleCreated )
				{
					_view.BeginInvoke(_remove, new object[]{r});
				}
			}
			catch(NullReferenceException ex)
			{
				Services.Logger.LogError(this, "Remove", "", ex);
			}
		}

		public void RemoveAll()
		{
			try
			{
				if ( _view != null && _view.IsHandleCreated )
				{
					_view.BeginInvoke(_removeAll);
				}
			}
			catch(NullReferenceException ex)
			{
				Services.Logger.LogError(this, "RemoveAll", "", ex);
			}
		}

		public void RequestLock()
		{
			try
			{
				if ( _view != null && _view.IsHandleCreated )
				{
					// Unlike the other methods this uses Invoke, so the caller blocks until the
					// view has run RequestLock.
					_view.Invoke(_lock);
				}
			}
			catch(NullReferenceException ex)
			{
				Services.Logger.LogError(this, "RequestLock", "", ex);
			}
		}

		public void Select(IReport r)
		{
			try
			{
				if ( _view != null && _view.IsHandleCreated )
				{
					_view.BeginInvoke(_select, new object[]{r});
				}
			}
			catch(NullReferenceException ex)
			{
				Services.Logger.LogError(this, "Select", "", ex);
			}
		}

		public void Init(IPrintService printService)
		{
			// Stored in a static field shared with RemoveReport and RemoveAllReports.
			_printService = printService;
		}
        #endregion

		#region IPrinterHandler Members

		/// <summary>
		/// The IPrinterHandler members only forward to the base class implementations.
		/// </summary>
		void IPrinterHandler.UsePrinter(string name)
		{
			base.UsePrinter(name);
		}

		void IPrinterHandler.OnPrinterChanged(string name)
		{
			base.OnPrinterChanged(name);
		}

		event PrinterDelegate IPrinterHandler.PrinterChanged
		{
			add     { base.PrinterChanged += value; }
			remove  { base.PrinterChanged -= value; }
		}

		string IPrinterHandler.PrinterName
		{
			get{ return base.PrinterName; }
		}
		#endregion
	}
}
