using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using Drareno.Applic;
using Drareno.Drawing;
using Drareno.Services;
using Drareno.Services.Pages;
using Drareno.Services.Plotting;

namespace RalraNor.Gear.SpiralBevelGear.Plot
{
    /// <summary>
    /// Client of the plot server: the report pages are built by Drareno's plot service, started
    /// in the Gear process by ConnectServer, and shown by its page viewer. Every call is the plot
    /// service command of the same meaning; frames and tables are addressed by their path on the
    /// current page (the page last loaded). Until the server is connected the commands do nothing.
    /// </summary>
    public class BevelPlotServer
    {
        #region data members
        string _serverFileName = string.Empty;
        IServiceRegistry _registry;
        IPlotService _plotService;
        #endregion data members

        #region properties
        /// <summary>
        /// Where the plot server stands (its folder holds the page layouts).
        /// </summary>
        public string ServerFileName
        {
            get { return _serverFileName; }
            set { _serverFileName = value; }
        }

        /// <summary>
        /// The plot service the commands go to; null until ConnectServer.
        /// </summary>
        public IPlotService PlotService
        {
            get { return _plotService; }
        }
        #endregion properties

        #region connection
        /// <summary>
        /// Starts Drareno's service registry and takes its plot service. The registry finds the
        /// plotting registrator beside its own assembly on its own thread; it is registered here
        /// at once when the scan has not done it yet. Font and pen names the reports use are
        /// defined for the service.
        /// </summary>
        public bool ConnectServer()
        {
            _registry = ServiceRegistry.GetInstance();
            _plotService = _registry.GetService(typeof(IPlotService)) as IPlotService;
            if (_plotService == null)
            {
                _registry.RegisterService(typeof(IServiceRegistrator), new PlottingRegistrator());
                _plotService = _registry.GetService(typeof(IPlotService)) as IPlotService;
            }
            if (_plotService == null)
                return false;
            _plotService.DfnFont("AR", "Arial");
            _plotService.DfnPen("GridPen", "Silver", 0.1f, "Solid", "Center");
            return true;
        }

        /// <summary>
        /// Shuts the plot server down with the service registry it runs in.
        /// </summary>
        public void CloseServer()
        {
            if (_registry != null)
                ServiceRegistry.Exit();
            _registry = null;
            _plotService = null;
        }
        #endregion connection

        #region pages
        /// <summary>
        /// Loads a page layout file as a new page, which becomes the current page.
        /// </summary>
        public void LoadFrame(string file)
        {
            _plotService?.LoadFrame("0", file);
        }

        /// <summary>
        /// Width and height (mm, as the settings wrote them in the current culture) count for a
        /// user-defined format only; a blank size reads as 0.
        /// </summary>
        public void SetPageFormat(int pageNr, string format, string orientation, string width, string height)
        {
            _plotService?.SetPageFormat(pageNr, format, orientation, ToPageSize(width), ToPageSize(height));
        }

        static float ToPageSize(string s)
        {
            float size;
            return float.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out size) ? size : 0;
        }

        public void SetMargins(int pageNr, int left, int right, int top, int bottom)
        {
            _plotService?.SetPageMargins(pageNr, left, right, top, bottom);
        }

        public void SelPage(int pageNr, int mode)
        {
            _plotService?.SelectPage(pageNr, mode);
        }

        public void DelPage(int pageNr)
        {
            _plotService?.DelPage(pageNr);
        }

        public void DelAllPages()
        {
            _plotService?.DelAllPages();
        }

        public void SetContainerProps(int contNr, int pageCount, int rotateLeft)
        {
            _plotService?.SetContainerProps(contNr, pageCount, rotateLeft != 0);
        }

        /// <summary>
        /// The tag was the number the server echoed once it had done every command before it; in
        /// the same process every command is done on return, so all pages are redrawn.
        /// </summary>
        public void Sync(int tag)
        {
            _plotService?.Sync(0);
        }
        #endregion pages

        #region drawing
        /// <summary>
        /// Puts a text into cell (row, col) of a table, both counted from 1.
        /// </summary>
        public void AddString(string table, string text, int row, int col)
        {
            _plotService?.AddTblTextItem(table, row, col, text, -1);
        }

        /// <summary>
        /// Draws a text at (x, y) of a frame (mm) with font, size (mm), colour and text flags;
        /// style is the text style number, merge non-zero appends to the text already there.
        /// </summary>
        public void DrawString(string path, string text, float x, float y, float w, float h, float phi,
            string font, float size, string color, int flags, int style, int merge)
        {
            _plotService?.DrawString(path, text, x, y, w, h, phi, merge != 0);
            _plotService?.SetTextShapeProp(path, x, y, font, size, color,
                style.ToString(CultureInfo.InvariantCulture), flags);
        }

        public void DrawLine(string path, string pen, float x1, float y1, float x2, float y2)
        {
            _plotService?.DrawLine(path, pen, x1, y1, x2, y2, MarkerId.None, MarkerId.None, 0, null);
        }

        /// <summary>
        /// Draws the points as a curve of the plot at (x, y) of a plot frame; the colour is the
        /// curve's point attribute. A dash-dot curve is drawn as a curve.
        /// </summary>
        public void DrawCurve(CurveStyle style, string path, float x, float y, string name, CurveColors color, ArrayList points)
        {
            ArrayList plotPoints = new ArrayList(points.Count);
            foreach (LPoint p in points)
                plotPoints.Add(new Drareno.Drawing.Pt2d((float)p.x, (float)p.y));

            int flags = (int)style;
            if ((flags & (int)CurveStyle.StyleDashDot) != 0)
                flags = (flags & ~(int)CurveStyle.StyleDashDot) | (int)CurveStyle.DrawCurve;

            _plotService?.AddCurve(path, x, y, name, false);
            _plotService?.AddPoints(path, x, y, name, plotPoints);
            _plotService?.SetCurveAtt(path, x, y, name, 1, true, true, false, (int)color, (int)color, 0, 0,
                (Drareno.Plotting.CurveStyle)flags, false);
        }

        /// <summary>
        /// Paper scale of an axis (non-zero = y) of every plot in a frame.
        /// </summary>
        public void SetFramePScale(string path, int axis, float pscale, float mp, float mr)
        {
            _plotService?.SetFramePaperScale(path, axis != 0, pscale, mp, mr);
        }
        #endregion drawing

        #region viewer and printer
        /// <summary>
        /// Shows or hides the page viewer windows of the plot service.
        /// </summary>
        public void ShowPageViewer(bool show)
        {
            if (_registry == null)
                return;
            foreach (object viewer in _registry.GetServices(typeof(IPageHandler)))
            {
                IApplication app = viewer as IApplication;
                ServiceView view = (app != null) ? app.View as ServiceView : null;
                if (view != null)
                    view.ViewVisible = show;
            }
        }

        public void SetWindow(int x, int y, int w, int h)
        {
            _plotService?.SetWindowBounds(x, y, w, h);
        }

        public void SetFocus()
        {
            _plotService?.RequestFocus(true);
        }

        public void UsePrinter(string printer)
        {
            _plotService?.UsePrinter(printer);
        }

        public void ConfigPdf(string fileName, string outputDir, string format, string showResult)
        {
            _plotService?.ConfigPdf(fileName, outputDir, format, showResult);
        }

        public void PrintAllPages()
        {
            _plotService?.PrintAllPages(null);
        }
        #endregion viewer and printer

        #region command lines
        /// <summary>
        /// Runs one command line of the plot server's text form: the command name, then its
        /// arguments separated by commas, texts in double quotes, e.g.
        /// <c>AddString "T1", "LH", 5, 6</c>.
        /// </summary>
        public void WriteToPlotterServer(string command)
        {
            string line = command.Trim();
            int blank = line.IndexOf(' ');
            string name = (blank < 0) ? line : line.Substring(0, blank);
            string[] a = SplitArguments((blank < 0) ? string.Empty : line.Substring(blank + 1));

            switch (name)
            {
                case "AddString":
                    AddString(a[0], a[1], ToInt(a[2]), ToInt(a[3]));
                    break;
                case "DrawString":
                    DrawString(a[0], a[1], ToFloat(a[2]), ToFloat(a[3]), ToFloat(a[4]), ToFloat(a[5]), ToFloat(a[6]),
                        a[7], ToFloat(a[8]), a[9], ToInt(a[10]),
                        (a.Length > 11) ? ToInt(a[11]) : 0, (a.Length > 12) ? ToInt(a[12]) : 0);
                    break;
                case "DrawLine":
                    DrawLine(a[0], a[1], ToFloat(a[2]), ToFloat(a[3]), ToFloat(a[4]), ToFloat(a[5]));
                    break;
                case "SetFramePScale":
                    SetFramePScale(a[0], ToInt(a[1]), ToFloat(a[2]), ToFloat(a[3]), ToFloat(a[4]));
                    break;
                case "SetPScale":
                    _plotService?.SetPaperScale(a[0], ToFloat(a[1]), ToFloat(a[2]), ToInt(a[3]) != 0,
                        ToFloat(a[4]), ToFloat(a[5]), ToFloat(a[6]));
                    break;
                case "SetUnifyScale":
                    _plotService?.SetUnifyScale(a[0], ToInt(a[1]) != 0, ToInt(a[2]) != 0, ToFloat(a[3]));
                    break;
                case "Sync":
                    Sync(ToInt(a[0]));
                    break;
                default:
                    Logger.LogWarning(this, "WriteToPlotterServer", "Unknown command: '" + line + "'");
                    break;
            }
        }

        /// <summary>
        /// Arguments separated by commas outside double quotes; quotes are taken off.
        /// </summary>
        static string[] SplitArguments(string args)
        {
            ArrayList list = new ArrayList();
            System.Text.StringBuilder arg = new System.Text.StringBuilder();
            bool quoted = false, wasQuoted = false;
            foreach (char c in args)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                    wasQuoted = true;
                }
                else if (c == ',' && !quoted)
                {
                    list.Add(arg.ToString());
                    arg.Length = 0;
                    wasQuoted = false;
                }
                else if (quoted || !char.IsWhiteSpace(c))
                    arg.Append(c);
            }
            if (arg.Length > 0 || wasQuoted || list.Count > 0)
                list.Add(arg.ToString());
            return (string[])list.ToArray(typeof(string));
        }

        static int ToInt(string s)
        {
            return (int)Math.Round(ToFloat(s));
        }

        static float ToFloat(string s)
        {
            return float.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }
        #endregion command lines
    }
}
