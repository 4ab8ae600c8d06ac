/*
 * Provides design-time editing UI for plots and a shared store of point attributes for plots.
 * PlotCollectionPanel lists the plots of a PlotCollection and hosts either a type-specific editor
 * from PlotEditorBase.CreateEditor or a generic property editor. It writes pending edits back
 * through Apply before the selection changes or the dialog closes. AxisTabPage spreads one
 * PlotAxis over seven tab pages and combines their validity. The FlagsEditor subclasses map flag
 * enums to check boxes. PlotAttribContainer is a lazily created singleton that keeps point
 * attributes under positive ids and bad-point attributes under negative ids.
 */
namespace Drareno.Controls.Design {
    using System;
    using System.IO;
    using System.Drawing;
    using System.ComponentModel;
    using System.Collections;
    using System.Windows.Forms;
    
    using Drareno.Drawing;
    using Drareno.Controls;    
    
    using Drareno.Services;
    using Drareno.Services.Design;
    using Drareno.Services.Serial;
    
    using Drareno.Plotting;
    using Drareno.Plotting3D;
    using Drareno.Drawing3D;


    /// <summary>
    /// Dialog panel for editing the plots of one PlotCollection. As an IDialog it embeds itself,
    /// exposes the collection as Subject, and raises Closed when OK is clicked.
    /// </summary>
    public class PlotCollectionPanel : Panel, Drareno.Services.Design.IDialog
    {
        /// <summary>
        /// Builds the list, editor host panel and buttons. Add and Apply are locals, so they are
        /// reached only through their click handlers. Cancel sits off-screen at (-50,-50) with
        /// TabStop off, so it can be neither seen nor tabbed to, yet it still carries
        /// DialogResult.Cancel and is exposed through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.list = new System.Windows.Forms.ListBox();
            this.panel = new System.Windows.Forms.Panel();
            System.Windows.Forms.Button    add    = new FlatButton();
            this.remove = new FlatButton();
            this.genCheck = new BorderCheckBox();
            this.ok = new FlatButton();
            this.cancel = new FlatButton();
            System.Windows.Forms.Button    apply  = new FlatButton();

		    this.genEditor = new GenericPlotEditor();

            this.panel.SuspendLayout();
            this.SuspendLayout();

		    // list 
		    this.list.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.list.ItemHeight = 16;
		    this.list.Location = new Point(8, 8);
		    this.list.Size = new Size(200, 384);
		    this.list.SelectedIndexChanged += new EventHandler(OnSelectedPlotChanged);
		
		    // genEditor
		    this.genEditor.Dock = System.Windows.Forms.DockStyle.Fill;

		    // panel
		    this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.panel.Location = new System.Drawing.Point(224, 8);
		    this.panel.Size = new System.Drawing.Size(378, 504);
		    this.panel.Name = "panel";
		    this.panel.Controls.Add(this.genEditor);

		    // add
		    add.Location = new System.Drawing.Point(16, 392);
		    add.Size = new System.Drawing.Size(80, 24);
		    add.Name = "add";
		    add.Text = "Add";
		    add.Click += new System.EventHandler(this.OnClickAdd);
		
		    // remove
		    this.remove.Location = new System.Drawing.Point(120, 392);
		    this.remove.Size = new System.Drawing.Size(80, 24);
		    this.remove.Name = "remove";
		    this.remove.Text = "Remove";
		    this.remove.Click += new System.EventHandler(this.OnClickRemove);

		    // genCheck
		    this.genCheck.Location = new System.Drawing.Point(16, 432);
		    this.genCheck.Size = new System.Drawing.Size(184, 24);
		    this.genCheck.Name = "genCheck";
		    this.genCheck.Text = "Show all Properties";
            this.genCheck.Enabled = false;
            this.genCheck.AutoCheck = true;
		    this.genCheck.CheckedChanged += new EventHandler(this.OnGenCheckedChanged);

		    // ok
            this.ok.DialogResult = DialogResult.OK;
		    this.ok.Location = new System.Drawing.Point(120, 480);
		    this.ok.Size = new System.Drawing.Size(88, 28);
		    this.ok.Name = "ok";
		    this.ok.Text = "OK";
		    this.ok.Click += new System.EventHandler(this.OnClickOk);

            // cancel
            this.cancel.Location = new System.Drawing.Point(-50, -50);
            this.cancel.Size = new System.Drawing.Size(10, 10);
            this.cancel.DialogResult = DialogResult.Cancel;
            this.cancel.TabStop = false;

		    // apply
		    apply.Location = new System.Drawing.Point(16, 480);
		    apply.Size = new System.Drawing.Size(80, 24);
		    apply.Name = "apply";
		    apply.Text = "Apply";
		    apply.Click += new System.EventHandler(this.OnClickApply);
		
		    // PlotCollectionPanel
		
		    this.Controls.Add(this.list);
		    this.Controls.Add(add);
		    this.Controls.Add(this.remove);
		    this.Controls.Add(this.genCheck);
		    this.Controls.Add(apply);
		    this.Controls.Add(this.ok);
            this.Controls.Add(this.cancel);
		    this.Controls.Add(this.panel);
		    
		    this.Size = new System.Drawing.Size(618, 524);
		    this.Name = "PlotCollectionPanel";
		    this.Text = "Plot Collection Editor...";
		    this.AutoScroll = true;
		    this.Dock = DockStyle.Fill;
		    
		    this.panel.ResumeLayout(false);
		    this.panel.PerformLayout();
		    this.ResumeLayout(false);
		    this.PerformLayout();
	    }

        /// <summary>
        /// Raised only through OnClosed, which only OnClickOk calls, so the result is always
        /// DialogResult.OK here.
        /// </summary>
        public event DialogEventHandler Closed;

    	

        /// <summary>
        /// Collection being edited; set through PlotCollection or Subject, and read by UpdateList,
        /// Add and Remove.
        /// </summary>
        private PlotCollection _collect;
        /// <summary>
        /// Plot last handed to the editors by the Plot setter; Apply syncs it and, in generic mode,
        /// gives it back to the type-specific editor.
        /// </summary>
        private Plot _plot;
        private ListBox list;
	    private Panel panel;
        /// <summary>
        /// Type-specific editor for the current collection; null when CreateEditor returns none, in
        /// which case genEditor stands in everywhere.
        /// </summary>
        private PlotEditorBase _editor;
        /// <summary>
        /// Generic editor, always docked in the panel; which of the two editors is visible is
        /// decided by UpdateEditor.
        /// </summary>
        private GenericPlotEditor genEditor;
        /// <summary>
        /// When checked, the generic editor is shown instead of the type-specific one; it is
        /// enabled only while a type-specific editor exists.
        /// </summary>
        private CheckBox genCheck;
        private Button remove;
        private Button ok;
        private Button cancel;

        /// <summary>
        /// Lets the hosting dialog wire its accept and cancel buttons to these controls.
        /// </summary>
        internal Button   OkButton                { get { return ok;}}
        internal Button   CancelButton            { get { return cancel;}}

        /// <summary>
        /// Swapping the collection replaces the type-specific editor, then refreshes the visibility
        /// and the list in that order.
        /// </summary>
        public PlotCollection PlotCollection 
        {
            set { 

                _collect = value;

                // Original Editor
                // ----------------
                if (_editor != null)
                {
                    // Unhooks the old editor so it can no longer toggle OK and the list after it
                    // leaves the panel.
                    _editor.ContentValidChanged -= new EventHandler(OnContentValidChanged);
                    panel.Controls.Remove(_editor);
                }

                // May return null; the null checks below and the Editor fallback cover that case.
                _editor = PlotEditorBase.CreateEditor(_collect);

                // Add & config new Editor
                // -----------------------
                if (_editor != null)
                {
                    _editor.ContentValidChanged += new EventHandler(OnContentValidChanged);
                    panel.Controls.Add(_editor);
                }


                // Update GUI
                // -----------
                UpdateEditor();
                // Selecting index 0 here runs OnSelectedPlotChanged, which loads the first plot
                // into the editors that UpdateEditor has just set up.
                UpdateList();
            }
        }


        public PlotCollectionPanel()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Null when nothing is selected; the setter moves the selection, which fires
        /// OnSelectedPlotChanged when the index changes.
        /// </summary>
        private Plot SelectedPlot 
        {
            get { return (Plot)list.SelectedItem; } 
            set { list.SelectedItem = value;      }
        }

        private PlotEditorBase Editor 
        {
            // Falls back to the generic editor when no type-specific editor exists.
            get { return (_editor != null) ? _editor : (PlotEditorBase)genEditor; }
        }

        private Plot Plot 
        {
            // Gives the plot to both editors so toggling genCheck shows the same plot, and records
            // it for Apply.
            set { 
                if (_editor != null)
                {
                    _editor.Plot = value;
                }

                genEditor.Plot = value;

                _plot = value; 
            }
        }


        public Control EmbeddedControl 
        { 
            get { return this; } 
        }

        public object Subject 
        { 
            get { return _collect; } 
            // A value that is not a PlotCollection is passed on as null.
            set { PlotCollection = value as PlotCollection; } 
        }


        protected virtual void OnClosed(DialogResult result) 
        {
            if (Closed != null)
                Closed(this, result);
        }

        /// <summary>
        /// Applies whichever editor is showing: the generic one when genCheck is checked, otherwise
        /// Editor.
        /// </summary>
        public void Apply()
        {
            Apply(!genCheck.Checked);
        }

        public void Apply(bool applyEditor)
        {
            // The false branch applies nothing from an editor; it only hands _plot back to the
            // type-specific editor.
            if (applyEditor) Editor.Apply();
            else 
            {
                if (_editor != null)
                {
                    _editor.Plot = _plot;
                }
            }

            // Sync runs after either branch, but only when a plot has been loaded.
            if (_plot != null) _plot.Sync();
        }

        /// <summary>
        /// Rebuilds the list from the collection. Remove is enabled only while there are plots.
        /// With three plots, three items are added and the first is selected, which applies pending
        /// edits and loads that plot.
        /// </summary>
        private void UpdateList()
        {
            list.Items.Clear();

            foreach (Plot plot in _collect)
            {
                list.Items.Add(plot);
            }
            remove.Enabled = _collect.Count > 0;

            if (_collect.Count > 0)
            {
                list.SelectedIndex = 0;
            }
        }

        private void OnContentValidChanged(object sender, EventArgs e)
        {
            // Disables OK and the list together: both closing and switching plots call Apply, so
            // neither can run while the content is invalid.
            ok.Enabled = list.Enabled = Editor.ContentValid;
        }


        private void OnSelectedPlotChanged(object sender, EventArgs e)
        {
            // Order matters: edits are applied to the outgoing plot in _plot before the editors
            // receive the newly selected one.
            Apply();
            Plot = SelectedPlot;
        }

        private void OnClickOk(object sender, EventArgs e)
        {
            // The button also carries DialogResult.OK; Closed is raised only after the edits are
            // written back.
            Apply();
            OnClosed(DialogResult.OK);
        }

        private void OnClickApply(object sender, EventArgs e)
        {
            Apply();
        }

        private void OnClickAdd(object sender, EventArgs e)
        {
            // CreatePlot chooses the plot type for this collection.
            Plot p = PlotEditorBase.CreatePlot(_collect);
            _collect.Add(p);
            UpdateList();
            // UpdateList has already selected index 0; this moves the selection to the new plot,
            // and each selection change runs Apply again.
            SelectedPlot = p;
        }

        private void OnClickRemove(object sender, EventArgs e)
        {
            _collect.Remove(SelectedPlot);
            // After rebuilding, the selection falls back to the first remaining plot, if there is
            // one.
            UpdateList();
        }

        private void OnGenCheckedChanged(object sender, EventArgs e)
        {
            UpdateEditor();
        }

        /// <summary>
        /// Sets which editor is visible for the current check state and collection, then reloads
        /// the selected plot into both editors.
        /// </summary>
        private void UpdateEditor()
        {
            if (genCheck.Checked) 
            {
                // Whenever the box is checked, the type-specific editor's content is written first
                // (Editor prefers _editor), so the edits are in the plot before the generic editor
                // takes over.
                Apply(true);
            }

            // Without a type-specific editor, genCheck is disabled and the generic editor is
            // always visible.
            bool editable = (_editor != null);
         
            genCheck.Enabled = editable; 

            if (editable)
            {
                _editor.Visible   = !genCheck.Checked;
                genEditor.Visible = genCheck.Checked;
            }
            else
            {
                genEditor.Visible = true;
            }

            // Reloads the current selection so the editor that has just become visible shows it.
            Plot = SelectedPlot;
        }
    }
}

namespace Drareno.Controls.Design {
    using System;
    using System.Drawing;
    using Drareno.Controls;
    using Drareno.Plotting;

    /// <summary>
    /// Axis editor split into seven tab pages that all edit one PlotAxis. The three TickTabPage
    /// instances, numbered 0 to 2, map to Ticks[0] to Ticks[2].
    /// </summary>
    internal class AxisTabPage : AxisTabPageBase
    {
        /// <summary>
        /// Every page's ContentValidChanged goes to the same handler, so a change on any page
        /// reaches this page's owner; Dispose removes the same handlers.
        /// </summary>
        private void InitializeComponent()
        {
            axisProps = new MagicTabControl();

            position = new PositionTabPage();
            scale = new ScaleTabPage();
            unitBar = new UnitBarTabPage();
            combiBar = new CombiBarTabPage();
            tick0 = new TickTabPage(0);
            tick1 = new TickTabPage(1);
            tick2 = new TickTabPage(2);

            position.ContentValidChanged += new EventHandler(OnContentValidChanged);
            scale.ContentValidChanged    += new EventHandler(OnContentValidChanged);
            unitBar.ContentValidChanged  += new EventHandler(OnContentValidChanged);
            combiBar.ContentValidChanged += new EventHandler(OnContentValidChanged);
            tick0.ContentValidChanged    += new EventHandler(OnContentValidChanged);
            tick1.ContentValidChanged    += new EventHandler(OnContentValidChanged);
            tick2.ContentValidChanged    += new EventHandler(OnContentValidChanged);
            
            this.axisProps.SuspendLayout();
            axisProps.TabPages.Add(position);
            axisProps.TabPages.Add(scale);
            axisProps.TabPages.Add(unitBar);
            axisProps.TabPages.Add(combiBar);
            axisProps.TabPages.Add(tick0);
            axisProps.TabPages.Add(tick1);
            axisProps.TabPages.Add(tick2);
            axisProps.BackColor = Color.Silver;
            axisProps.Dock = System.Windows.Forms.DockStyle.Fill;
            axisProps.Name = "axisProps";
            axisProps.Appearance = VisualAppearance.MultiBox;
            axisProps.Style = VisualStyle.IDE;
            axisProps.IDEPixelBorder = true;
            axisProps.PositionTop = true;
            axisProps.ShowClose = false;
            axisProps.ShowArrows = false;
            axisProps.Size = new System.Drawing.Size(348, 292);

            this.Controls.Add(axisProps);
            this.DockPadding.All = 4;
            this.Size = new System.Drawing.Size(356, 300);
            this.axisProps.ResumeLayout(true);
        }

        /// <summary>
        /// Kept so that Apply can store the tick pages' values back into this axis.
        /// </summary>
        private PlotAxis _axis;
        private MagicTabControl axisProps;
        private PositionTabPage position;
        private ScaleTabPage scale;
        private UnitBarTabPage unitBar;
        private CombiBarTabPage combiBar;
        private TickTabPage tick0;
        private TickTabPage tick1;
        private TickTabPage tick2;


        public AxisTabPage()
        {
            InitializeComponent();
        }


        /// <summary>
        /// The four pages with their own PlotAxis property get the axis itself, while the tick
        /// pages get single Ticks entries. For a null axis the tick pages keep their previous
        /// ticks, and Apply then skips them.
        /// </summary>
        public override PlotAxis PlotAxis 
        {
            set 
            {
                _axis = value;

                position.PlotAxis = value;
                scale.PlotAxis = value;
                unitBar.PlotAxis = value;
                combiBar.PlotAxis = value;

                if (value != null)
                {
                    tick0.Tick = value.Ticks[0];
                    tick1.Tick = value.Ticks[1];
                    tick2.Tick = value.Ticks[2];
                }
            }
        }


        public override bool ContentValid 
        {
            get
            {
                // One invalid page makes the whole axis invalid.
                return  position.ContentValid &&
                        scale.ContentValid &&
                        unitBar.ContentValid && 
                        combiBar.ContentValid && 
                        tick0.ContentValid &&
                        tick1.ContentValid &&
                        tick2.ContentValid;
            }
        }

        /// <summary>
        /// Removing a newly created delegate works because delegates compare equal when their
        /// target and method are the same.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            position.ContentValidChanged -= new EventHandler(OnContentValidChanged);
            scale.ContentValidChanged    -= new EventHandler(OnContentValidChanged);
            unitBar.ContentValidChanged  -= new EventHandler(OnContentValidChanged);
            combiBar.ContentValidChanged -= new EventHandler(OnContentValidChanged);
            tick0.ContentValidChanged    -= new EventHandler(OnContentValidChanged);
            tick1.ContentValidChanged    -= new EventHandler(OnContentValidChanged);
            tick2.ContentValidChanged    -= new EventHandler(OnContentValidChanged);

            base.Dispose (disposing);
        }

        /// <summary>
        /// The first four pages write through the axis they were given. The tick pages only hold
        /// Tick values, so those values are stored back by index here.
        /// </summary>
        public override void Apply()
        {
            position.Apply();
            scale.Apply();
            unitBar.Apply();
            combiBar.Apply();

            if (_axis != null)
            {
                _axis.Ticks[0] = tick0.Tick;
                _axis.Ticks[1] = tick1.Tick;
                _axis.Ticks[2] = tick2.Tick;
            }
        }
    }
}

namespace Drareno.Controls.Design {
    using System;
    using System.Drawing;
    using System.Drawing.Design;
    using System.ComponentModel;
    using System.Windows.Forms;    
    using Drareno.Plotting;

    using Drareno.Controls;
    using Drareno.Services.Serial;

    using Drareno.Drawing3D;    
    
    /// <summary>
    /// Check-box editor for AxisSet3D flags, with one box for each of X, Y and Z.
    /// </summary>
    public class AxisSet3DEditor : FlagsEditor
    {
        protected override object Value 
        { 
            // ORs the Tag of every checked box onto None; with X and Z checked, the result is X|Z.
            get 
            { 
                AxisSet3D data = AxisSet3D.None;

                foreach (CheckBox box in CheckBoxes)
                {
                    AxisSet3D edge = (AxisSet3D) box.Tag;
                    if (box.Checked)
                    {
                        data |= edge;
                    }
                }

                return data;
            } 
            set 
            {
                AxisSet3D data = (AxisSet3D) value;

                foreach (CheckBox box in CheckBoxes)
                {
                    AxisSet3D edge = (AxisSet3D) box.Tag;

                    // A box is checked only when all of its bits are present in the value, so a
                    // partial overlap with a multi-bit tag leaves it unchecked.
                    box.Checked = ((data & edge) == edge);
                }
            }
        }

        /// <summary>
        /// Adds the boxes in X, Y, Z order; InsertCheckBox advances y through the ref parameter,
        /// and its final value is returned.
        /// </summary>
        protected override int Init()
        {
            int y = 0;

            AxisSet3D[] arr = { 
                                        AxisSet3D.X, AxisSet3D.Y, AxisSet3D.Z 
                                    };

            foreach (AxisSet3D val in arr)
            {
                InsertCheckBox(val, ref y);
            }

            return y;
        }
    }
}



namespace Drareno.Controls.Design
{
    using System;
    using System.Windows.Forms;
    using Drareno.Plotting;

    /// <summary>
    /// Check-box editor for CurveStyle; the value is built and read back bit by bit, in the same
    /// way as the other FlagsEditor subclasses here.
    /// </summary>
    public class CurveStyleEditor : FlagsEditor
    {
        protected override object Value 
        { 
            get 
            { 
                CurveStyle data = CurveStyle.Empty;

                foreach (CheckBox box in CheckBoxes)
                {
                    CurveStyle edge = (CurveStyle) box.Tag;
                    if (box.Checked)
                    {
                        data |= edge;
                    }
                }

                return data;
            } 
            set 
            {
                CurveStyle data = (CurveStyle) value;

                foreach (CheckBox box in CheckBoxes)
                {
                    CurveStyle edge = (CurveStyle) box.Tag;

                    box.Checked = ((data & edge) == edge);
                }
            }
        }

        /// <summary>
        /// Goes through the enum values in Enum.GetValues order (ascending unsigned value). Empty,
        /// Any and FillDev get no box, so they can never be set by checking a box.
        /// </summary>
        protected override int Init()
        {
            int  y = 0;
            foreach(CurveStyle style in Enum.GetValues(typeof(CurveStyle))) {
                switch (style) {
                    case CurveStyle.Empty:
                    case CurveStyle.Any:
                        continue;
                }

                if (style != CurveStyle.FillDev) {
                    InsertCheckBox(style, ref y);
                }
            }

            return y;
        }
    }
}

namespace Drareno.Controls.Design
{
    using System;
    using System.Windows.Forms;
    using Drareno.Plotting3D;

    /// <summary>
    /// Check-box editor for CurveStyle3D flags.
    /// </summary>
    public class CurveStyle3DEditor : FlagsEditor
    {
        protected override object Value 
        { 
            get 
            { 
                CurveStyle3D data = CurveStyle3D.Empty;

                foreach (CheckBox box in CheckBoxes)
                {
                    CurveStyle3D edge = (CurveStyle3D) box.Tag;
                    if (box.Checked)
                    {
                        data |= edge;
                    }
                }

                return data;
            } 
            set 
            {
                CurveStyle3D data = (CurveStyle3D) value;

                foreach (CheckBox box in CheckBoxes)
                {
                    CurveStyle3D edge = (CurveStyle3D) box.Tag;

                    box.Checked = ((data & edge) == edge);
                }
            }
        }

        /// <summary>
        /// Skips Empty, Any, FillDev and DrawHull; each remaining value gets one box, in enum value
        /// order.
        /// </summary>
        protected override int Init()
        {
            int  y = 0;
            foreach(CurveStyle3D style in Enum.GetValues(typeof(CurveStyle3D))) {
                switch (style) {
                    case CurveStyle3D.Empty:
                    case CurveStyle3D.Any:
                    case CurveStyle3D.FillDev:
                    case CurveStyle3D.DrawHull:
                        continue;
                }

                InsertCheckBox(style, ref y);
            }

            return y;
        }
    }
}
namespace Drareno.Controls.Design {
    using System;
    using System.Drawing;
    using System.Drawing.Design;
    using System.ComponentModel;
    
    using Drareno.Plotting3D.Cyl;
    using Drareno.Services.Serial;

    /// <summary>
    /// Check-box editor for ExcDrawStyles flags; a cleared editor yields None.
    /// </summary>
    public class ExcDrawStylesEditor : FlagsEditor
    {
        protected override object Value 
        { 
            get 
            { 
                ExcDrawStyles data = ExcDrawStyles.None;

                foreach (System.Windows.Forms.CheckBox box in CheckBoxes)
                {
                    ExcDrawStyles edge = (ExcDrawStyles) box.Tag;
                    if (box.Checked)
                    {
                        data |= edge;
                    }
                }

                return data;
            } 
            set 
            {
                ExcDrawStyles data = (ExcDrawStyles) value;
                foreach (System.Windows.Forms.CheckBox box in CheckBoxes)
                {
                    ExcDrawStyles edge = (ExcDrawStyles) box.Tag;

                    box.Checked = ((data & edge) == edge);
                }
            }
        }

        /// <summary>
        /// Exactly five boxes, in the listed order; any other ExcDrawStyles bits are never shown
        /// and are dropped when the value is read back.
        /// </summary>
        protected override int Init()
        {
            int y = 0;

            ExcDrawStyles[] arr = { ExcDrawStyles.Ellipse, ExcDrawStyles.Axis, 
                                        ExcDrawStyles.Vector, 
                                        ExcDrawStyles.Dot, ExcDrawStyles.Labels };

            foreach (ExcDrawStyles val in arr)
            {
                InsertCheckBox(val, ref y);
            }

            return y;
        }
    }
}
namespace Drareno.Controls.Design {
    using System;
    using System.Drawing;
    using System.Drawing.Design;
    using System.ComponentModel;
    using Drareno.Services.Serial;
    using Drareno.Plotting;

    /// <summary>
    /// Check-box editor for UseForScaleMode flags.
    /// </summary>
    public class UseForScaleModeEditor : FlagsEditor
    {
        protected override object Value 
        { 
            get 
            { 
                UseForScaleMode data = UseForScaleMode.None;

                foreach (System.Windows.Forms.CheckBox box in CheckBoxes)
                {
                    UseForScaleMode edge = (UseForScaleMode) box.Tag;
                    if (box.Checked)
                    {
                        data |= edge;
                    }
                }

                return data;
            } 
            set 
            {
                UseForScaleMode data = (UseForScaleMode) value;
                foreach (System.Windows.Forms.CheckBox box in CheckBoxes)
                {
                    UseForScaleMode edge = (UseForScaleMode) box.Tag;

                    box.Checked = ((data & edge) == edge);
                }
            }
        }

        /// <summary>
        /// Every named value except None gets a box, in enum value order, so a newly added enum
        /// member appears automatically.
        /// </summary>
        protected override int Init()
        {
            int y = 0;
            foreach(UseForScaleMode mode in Enum.GetValues(typeof(UseForScaleMode))) {
                if (mode != UseForScaleMode.None) {
                    InsertCheckBox(mode, ref y);
                }
            }

            return y;
        }
    }
}
namespace Drareno.Controls.Design {
    using System;
    using System.Drawing;
    using System.Drawing.Design;
    using System.ComponentModel;
    using Drareno.Plotting;

    using Drareno.Services.Serial;

    using Drareno.Drawing3D;

    using Drareno.Drawing;    
    
    
    /// <summary>
    /// Check-box editor for ColumnFilterMode flags, built from a fixed list.
    /// </summary>
    public class ColumnFilterModeEditor : FlagsEditor
    {
        protected override object Value 
        { 
            get 
            { 
                ColumnFilterMode data = ColumnFilterMode.None;

                foreach (System.Windows.Forms.CheckBox box in CheckBoxes)
                {
                    ColumnFilterMode edge = (ColumnFilterMode) box.Tag;
                    if (box.Checked)
                    {
                        data |= edge;
                    }
                }

                return data;
            } 
            set 
            {
                ColumnFilterMode data = (ColumnFilterMode) value;

                foreach (System.Windows.Forms.CheckBox box in CheckBoxes)
                {
                    ColumnFilterMode edge = (ColumnFilterMode) box.Tag;

                    box.Checked = ((data & edge) == edge);
                }
            }
        }

        /// <summary>
        /// Nine boxes in the listed order; reading back ORs only these tags onto None.
        /// </summary>
        protected override int Init()
        {
            int y = 0;

            ColumnFilterMode[] arr = {  ColumnFilterMode.Text, 
                                        ColumnFilterMode.EvalSym, 
                                        ColumnFilterMode.ActValue, 
                                        ColumnFilterMode.NomValue, 
                                        ColumnFilterMode.EmptyNomValue, 
                                        ColumnFilterMode.Tolerances, 
                                        ColumnFilterMode.EmptyTolerances, 
                                        ColumnFilterMode.ActMinusNom, 
                                        ColumnFilterMode.Graphic 
                                    };

            foreach (ColumnFilterMode val in arr)
            {
                InsertCheckBox(val, ref y);
            }

            return y;
        }
    }
}
namespace Drareno.Controls.Design
{
    using Drareno.Drawing;

    /// <summary>
    /// Check-box editor for PageBreakMode with three boxes: title page, table of contents and
    /// entries.
    /// </summary>
    public class PageBreakModeEditor : FlagsEditor
    {
        protected override object Value 
        { 
            get 
            { 
                PageBreakMode data = PageBreakMode.None;

                foreach (System.Windows.Forms.CheckBox box in CheckBoxes)
                {
                    PageBreakMode edge = (PageBreakMode) box.Tag;
                    if (box.Checked)
                    {
                        data |= edge;
                    }
                }

                return data;
            } 
            set 
            {
                PageBreakMode data = (PageBreakMode) value;

                foreach (System.Windows.Forms.CheckBox box in CheckBoxes)
                {
                    PageBreakMode edge = (PageBreakMode) box.Tag;

                    box.Checked = ((data & edge) == edge);
                }
            }
        }

        /// <summary>
        /// Only these three flags can be edited; the returned y is the height used by the boxes.
        /// </summary>
        protected override int Init()
        {
            int y = 0;

            PageBreakMode[] arr = { 
                                        PageBreakMode.TitlePage,
                                        PageBreakMode.TableOfContents,
                                        PageBreakMode.Entries
                                    };

            foreach (PageBreakMode val in arr)
            {
                InsertCheckBox(val, ref y);
            }

            return y;
        }
    }
}





namespace Drareno.Drawing
{
    using System;
    using System.IO;
    using System.Collections;
    using System.Drawing;
    

    using Drareno.Services;
    using Drareno.Services.Drawing;
    using Drareno.Services.Serial;
    using Drareno.Xml;

    /// <summary>
    /// Singleton store of PlotAttrib objects in the inherited SortedList _list. Positive keys hold
    /// point attributes, and negative keys hold bad-point attributes copied from a positive id.
    /// </summary>
    public class PlotAttribContainer : ContainerBase, IPlotAttribService
    {
        public static IPlotAttribService Instance
        {
            get
            {
                // Locking on the type object makes the first-use check and construction happen on
                // one thread at a time.
                lock (typeof(PlotAttribContainer))
                {
                    // The constructor registers itself in _instance, so the new object does not
                    // need to be assigned here.
                    if (_instance == null) new PlotAttribContainer();
                    return _instance;
                }
            }
        }

        private PlotAttribContainer()
        {
            // _instance is set before Init, so a call to Instance made during Init on the same
            // thread gets this object instead of building another.
            if (_instance == null)
            {
                _instance = this;
                Init();
            }
        }


        public PlotAttrib this[int id] { get { return Get(id); } }


        /// <summary>
        /// The default profile clears _list, gives ids 1 to 9 the pen named after the number with
        /// mark 0 and no peak, then makes -1 to -9 copies of them; for example, -3 gets the pen,
        /// mark and peak of 3.
        /// </summary>
        protected override void CreateDefaultProfile()
        {
            _list.Clear();
            for(int i = 1; i < 10; ++i) 
            {
                SetPointAttrib(i, i.ToString(), 0, false);
            }
            for(int i = 1; i < 10; ++i) 
            {
                SetBadPointAttrib(-i, i);
            }
            
        }


        public override void ExportToXml(Stream stream)
        {
            // The data wrapper holds _list itself, so the formatter sees the current entries.
            Data data = new Data(_list);
            XmlFacade.Format(data, stream);
        }

        public override void ImportFromXml(Stream stream)
        {
            // Replaces the whole list with the parsed one; the cast throws if the parsed root is
            // not a Data object.
            Data data = (Data) XmlFacade.Parse(stream);
            _list = data.List;
        }


        // IPlotAttribService
        // -------------------
        public PlotAttrib Get(int id)
        {
            // Ids above zero are point attributes; zero and negative ids go to GetBadPointAttrib,
            // which returns null for zero.
            return (id > 0) ? GetPointAttrib(id) : GetBadPointAttrib(id);
        }


        /// <summary>
        /// Missing ids from 1 to 9999 are created on first request with pen "P"+id, mark 0 and no
        /// peak, then cached, so id 42 returns the same object on every later call. Ids of 10000 or
        /// more that are not stored return null.
        /// </summary>
        public PlotAttrib GetPointAttrib(int id)
        {
            if (id > 0) 
            {
                if (_list.Contains(id))
                {
                    return (PlotAttrib)_list[id];
                }
                else if (id < 10000) 
                { 
                    Pen pen = PenContainer.Instance.Get("P" + id);
                    PlotAttrib pa = new PlotAttrib(pen, 0, false);
                    _list.Add(id, pa);
                    return pa;
                }
            }
            return null;
        }

        public PlotAttrib GetBadPointAttrib(int id)
        {
            if (id < 0) 
            {
                // Nothing is created here; a missing key returns null from the SortedList, and the
                // as cast keeps it null.
                return _list[id] as PlotAttrib;
            }
            return null;
        }

        public bool SetPointAttrib(int id, string pen, int mark, bool peak)
        {
            // Resolves the pen by name through PenContainer and then uses the Pen overload.
            return SetPointAttrib(id, PenContainer.Instance[pen], mark, peak);
        }

        /// <summary>
        /// Existing entries are changed in place, so any PlotAttrib already handed out sees the new
        /// pen, mark and peak. Ids of zero or below return false and change nothing.
        /// </summary>
        public bool SetPointAttrib(int id, Pen pen, int mark, bool peak)
        {
            if (id > 0) 
            {
                PlotAttrib pa;

                if (!_list.Contains(id))
                {
                    pa = new PlotAttrib(pen, mark, peak);
                    _list.Add(id, pa);
                }
                else
                {
                    pa = (PlotAttrib)_list[id];
                    pa.Pen   = pen;
                    // The mark is stored in the Id property.
                    pa.Id    = mark;
                    pa.Peak  = peak;
                }

                return true;
            }
            return false;
        }


        /// <summary>
        /// Copies the values of point attribute id into bad entry badid. It returns false when
        /// badid is not negative or no source exists, and the lookup may create the source for ids
        /// 1 to 9999.
        /// </summary>
        public bool SetBadPointAttrib(int badid, int id)
        {
            if (badid < 0) 
            {
                PlotAttrib pa = GetPointAttrib(id);

                if (pa != null)
                {
                    if (!_list.Contains(badid))
                    {
                        // A new object receives copies of the values, so later changes to the
                        // source entry do not reach the bad entry.
                        _list[badid] = new PlotAttrib(pa.Pen, pa.Id, pa.Peak);
                    }
                    else
                    {
                        PlotAttrib xa = (PlotAttrib)_list[badid];

                        xa.Pen   = pa.Pen;
                        xa.Id    = pa.Id;
                        xa.Peak  = pa.Peak;
                    }
                }

                return pa != null;
            }
            return false;
        }

        private static PlotAttribContainer _instance = null;

        /// <summary>
        /// Serializable wrapper passed to XmlFacade; List refers to the same SortedList object that
        /// was passed in.
        /// </summary>
        public class Data : IContainerData
        {
            public Data(SortedList list)
            {
                List = list;
            }

            public SortedList List;            
        }

    }
}
