using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;

using Drareno.Alias;
using Drareno.Drawing;
using Drareno.Printing.Data;
using Drareno.Printing.Layout;
using Drareno.Services;
using Drareno.Util;
using Drareno.Xml;
using Math = System.Math;

namespace Drareno.Printing
{
	/// <summary>
	/// A report: measurement data (the workpiece) laid out into pages by a template. The report
	/// keeps its own copy of the template, so values set into the template's aliases stay with
	/// this report. The layout runs in the background; WaitForLayout blocks until it is done.
	/// While AutoLayout is on, every change of the workpiece, the template or the layout
	/// attributes starts a new layout, and switching AutoLayout on starts one too.
	/// </summary>
	public class Report : IReport
	{
		private string _name;
		private string _aliasKey;
		private int _pageNr;
		private PageInfo _info = new PageInfo();
		private LayoutAttributes _layoutAttr = new LayoutAttributes();
		private RWorkpiece _workpiece = new RWorkpiece();
		private IReportTemplate _template;
		private string _templateFile;
		private ReportPageList _pages = new ReportPageList();
		private int _selected = -1;
		private ReportDrawContext _context;
		private bool _autoLayout = true;

		// layout state, guarded by _layoutLock
		private readonly object _layoutLock = new object();
		private bool _layoutRunning;
		private bool _layoutPending;
		private readonly ManualResetEvent _layoutDone = new ManualResetEvent(true);

		public event ReportHandler Changed;
		public event BusyHandler Changing;

		public Report() : this(null)
		{
		}

		public Report(string name)
		{
			_name = name;
			_context = new ReportDrawContext(this);
			_workpiece.Changed += new EventHandler(OnWorkpieceChanged);
		}

		#region IReport

		/// <summary>
		/// Switching on starts a layout; while off, changes do not lay out.
		/// </summary>
		[Browsable(false)]
		public bool AutoLayout
		{
			get { return _autoLayout; }
			set
			{
				_autoLayout = value;
				if (value) Layout();
			}
		}

		[Browsable(false)]
		public PageInfo PageInfo
		{
			get { return _info; }
			set { _info.Set(value); }
		}

		[Category("Layout")]
		public LayoutAttributes LayoutAttributes
		{
			get { return _layoutAttr; }
			set
			{
				_layoutAttr.Set(value);
				if (_autoLayout) Layout();
			}
		}

		[Category("Report")]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		[Browsable(false)]
		public float Left { get { return 0; } }

		[Browsable(false)]
		public float Top { get { return 0; } }

		/// <summary>Paper width of the template (mm), 0 without one.</summary>
		[Browsable(false)]
		public float Width { get { return _template != null ? _template.PaperInfo.Width : 0; } }

		/// <summary>Paper height of the template (mm), 0 without one.</summary>
		[Browsable(false)]
		public float Height { get { return _template != null ? _template.PaperInfo.Height : 0; } }

		[Browsable(false)]
		public RWorkpiece Workpiece
		{
			get { return _workpiece; }
		}

		/// <summary>
		/// Setting keeps a copy of the template, takes its layout attributes and its name in the
		/// template container.
		/// </summary>
		[Category("Report")]
		public IReportTemplate Template
		{
			get { return _template; }
			set
			{
				_templateFile = (value != null) ? TemplateContainer.Instance.ToName(value) : null;
				SetTemplate(value);
			}
		}

		/// <summary>
		/// The template's name in the template container; setting loads the template by name.
		/// </summary>
		[Category("Report")]
		public string TemplateFile
		{
			get { return _templateFile; }
			set
			{
				IReportTemplate t = (value != null && value.Length > 0) ? TemplateContainer.Instance[value] : null;
				if (t == null && value != null && value.Length > 0)
				{
					Logger.LogWarning(this, "TemplateFile", "Unable to locate Template '" + value + "'");
				}
				_templateFile = value;
				SetTemplate(t);
			}
		}

		[Browsable(false)]
		public int SelectedIndex
		{
			get { return _selected; }
			set { _selected = (_pages.Count > 0) ? Math.Max(0, Math.Min(value, _pages.Count - 1)) : -1; }
		}

		[Browsable(false)]
		public IPage SelectedPage
		{
			get { return (_selected >= 0 && _selected < _pages.Count) ? _pages[_selected] : null; }
			set { SelectedIndex = _pages.IndexOf(value); }
		}

		[Browsable(false)]
		public IReportPageList Pages
		{
			get { return _pages; }
		}

		[Browsable(false)]
		public int PageCount
		{
			get { return _pages.Count; }
		}

		/// <summary>
		/// Waits for a running layout and tells the viewers to redraw.
		/// </summary>
		public void Sync()
		{
			WaitForLayout();
			FireChanged();
		}

		/// <summary>
		/// Starts the layout in the background. A request while a layout runs makes it run once
		/// more when it is done.
		/// </summary>
		public void Layout()
		{
			lock (_layoutLock)
			{
				_layoutPending = true;
				if (_layoutRunning) return;
				_layoutRunning = true;
				_layoutDone.Reset();
			}
			FireChanging(true);
			ThreadPool.QueueUserWorkItem(new WaitCallback(RunLayout));
		}

		/// <summary>
		/// Blocks while a layout runs.
		/// </summary>
		public void WaitForLayout()
		{
			_layoutDone.WaitOne();
		}

		#endregion

		#region IStorable, IPageRef, IAliasCollection

		[Browsable(false)]
		public int PageNumber
		{
			get { return _pageNr; }
			set { _pageNr = Math.Max(value, 0); }
		}

		[Browsable(false)]
		public string File
		{
			get { return _info.FileName; }
			set { _info.FileName = value; }
		}

		[Browsable(false)]
		public string Archive
		{
			get { return _info.ArchiveName; }
			set { _info.ArchiveName = value; }
		}

		[Browsable(false)]
		public bool InArchive
		{
			get { return _info.InArchive; }
		}

		/// <summary>
		/// The file the report was loaded from, else its name, with the report extension.
		/// </summary>
		[Browsable(false)]
		public string DefaultFileName
		{
			get
			{
				string f = File;
				if (f == null || f.Length < 1) f = (_name != null && _name.Length > 0) ? _name : "Report";
				f = System.IO.Path.ChangeExtension(f, FileUtil.REP_EXT);
				return InArchive ? Archive + "@" + f : f;
			}
		}

		[Browsable(false)]
		public DrawContext DrawContext
		{
			get { return _context; }
		}

		[Browsable(false)]
		public IPage Page
		{
			get { return SelectedPage; }
		}

		[Category("Alias")]
		public string AliasId
		{
			get { return "Report"; }
		}

		[Category("Alias")]
		public string AliasKey
		{
			get { return _aliasKey; }
			set { _aliasKey = value; }
		}

		/// <summary>
		/// The template and the laid-out pages.
		/// </summary>
		[Browsable(false)]
		public ICollection AliasElements
		{
			get
			{
				ArrayList l = new ArrayList();
				if (_template != null) l.Add(_template);
				l.Add(_pages);
				return l;
			}
		}

		#endregion

		public override string ToString()
		{
			return "Report '" + _name + "' (" + _pages.Count + " pages)";
		}

		#region internal

		private void SetTemplate(IReportTemplate value)
		{
			IReportTemplate copy = (value != null) ? (IReportTemplate)XmlFacade.Copy(value) : null;
			lock (this)
			{
				_template = copy;
				_layoutAttr.Set(copy != null ? copy.LayoutAttributes : null);
			}
			if (_autoLayout) Layout();
		}

		private void OnWorkpieceChanged(object source, EventArgs args)
		{
			if (_autoLayout) Layout();
		}

		private void RunLayout(object state)
		{
			while (true)
			{
				lock (_layoutLock)
				{
					if (!_layoutPending)
					{
						_layoutRunning = false;
						_layoutDone.Set();
						break;
					}
					_layoutPending = false;
				}
				try
				{
					// The report is locked while its workpiece is read, as the print service
					// locks it while changing the workpiece.
					lock (this)
					{
						IReportTemplate template = (_template != null) ? (IReportTemplate)XmlFacade.Copy(_template) : null;
						ReportLayouter layouter = new ReportLayouter(template, _workpiece, _layoutAttr, _context);
						ReportPageList pages = layouter.Layout();
						_pages.Set(pages);
						SelectedIndex = _selected < 0 ? 0 : _selected;
					}
				}
				catch (Exception e)
				{
					Logger.LogError(this, "Layout", "Layout of report '" + _name + "' failed", e);
				}
			}
			FireChanging(false);
			FireChanged();
		}

		private void FireChanged()
		{
			ReportHandler h = Changed;
			if (h != null) h(this, ReportEventArgs.Empty);
		}

		private void FireChanging(bool busy)
		{
			BusyHandler h = Changing;
			if (h != null) h(this, busy);
		}

		#endregion
	}
}
