using System;
using System.Collections;

using Drareno.Alias;
using Drareno.Drawing;
using Drareno.Pages;
using Drareno.Printing.Data;
using Drareno.Services;
using Drareno.Xml;

namespace Drareno.Printing.Layout
{
	/// <summary>
	/// Lays a workpiece out into report pages. Each entry goes to the first entry layouter that
	/// can format it; the layouters stack their frames in the body of the current inner page and
	/// ask for a new one when the body is full.
	/// A report page is a container page holding one inner page. An inner page is a page with the
	/// paper of the template and a copy of the template's frame with the alias key "Page"; inside
	/// it the frame with the key "Body" takes the entries (without one the "Page" frame itself,
	/// and without a "Page" frame a frame covering the page's margins). The other template frames
	/// the layouters copy are found by their keys: "Frame", "Comment", "Element",
	/// "Front.Header" and the record frames.
	/// </summary>
	internal class ReportLayouter
	{
		public const string PAGE_KEY = "Page";
		public const string BODY_KEY = "Body";

		private IReportTemplate _template;
		private RWorkpiece _workpiece;
		private LayoutAttributes _attribs;
		private DrawContext _context;
		private ReportPageList _pages = new ReportPageList();
		private EntryLayouter[] _layouters;

		private IPage _inner;
		private IFrame _body;

		/// <summary>
		/// Creates the layouter. The template is changed while laying out (sorted element frames
		/// are added to it), so it must be a copy owned by this run.
		/// </summary>
		public ReportLayouter(IReportTemplate template, RWorkpiece workpiece, LayoutAttributes attribs, DrawContext context)
		{
			_template = template;
			_workpiece = workpiece;
			_attribs = attribs != null ? attribs : new LayoutAttributes();
			_context = context;
			_layouters = new EntryLayouter[]
			{
				new ElementLayouter(this),
				new CommentLayouter(this),
				new RecordLayouter(this),
				new TextLayouter(this),
				new ImageLayouter(this),
				new FrameLayouter(this),
				new PageLayouter(this),
				new PageBreakLayouter(this)
			};
		}

		#region Properties used by the entry layouters

		public IReportTemplate Template
		{
			get { return _template; }
		}

		public RWorkpiece Workpiece
		{
			get { return _workpiece; }
		}

		public LayoutAttributes LayoutAttributes
		{
			get { return _attribs; }
		}

		/// <summary>
		/// The pages laid out so far.
		/// </summary>
		public IReportPageList ReportPages
		{
			get { return _pages; }
		}

		/// <summary>
		/// The number of the last report page (1-based), 0 before the first one.
		/// </summary>
		public int CurrentPageNr
		{
			get { return _pages.Count; }
		}

		#endregion

		/// <summary>
		/// Lays out all entries in their order and returns the pages. Without a template no page
		/// is made; with one, at least one page is made even for an empty workpiece.
		/// </summary>
		public ReportPageList Layout()
		{
			if (_template == null)
			{
				return _pages;
			}

			_workpiece.Sort();
			foreach (REntry entry in new ArrayList(_workpiece.Entries))
			{
				EntryLayouter layouter = null;
				foreach (EntryLayouter l in _layouters)
				{
					if (l.CanFormat(entry))
					{
						layouter = l;
						break;
					}
				}
				try
				{
					if (layouter != null) layouter.Layout(entry);
					else Logger.LogWarning(this, "Layout", "No layouter for entry: " + entry);
				}
				catch (Exception e)
				{
					Logger.LogError(this, "Layout", "Layout of entry failed: " + entry, e);
				}
			}

			if (_pages.Count < 1)
			{
				GetBodyFrame();
			}
			return _pages;
		}

		/// <summary>
		/// Appends a new, empty report page and returns it; the current inner page is closed.
		/// </summary>
		public IContainerPage CreateContainerPage()
		{
			ContainerPage page = new ContainerPage(_pages.Count + 1, CopyPaper());
			if (_context != null)
			{
				page.DrawContext.Parent = _context;
			}
			_pages.Add(page);
			_inner = null;
			_body = null;
			return page;
		}

		/// <summary>
		/// Closes the current inner page; the next request for the body starts a new page. So a
		/// page break at the end, or two in a row, make no empty page.
		/// </summary>
		public void CreateInnerPage()
		{
			_inner = null;
			_body = null;
		}

		/// <summary>
		/// The body of the current inner page; starts a new page when none is open. Null only
		/// without a template.
		/// </summary>
		public IFrame GetBodyFrame()
		{
			if (_body == null && _template != null)
			{
				IContainerPage outer = CreateContainerPage();
				_inner = NewInnerPage(outer.PageNumber);
				outer[0] = _inner;
				_body = AliasUtil.LookupFirst(_inner, BODY_KEY) as IFrame;
				if (_body == null)
				{
					_body = AliasUtil.LookupFirst(_inner, PAGE_KEY) as IFrame;
				}
				if (_body == null)
				{
					PaperInfo p = _inner.PaperInfo;
					Frame f = new Frame(BODY_KEY, 0, 0,
						p.Width - p.LeftMargin - p.RightMargin,
						p.Height - p.TopMargin - p.BottomMargin, 0);
					f.AliasKey = BODY_KEY;
					_inner.Shapes.Add(f);
					_body = f;
				}
			}
			return _body;
		}

		/// <summary>
		/// The y below the content already placed in the body, 0 for an empty body.
		/// </summary>
		public float GetBottomOffset(IFrame body)
		{
			float y = 0;
			if (body != null)
			{
				foreach (object s in body.Shapes)
				{
					IRect r = s as IRect;
					if (r != null)
					{
						y = Math.Max(y, r.Y + r.Height);
					}
				}
			}
			return y;
		}

		/// <summary>
		/// Pages keep the paper object they are given, so each gets its own copy.
		/// </summary>
		private PaperInfo CopyPaper()
		{
			PaperInfo paper = new PaperInfo();
			if (_template != null) paper.Set(_template.PaperInfo);
			return paper;
		}

		private IPage NewInnerPage(int pageNr)
		{
			Page page = new Page(pageNr, CopyPaper());
			IFrame frame = AliasUtil.LookupFirst(_template, PAGE_KEY) as IFrame;
			if (frame != null)
			{
				IFrame copy = (IFrame)XmlFacade.Copy(frame);
				copy.AliasKey = PAGE_KEY;
				page.Shapes.Add(copy);
			}
			AliasUtil.InsertAliases(page, _workpiece.GetAliases());
			return page;
		}
	}
}
