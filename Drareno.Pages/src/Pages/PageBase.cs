/*
 * Abstract base for document pages: a frame that is always named "Main", cannot be moved or
 * rotated, and keeps its bounds and spacing in step with its paper settings. Init subscribes to
 * the paper's Changed event and applies the paper once, and Dispose removes that subscription.
 * File, archive and page details are forwarded to a PageInfo, and grid data to an optional
 * provider. Drawing adds background and foreground only around top-level pages.
 */
using System;
using System.ComponentModel;

using Drareno.Util;
using Drareno.Drawing;


namespace Drareno.Pages 
{
	public abstract class PageBase : Frame, IPage
	{
		public static readonly string PageName = "Main"; // special name of Page frames
		

		// @precondition: page != null
		// @return: true if the page can be resized
		internal static bool IsResizable(IPage page) // given frame must be a document page
		{
			// Any IPage that is not a PageBase counts as not resizable.
			PageBase page2 = page as PageBase;
			return (page2 != null ? page2.CanResize : false);
		}


		protected PaperInfo _paper;
		protected PageInfo   _info;
		protected DrawContext _context;


		private int _pageNr = 0;
		private IGridInfoProvider _gridProvider;

		
		public PageBase() : base (PageName)
		{
			Init(0, new PaperInfo("A4,P"));
		}

		public PageBase(int pnr) : base (PageName)
		{
			Init(pnr, new PaperInfo("A4,P"));
		}

		public PageBase(int pnr, PaperInfo paper) : base (PageName)
		{
			Init(pnr, paper);
		}

		private void Init(int pnr, PaperInfo pi)
		{
			Movable = false;
			_context = new PageDrawContext(null, this, this);
			_pageNr  = pnr;
			_info    = new PageInfo();
			_paper   = pi;
			// Subscribe first, then apply the paper once by hand, so the bounds are right before
			// any change event arrives.
			_paper.Changed += new EventHandler (OnPaperInfoChanged);
			OnPaperInfoChanged(null, null);
		}
		

		public override void Dispose()
		{
			_info = null;
			_gridProvider = null;
			if (_context != null) 
			{
				_context.Dispose();
				_context = null;
			}
			if (_paper != null)   
			{
				// A fresh delegate still unsubscribes, because delegates compare equal by target
				// and method.
				_paper.Changed -= new EventHandler (OnPaperInfoChanged);
				_paper   = null;
			}
			base.Dispose();
		}
		

		/* ----- IPage ----- */

		[Browsable(false)]
		public IGridInfoProvider GridInfoProvider 
		{
			get { return _gridProvider; }
			set { _gridProvider = value; }
		}


		/* IStorableRef */
		[Browsable(false)]
		public IStorable Storable{get{return this;}}

		[Category("Referencing")]
		public int PageNumber 
		{
			// Negative numbers are clamped, e.g. -3 is stored as 0.
			set { _pageNr = System.Math.Max(value, 0); }
			get { return _pageNr; }
		}

		[Category("Layout")]
		public PaperInfo PaperInfo 
		{ 
			// Values are copied into the existing paper object, so the Changed subscription made
			// in Init stays attached.
			set { _paper.Set(value); }
			get { return _paper; } 
		}

		[Browsable(false)]
		public PageInfo PageInfo
		{
			get { return _info; }
			set { _info.Set(value);}
		}
		
		[Browsable(false)]
		public GridInfo GridInfo 
		{
			// Null when no provider has been assigned.
			get { return (_gridProvider == null? null : _gridProvider.GridInfo);}
		}
		

		[Category("Referencing")]
		public string DefaultFileName 
		{ 
			// Worked out from the current page number on every read.
			get { return _info.GetFileName(null, _pageNr);} 
		}

		[Category("Referencing")]
		[ReadOnly(true)]
		public string File 
		{ 
			set { _info.FileName = value;} 
			get { return _info.FileName;} 
		}

		[Category("Referencing")]
		[ReadOnly(true)]
		public string Archive 
		{ 
			set { _info.ArchiveName = value;} 
			get { return _info.ArchiveName;} 
		}

		[Category("Referencing")]
		public bool InArchive 
		{ 
			get { return _info.InArchive; } 
		}


		[Browsable(false)]
		public DrawContext DrawContext 
		{
			get { return _context; }
		}


		// prevent changing page by 'rotation' via HandleBox
		protected override bool CanRotate	{get{return false;}}

		// ability to resize the page
		protected override bool CanResize 	{get{return (PaperInfo.PaperFormat == PaperFormat.Userdef);}}


		public override void ClearSelectionState()
		{
			base.ClearSelectionState();
			// Tells frame-changed listeners about this page after the selection is cleared.
			FireFrameChangedEvent(this);
		}

		protected override object CreateWrapper()
		{
 			return new PageWrapper(this);
		}
		
		public override IFrame FindFrame(string name)
		{
			// Examples: "Main" returns this page, "Main/x" goes to the base lookup, "MainX"
			// returns null, and names without the prefix go to the base lookup.
			if (name != null && name.StartsWith(PageBase.PageName)) // might be a relative path
			{
				int i = name.IndexOf('/');
				if (i < 0 && name.Length == 4) // "Main"
				{
					return this;
				}
				else
				if (i != 4) // not "Main/..."
				{
					return null;
				}
			}
			return base.FindFrame(name);
		}

		protected override string CreateUniqueName()
		{
			return PageName;
		}

		protected override bool VerifyName(string name)
		{
			return name.Equals(PageName);
		}

		private void OnPaperInfoChanged(object source, EventArgs args)
		{
			OnPaperInfoChanged();
		}

		protected virtual void OnPaperInfoChanged()
		{
			// apply paper changes to frame
			Set(_paper.OuterBounds);
			// Spacing is updated after the bounds have been set from the paper's outer bounds.
			Spacing.Set(_paper);
		}

		public override void Draw(IGraphics g, Object context)
		{
			DrawContext dc = context as DrawContext;
			// Background and foreground are drawn only for a page with no parent, and only when
			// the context is a DrawContext.
			if (Parent == null && dc != null) FrameDrawUtil.DrawPageBackground(g, dc, this);
			base.Draw(g,context);
			if (Parent == null && dc != null) FrameDrawUtil.DrawPageForeground(g, dc, this);
		}

		public override string ToString()
		{
			return "[" + TypeName + "] " + PaperInfo;
		}
	}
}
