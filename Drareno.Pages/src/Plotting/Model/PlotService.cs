using System;
using System.Collections;
using System.IO;
using System.Text;

using Drareno.Drawing;
using Drareno.Pages;
using Drareno.Printer;
using Drareno.Services;
using Drareno.Services.Pages;
using Drareno.Services.Plotting;
using Drareno.Services.Printing;
using Drareno.Util;
using Drareno.Xml;
using DrareNo.Zip;
using Math = System.Math;

namespace Drareno.Plotting.Model
{
	/// <summary>
	/// This class implements <see cref="Drareno.Services.Plotting.IPlotService"/>: the top of the
	/// handler chain. It keeps the pages, numbered from 1, tells the viewers about them, prints
	/// them and hands them over to reports.
	/// </summary>
	public class PlotService : Plot3DHandler, IPlotService
	{
		//----------------------------------------------------------------------
		#region Singleton

		/// <summary>
		/// Implements singleton pattern (so there is always exactly one instance).
		/// </summary>
		public static IPlotService Instance
		{
			get
			{
				lock (typeof(PlotService))
				{
					// The constructor stores itself in _instance.
					if (_instance == null) new PlotService();
					return _instance;
				}
			}
		}

		/// <summary>
		/// Private singleton constructor.
		/// </summary>
		private PlotService()
		{
			if (_instance == null)
			{
				_instance = this;

				_pages = new SortedList();
				_viewerReg = new ViewerRegistry(this);
				_current = null;
				_nextNr = 1;
			}
		}

		// singleton instance:
		internal static PlotService _instance = null;

		// manager fields:
		private SortedList _pages;
		private ViewerRegistry _viewerReg;
		private IPage _current;
		private int _nextNr;

		#endregion Singleton
		//----------------------------------------------------------------------
		#region PServiceBase, PlotServiceBase

		protected override bool Logging
		{
			get
			{
				_viewerReg.RequestLock();
				return base.Logging;
			}
		}

		protected override ICollection Pages
		{
			get { return _pages.Values; }
		}

		public string RootKey
		{
			set { _viewerReg.RootKey = value; }
		}

		protected override void NotifyUsePrinter(string name)
		{
			_viewerReg.UsePrinter(name);
		}

		protected override void InitViewerRegistry()
		{
			IEnumerable result = Registry.GetServices(typeof(IPageHandler));
			foreach (IPageHandler viewer in result)
			{
				if (Logging) LogDebug("ServiceRegistry.Set", "Found PageHandler: " + viewer.GetType());
				// Each viewer found at start-up is handed the pages that already exist.
				_viewerReg.AddViewer(viewer, Pages);
			}
		}

		protected override void OnServiceRegistered(object source, ServiceEventArgs args)
		{
			base.OnServiceRegistered(source, args);

			if (typeof(IPageHandler).IsAssignableFrom(args.Type))
			{
				IPageHandler viewer = Registry.GetService(args.Id) as IPageHandler;
				if (viewer != null) _viewerReg.AddViewer(viewer, Pages);
			}
		}

		protected override void OnServiceUnregistered(object source, ServiceEventArgs args)
		{
			base.OnServiceUnregistered(source, args);

			IPageHandler viewer = Registry.GetService(args.Id) as IPageHandler;
			if ((viewer != null) && (_viewerReg.ContainsViewer(viewer)))
			{
				_viewerReg.RemoveViewer(viewer, Pages);
			}
		}

		/// <summary>
		/// Page number 0 stands for the current page.
		/// </summary>
		protected override int GetPageNr(int pageNr)
		{
			if (pageNr == 0 && _current != null) return _current.PageNumber;
			return pageNr;
		}

		protected override IPage GetPage(int pageNr)
		{
			return _pages[GetPageNr(pageNr)] as IPage;
		}

		#endregion
		//----------------------------------------------------------------------
		#region IPageDepository

		/// <summary>
		/// A new page number above every number in use and every number handed out before, so
		/// pages numbered in a row before they are added don't collide.
		/// </summary>
		public override int GeneratePageNumber()
		{
			lock (_pages)
			{
				_nextNr = Math.Max(_nextNr, MaxPageNumber + 1);
				return _nextNr++;
			}
		}

		public int MaxPageNumber
		{
			get { return _pages.Count > 0 ? (int)_pages.GetKey(_pages.Count - 1) : 0; }
		}

		public bool IsValid(int pageNr)
		{
			return GetPage(pageNr) != null;
		}

		/// <summary>
		/// Adds the page under the number; 0 takes the page's own number when it is free, else a
		/// new one. A page under the same number is replaced. The page becomes the current one.
		/// </summary>
		public override void AddPage(int pageNr, IPage page)
		{
			if (page == null)
			{
				Logger.LogError(this, "AddPage", "Page is null", null);
				return;
			}
			if (pageNr <= 0)
			{
				pageNr = (page.PageNumber > 0 && !_pages.ContainsKey(page.PageNumber))
					? page.PageNumber : GeneratePageNumber();
			}
			// base.Logging: XmlHandler calls AddPage and DelPage holding GdiSyncRoot, and this
			// Logging's viewer lock would wait for a viewer thread that is painting under that lock.
			if (base.Logging) LogDebug("AddPage", "#" + pageNr + " (" + page.GetType().Name + ")");

			IPage old = _pages[pageNr] as IPage;
			if (old != null && old != page)
			{
				_pages.Remove(pageNr);
				_viewerReg.RemovePage(old);
			}
			page.PageNumber = pageNr;
			_pages[pageNr] = page;
			_current = page;
			_viewerReg.AddPage(page);
		}

		public void AddPage(int pageNr, string format, string layout, float width, float height)
		{
			if (Logging) LogDebug("AddPage", "#" + pageNr + ", format=" + format + ", layout=" + layout + ", w=" + Format(width) + ", h=" + Format(height));
			AddPage(pageNr, new Page(pageNr, CreatePaper(format, layout, width, height)));
		}

		public void AddPage(int pageNr, byte[] buffer, bool zipped)
		{
			if (Logging) LogDebug("AddPage", "#" + pageNr + ", #buffer=" + (buffer != null ? buffer.Length : -1) + ", zipped=" + zipped);
			string content = Decode("AddPage", buffer, zipped);
			if (content == null) return;
			try
			{
				IPage page;
				lock (ContainerBase.GdiSyncRoot)
				{
					using (TextReader reader = new StringReader(content))
						page = (IPage)XmlFacade.Parse(reader);
				}
				AddPage(pageNr, page);
			}
			catch (Exception e)
			{
				Logger.LogError(this, "AddPage", "Unable to decode page", e);
			}
		}

		public void AddHpglPage(int pageNr)
		{
			if (Logging) LogDebug("AddHpglPage", "#" + pageNr);
			AddPage(pageNr, new HpglPage(pageNr));
		}

		/// <summary>
		/// Sets or appends HP-GL/2 commands to an HPGL page.
		/// </summary>
		public void InsertHpglCmds(int pageNr, byte[] buffer, bool append, bool zipped)
		{
			if (Logging) LogDebug("InsertHpglCmds", "#" + pageNr + ", #buffer=" + (buffer != null ? buffer.Length : -1) + ", append=" + append + ", zipped=" + zipped);
			HpglPage page = GetPage(pageNr) as HpglPage;
			if (page == null)
			{
				Logger.LogError(this, "InsertHpglCmds", "HPGL Page not found: #" + pageNr, null);
				return;
			}
			string cmds = Decode("InsertHpglCmds", buffer, zipped);
			if (cmds == null) return;
			lock (ContainerBase.GdiSyncRoot)
			{
				string old = page.Commands;
				page.Commands = (append && old != null) ? old + cmds : cmds;
			}
		}

		public void AddContainer(int pageNr, string format, string layout, float width, float height)
		{
			if (Logging) LogDebug("AddContainer", "#" + pageNr + ", format=" + format + ", layout=" + layout + ", w=" + Format(width) + ", h=" + Format(height));
			AddPage(pageNr, new ContainerPage(pageNr, CreatePaper(format, layout, width, height)));
		}

		/// <summary>
		/// Puts a copy of a page into a container page, at slot position (from 0), or into the
		/// first free slot for a negative position.
		/// </summary>
		public void InsertPage(int contNr, int pageNr, int position)
		{
			if (Logging) LogDebug("InsertPage", "container=#" + contNr + ", page=#" + pageNr + ", pos=" + position);
			IPage page = GetPage(pageNr);
			if (page == null)
			{
				Logger.LogError(this, "InsertPage", "Page not found: #" + pageNr, null);
				return;
			}
			IPage copy;
			lock (ContainerBase.GdiSyncRoot) copy = (IPage)XmlFacade.Copy(page);
			InsertInContainer(contNr, copy, position);
		}

		public void InsertPage(int contNr, string fileName, int position)
		{
			if (Logging) LogDebug("InsertPage", "container=#" + contNr + ", file=" + fileName + ", pos=" + position);
			IPage page = null;
			try
			{
				lock (ContainerBase.GdiSyncRoot) page = PageUtil.Load(fileName) as IPage;
			}
			catch (Exception e)
			{
				Logger.LogError(this, "InsertPage", "Unable to load page '" + fileName + "'", e);
				return;
			}
			if (page == null)
			{
				Logger.LogError(this, "InsertPage", "No page in file '" + fileName + "'", null);
				return;
			}
			InsertInContainer(contNr, page, position);
		}

		public void SetContainerProps(int contNr, int pageCount, bool rotateLeft)
		{
			if (Logging) LogDebug("SetContainerProps", "container=#" + contNr + ", count=" + pageCount + ", rotateLeft=" + rotateLeft);
			IContainerPage cont = GetContainer("SetContainerProps", contNr);
			if (cont != null)
			{
				cont.PageCount = pageCount;
				cont.RotateLeft = rotateLeft;
			}
		}

		public override void DelPage(int pageNr)
		{
			if (base.Logging) LogDebug("DelPage", "#" + pageNr);
			IPage page = GetPage(pageNr);
			if (page != null) RemovePage(page);
		}

		public void DelAllPages()
		{
			if (Logging) LogDebug("DelAllPages", "");
			_current = null;
			_pages.Clear();
			// With no page left the numbering starts again at 1.
			_nextNr = 1;
			_viewerReg.RemoveAllPages();
			ForceGarbageCollection();
		}

		public void RemovePage(IPage page)
		{
			int index = _pages.IndexOfValue(page);
			// A page not held in the list is ignored, and viewers are not told.
			if (index < 0) return;
			_pages.RemoveAt(index);
			if (_current == page) _current = null;
			_viewerReg.RemovePage(page);
		}

		/// <summary>
		/// Redraws a page; 0 redraws all pages.
		/// </summary>
		public void Sync(int pageNr)
		{
			if (Logging) LogDebug("Sync", "#" + pageNr);
			if (pageNr == 0)
			{
				foreach (IPage p in Pages) p.Sync();
			}
			else SyncPage(pageNr);
		}

		/// <summary>
		/// Tag 1 makes the page current only, tag 2 selects it in the viewers only, any other
		/// value does both.
		/// </summary>
		public void SelectPage(int pageNr, int tag)
		{
			if (Logging) LogDebug("SelectPage", "#" + pageNr + ", tag=" + tag);
			IPage page = GetPage(pageNr);
			if (page != null)
			{
				if (tag != 2) _current = page;
				if (tag != 1) _viewerReg.SelectPage(page);
			}
			else Logger.LogError(this, "SelectPage", "Page not found: #" + pageNr, null);
		}

		public void SetPageFormat(int pageNr, string format, string orient, float width, float height)
		{
			if (Logging) LogDebug("SetPageFormat", "#" + pageNr + ", format=" + format + ", orient=" + orient + ", w=" + Format(width) + ", h=" + Format(height));
			IPage page = GetPage(pageNr);
			if (page == null)
			{
				Logger.LogError(this, "SetPageFormat", "Page not found: #" + pageNr, null);
				return;
			}
			PaperInfo p = CreatePaper(format, orient, width, height);
			PaperInfo paper = page.PaperInfo;
			paper.PaperFormat = p.PaperFormat;
			paper.Orientation = p.Orientation;
			if (p.PaperFormat == PaperFormat.Userdef)
			{
				paper.Width = p.Width;
				paper.Height = p.Height;
			}
		}

		public void SetPageMargins(int pageNr, float left, float right, float top, float bottom)
		{
			if (Logging) LogDebug("SetPageMargins", "#" + pageNr + ", l=" + Format(left) + ", r=" + Format(right) + ", t=" + Format(top) + ", b=" + Format(bottom));
			IPage page = GetPage(pageNr);
			if (page == null)
			{
				Logger.LogError(this, "SetPageMargins", "Page not found: #" + pageNr, null);
				return;
			}
			page.PaperInfo.LeftMargin = left;
			page.PaperInfo.RightMargin = right;
			page.PaperInfo.TopMargin = top;
			page.PaperInfo.BottomMargin = bottom;
		}

		#endregion
		//----------------------------------------------------------------------
		#region IPrinterHandler

		public void SetPrintName(int pageNr, string printName, bool append)
		{
			if (Logging) LogDebug("SetPrintName", "#" + pageNr + ", printName=" + printName + ", append=" + append);
			IPage page = GetPage(pageNr);
			if (page != null)
			{
				page.PageInfo.RawPrintName = printName;
				page.PageInfo.AppendTimeStamp = append;
			}
			else Logger.LogError(this, "SetPrintName", "Page not found: #" + pageNr, null);
		}

		public void PrintPage(int pageNr)
		{
			if (Logging) LogDebug("PrintPage", "#" + pageNr);
			IPage page = GetPage(pageNr);
			if (page == null)
			{
				Logger.LogError(this, "PrintPage", "Page not found: #" + pageNr, null);
				return;
			}
			Print(page.PageInfo.PrintName, new IPage[] { page });
		}

		public void PrintAllPages(string name)
		{
			if (Logging) LogDebug("PrintAllPages", "name=" + name);
			if (_pages.Count > 0) Print(name, new ArrayList(Pages));
		}

		public void ExportPdf(string pageNrs, string fileName, string outputDir, string format, string showResult)
		{
			if (Logging) LogDebug("ExportPdf", "pageNrs=" + pageNrs + ", file=" + fileName);
			ICollection pages = FilterPages(pageNrs);
			if (pages.Count > 0)
			{
				string name = null;
				foreach (IPage p in pages)
				{
					name = p.PageInfo.PrintName;
					break;
				}
				ExportPdf(new SimplePageList(name, pages), fileName, outputDir, format, showResult);
			}
		}

		#endregion
		//----------------------------------------------------------------------
		#region Reports

		/// <summary>
		/// Copies a frame (or page) into a report entry of the print service.
		/// </summary>
		public void InsertInReport(string path, string handle, string entryId, int entryOrd, string label)
		{
			if (Logging) LogDebug("InsertInReport", FormatPath(path) + ", handle=" + handle + ", id=" + entryId + ", ord=" + entryOrd + ", label=" + label);
			IFrame frame = GetFrame(path);
			if (frame == null) return;
			IPrintService printService = GetPrintService();
			if (printService == null) return;
			lock (ContainerBase.GdiSyncRoot)
			{
				IPage page = frame as IPage;
				if (page != null) printService.ImportPage(this, handle, entryId, entryOrd, label, page);
				else printService.ImportFrame(this, handle, entryId, entryOrd, label, frame);
			}
		}

		/// <summary>
		/// Copies pages into report entries. With several pages each entry id gets "_" and the
		/// page number, and the entry order grows by increment from page to page.
		/// </summary>
		public void InsertPagesInReport(string pageNrs, string handle, string entryId, int entryOrd, string label, int increment)
		{
			if (Logging) LogDebug("InsertPagesInReport", "pageNrs=" + pageNrs + ", handle=" + handle + ", id=" + entryId + ", ord=" + entryOrd + ", label=" + label + ", inc=" + increment);
			IPrintService printService = GetPrintService();
			if (printService == null) return;
			ICollection pages = FilterPages(pageNrs);
			bool several = pages.Count > 1;
			int ord = entryOrd;
			lock (ContainerBase.GdiSyncRoot)
			{
				foreach (IPage page in pages)
				{
					string id = several ? entryId + "_" + page.PageNumber : entryId;
					printService.ImportPage(this, handle, id, ord, label, page);
					if (ord != 0) ord += increment;
				}
			}
		}

		#endregion
		//----------------------------------------------------------------------
		#region IViewerManager

		public void SetWindowBounds(int x, int y, int w, int h)
		{
			if (Logging) LogDebug("SetWindowBounds", "x=" + x + "; y=" + y + "; w=" + w + "; h=" + h);
			_viewerReg.SetWindowBounds(x, y, w, h);
		}

		public void SetDoubleBuffer(bool value)
		{
			if (Logging) LogDebug("SetDoubleBuffer", "value=" + value);
			_viewerReg.SetDoubleBuffer(value);
		}

		public void RequestFocus(bool top)
		{
			if (Logging) LogDebug("RequestFocus", "top=" + top);
			_viewerReg.RequestFocus(top);
		}

		#endregion
		//----------------------------------------------------------------------
		#region internal

		/// <summary>
		/// Paper from a format name ("A4", "Userdef"...), a layout ("P"/"Portrait" or
		/// "L"/"Landscape") and, for Userdef, the size in mm.
		/// </summary>
		private PaperInfo CreatePaper(string format, string layout, float width, float height)
		{
			PaperInfo paper = new PaperInfo();
			try
			{
				if (format != null && format.Trim().Length > 0)
					paper.PaperFormat = (PaperFormat)Enum.Parse(typeof(PaperFormat), format.Trim(), true);
			}
			catch (Exception)
			{
				Logger.LogWarning(this, "CreatePaper", "Unknown paper format: '" + format + "'");
			}
			paper.Landscape = layout != null && layout.Trim().ToUpper().StartsWith("L");
			if (paper.PaperFormat == PaperFormat.Userdef && width > 0 && height > 0)
			{
				paper.Width = width;
				paper.Height = height;
			}
			return paper;
		}

		private IContainerPage GetContainer(string method, int contNr)
		{
			IContainerPage cont = GetPage(contNr) as IContainerPage;
			if (cont == null) Logger.LogError(this, method, "Container Page not found: #" + contNr, null);
			return cont;
		}

		private void InsertInContainer(int contNr, IPage page, int position)
		{
			IContainerPage cont = GetContainer("InsertPage", contNr);
			if (cont == null) return;
			lock (ContainerBase.GdiSyncRoot)
			{
				if (position >= 0) cont[position] = page;
				else if (!cont.Add(page)) Logger.LogError(this, "InsertPage", "Container Page is full: #" + contNr, null);
			}
		}

		/// <summary>
		/// Decodes a command buffer: zipped, or plain text in the Latin-3 code page.
		/// </summary>
		private string Decode(string method, byte[] buffer, bool zipped)
		{
			if (buffer == null || buffer.Length < 1)
			{
				Logger.LogError(this, method, "Buffer is empty", null);
				return null;
			}
			try
			{
				return zipped ? ZipUtil.UnzipToString(buffer) : Encoding.GetEncoding(28593).GetString(buffer, 0, buffer.Length);
			}
			catch (Exception e)
			{
				Logger.LogError(this, method, "Unable to decode buffer", e);
				return null;
			}
		}

		/// <summary>
		/// The pages whose numbers the expression names (e.g. "1,3-5"), in page order; empty
		/// means all pages.
		/// </summary>
		private ICollection FilterPages(string pageNrs)
		{
			if ((pageNrs == null) || (pageNrs.Trim().Length < 1)) return new ArrayList(Pages);
			ArrayList result = new ArrayList();
			IntegerSet set = IntegerSet.Parse(pageNrs);
			foreach (IPage p in Pages)
			{
				if (set.Contains(p.PageNumber)) result.Add(p);
			}
			return result;
		}

		private void Print(string name, ICollection pages)
		{
			PrintDoc.PageList = new SimplePageList(name, pages);
			PrintDoc.SafePrint();
			PrintDoc.PageList = null;
		}

		private IPrintService GetPrintService()
		{
			IPrintService svc = (Registry != null) ? Registry.GetService(typeof(IPrintService)) as IPrintService : null;
			if (svc == null) svc = Drareno.Printing.Model.PrintService.Instance;
			return svc;
		}

		#endregion
	}
}
