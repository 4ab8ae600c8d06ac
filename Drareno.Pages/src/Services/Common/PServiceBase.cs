/*
 * Base class for page services. It holds a print document, the shared drawing containers (colors,
 * pens, brushes, fonts, images) and a printer options service looked up from a registry. The
 * public Dfn* methods register named drawing resources in those containers. The protected Set*
 * helpers write settings under string keys into a DrawContext and skip null contexts. ExportPdf
 * switches the print document to a dedicated printer, configures output through the options
 * service, prints, and blocks on this object's monitor until the service raises Ready or 60
 * seconds pass; it then restores the previous printer. The same monitor also carries the
 * SyncWait/SyncPulse counting semaphore, so PulseAll from OnPrinterReady reaches both kinds of
 * waiter.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Threading;
using Drareno.Collections;
using Drareno.Drawing;
using Drareno.Printer;
using Drareno.Services;
using Drareno.Services.Drawing;
using Drareno.Services.PrinterOptions;
using Drareno.Util;

namespace Drareno.Services.Common {
	public abstract class PServiceBase : IContainerService {

		protected static readonly int		DONT_CARE = -99;
		/// <summary>
		/// Number of leading characters GetStringOrPrefix keeps before the remainder count.
		/// </summary>
		private static readonly int		PREFIX_LEN = 100;
		private IServiceRegistry		_registry;
		private IPrinterOptionsService	_printOptService;
		private	PagePrintDocument		_printDoc;
		protected IColorService			_colors;
		protected IPenService			_pens;
		protected IBrushService			_brushes;
		protected IFontService			_fonts;
		protected IImageService			_images;
		/// <summary>
		/// Log level set through LogDebug(int): 0 disables debug logging, above 2 also lists
		/// printer offsets, and above 10 traces entry to and exit from ExportPdf and its wait.
		/// </summary>
		private int						_logDebug;
		/// <summary>
		/// Set by OnPrinterReady under lock(this) and read by ExportPdf in the same lock before it
		/// waits, so a Ready raised early is still seen.
		/// </summary>
		private bool					_pdfReady;
		/// <summary>
		/// Credits for the SyncWait/SyncPulse semaphore; it is only read or changed while holding
		/// lock(this).
		/// </summary>
		private int						_syncCounter = 0;

		protected abstract void NotifyUsePrinter(string name);

		/// <summary>
		/// The containers come from the static Instance properties rather than being created per
		/// service, so names defined through Dfn* are looked up in those shared objects.
		/// </summary>
		protected PServiceBase() {
			_printDoc	= new PagePrintDocument();
			_colors		= Drareno.Drawing.ColorContainer.Instance;
			_pens		= Drareno.Drawing.PenContainer.Instance;
			_brushes	= Drareno.Drawing.BrushContainer.Instance;
			_fonts		= Drareno.Drawing.FontContainer.Instance;
			_images		= Drareno.Drawing.ImageContainer.Instance;
			_logDebug	= 0;
		}

		protected IServiceRegistry Registry {
			get { return _registry; }
		}
		protected PagePrintDocument PrintDoc {
			get { return _printDoc; }
		}

		/// <summary>
		/// Counting semaphore on this object's monitor: each SyncPulse adds one credit and each
		/// SyncWait takes one, so a pulse sent before the wait is not lost. The wait is in a
		/// loop, so a pulse meant for ExportPdf does not release it without a credit.
		/// </summary>
		public void SyncWait() {
			lock(this) {
				LogDebug("SyncWait", "Waiting for SyncEvent...");
				// The condition is rechecked after every wakeup, because OnPrinterReady uses
				// PulseAll on the same monitor and wakes this waiter even when no credit was
				// added.
				while(_syncCounter <= 0) {
					Monitor.Wait(this);
				}
				_syncCounter--;
				LogDebug("SyncWait", "Done (count=" + _syncCounter + ")");
			}
		}
		public void SyncPulse() {
			lock(this) {
				LogDebug("SyncPulse", "Pulse SyncEvent...");
				// Pulsing before the increment is harmless: the woken thread cannot leave
				// Monitor.Wait until this lock is released, and by then the counter already holds
				// the new credit.
				Monitor.Pulse(this);
				_syncCounter++;
				LogDebug("SyncPulse", "Done (count=" + _syncCounter + ")");
			}
		}

		// return 1st x chars of a string suffixed by "(... +#)" with # the nb of chars remaining
		// or whole string if less than x chars
		protected string GetStringOrPrefix(string str) {
			// Example: a 250-character string returns its first 100 characters followed by " (...
			// +150)". A null string, or one of exactly 100 characters, is returned unchanged.
			if(str == null || str.Length <= PREFIX_LEN) {
				return str;
			} else {
				return str.Substring(0, PREFIX_LEN) + " (... +" + (str.Length - PREFIX_LEN) + ")";
			}
		}

		protected void ForceGarbageCollection() {
			ServiceRegistry.ForceGarbageCollection();
		}

		#region IContainerService methods
		/// <summary>
		/// A non-null value subscribes to the static RegistryEvents, fetches the options service
		/// and then calls InitViewerRegistry, so subclasses see the registry already set. A null
		/// value unsubscribes and clears the registry only if one was set. Removing with a new
		/// delegate works because delegates compare equal by target and method.
		/// </summary>
		internal void SetRegistry(IServiceRegistry value) {
			if(value != null) {
				_registry = value;
				RegistryEvents.ServiceAdded		+= new ServiceEvent(OnServiceRegistered);
				RegistryEvents.ServiceRemoved	+= new ServiceEvent(OnServiceUnregistered);

				_printOptService = _registry.GetService(typeof(IPrinterOptionsService)) as IPrinterOptionsService;
				InitViewerRegistry();
			} else if(_registry != null) {
				RegistryEvents.ServiceAdded		-= new ServiceEvent(OnServiceRegistered);
				RegistryEvents.ServiceRemoved	-= new ServiceEvent(OnServiceUnregistered);
				_registry = null;
			}
		}

		protected virtual void InitViewerRegistry() {
		}
        protected virtual void OnServiceRegistered(object source, ServiceEventArgs args) {
            // Only fills an empty slot, so an options service already held is kept when another
            // one registers later.
            if(_printOptService == null && typeof(IPrinterOptionsService).IsAssignableFrom(args.Type)) {
				_printOptService = _registry.GetService(args.Id) as IPrinterOptionsService;
			}
		}
        protected virtual void OnServiceUnregistered(object source, ServiceEventArgs args) {
            // The departing service is fetched by id and compared by reference, so only the exact
            // instance held here clears the field.
            object app = _registry.GetService(args.Id);
			
			if(_printOptService != null && _printOptService == app) {
                _printOptService = null;
			}
        }
		#endregion

		#region Utility methods
		public void LogDebug(int logLevel) {
			Logger.LogDebug(this, "LogDebug", "level=" + logLevel);
			_logDebug = logLevel;
			// Levels above 2 dump printer offsets and image codecs once, at the moment the level
			// is set.
			if(_logDebug > 2) {
				PrinterOffsets.Instance.List();
				PageUtil.ListCodecs();
			}
		}
		protected virtual bool		Logging		{ get { return _logDebug > 0; } }
		protected int				LogLevel	{ get { return _logDebug; } }		
		protected void LogDebug(string method, string msg) {
			if(Logging) {
				Logger.LogDebug(this, method, msg);
			}
		}

		protected Color GetColor(string col) {
			// A null or empty name gives Color.Empty without consulting the container.
			return (col != null && col.Length > 0) ? _colors.Get(col) : Color.Empty;
		}
		protected Pen GetPen(string pen) {
			return (pen != null && pen.Length > 0) ? _pens.Get(pen) : null;
		}
		protected Brush GetBrush(string brush) {
			return (brush != null && brush.Length > 0) ? _brushes.Get(brush) : null;
		}
		/// <summary>
		/// A null name gives a null font. Otherwise the stored FontInfo builds a Font of the
		/// requested size.
		/// </summary>
		protected Font GetFont(string font, float size) {
			FontInfo info = null;
			if(font != null) {
				info = _fonts.Get(font);
			}
			return (info != null) ? info.ToFont(size) : null;
		}
		protected Image GetImage(string image, float w, float h) {
			Image img = _images.Get(image);
			// A missing image is replaced by a placeholder; the float size is truncated for it, so
			// 12.7 x 8.3 gives a 12 x 8 image.
			if(img == null) {
				Logger.LogWarning(this, "GetImage", "Image not found: '" + image + "'");
				img = ImageContainer.CreateNotFoundImage((int)w, (int)h);
			}
			return img;
		}

		protected string Format(double phi) {
			return Strings.Format(phi);
		}
		/// <summary>
		/// Example: {1, 2.5} yields "[" + Format(1) + "," + Format(2.5) + "]"; an empty array
		/// yields "[]".
		/// </summary>
		protected string Format(double[] array) {
			StringBuilder b = new StringBuilder();
			b.Append('[');
			bool first = true;
			foreach(double d in array) {
				if(!first) {
					b.Append(',');
				}
				first = false;
				b.Append(Format(d));
			}
			b.Append(']');
			return b.ToString();
		}
		protected string Format(float[] array) {
			StringBuilder b = new StringBuilder();
			b.Append('[');
			bool first = true;
			foreach(float f in array) {
				if(!first) {
					b.Append(',');
				}
				first = false;
				// Each float is widened to double and formatted by Format(double).
				b.Append(Format(f));
			}
			b.Append(']');
			return b.ToString();
		}
		protected string FormatPoint(float x, float y) {
			return "(x=" + Format(x) + ";y=" + Format(y) + ")";
		}
		protected string FormatPath(string path) {
			return "[" + path.ToString() + "]";
		}
		protected string FormatPath(string path, float x, float y) {
			return "[" + path.ToString() + ";x=" + Format(x) + ";y=" + Format(y) + "]";
		}
		protected string FormatTextAttrib(string font, float size, string col, string style, Align aln) {
			return	"font="		+ font
					+ "(" + Format(size)
					+ "), col="	+ col
					+ ", style=" + style
					+ ", aln="	+ aln;
		}
		/// <summary>
		/// Same text as the Align overload, but the integer code is converted through
		/// AlignedAttrib.ParseAlign first.
		/// </summary>
		protected string FormatTextAttrib(string font, float size, string col, string style, int aln) {
			return	"font="		+ font
					+ "(" + Format(size)
					+ "), col="	+ col
					+ ", style=" + style
					+ ", aln="	+ AlignedAttrib.ParseAlign(aln);
		}
		protected string FormatTextAttrib(string font, float size, string col, string style) {
			return	"font="		+ font
					+ "(" + Format(size)
					+ "), col="	+ col
					+ ", style=" + style;
		}
		protected string FormatNumberAttrib(NumberStyle style, int prec, Quantity qty) {
			// Only the unit and prefix of the quantity are used, not its value.
			return new NumberFormat(style, prec, qty.Unit, qty.Prefix).ToString();
		}
		#endregion

		#region manage drawing aspect ratio
		protected void SetDesignMode(DrawContext dc, bool mode) {
			if(dc != null) {
				dc["Design.DesignMode"] = mode;
			}
		}
		protected void EnableBackground(DrawContext dc, bool mode) {
			if(dc != null) {
				dc["DrawBackground"] = mode;
			}
		}
		protected void EnablePostscript(DrawContext dc, bool mode) {
			// disable support (always disabled)
		}
		protected void SetPaperOffset(DrawContext dc, float x, float y) {
			if(dc != null) {
				dc["Page.PaperOffset"] = new PointF(x, y);
			}
		}
		/// <summary>
		/// A null or empty printer name stands for the printer currently selected in the print
		/// document. The offset is stored per printer name in the shared PrinterOffsets table.
		/// </summary>
		public void SetPrinterOffset(string printer, float x, float y) {
			if(printer == null || printer.Length < 1) {
				printer = _printDoc.PrinterSettings.PrinterName;
			}
			if(Logging) {
				Logger.LogDebug(this, "SetPrinterOffset", "printer=" + printer + ", offset=" + FormatPoint(x, y));
			}
			PrinterOffsets.Instance[printer] = new System.Drawing.PointF(x, y);
			if(_logDebug > 2) {
				PrinterOffsets.Instance.List();
			}
		}
		#endregion

		#region manage aspects/attributes of drawings
		protected void SetTitle(DrawContext dc, int flags, float margin, string text, string font, float fsz, string col, string style, int align) {
			if(dc != null) {
				// The flags form a bit mask: 1 date, 2 file name, 4 machine name, 8 user name. For
				// example, flags = 5 shows the date and the machine name only.
				dc["Page.Title.ShowDate"]		= ((flags & 1) != 0);
				dc["Page.Title.ShowFileName"]	= ((flags & 2) != 0);
				dc["Page.Title.ShowMachineName"]= ((flags & 4) != 0);
				dc["Page.Title.ShowUserName"]	= ((flags & 8) != 0);
				dc["Page.Title.Margin"]			= margin;

				// The title attributes are changed in place, and only when the context already
				// holds a TextAttrib under this key; otherwise only the flags and margin are
				// stored.
				TextAttrib attrib = dc["Page.Title.Attrib"] as TextAttrib;
				if(attrib != null) {
					attrib.Text			= text;
					attrib.Font			= GetFont(font, fsz);
					attrib.TextColor	= GetColor(col);
					attrib.TextStyle	= TextAttrib.ParseTextStyle(style);
					attrib.Align		= AlignedAttrib.ParseAlign(align);
				}
			}
		}
		protected void SetWatermark(DrawContext dc, string text, string font, float fsz, string col, string style, int align) {
			if(dc != null) {
				// As with the title, nothing is stored unless the context already holds a
				// TextAttrib for the watermark.
				TextAttrib attrib = dc["Page.Watermark"] as TextAttrib;
				if(attrib != null) {
					attrib.Text			= text;
					attrib.Font			= GetFont(font, fsz);
					attrib.TextColor	= GetColor(col);
					attrib.TextStyle	= TextAttrib.ParseTextStyle(style);
					attrib.Align		= AlignedAttrib.ParseAlign(align);
				}
			}
		}
		protected void SetShadowBrush(DrawContext dc, string brush) {
			if(dc != null) {
				dc["Shadow.Brush"] = GetBrush(brush);
			}
		}
		protected void SetPageGrid(DrawContext dc, string pen, float minor, float major, bool metric) {
			if(dc != null) {
				dc["Page.Grid.Pen"]		= GetPen(pen);
				dc["Page.Grid.Minor"]	= minor;
				dc["Page.Grid.Major"]	= major;
				dc["Page.Grid.Metric"]	= metric;
			}
		}
		protected void SetTextStyleAttribs(DrawContext dc, string hatchStyle, float relOffset, float penWidth) {
			if(dc != null) {
				HatchStyle hstyle = HatchStyle.Horizontal;
				try {
					// Enum.Parse throws for a null or unknown name. The exception is swallowed, so
					// such input leaves Horizontal in place, while matching ignores case.
					hstyle = (HatchStyle)Enum.Parse(typeof(HatchStyle), hatchStyle, true);
				} catch(Exception) {}

				dc["TextStyle.HatchStyle"]	= hstyle;
				dc["TextStyle.Offset"]		= relOffset;
				dc["TextStyle.PenWidth"]	= penWidth;
			}
		}
		protected void IgnoreColorsHpgl(DrawContext dc, bool mode) {
			if(dc != null) {
				dc["Page.Hpgl.IgnoreColors"] = mode;
			}
		}
		protected void AdjustFontHpgl(DrawContext dc, string name, int relSize) {
			if(dc != null) {
				dc["Page.Hpgl.Font.Name"]	= name;
				dc["Page.Hpgl.Font.Scale"]	= relSize;
			}
		}
		public void DfnColor(string name, string color) {
			if(Logging) {
				LogDebug("DfnColor", name + " := " + color);
			}
			_colors.Set(name, color);
		}
		public void DfnPen(string name, string color, float width, string dash, string align) {
			if(Logging) {
				LogDebug("DfnPen", name + " := (" + color + ", " + Format(width) + ", " + dash + ", " + align + ")");
			}
			_pens.Set(name, color, width, dash, align);
		}
		public void DfnPenFromBrush(string name, string brush, float width) {
			if(Logging) {
				LogDebug("DfnPen", name + " := (" + brush + ", " + Format(width) + ")");
			}
			// An empty brush name makes GetBrush return null, which the Pen constructor rejects
			// with ArgumentNullException.
			_pens.Set(name, new Pen(GetBrush(brush), width));
		}
		public void DfnBrush(string name, string color) {
			if(Logging) {
				LogDebug("DfnBrush", name + " := (" + color + ")");
			}
			_brushes.SetSolid(name, color);
		}
		public void DfnFillBrush(bool hill, string hatch, string fore, string back) {
			// Only two fill brushes exist: true defines "Hill", false defines "Valley".
			string name = (hill) ? "Hill" : "Valley";

			if(Logging) {
				LogDebug("DfnFillBrush", name + " := (" + hatch + ", " + fore + ", " + back + ")");
			}
			_brushes.SetHatch(name, hatch, fore, back);
		}
		public void DfnHatchBrush(string name, string style, string fore, string back) {
			if(Logging) {
				LogDebug("DfnHatchBrush", name + " := (" + style + ", " + fore + ", " + back + ")");
			}
			_brushes.SetHatch(name, style, fore, back);
		}
		public void DfnGradientBrush(string name, RectangleF bounds, string start, string end, float angle, string wrap) {
			if(Logging) {
				LogDebug("DfnGradientBrush", name + " := (" + bounds + ", " + start + ", " + end + ", angle=" + Format(angle) + ", wrap=" + wrap + ")");
			}
			_brushes.SetGradient(name, bounds, start, end, angle, wrap);
		}
		public void DfnTextureBrush(string name, string texture, float scale, string wrap) {
			if(Logging) {
				LogDebug("DfnTextureBrush", name + " := (texture=" + texture + ", scale=" + Format(scale) + ", wrap=" + wrap + ")");
			}
			_brushes.SetTexture(name, texture, scale, wrap);
		}
		public void DfnFont(string name, string font) {
			if(Logging) {
				LogDebug("DfnFont", name + " := " + font);
			}
			_fonts.Set(name, font);
		}
		public void DfnImage(string name, string file) {
			// The outcome of AddShortcut is only logged; callers get no result.
			bool success = _images.AddShortcut(name, file);

			if(Logging) {
				LogDebug("DfnImage", name + " := (" + file + "), result=" + success);
			}
		}
		public void DfnImageSearchPath(string path, int mode) {
			string smode = (mode == 0) ? "Clear" : (mode == 1) ? "Prepend" : (mode == 2) ? "Append" : "Unknown";

			// If the directory does not exist, the search path is left untouched in every mode.
			bool pathOk = Directory.Exists(path);
			bool success = false;
			if(pathOk) {
				switch(mode) {
				// Mode 0 replaces the whole search path with this single folder, mode 1 puts it
				// first and mode 2 puts it last. Any other mode changes nothing and is only
				// reported as unsuccessful in the log.
				case 0:
					_images.SearchPath.Folders.Clear();
					_images.SearchPath.Folders.Add(path);
					success = true;
					break;
				case 1:
					_images.SearchPath.Folders.Prepend(path);
					success = true;
					break;
				case 2:
					_images.SearchPath.Folders.Append(path);
					success = true;
					break;
				}
			}
			if(Logging) {
				LogDebug("DfnImageSearchPath", "path=" + path + ", mode=" + smode + "(" + mode + "), path valid=" + pathOk + "; success=" + success);
			}
		}
		public void ClearImagePath() {
			if(Logging) {
				LogDebug("ClearImagePath", "");
			}
			_images.Clear();
		}		
		#endregion

		protected void ExportPdf(SimplePageList pages, string fileName, string outputDir, string format, string showResult) {
			// paranoiac mode: waits for no other thread to call this or any other printing method
			lock(typeof(PServiceBase)) {
				if(_logDebug > 10) {
					Logger.LogDebug(this, "ExportPdf", "Entering critical area: " + fileName);
				}

				// The current printer name is saved before switching, so it can be selected again
				// after the export.
				string	oldPrinter = _printDoc.PrinterSettings.PrinterName;
				bool	found = _printDoc.UsePrinter("PDFCreator");
				if(found) {
					if(_printOptService != null) {
						// The handler is attached before printing; a Ready raised before the Wait
						// below is kept in _pdfReady, so it is not lost.
						_pdfReady = false;
						// The handler is attached before ConfigPdf and printing, so a Ready raised
						// during printing reaches OnPrinterReady.
						_printOptService.Ready += new EventHandler(OnPrinterReady);
						ConfigPdf(fileName, outputDir, format, showResult);

						if(LogLevel > 1) {
							LogDebug("ExportPdf", "DocumentName=" + pages.DocumentName);
						}
						// The page list is attached only for the duration of the print call and
						// then detached again.
						_printDoc.PageList = pages;
						_printDoc.SafePrint();
						_printDoc.PageList = null;

						lock(this) {
							if(_logDebug > 10) {
								Logger.LogDebug(this, "OnPrinterReady", "Sleep (timeout=60 sec)");
							}
							// If Ready has already arrived, the wait is skipped. Otherwise
							// Monitor.Wait releases lock(this), so OnPrinterReady can enter, and
							// it returns false after 60000 ms. A timeout is only logged and the
							// export continues.
							bool got = _pdfReady || Monitor.Wait(this, 60000);
							if(_logDebug > 10) {
								Logger.LogDebug(this, "OnPrinterReady", "Wakeup (success=" + got + ")");
							}
						}
						// Detaching the handler keeps later Ready events from signalling this
						// instance outside an export.
						_printOptService.Ready -= new EventHandler(OnPrinterReady);
					} else {
						Logger.LogError(this, "ExportPdf", "Unable to access PrinterOptionsService", null);
					}
					// The previous printer is restored only when it had a name; a failure to
					// select it is logged as a warning, not an error.
					if(oldPrinter != null && oldPrinter.Length > 0) {
						found = _printDoc.UsePrinter(oldPrinter);
						if(!found) {
							Logger.LogWarning(this, "ExportPdf", "Unable to select printer '" + oldPrinter + "'");
						}
					}
				} else {
					Logger.LogError(this, "ExportPdf", "Unable to select printer 'PDFCreator'", null);
				}
			
				if(_logDebug > 10) {
					Logger.LogDebug(this, "ExportPdf", "Leaving critical area: " + fileName);
				}
			}
		}
		/// <summary>
		/// Runs on whichever thread the options service raises Ready on, and sets the flag under
		/// the same monitor that ExportPdf waits on.
		/// </summary>
		private void OnPrinterReady(object sender, EventArgs e) {
			lock(this) {
				if(_logDebug > 10) {
					Logger.LogDebug(this, "OnPrinterReady", "Trigger wakeup");
				}
				_pdfReady = true;
				// PulseAll also wakes SyncWait callers, which go back to waiting because their
				// loop finds no new credit.
				Monitor.PulseAll(this);
			}
		}

		/// <summary>
		/// The subclass is notified with the requested name, and only when the print document
		/// accepted it.
		/// </summary>
		public void UsePrinter(string printer) {
			bool success = _printDoc.UsePrinter(printer);

			if(Logging) {
				string name = _printDoc.PrinterSettings.PrinterName;
				LogDebug("UsePrinter", "printer=" + printer + "; selected=" + name + ", valid=" + success);
			}
			if(success) {
				NotifyUsePrinter(printer);
			}
		}
		/// <summary>
		/// Unlike UsePrinter, the subclass receives the name the print document ended up with after
		/// the selection.
		/// </summary>
		public void SelectPrinter() {
			bool success = _printDoc.SelectPrinter();
			string name = _printDoc.PrinterSettings.PrinterName;

			if(Logging) {
				LogDebug("SelectPrinter", "selected=" + name + ", valid=" + success);
			}
			if(success) {
				NotifyUsePrinter(name);
			}
		}
		public void ConfigPdf(string fileName, string outputDir, string format, string showResult) {
			// The format string is parsed before logging, so the log shows both the parsed value
			// and the raw input.
			OutputFormat fmt = OutputFormatUtil.Parse(format);

			if(Logging) {
				LogDebug("ConfigPdf", "file=" + fileName + ", outDir=" + outputDir + ", format=" + fmt + " (" + format + "), show=" + showResult);
			}
			if(_printOptService != null) {
				// Autosave is switched on with the given file name, directory and format. The
				// options object is assigned back through the Options property so the service
				// receives the changed settings.
				Options options = _printOptService.Options;
				options.UseAutosave				= Tristate.True;
				options.UseAutosaveDirectory	= Tristate.True;
				options.Filename				= fileName;
				options.Directory				= outputDir;
				options.Format					= fmt;
				// The showResult string is turned into a Tristate deciding whether the result is
				// opened after saving.
				options.StartStandardProgram	= OutputFormatUtil.ParseTristate(showResult);
				_printOptService.Options		= options;
			} else {
				Logger.LogError(this, "ConfigPdf", "Unable to access PrinterOptionsService", null);
			}

		}
		
	}
}
