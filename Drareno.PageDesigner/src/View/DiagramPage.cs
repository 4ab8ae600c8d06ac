/*
 * Hosts one designer page inside a scrolling panel with rulers, plus an XML source view that can
 * be swapped in for the layout. The constructor builds the controls, then Init attaches the page
 * control and a new selection root; the Properties setter runs Init again to switch pages, moving
 * the page's Changed handler along with it. Page changes reach OnPageChanged, which calls
 * NotifyObservers to set the dirty flag and raise SelectionChanged, unless DisableNotification or
 * a paper refresh holds it back. A new scale factor is applied on the UI thread by resizing the
 * page control and keeping the view centred. The dirty state is kept only as a trailing " *" in
 * the tab title.
 */
namespace Drareno.PageDesign.View {

using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Drareno.Drawing;
using Drareno.Pages.Design;
using Drareno.Forms;
using Drareno.Shapes;
using Drareno.Util;
using Drareno.Controls;
using Drareno.PageDesign.Services;

internal class DiagramPage : TabPage, IDiagram, IPageRef, IScalable, IStorableRef, IPlotStatusBarSubject, IGridInfoProvider {
    //
    // Value: the relative size (height and width) of the rulers in pixels
    //
    private static readonly int RULER_SIZE = 25;

    //
    // MEMBER
    //
    private Rulers _rulers;
    private Panel _layoutPanel;
    private DiagramScrollPanel _scrollPanel;
    private XmlTextBox _sourceView;
    private SelectionNode _selRoot;
    private DPageControl _pageCtrl;
    private double _scaleFactor;
    private GridInfo _gridInfo;
    private XmlFormatOptions _options;
    private SelectionProperties _selProps;
    private bool _refresh;
    private bool _ignoreNotify;
    private MousePositionHandler _mousePosHandler;

    //
    // Constructor
    //
    public DiagramPage(DPageControl c, PageDesignerProperties settings, MousePositionHandler mousePosHandler) {
         // Reading Handle forces the native window to be created, so the Invoke calls in
         // ScaleFactor and UpdateTitle have a handle to marshal through even before the tab is
         // first shown.
         IntPtr handle = this.Handle;
        _mousePosHandler = mousePosHandler;

        _layoutPanel = new Panel();
        _scrollPanel = new DiagramScrollPanel();
        _scrollPanel.KeyDown += new KeyEventHandler(OnPanelKeyDown);
        _sourceView = new XmlTextBox();
        _scaleFactor = 1.0;
        _gridInfo = new GridInfo(settings.GridInfo);
        _gridInfo.Changed += new EventHandler(OnGridInfoChanged);
        // The page asks this tab for grid settings. Those settings are the GridInfo built just
        // above from the designer settings, and changing them runs OnGridInfoChanged.
        c.Page.GridInfoProvider = this;       
        // _selProps has to exist before Init runs, because Init calls SetDiagram on it.
        _selProps = new SelectionProperties(this);
        _options = XmlFormatOptions.IncludeAll;

        this.SuspendLayout();
        _sourceView.SuspendLayout();
        Init(c);
        _scrollPanel.Dock = DockStyle.Fill;
        _scrollPanel.AutoScrollPosition = new Point(0, 0);
        _scrollPanel.AutoScroll = true;
        _layoutPanel.AutoScroll = true;
        _layoutPanel.Dock = DockStyle.Fill;
        _layoutPanel.AutoScrollMargin = new Size(0, 0);
        _layoutPanel.Controls.Add(_scrollPanel);
        // The rulers are attached to the layout panel with the fixed RULER_SIZE strip. A click on
        // them moves focus to the scroll panel, the same as a click on the page.
        _rulers = new Rulers(_layoutPanel, settings.RulerInfo, RULER_SIZE);
        _rulers.Click += new EventHandler(OnClickControl);
        _sourceView.Properties = settings.LayoutProperties;
        _sourceView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        _sourceView.Visible = false;
        this.Controls.Add(_layoutPanel);
        this.Controls.Add(_sourceView);
        this.BackColor = SystemColors.ControlDark;
        this.UpdateTitle();
        _sourceView.ResumeLayout(false);
        this.ResumeLayout(false);

        // Attaching the Changed handler has to wait until Init has set _pageCtrl, because Page is
        // read through it.
        SetPageHandler(false);
    }

    //
    // Initialize with given view object
    //
    private void Init(DPageControl c) {
        // On the first call from the constructor _selRoot is still null, so this teardown is
        // skipped. When Properties switches pages, the old page control is removed, its handlers
        // are detached and its selection tree is disposed before the new one is attached.
        if (_selRoot != null && _pageCtrl != null) {
            _scrollPanel.Controls.Remove(_pageCtrl);
            _pageCtrl.LocationChanged -= new EventHandler(OnPageLocationChanged);
            _pageCtrl.PaintBackground -= new PaintEventHandler(OnPagePaintBack);
            _pageCtrl.Click -= new EventHandler(OnClickControl);
            _pageCtrl.Scalable = null;
            _selRoot.Dispose();
        }
        _pageCtrl = c;
        _selProps.SetDiagram(this);
        _selRoot = new SelectionNode(this, c.Page);
        // The minimum scroll size matches the page control, so the panel shows scroll bars
        // whenever the page is larger than the visible area.
        _scrollPanel.AutoScrollMinSize = _pageCtrl.Size;
        _scrollPanel.Controls.Add(_pageCtrl);
        _pageCtrl.Location = new Point(0, 0);
        _pageCtrl.LocationChanged += new EventHandler(OnPageLocationChanged);
        _pageCtrl.PaintBackground += new PaintEventHandler(OnPagePaintBack);
        _pageCtrl.Click += new EventHandler(OnClickControl);
        _pageCtrl.Scalable = this;
    }

    //
    // Dispose
    //
    protected override void Dispose(bool disposing) {
        // This must run first: Page is reached through _pageCtrl, and once that is set to null
        // further down, the Changed handler could no longer be removed.
        SetPageHandler(true);
        if (_rulers != null) {
            _rulers.Click -= new EventHandler(OnClickControl);
            _rulers.Dispose();
            _rulers = null;
        }
        if (_selProps != null) {
            _selProps.Dispose();
            _selProps = null;
        }
        if (_pageCtrl != null) {
            // Taking the page control out of the scroll panel keeps base.Dispose, which disposes
            // child controls, from also disposing the page control.
            _scrollPanel.Controls.Remove(_pageCtrl);
            _pageCtrl.LocationChanged -= new EventHandler(OnPageLocationChanged);
            _pageCtrl.PaintBackground -= new PaintEventHandler(OnPagePaintBack);
            _pageCtrl.Click -= new EventHandler(OnClickControl);
            _pageCtrl.Scalable = null;
            _pageCtrl = null;
        }
        if (_selRoot != null) {
            _selRoot.Dispose();
            _selRoot = null;
        }
        if (_scrollPanel != null) {
            _scrollPanel.KeyDown -= new KeyEventHandler(OnPanelKeyDown);
            _scrollPanel = null;
        }
        if (_gridInfo != null) {
            _gridInfo.Changed -= new EventHandler(OnGridInfoChanged);
            _gridInfo = null;
        }
        _layoutPanel = null;
        _sourceView = null;
        _mousePosHandler = null;
        base.Dispose(disposing);
    }

    //
    // SelectionChanged: raised when the selection is changed
    //
    public event SelectionChanged SelectionChanged;

    //
    // PageControl: the PageControl object
    //
    public DPageControl PageControl {
        get {
            return _pageCtrl;
        }
    }

    //
    // Page: the page object
    //
    public IPage Page {
        get {
            DPageControl c = PageControl;
            // Returns null when no page control is attached, for example after Dispose.
            return c != null ? c.Page : null;
        }
    }

    //
    // Storable: the source object to bind data source (used in XmlTextBox)
    //
    public IStorable Storable {
        get {
            DPageControl c = PageControl;
            // Gives the same page object as Page, exposed as IStorable for the XML text box.
            return c != null ? c.Page : null;
        }
    }

    //
    // FormatOptions: the format options
    //
    public XmlFormatOptions FormatOptions {
        get {
            return _options;
        }
        set {
            _options = value;
        }
    }

    //
    // Properties: the diagram properties interface object
    //
    public IPageRef Properties {
        get {
            // Each read builds a new snapshot of the current page control, scale and format
            // options. The setter accepts only a DiagramProperties and ignores any other value.
            DiagramProperties p = new DiagramProperties();
            p.View = PageControl;
            p.ScaleFactor = this.ScaleFactor;
            p.FormatOptions = _options;
            return p;
        }
        set {
            DiagramProperties p = value as DiagramProperties;
            if (p != null) {
                // The Changed handler moves with the page: off the old page, onto the new one.
                SetPageHandler(true);
                this.Init(p.View);
                SetPageHandler(false);
                // The scale is set after Init so that the rescale works on the new page control.
                this.ScaleFactor = p.ScaleFactor;
                this.FormatOptions = p.FormatOptions;
            }
        }
    }

    //
    // GridInfo: the object containing the grid informaiton
    //
    public GridInfo GridInfo {
        get {
            return _gridInfo;
        }
    }

    //
    // RootNode: the root selection node
    //
    public SelectionNode RootNode {
        get {
            return _selRoot;
        }
    }

    //
    // Dirty: the status if the page is changed
    //
    public bool Dirty {
        get {
            // Dirtiness is read from the title text, with no separate flag; a title of "page.xml
            // *" is dirty.
            return this.Text.EndsWith(" *");
        }
        set {
            if(this.InvokeRequired) {
                // Invoke runs SetDirty on the control's own thread when the caller is on another
                // thread, because it changes Text.
                this.Invoke(new BoolDelegate(SetDirty), new object[] {value});
            } else {
                SetDirty(value);
            }
        }
    }
    private void SetDirty(bool value) {
        // The equality check keeps the suffix from being added twice or two real characters from
        // being cut. For example, "a.xml *" set to false becomes Substring(0, 7 - 2), which is
        // "a.xml".
        if (Dirty != value) {
            if (value) {
                this.Text = this.Text + " *";
            } else {
                this.Text = this.Text.Substring(0, this.Text.Length - 2);
            }
        }
    }

    //
    // ShowSource: whether the page source is shown or not
    //
    public bool ShowSource {
        get {
            return _sourceView.Visible;
        }
        set {
            if (_sourceView.Visible != value) {
                // The layout panel and the source view are never visible together.
                // UpdateSourceView binds the page to the text box only while it is shown and
                // unbinds it otherwise.
                _layoutPanel.Visible = !value;
                _sourceView.Visible = value;
                UpdateSourceView();
            }
        }
    }

    //
    // ScaleFactor: the scale factor that maps to the real drawing size
    //
    public double ScaleFactor {
        get {
            return _scaleFactor;
        }
        set {
            double d = Scaling.MapToScaleRange(value);
            // A change is applied while a rescale is already running, or when the difference from
            // the current factor is above the helper's delta; other values are dropped.
            if (_scrollPanel.Scaling || Util.Math.AbsGreaterDelta(d - _scaleFactor)) {
                _scaleFactor = d;
                // Invoke runs ChangeScaleFactor synchronously on the UI thread, using the handle
                // created in the constructor.
                this.Invoke(new VoidDelegate(ChangeScaleFactor), null);
            }
        }
    }
    
    //
    // SubjectName: the subject name to notify to plot status bar
    //
    public string SubjectName {
        get {
            return Page.DefaultFileName;
        }
    }

    //
    // Rotation: the degree of item rotation
    //
    public int Rotation {
        get {
            return 0;
        }
    }
    
    //
    // AutoScale: the auto scale indicator to notify to plot status bar
    //
    public bool AutoScale {
        get {
            return false;
        }
    }

    //
    // ScaleMode: the scale mode to adjust the control window
    //
    public ScaleMode ScaleMode {
        set {
            IPage p = this.Page;
            Size clientSize = _layoutPanel.DisplayRectangle.Size;
            // The usable area is the client size minus the ruler strip and one pixel. With an
            // 825×625 client, w1 is 799 and h1 is 599; c is the page's width-to-height ratio.
            double w1 = (double) clientSize.Width - RULER_SIZE - 1;
            double h1 = (double) clientSize.Height - RULER_SIZE - 1;
            double c = (p.Width / p.Height);

            double i, w2, h2;
            switch(value) {
            case ScaleMode.MaxWidth:
                w2 = w1;
                h2 = w1 / c;
                // When fitting the width makes the page taller than the view, a vertical scroll
                // bar will appear, so its width is taken off first. A 200×100 page at w1 = 799
                // gives h2 = 399.5, which fits in 599, so nothing is taken off.
                if (h2 - 1 > h1) {
                    w2 -= SystemInformation.VerticalScrollBarWidth;
                }
                i = w2 / (p.Width * Scaling.ScreenScale);
                break;
            case ScaleMode.MaxHeight:
                h2 = h1;
                w2 = h1 * c;
                if (w2 - 1 > w1) {
                    h2 -= SystemInformation.HorizontalScrollBarHeight;
                }
                i = h2 / (p.Height * Scaling.ScreenScale);
                break;
            default:
                // Fit-whole-page mode: each axis gives a factor and the smaller one wins, so both
                // width and height fit in the view.
                w2 = w1 / (p.Width * Scaling.ScreenScale);
                h2 = h1 / (p.Height * Scaling.ScreenScale);
                i = System.Math.Min(w2, h2);
                break;
            }
            this.ScaleFactor = i;
        }
    }
    
    //
    // Active: active page or not
    //
    internal bool Active {
        get {
            Control c = this.Parent;
            LeafSection leaf = null;
            // Walks up the parent chain to the nearest LeafSection. With no LeafSection ancestor
            // the page counts as inactive.
            while((leaf = c as LeafSection) == null && c != null) {
                c = c.Parent;
            }
            return leaf != null && leaf.Active;
        }
    }

    //
    // LayoutMenu: settable layout context menu
    //
    internal ContextMenu LayoutMenu {
        set {
            this.PageControl.ContextMenu = value;
        }
    }

    //
    // SourceMenu: settable source context menu
    //
    internal ContextMenu SourceMenu {
        set {
            _sourceView.ContextMenu = value;
        }
    }

    //
    // Index: the page index in tab control
    //
    public int Index {
        get {
            TabControl tab = this.Parent as TabControl;
            // Returns -1 when the page is not currently inside a TabControl.
            return tab != null ? tab.TabPages.IndexOf(this) : -1;
        }
    }

    //
    // ClearSelection: clear selection
    //
    public void ClearSelection() {
        _selRoot.Clear();
        // Passing false means clearing the selection raises SelectionChanged without marking the
        // page dirty.
        NotifyObservers(_selRoot, false);
    }

    private delegate void BoolDelegate(bool value);
    private delegate void VoidDelegate();

    //
    // ChangeScaleFactor: modify the scale factor
    //
    private void ChangeScaleFactor() {
        // While Scaling is true, the ScaleFactor setter accepts any value and DrawRulers skips
        // painting. Invalidate(true) then repaints the page and all child controls at the new
        // size.
        _scrollPanel.Scaling = true;
        UpdateScrollPosition(true);
        _scrollPanel.Scaling = false;
        this.Invalidate(true);
    }

    //
    // UpdateSourceView: update the source XML text view when the target page is changed.
    //
    private void UpdateSourceView() {
        _sourceView.LayoutObject = ShowSource ? Page : null;
    }

    /// <summary>
    /// Keeps the point at the centre of the view in place across a resize. AutoScrollPosition reads
    /// as negative offsets, hence -pos.X. Example: view width 400 (w = 200), scrolled 300, old
    /// width 1000 and new width 2000 give (300+200)×2000/1000−200 = 800. Integer arithmetic is
    /// used, and negative results are clamped to 0.
    /// </summary>
    private void UpdateScrollPosition(bool rescale) {
        Point pos = _scrollPanel.AutoScrollPosition;
        Size min = _scrollPanel.AutoScrollMinSize;
        DPageControl c = this.PageControl;

        int w, h;
        if (rescale) {
            c.UpdateSize();
        }
        // The old minimum size was read before this assignment because the ratio below needs both
        // the old and the new size.
        _scrollPanel.AutoScrollMinSize = c.Size;

        // When the old size is zero there is no ratio to keep, so the current position is reused.
        if (min.Width > 0 && min.Height >0) {
            w = _scrollPanel.Width / 2;
            h = _scrollPanel.Height / 2;
            pos.X = System.Math.Max((-pos.X + w) * c.Width / min.Width - w, 0);
            pos.Y = System.Math.Max((-pos.Y + h) * c.Height / min.Height - h, 0);
        }
        _scrollPanel.AutoScrollPosition = pos;
        _scrollPanel.AutoScroll = true;
    }

    //
    // UpdateMousePosition: update the mouse position within the paint area using MousePositionChanged event handler
    //
    internal void UpdateMousePosition(Point start, bool blocking) {
        int w = _scrollPanel.Width;
        int h = _scrollPanel.Height;
        double scale = Scaling.ScreenScale * this.ScaleFactor;
        // The mouse is clamped to the scroll panel's screen rectangle, so readings stop at the
        // panel's edges.
        Rectangle rf = _scrollPanel.RectangleToScreen(new Rectangle(0, 0, w, h));
        Point p = Control.MousePosition;        
        int a = System.Math.Min(System.Math.Max(p.X, rf.Left), rf.Right);
        int b = System.Math.Min(System.Math.Max(p.Y, rf.Top), rf.Bottom);
        // In blocking mode the distance is measured from the given start point, which is in panel
        // coordinates. Otherwise it is measured from the panel's top-left corner. Adding the
        // scroll position, which is negative when scrolled, moves that origin to where the
        // unscrolled content starts.
        Point sp = blocking ? _scrollPanel.PointToScreen(start) : rf.Location;
        sp.X += _scrollPanel.AutoScrollPosition.X;
        sp.Y += _scrollPanel.AutoScrollPosition.Y;
        // Screen pixels are divided by screen scale times zoom to get page units; at a combined
        // scale of 2, a distance of 100 pixels gives 50.
        double dx = System.Math.Abs(a - sp.X) / scale;
        double dy = System.Math.Abs(b - sp.Y) / scale;
        if(!blocking) {
            // In non-blocking mode the reading is made relative to the page's own Left and Top,
            // not to the panel.
            dx -= this.Page.Left;
            dy -= this.Page.Top;
        }
        _mousePosHandler(dx, dy, blocking);
    }

    //
    // DisableNotification: disable notify
    //
    public void DisableNotification() {
        // Suppresses OnPageChanged until the next NotifyObservers call clears the flag again.
        _ignoreNotify = true;
    }

    //
    // NotifyObservers: notify observers
    //
    public void NotifyObservers(SelectionNode node, bool invalid) {
        _ignoreNotify = false;
        // The OR only ever sets the dirty flag, never clears it. A notify without changes leaves
        // an already dirty page dirty.
        Dirty |= invalid;
        if(SelectionChanged != null) {
            // Observers always get the root of the node's tree, whichever node triggered the
            // notification.
            SelectionChanged(this, node.Root, invalid);
        }
    }
    //
    // UpdateTitle: update the tab title text
    //
    public void UpdateTitle() {
        if(this.InvokeRequired) {
            this.Invoke(new MethodInvoker(ExecUpdateTitle));
        } else {
            ExecUpdateTitle();
        }
    }
    private void ExecUpdateTitle() {
        // Assigning Text below drops the " *" suffix, so the dirty state is read first and put
        // back afterwards.
        bool d = this.Dirty;
        this.Text = Path.GetFileName(this.Page.DefaultFileName);
        this.Dirty = d;
    }

    //
    // DrawRullers: draw rullers
    //
    private void DrawRulers() {
        if (!_scrollPanel.Scaling) {
            IPage p = Page;
            float zoom = PageControl.ScreenScale;
            // The rectangle starts at the scroll offset and covers the page size in screen pixels,
            // so the rulers line up with the scrolled page.
            RectangleF rf = new Rectangle(_scrollPanel.AutoScrollPosition.X,
                                          _scrollPanel.AutoScrollPosition.Y,
                                          (int) (p.Width * zoom),
                                          (int) (p.Height * zoom));
            _rulers.Repaint(rf, this, 0);
        }
    }

    //
    // SetPageHandler: set page eventhandler
    //
    private void SetPageHandler(bool dispose) {
        IPage p = Page;
        // With no page attached there is no handler to add or remove, so nothing happens.
        if (p != null) {
            if(dispose) {
                p.Changed -= new FrameEventHandler(OnPageChanged);
            } else {
                p.Changed += new FrameEventHandler(OnPageChanged);
            }
        }
    }

    //
    // OnVisibleChanged: handle OnVisibleChanged event
    //
    protected override void OnVisibleChanged(EventArgs e) {
        if (this.Visible) {
            DPageControl c = PageControl;
            if (c != null && c.Visible) {
                // _refresh makes OnPageChanged skip notifying observers while the paper info
                // refresh raises change events. The page is still repainted, but it is not marked
                // dirty.
                _refresh = true;
                c.Page.PaperInfo.Refresh();
                _refresh = false;
            }
        }
        base.OnVisibleChanged(e);
    }
    
    internal void UpdateRulers() {
        _rulers.Update();
    }

    internal void InitSearchDialog(SearchDialog dialog) {
        // Search and replace then work on the XML source text box, not on the layout.
        dialog.SearchTextBox = _sourceView;
    }

    //
    // OnClickControl: handle control click event (exposed for other class)
    //
    internal void OnClickControl(object source, EventArgs e) {
        // Clicks on the page or the rulers give focus to the scroll panel so that its KeyDown
        // handler receives arrow and edit keys.
        _scrollPanel.Select();
    }

    //
    // OnPageChanged: handle page changed event
    //
    private void OnPageChanged(object source, FrameEventArgs args) {
        if(!_ignoreNotify) {
            if(!_refresh) {
                // Sync operations change the page without counting as an edit, so they do not set
                // the dirty flag.
                NotifyObservers(_selRoot, args.OpCode != FrameEventOpCode.FrameSync);
            }
            DPageControl c = PageControl;
            if (c != null && c.Visible) {
                c.RequestRepaint();
            } else {
                // With the page control hidden, the source view is bound to a new Properties
                // snapshot instead of repainting the page.
                _sourceView.LayoutObject = this.Properties;
            }
        }
    }

    //
    // OnPageLocationChanged: handle page location event
    //
    private void OnPageLocationChanged(object sender, EventArgs e) {
        // The page control is pinned to the scroll offset whenever it moves, so it always tracks
        // the scrolled origin.
        _pageCtrl.Location = _scrollPanel.AutoScrollPosition;
    }
    
    //
    // OnPagePaintBack: handle control paint back event
    //
    private void OnPagePaintBack(object sender, PaintEventArgs e) {
        DrawRulers();
    }

    //
    // OnGridInfoChanged: handle gridinfo changed event
    //
    private void OnGridInfoChanged(object sender, EventArgs e) {
        // A change to the grid settings realigns the page's contents to the grid.
        _pageCtrl.Page.AlignToGrid(true);
    }

    //
    // OnPanelKeyDown: handle panel key down event
    //
    private void OnPanelKeyDown(object sender, KeyEventArgs e) {
        // A key that SelectionUtil handled triggers a repaint and a notification with invalid
        // false, so the page is not marked dirty.
        e.Handled = SelectionUtil.HandleKey(this, e.KeyData);
        if(e.Handled) {
            _pageCtrl.RequestRepaint();
            NotifyObservers(RootNode, false);
        }
    }
}
}
