/*
 * A settings-dialog tab page that edits ruler display options and shows a live sample ruler. The
 * constructor builds and wires the controls, and passes the tab's single RulerInfo instance to the
 * sample RulerPanel. The RulerInfo setter copies incoming values into that instance and pushes
 * them into the controls. The event handlers write user edits back into it and invalidate the
 * sample so it repaints. Dispose unhooks the handlers once, using _parent as the guard.
 */
namespace Drareno.Controls.Tab
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using Drareno.Drawing;

    public class RulerTab : TabPage
    {
        #region Internal Data
        private CheckBox showRulers;
        private Label unitLabel;
        private ComboBox unitCombo;
        private Button fontButton;
        private Button foreButton;
        private Button backButton;
        private RulerPanel sample;

        /// <summary>
        /// Used as the owner window for the color and font dialogs, and nulled in Dispose to mark
        /// that cleanup has run.
        /// </summary>
        private ISettingsDialog _parent;
        /// <summary>
        /// Created once and never reassigned outside Dispose; the setter copies into it, so the
        /// reference handed to the sample panel stays the same one the handlers edit.
        /// </summary>
        private RulerInfo _info;
        #endregion Internal Data

        #region Constructor
        public RulerTab(ISettingsDialog parent)
        {
            _parent = parent;
            _info = new RulerInfo();

            // Setup an outer group box to encapsulate the layout
            GroupBox group = new GroupBox();

            // Setup the main container
            showRulers = new FlatCheckBox();
            unitLabel = new Label();
            unitCombo = new FlatComboBox();
            fontButton = new FlatButton();
            foreButton = new FlatButton();
            backButton = new FlatButton();
            // Must follow the _info assignment so the panel receives the live settings object
            // rather than null.
            sample = new RulerPanel(_info, 25, true);

            Label divider = new Label();
            // Layout is suspended while positions and sizes are set, then resumed without an
            // immediate layout pass at the end of the constructor.
            group.SuspendLayout();
            this.SuspendLayout();

            // GroupBox "group"
            group.Location = new Point(64, 16);
            group.Size = new Size(384, 144);
            group.Name = "group";
            group.TabStop = false;
            // With only Top anchored, the group keeps its vertical offset and stays horizontally
            // centred as the page resizes.
            group.Anchor = AnchorStyles.Top;
            group.Controls.Add(showRulers);
            group.Controls.Add(unitLabel);
            group.Controls.Add(unitCombo);

            group.Controls.Add(fontButton);
            group.Controls.Add(foreButton);
            group.Controls.Add(backButton);
            group.Controls.Add(sample);
            group.Controls.Add(divider);

            // CheckBox "showRulers"
            showRulers.Location = new Point(16, 24);
            showRulers.Size = new Size(128, 24);
            showRulers.Name = "showRulers";
            showRulers.Text = "Show Rulers";
            showRulers.AutoCheck = true;
            // Hooked here so that when the RulerInfo setter assigns Checked, a change of value
            // runs the handler and syncs the dependent controls.
            showRulers.CheckedChanged += new EventHandler(OnShowRulersChanged);

            // Label "unitLabel"
            unitLabel.Location = new Point(168, 24);
            unitLabel.Size = new Size(96, 24);
            unitLabel.Name = "unitLabel";
            unitLabel.Text = "Ruler Unit:";
            unitLabel.TextAlign = ContentAlignment.MiddleRight;

            // ComboBox "unitCombo"
            unitCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            unitCombo.Location = new Point(272, 24);
            unitCombo.Size = new Size(96, 24);
            unitCombo.Items.Add("mm");
            unitCombo.Items.Add("inch");
            // The selection is set before the handler is attached, so this initial choice does not
            // write Metric into _info. Index 0 is "mm", which the handlers treat as metric.
            unitCombo.SelectedIndex = 0;
            unitCombo.SelectedIndexChanged += new EventHandler(OnUnitChanged);

            // Button "fontButton"
            fontButton.Location = new Point(16, 64);
            fontButton.Size = new Size(96, 24);
            fontButton.Name = "fontButton";
            fontButton.Text = "Font";
            fontButton.Click += new EventHandler(OnClickFont);
            // The three buttons start disabled and are enabled only when OnShowRulersChanged sees
            // the checkbox checked.
            fontButton.Enabled = false;

            // Button "foreButton"
            foreButton.Location = new Point(144, 64);
            foreButton.Size = new Size(96, 24);
            foreButton.Name = "foreButton";
            foreButton.Text = "Foreground";
            foreButton.Click += new EventHandler(OnClickForeground);
            foreButton.Enabled = false;

            // Button "backButton"
            backButton.Location = new Point(272, 64);
            backButton.Size = new Size(96, 24);
            backButton.Name = "backButton";
            backButton.Text = "Background";
            backButton.Click += new EventHandler(OnClickBackground);
            backButton.Enabled = false;

            // A user-defined portrait paper with width 100 and margins of 5 exists only to give
            // the sample ruler a page to measure against.
            PaperInfo info = new PaperInfo();
            info.PaperFormat = PaperFormat.Userdef;
            info.Orientation = PageOrientation.Portrait;
            info.Width = 100F;
            info.LeftMargin = 5F;
            info.RightMargin = 5F;

            Drareno.Pages.Page page = new Drareno.Pages.Page();

            page.PaperInfo = info;

            // RulerPanel "sample"
            sample.BackColor = Color.WhiteSmoke;
            sample.Location = new Point(16, 104);
            sample.Size = new Size(352, 28);
            sample.Repaint(new RectangleF(25, 0, 300, 20), page, 0);

            // Label "divider"
            divider.Location = new Point(15, 104);
            divider.Size = new Size(1, 28);
            divider.BackColor = SystemColors.ControlDarkDark;

            // TabPage
            Controls.Add(group);
            Size = new Size(512, 520);
            Name = "RulerTab";
            Text = "Rulers";
            // Passing false defers the layout pass; OnVisibleChanged performs it when the tab is
            // shown.
            group.ResumeLayout(false);
            this.ResumeLayout(false);            
        }
        #endregion Constructor
       
         #region Overrides
       
        protected override void Dispose(bool disposing)
        {
            // _parent is cleared inside this block, so a second Dispose call skips the unhooking
            // that would otherwise dereference the already-nulled controls.
            if (_parent != null)
            {
                // Shutdown events
                _parent = null;

                _info = null;

                // Removing a newly constructed delegate works because delegate equality compares
                // the target and method, not the instance.
                showRulers.CheckedChanged -= new EventHandler(OnShowRulersChanged);
                showRulers = null;
                unitLabel = null;
                unitCombo.SelectedIndexChanged -= new EventHandler(OnUnitChanged);
                unitCombo = null;
                fontButton.Click -= new EventHandler(OnClickFont);
                fontButton = null;
                foreButton.Click -= new EventHandler(OnClickForeground);
                foreButton = null;
                backButton.Click -= new EventHandler(OnClickBackground);
                backButton = null;
                sample = null;
            }

            base.Dispose(disposing);
        }
        #endregion Overrides

        #region Properties
        public RulerInfo RulerInfo
        {
            get { return _info; }
            set
            {
                // Set copies values into the existing object instead of replacing it, keeping the
                // sample panel bound to the same instance.
                _info.Set(value);

                // The handlers fire only if these values actually change, and they write back the
                // values Set has already applied. For example, Metric false gives index 1, and
                // OnUnitChanged then sets Metric to false again and repaints.
                showRulers.Checked = _info.Enabled;
                unitCombo.SelectedIndex = (_info.Metric ? 0 : 1);
                sample.ForeColor = _info.Foreground;
                sample.BackColor = _info.Background;
                sample.Font = _info.Font;
            }
        }
        #endregion Properties

        #region Event Handlers
        private void OnUnitChanged(object sender, EventArgs e)
        {
            // Only index 0 ("mm") counts as metric, so "inch" at index 1 yields false.
            // Invalidate(false) repaints the sample without invalidating child controls.
            _info.Metric = (unitCombo.SelectedIndex == 0);
            sample.Invalidate(false);
        }

        private void OnShowRulersChanged(object sender, EventArgs e)
        {
            // The chained assignment gives the flag, the sample and all three buttons the
            // checkbox's state in one step.
            _info.Enabled =
            sample.Enabled =
            foreButton.Enabled =
            backButton.Enabled =
            fontButton.Enabled = showRulers.Checked;
        }

        private void OnClickForeground(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();

            dialog.Color = _info.Foreground;

            // Show the dialog and see what the results are (immediately dispose it)
            if (DialogResult.OK == dialog.ShowDialog(_parent as Form))
            {
                // Okay, they've selected a color, so use it.
                _info.Foreground = sample.ForeColor = dialog.Color;
                sample.Invalidate(false);
            }
            // Disposed on both the OK and cancel paths once the modal call returns.
            dialog.Dispose();
        }

        private void OnClickBackground(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();

            dialog.Color = _info.Background;

            // Show the dialog and see what the results are (immediately dispose it)
            if (DialogResult.OK == dialog.ShowDialog(_parent as Form))
            {
                // Okay, they've selected a color, so use it.
                _info.Background = sample.BackColor = dialog.Color;
                sample.Invalidate(false);
            }
            dialog.Dispose();
        }

        private void OnClickFont(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();

            fd.ShowColor = true;
            // The font dialog's color option edits LabelColor, which is separate from the
            // Foreground set by the color button.
            fd.Color = _info.LabelColor;
            fd.Font = _info.Font;

            if (DialogResult.OK == fd.ShowDialog(_parent as Form))
            {
                _info.LabelColor = fd.Color;
                _info.Font = sample.Font = fd.Font;
                sample.Invalidate(false);
            }
            fd.Dispose();
        }
        #endregion Event Handlers
    
         #region Overrides
        protected override void OnVisibleChanged(EventArgs e)
        {
            // Runs every time the tab becomes visible and performs the layout pass that the
            // constructor deferred.
            if (Visible)
            {
                this.ResumeLayout(true);
            }
            base.OnVisibleChanged(e);
        }
        #endregion Overrides
    }
}
