/*
 * Prints either a single page or every page of a page list through the standard .NET printing
 * pipeline. Assigning Page or PageList sets the document name and tries to pick a matching printer
 * paper size; the two properties exclude each other. For a list, an enumerator and a one-page
 * look-ahead are kept across OnPrintPage calls to tell the framework whether more pages follow.
 * Each page is drawn in millimetres with optional rotation and per-printer plus per-page offsets,
 * under the same GDI lock used by image export. Instances register with PrintDocObserver on
 * construction and unregister on Dispose.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using Drareno.Drawing;
using Drareno.Services;

namespace Drareno.Printer {

public class PagePrintDocument : PrintDocument {

  //##############//
	//### Static ###//
  //##############//

  static PagePrintDocument() {
    // Runs once before the first document is created, so PrinterOffsets.Instance is ready when
    // DoPage reads it.
    PrinterOffsets.Initialize();
  }

  //################//
  //### Instance ###//
  //################//

  public PagePrintDocument() : this(null) {
  }

  public PagePrintDocument(IPage p) : this(p, DrawContext.DefaultContext) {
  }
  
  public PagePrintDocument(IPage p, DrawContext d) {
    _default = d;
    Page = p;
		PrintDocObserver.AddPrintDocument(this);
  }

  //#########################//
	//### private variables ###//
  //#########################//

  IPage _page;
  /// <summary>
  /// Look-ahead entry: the page to print on the next OnPrintPage call.
  /// </summary>
  IPage _nextPage;
  IPageList _pageList;
  DrawContext _default;
  /// <summary>
  /// Null until the first list page is printed and reset to null after the last, so a later Print
  /// starts the list again from the beginning.
  /// </summary>
  IEnumerator _enum;

  //###################//
	//### Page (Prop) ###//
  //###################//
  public IPage Page {
    get { return _page; }
    set {
      _page = value;
      // Setting a single page discards any list and its iteration state.
      _pageList = null;
      _enum = null;
      if (value != null) {
			  // A disposed page is rejected and Page stays null.
			  if (_page.IsDisposed) {
				  Logger.LogWarning(this, "Page.Set", "Ignoring a disposed Page");
				  _page = null;
				  return;
				}
				DocumentName = value.PageInfo.PrintName;
  			PaperSize ps = MatchPaperSize(_page.PaperInfo);
  			if (ps != null ) {
					Logger.LogDebug(this, "Page.Set", "Setting PaperSize=" + ps);
  			  DefaultPageSettings.PaperSize = ps;
  			}
  			else {
					Logger.LogWarning(this, "Page.Set", "Found no matching paper size");
  			}
      }
    }
  }

  //#########################//
	//### Cancel Event (AEV ###//
  //#########################//
  
  EventHandler av;
  public event EventHandler Canceled {
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	  add {av += value;}
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	  remove {av -= value;}
  }
  
  void Cancel() {
	  if(av != null) av(this, EventArgs.Empty);
  }

  //######################//
	//### PageCollection ###//
  //######################//
  
  public IPageList PageList {
    get { return _pageList; }
    set {
      // Setting a list discards any single page and restarts iteration.
      _page = null;
      _pageList = value;
      _enum = null;
      if (_pageList != null) {
				DocumentName = _pageList.DocumentName;
  			PaperSize ps = MatchPaperSize(_pageList.PaperInfo);
  			if (ps != null) {
					Logger.LogDebug(this, "PageList.Set", "Setting PaperSize=" + ps);
  			  DefaultPageSettings.PaperSize = ps;
  			}
      	else {
					Logger.LogWarning(this, "PageList.Set", "Found no matching paper size");
  			}
      }
    }
  }
  
  //###############//
	//### Methods ###//
  //###############//

	public void SafePrint() {
	  try {
			Print();
	  } catch (Exception exc) {
		  Logger.LogError(this, "SafePrint", "Printing on Printer '" + PrinterSettings.PrinterName + "' failed", exc);
		  // Subscribers to Canceled learn that Print threw; the exception itself is not rethrown.
		  Cancel();
	  }
	}
	
	/// <summary>
	/// Ends the print job through the controller with Cancel set; true means the call did not
	/// throw.
	/// </summary>
	public bool CancelPrint() {
	  try {
			PrintEventArgs ev = new PrintEventArgs();
			ev.Cancel = true;
			PrintController.OnEndPrint(this, ev);
			return true;
	  } catch (Exception exc) {
		  Logger.LogError(this, "CancelPrint", "Canceling failed", exc);
	  }
		return false;
	}
	
	protected override void Dispose(bool disposing) {
		PrintDocObserver.RemovePrintDocument(this);
		base.Dispose(disposing);
	}
	
	bool IsEmpty(string s) {return (s == null || s.Length < 1);}

  //########################//
	//### PrintPage Methods) ###//
  //########################//

  protected override void OnPrintPage(PrintPageEventArgs args) {

	  if ((_page != null) && !_page.IsDisposed) {
	    DoPage(args.Graphics, _page);
	    args.HasMorePages = false;
		  }
		else
		if (_pageList != null) {
		  // Enumerator and look-ahead are shared state across callbacks, hence the lock.
		  lock (this) {
	        if (_enum == null) {
	          _enum = _pageList.GetEnumerator();
	          _enum.Reset();
	          _nextPage = null;
	        }
	        // Fetches a page only when no look-ahead is pending. For a list [A, B]: the first call
	        // takes A, draws it and looks ahead to B (more pages). The second call draws B, finds
	        // no further entry and clears the state. A non-IPage entry leaves _nextPage null and
	        // nothing is drawn for it.
	        if ((_nextPage == null) && _enum.MoveNext()) {
	          _nextPage = _enum.Current as IPage;
	        }
	        if (_nextPage != null) {
			    if (!_nextPage.IsDisposed) {
	            DoPage(args.Graphics, _nextPage);
			    }
			    else {
					  Logger.LogWarning(this, "OnPrintPage", "Ignoring a disposed Page");
			    }
	        }
	        if (_enum.MoveNext()) {
	          _nextPage = _enum.Current as IPage;
	          args.HasMorePages = true;
	        }
	        else {
	          _enum = null;
	          _nextPage = null;
	          args.HasMorePages = false;
	        }
		  }
		}
	  else {
		  Logger.LogWarning(this, "OnPrintPage", "Found no Page or PageCollection!");
	    args.HasMorePages = false;
	  }

	  base.OnPrintPage(args);
	}

	void DoPage(Graphics g, IPage page) {

	  if (page == null)
	  {
		  Logger.LogWarning(this, "DoPage", "Ignoring null Page");
		  return;
	  }
	  if (page.IsDisposed) {
		  Logger.LogWarning(this, "DoPage", "Ignoring disposed Page.");
		  return;
	  }
	  try {
      // normal page-drawing
	    DrawContext d = page.DrawContext;
	    if (d == null) d = _default;

			// Design mode outlines the printable area; the size check skips unbounded clip
			// regions.
			if (d.GetBool("Design.DesignMode")) {
			  Pen p = d.GetPen("Design.AreaPen");
			  RectangleF clip = g.VisibleClipBounds;
              if (clip.Width < 10000 && clip.Height < 10000)
			    g.DrawRectangle(p, clip.X, clip.Y, clip.Width, clip.Height);
			}

			g.PageUnit = GraphicsUnit.Millimeter;
      g.ResetTransform();
	    
	    bool landscape = false;
	    try {
				landscape = DefaultPageSettings.Landscape;
	    } catch (Exception exc) {
		    Logger.LogError(this, "DoPage", "Unable to access the default page settings. Using Orientation='Portrait'", exc);
	    }

	    // When the printer orientation differs from the page's own orientation, the page is turned
	    // 90 degrees and shifted back by its height so it stays on the sheet.
	    if (landscape != page.PaperInfo.Landscape) {
	      g.RotateTransform(90);
	      g.TranslateTransform(0, - page.Height);
	    }

	    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
	    
	    PrinterOffsets pOffs = PrinterOffsets.Instance;
	    string pName = PrinterSettings.PrinterName;
	    
	    // Offsets are in millimetres because PageUnit was set above.
	    PointF pOffset = pOffs[pName];
	    
	    float x = pOffset.X;
	    float y = pOffset.Y;

	    // if the page itself has a PaperOffset, it is added to the printers default offset
	    PointF pagePOff = new PointF();
	    object obj = d["Page.PaperOffset"];
	    if (obj != null && obj is PointF) {
	      pagePOff = (PointF)obj;
	      x += pagePOff.X;
 	      y += pagePOff.Y;
	    }
	    
	    if (x != 0 || y != 0) {
	      g.TranslateTransform(x, y);
	      // Design mode marks the shifted origin with a small cross and a 1 mm circle.
	      if (d.GetBool("Design.DesignMode")) {
				  Pen p = d.GetPen("Design.ClipPen");
				  g.DrawLine(p, -2, 0, 2, 0);
				  g.DrawLine(p, 0, -2, 0, 2);
				  g.DrawEllipse(p, -.5f, -.5f, 1, 1);
			  }
			}
	    
	    GraphicsContext gc = null;
	    lock (ContainerBase.GdiSyncRoot) {
	    	gc = new GraphicsContext(g, d, true);
	    	page.Draw(gc, d);
	    }
		} catch (Exception exc) {
		  Logger.LogError(this, "DoPage", "Error while Printing", exc);
		}
	}

	/// <summary>
	/// Starts from the size built from the page's paper info and replaces it with the first printer
	/// size that matches. Null info gives null, which the setters log as no match.
	/// </summary>
	PaperSize MatchPaperSize(PaperInfo info) {

	  PaperSize ps = null;
	  if (info != null) {
	    ps = info.ConvertToPaperSize();
	    // Without a valid printer there is no size list to match (PaperSizes throws).
	    PrinterSettings.PaperSizeCollection psizes = PrinterSettings.IsValid ? PrinterSettings.PaperSizes : null;
	    if (psizes != null) foreach (PaperSize candidate in psizes) {
	      if (info.MatchPaperSize(candidate)) {
					ps = candidate;
					break;
	      }
	    }
	  }
	  Logger.LogDebug(this, "MatchPaperSize", "Using PaperSize: " + ps);
	  return ps;
	}
	
	public bool SelectPrinter() {
	  System.Windows.Forms.PrintDialog pd = new System.Windows.Forms.PrintDialog();
	  pd.Document = this;
	  pd.AllowPrintToFile = false;
	  pd.AllowSelection = false;
	  pd.AllowSomePages = false;
	  // True only when the user confirms with OK; cancelling leaves the document's settings as the
	  // dialog left them.
	  System.Windows.Forms.DialogResult res = pd.ShowDialog();
	  pd.Dispose();
	  return (res == System.Windows.Forms.DialogResult.OK);
	}
	
	public bool UsePrinter(string name) {
	  bool set = false;
	  if (name != null && name.Length > 0) {
	    try {
        // The name stays assigned even when it turns out invalid; the return value reports
        // validity.
        PrinterSettings.PrinterName = name;
	      set = PrinterSettings.IsValid;
	    } catch (NullReferenceException) {
	      // Mono's CUPS printing throws here for a printer it doesn't know.
	    }
	  }
	  return set;
	}
}}
