/*
 * Edits a lead K-chart setting in an MDI child dialog: the caller assigns KChartSetting, then
 * setting cboKChartType (and, for custom charts, cboCustomKChartType) shows one of five panels and
 * fills that panel's text boxes from the object. Each numeric box is checked as a double when
 * focus leaves it, and the marks in errorProvider1 and the ErrorCount tally rise and fall
 * together. OK refuses to continue while ErrorCount is above zero. Otherwise it builds a new
 * CYGKChartLead from the panel the combos select and hands it to FormMain's definition window. OK,
 * Cancel and the close box all pass through FormClosed, which resets FormMain's dialog fields and
 * shows the definition window again in the state this dialog had.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Reflection;
using System.Drawing;
using System.Data;

namespace RalraNor.Gear
{
    /// <summary>
    /// Dialog for the lead tolerance chart. Index 0 of cboKChartType is the standard chart and
    /// index 1 is custom, where cboCustomKChartType picks one of four shapes. Each shape has its
    /// own panel of text boxes, and OK copies only the visible shape's boxes into KChartSetting.
    /// </summary>
    public class FormKChartLead : Form
    {
        public bool IsDirty = false;
       
        /// <summary>
        /// Supplies the values shown when a chart type is picked, and is replaced with the user's
        /// values on OK. It must be assigned before either combo box changes index, because both
        /// handlers read it without a null check.
        /// </summary>
        public RalraNor.Gear.CylinderGear.Lib.CYGKChartLead KChartSetting;

        /// <summary>
        /// Number of text boxes that currently show a "Not a float value." error. OK is refused
        /// while it is above zero.
        /// </summary>
        public int ErrorCount = 0;

        /// <summary>
        /// Owns errorProvider1, which InitializeComponent creates with this container, so Dispose
        /// releases the provider through here.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.SplitContainer splitContainer1;
        public System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblKChartType;
        private System.Windows.Forms.PictureBox picCustomKChartType2;
        private System.Windows.Forms.Label lblCustomType2W1;
        private System.Windows.Forms.Label lblCustomType2W2;
        private System.Windows.Forms.Label lblCustomType2W3;
        /// <summary>
        /// Public so the caller can set SelectedIndex after assigning KChartSetting; each change
        /// runs cboKChartType_SelectedIndexChanged, which refills the boxes from that object.
        /// </summary>
        public System.Windows.Forms.ComboBox cboKChartType;
        public System.Windows.Forms.ComboBox cboCustomKChartType;
        private System.Windows.Forms.GroupBox grpDefinitionType2;
        private System.Windows.Forms.Label lblCustomType2W4;
        private System.Windows.Forms.Label lblCustomType2SAW;
        private System.Windows.Forms.GroupBox grpKChartDefinition3;
        private System.Windows.Forms.Label lbCustomType3T1;
        private System.Windows.Forms.Label lblCustomType3SAW;
        private System.Windows.Forms.Label lblCustomType3W1;
        private System.Windows.Forms.Label lblCustomType3W2;
        private System.Windows.Forms.Label lblCustomType3W3;
        private System.Windows.Forms.PictureBox picKChartType3;
        private System.Windows.Forms.GroupBox grpKChartType4;
        private System.Windows.Forms.Label lblCustomType4T1;
        private System.Windows.Forms.Label lblCustomType4W1;
        private System.Windows.Forms.Label lblCustomType4W2;
        private System.Windows.Forms.Label lblCustomType4SAW;
        private System.Windows.Forms.PictureBox picKChartType4;
        private System.Windows.Forms.GroupBox grpStandardType;
        private System.Windows.Forms.Label lblStandardTypeW1;
        private System.Windows.Forms.Label lblStandardTypeT1;
        private System.Windows.Forms.PictureBox picStandardType;
        public System.Windows.Forms.TextBox txtCustomType2W1;
        public System.Windows.Forms.TextBox txtCustomType2W2;
        public System.Windows.Forms.TextBox txtCustomType2W3;
        public System.Windows.Forms.TextBox txtCustomType2W4;
        public System.Windows.Forms.TextBox txtCustomType2SAW;
        public System.Windows.Forms.TextBox txtCustomType3T1;
        public System.Windows.Forms.TextBox txtCustomType3SAW;
        public System.Windows.Forms.TextBox txtCustomType3W3;
        public System.Windows.Forms.TextBox txtCustomType3W2;
        public System.Windows.Forms.TextBox txtCustomType3W1;
        public System.Windows.Forms.TextBox txtCustomType4T1;
        public System.Windows.Forms.TextBox txtCustomType4SAW;
        public System.Windows.Forms.TextBox txtCustomType4W2;
        public System.Windows.Forms.TextBox txtCustomType4W1;
        public System.Windows.Forms.TextBox txtStandardTypeW1;
        public System.Windows.Forms.TextBox txtStandardTypeT1;
        private System.Windows.Forms.Label lblDescriptionType2;
        private System.Windows.Forms.Label lblDescriptionType3;
        private System.Windows.Forms.Label lblDescriptionType4;
        private System.Windows.Forms.GroupBox grpKChartDefinitionType1;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtCustomType1W3;
        private System.Windows.Forms.Label lblCustomType1W3;
        public System.Windows.Forms.TextBox txtCustomType1W1;
        private System.Windows.Forms.Label lblCustomType1W1;
        private System.Windows.Forms.Label lblCustomType1T1;
        private System.Windows.Forms.Label lblCustomType1T2;
        public System.Windows.Forms.TextBox txtCustomType1T3;
        public System.Windows.Forms.TextBox txtCustomType1T2;
        public System.Windows.Forms.TextBox txtCustomType1T1;
        private System.Windows.Forms.Label lblCustomType1T3;
        private System.Windows.Forms.PictureBox pictureBox2;
        public System.Windows.Forms.TextBox txtCustomType1W2;
        private System.Windows.Forms.Label lblCustomType1W2;
        /// <summary>
        /// VisiblePanel keeps one of these five panels visible at a time, but btnOK chooses which
        /// boxes to read from the combo indexes, not from the Visible flags.
        /// </summary>
        private System.Windows.Forms.Panel panelStandardKChart;
        private System.Windows.Forms.Panel panelCustomType1;
        private System.Windows.Forms.Panel panelCustomType2;
        private System.Windows.Forms.Panel panelCustomType3;
        private System.Windows.Forms.Panel panelCustomType4;
        private System.Windows.Forms.Label lblStandardTypeT2;
        public System.Windows.Forms.TextBox txtStandardTypeT2;
        public System.Windows.Forms.TextBox txtStandardTypeW2;
        private System.Windows.Forms.Label lblStandardTypeW2;
        private System.Windows.Forms.Label lblStandardTypeSAW;
        public System.Windows.Forms.TextBox txtStandardTypeSAW;
        public System.Windows.Forms.TextBox txtCustomType1W4;
        private System.Windows.Forms.Label lblCustomType1W4;
        public System.Windows.Forms.TextBox txtCustomType1SAW;
        private System.Windows.Forms.Label lblCustomType1SAW;
        public System.Windows.Forms.TextBox txtCustomType2T3;
        private System.Windows.Forms.Label lblCustomType2T3;
        public System.Windows.Forms.TextBox txtCustomType2T2;
        private System.Windows.Forms.Label lblCustomType2T2;
        public System.Windows.Forms.TextBox txtCustomType2T1;
        private System.Windows.Forms.Label lblCustomType2T1;
        public System.Windows.Forms.TextBox txtCustomType2T4;
        private System.Windows.Forms.Label lblCustomType2T4;
        public System.Windows.Forms.TextBox txtCustomType3T4;
        private System.Windows.Forms.Label lblCustomType3T4;
        public System.Windows.Forms.TextBox txtCustomType3T3;
        private System.Windows.Forms.Label lblCustomType3T3;
        public System.Windows.Forms.TextBox txtCustomType3T2;
        private System.Windows.Forms.Label lblCustomType3T2;
        public System.Windows.Forms.TextBox txtCustomType4T3;
        private System.Windows.Forms.Label lblCustomType4T3;
        public System.Windows.Forms.TextBox txtCustomType4T2;
        private System.Windows.Forms.Label lblCustomType4T2;
        /// <summary>
        /// Holds the per-box error text that the validator reads back with GetError to decide
        /// whether a box is already counted in ErrorCount. Clearing it without zeroing ErrorCount,
        /// or the reverse, would let the two drift apart.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Every handler casts MdiParent back to FormMain, so the dialog has to stay a child of
        /// that window.
        /// </summary>
        public FormKChartLead(FormMain main)
        {
            // InitializeComponent runs first so the controls exist before the form joins its
            // parent; assigning MdiParent throws if main is not an MDI container.
            InitializeComponent();
            this.MdiParent = main;
        }

        private void FormKChartLead_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on every close, including the title-bar close box. That path leaves
        /// frmCYGDefine.KChartSettingLead unchanged.
        /// </summary>
        private void FormKChartLead_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormMain fMain = (FormMain)this.MdiParent;
            ResourceManager resManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            // A minimized dialog leaves isSubWindowMaximized as it was, so the definition window
            // reopens in its last recorded state.
            if (this.WindowState == FormWindowState.Maximized)
                fMain.isSubWindowMaximized = true;
            else if (this.WindowState == FormWindowState.Normal)
                fMain.isSubWindowMaximized = false;

            // Clearing these lets FormMain create a new dialog the next time it is requested.
            fMain.frmKChartLead = null;
            fMain.isKChartLeadDlgOpened = false;

            // The definition window may already be gone, so it is restored only if it still
            // exists.
            if (fMain.frmCYGDefine != null)
            {
                // The definition window takes the maximized or normal state just recorded, so it
                // appears laid out as this dialog was.
                if (fMain.isSubWindowMaximized)
                    fMain.frmCYGDefine.WindowState = FormWindowState.Maximized;
                else
                    fMain.frmCYGDefine.WindowState = FormWindowState.Normal;
                fMain.frmCYGDefine.Show();
            }
        }

        /// <summary>
        /// The hand-off to the definition window happens only after every box read for the chosen
        /// shape has converted; KChartSetting itself is replaced as soon as the error check passes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            FormMain fMain = (FormMain)this.MdiParent;
            // The warning text comes from the Gear.strings resources in this assembly rather than
            // from a literal.
            ResourceManager resManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            // ErrorCount only covers boxes the validator has run on, which happens when focus
            // leaves a box.
            if (this.ErrorCount > 0)
            {
                // The message box is modal; returning here leaves the dialog open and the
                // definition window's copy of the setting untouched.
                MessageBox.Show(resManager.GetString("CorrectAllErrors"), "PC-DMIS GEAR", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }

            // A new object is built each time, so only the fields the chosen shape sets come from
            // the form. The rest keep whatever a new CYGKChartLead starts with.
            KChartSetting = new RalraNor.Gear.CylinderGear.Lib.CYGKChartLead();
            // With no chart type selected (-1) neither branch runs, and the new object is handed
            // over with only its starting values.
            if (this.cboKChartType.SelectedIndex == 0)
            {
                // The standard chart fills SAW, W1, W2, T1 and T2; W3, W4, T3, T4 and
                // CustomKChartType stay at the new object's starting values.
                KChartSetting.Type = RalraNor.Gear.CylinderGear.Lib.LeadKChartType.StandardKChart;
                // The SAW boxes are read-only, so this value is the one loaded from KChartSetting
                // when the type was picked.
                KChartSetting.SAW = Convert.ToDouble(this.txtStandardTypeSAW.Text);
                KChartSetting.W1 = Convert.ToDouble(this.txtStandardTypeW1.Text);
                KChartSetting.W2 = Convert.ToDouble(this.txtStandardTypeW2.Text);
                KChartSetting.T1 = Convert.ToDouble(this.txtStandardTypeT1.Text);
                KChartSetting.T2 = Convert.ToDouble(this.txtStandardTypeT2.Text);
            }
            else if (this.cboKChartType.SelectedIndex == 1)
            {
                KChartSetting.Type = RalraNor.Gear.CylinderGear.Lib.LeadKChartType.CustomKChart;

                // With no custom shape selected (SelectedIndex -1), no case matches and only Type
                // is set.
                switch (this.cboCustomKChartType.SelectedIndex)
                {
                    case 0:
                        {
                            // CustomKChartType counts from 1 while the combo counts from 0. For
                            // example, index 2 stores 3.
                            KChartSetting.CustomKChartType = 1;
                            KChartSetting.SAW = Convert.ToDouble(this.txtCustomType1SAW.Text);
                            KChartSetting.W1 = Convert.ToDouble(this.txtCustomType1W1.Text);
                            KChartSetting.W2 = Convert.ToDouble(this.txtCustomType1W2.Text);
                            KChartSetting.W3 = Convert.ToDouble(this.txtCustomType1W3.Text);
                            KChartSetting.W4 = Convert.ToDouble(this.txtCustomType1W4.Text);
                            KChartSetting.T1 = Convert.ToDouble(this.txtCustomType1T1.Text);
                            KChartSetting.T2 = Convert.ToDouble(this.txtCustomType1T2.Text);
                            KChartSetting.T3 = Convert.ToDouble(this.txtCustomType1T3.Text);
                            break;
                        }
                    // Shape 2 is the only shape that sets all of W1 to W4 and T1 to T4; shape 1
                    // has no T4 box, so T4 keeps its starting value there.
                    case 1:
                        {

                            KChartSetting.CustomKChartType = 2;
                            KChartSetting.SAW = Convert.ToDouble(this.txtCustomType2SAW.Text);
                            KChartSetting.W1 = Convert.ToDouble(this.txtCustomType2W1.Text);
                            KChartSetting.W2 = Convert.ToDouble(this.txtCustomType2W2.Text);
                            KChartSetting.W3 = Convert.ToDouble(this.txtCustomType2W3.Text);
                            KChartSetting.W4 = Convert.ToDouble(this.txtCustomType2W4.Text);
                            KChartSetting.T1 = Convert.ToDouble(this.txtCustomType2T1.Text);
                            KChartSetting.T2 = Convert.ToDouble(this.txtCustomType2T2.Text);
                            KChartSetting.T3 = Convert.ToDouble(this.txtCustomType2T3.Text);
                            KChartSetting.T4 = Convert.ToDouble(this.txtCustomType2T4.Text);
                            break;
                        }
                    // Shape 3 has no W4 box, so W4 keeps the new object's starting value.
                    case 2:
                        {
                            KChartSetting.CustomKChartType = 3;
                            KChartSetting.SAW = Convert.ToDouble(this.txtCustomType3SAW.Text);
                            KChartSetting.W1 = Convert.ToDouble(this.txtCustomType3W1.Text);
                            KChartSetting.W2 = Convert.ToDouble(this.txtCustomType3W2.Text);
                            KChartSetting.W3 = Convert.ToDouble(this.txtCustomType3W3.Text);
                            KChartSetting.T1 = Convert.ToDouble(this.txtCustomType3T1.Text);
                            KChartSetting.T2 = Convert.ToDouble(this.txtCustomType3T2.Text);
                            KChartSetting.T3 = Convert.ToDouble(this.txtCustomType3T3.Text);
                            KChartSetting.T4 = Convert.ToDouble(this.txtCustomType3T4.Text);
                            break;
                        }
                    // Shape 4 fills only SAW, W1, W2 and T1 to T3, leaving W3, W4 and T4 at their
                    // starting values.
                    case 3:
                        {
                            KChartSetting.CustomKChartType = 4;
                            KChartSetting.SAW = Convert.ToDouble(this.txtCustomType4SAW.Text);
                            KChartSetting.W1 = Convert.ToDouble(this.txtCustomType4W1.Text);
                            KChartSetting.W2 = Convert.ToDouble(this.txtCustomType4W2.Text);
                            KChartSetting.T1 = Convert.ToDouble(this.txtCustomType4T1.Text);
                            KChartSetting.T2 = Convert.ToDouble(this.txtCustomType4T2.Text);
                            KChartSetting.T3 = Convert.ToDouble(this.txtCustomType4T3.Text);
                            break;
                        }
                }
            }
            // The result is handed over before Close so it is in place when the definition window
            // is shown again.
            if (fMain.frmCYGDefine != null)
                fMain.frmCYGDefine.KChartSettingLead = KChartSetting;

            // The window state is read before Close so the definition window can be opened the
            // same way.
            if (this.WindowState == FormWindowState.Maximized)
                fMain.isSubWindowMaximized = true;
            else if (this.WindowState == FormWindowState.Normal)
                fMain.isSubWindowMaximized = false;

            // Close raises FormClosed, which runs the same hand-back to the definition window as
            // the lines below.
            this.Close();

            fMain.frmKChartLead = null;
            fMain.isKChartLeadDlgOpened = false;

            if (fMain.frmCYGDefine != null)
            {
                if (fMain.isSubWindowMaximized)
                    fMain.frmCYGDefine.WindowState = FormWindowState.Maximized;
                else
                    fMain.frmCYGDefine.WindowState = FormWindowState.Normal;
                fMain.frmCYGDefine.Show();
            }
        }

        /// <summary>
        /// Cancel builds nothing: KChartSetting and frmCYGDefine.KChartSettingLead keep what they
        /// held, and pending error marks are ignored, so Cancel works even while ErrorCount is
        /// above zero.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            FormMain fMain = (FormMain)this.MdiParent;

            // The state is read while the dialog is still open, before Close runs.
            if (this.WindowState == FormWindowState.Maximized)
                fMain.isSubWindowMaximized = true;
            else if (this.WindowState == FormWindowState.Normal)
                fMain.isSubWindowMaximized = false;

            this.Close();

            fMain.frmKChartLead = null;
            fMain.isKChartLeadDlgOpened = false;

            if (fMain.frmCYGDefine != null)
            {
                if (fMain.isSubWindowMaximized)
                    fMain.frmCYGDefine.WindowState = FormWindowState.Maximized;
                else
                    fMain.frmCYGDefine.WindowState = FormWindowState.Normal;
                fMain.frmCYGDefine.Show();
            }
        }

        /// <summary>
        /// Shows exactly one panel: 0 is the standard chart and 1 to 4 are custom shapes 1 to 4.
        /// Any other index leaves every panel as it was.
        /// </summary>
        public void VisiblePanel(int index)
        {
            // For example, VisiblePanel(3) hides the standard panel and custom panels 1, 2 and 4
            // and shows panelCustomType3.
            switch (index)
            {
                // Every case writes all five flags, so whichever panel was shown before is hidden
                // without the method tracking it.
                case 0:
                    panelStandardKChart.Visible = true;
                    panelCustomType1.Visible = false;
                    panelCustomType2.Visible = false;
                    panelCustomType3.Visible = false;
                    panelCustomType4.Visible = false;
                    break;
                case 1:
                    panelStandardKChart.Visible = false;
                    panelCustomType1.Visible = true;
                    panelCustomType2.Visible = false;
                    panelCustomType3.Visible = false;
                    panelCustomType4.Visible = false;
                    break;
                case 2:
                    panelStandardKChart.Visible = false;
                    panelCustomType1.Visible = false;
                    panelCustomType2.Visible = true;
                    panelCustomType3.Visible = false;
                    panelCustomType4.Visible = false;
                    break;
                case 3:
                    panelStandardKChart.Visible = false;
                    panelCustomType1.Visible = false;
                    panelCustomType2.Visible = false;
                    panelCustomType3.Visible = true;
                    panelCustomType4.Visible = false;
                    break;
                case 4:
                    panelStandardKChart.Visible = false;
                    panelCustomType1.Visible = false;
                    panelCustomType2.Visible = false;
                    panelCustomType3.Visible = false;
                    panelCustomType4.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Refills the boxes from KChartSetting whenever the chart type changes, so edits made
        /// under the other type are dropped.
        /// </summary>
        public void cboKChartType_SelectedIndexChanged(object sender, EventArgs e)
        {
            FormMain fMain = (FormMain)this.MdiParent;
            // The handler casts sender rather than using cboKChartType, so it must be raised by,
            // or called with, a ComboBox.
            ComboBox kChartType = (ComboBox)sender;
            // With no selection (-1) no case runs: panels and boxes stay as they were, though the
            // error marks are still cleared below.
            switch (kChartType.SelectedIndex)
            {
                case 0: //X-Chart
                    // Hiding the custom combo keeps its index but stops the user from changing it
                    // while the standard panel shows; OK does not read that index when the chart
                    // type is 0.
                    cboCustomKChartType.Visible = false;
                    VisiblePanel(0);

                    this.txtStandardTypeSAW.Text = this.KChartSetting.SAW.ToString();
                    this.txtStandardTypeW1.Text = this.KChartSetting.W1.ToString();
                    this.txtStandardTypeW2.Text = this.KChartSetting.W2.ToString();
                    this.txtStandardTypeT1.Text = this.KChartSetting.T1.ToString();
                    this.txtStandardTypeT2.Text = this.KChartSetting.T2.ToString();
                    break;
                case 1: //Custom
                    cboCustomKChartType.Visible = true;
                    // Making the combo visible does not raise its SelectedIndexChanged, so the
                    // custom panel is shown and filled by calling the handler directly.
                    cboCustomKChartType_SelectedIndexChanged(cboCustomKChartType, e);
                    break;
            }

            // The boxes now hold freshly formatted numbers, so any old error marks and the count
            // are dropped together.
            errorProvider1.Clear();
            ErrorCount = 0;
        }

        /// <summary>
        /// Also called directly from cboKChartType_SelectedIndexChanged when custom is picked, so
        /// it runs both when the user changes the shape and when the chart type switches to custom.
        /// </summary>
        public void cboCustomKChartType_SelectedIndexChanged(object sender, EventArgs e)
        {
            FormMain fMain = (FormMain)this.MdiParent;
            // Shifts the 0-based custom index past the standard panel. For example, custom index 0
            // shows panel 1. An unselected combo (-1) gives 0 and shows the standard panel.
            VisiblePanel(this.cboCustomKChartType.SelectedIndex + 1);
            // For -1 no case runs, so the standard panel is shown without its boxes being
            // refilled.
            switch (this.cboCustomKChartType.SelectedIndex)
            {
                // Only the selected shape's boxes are refilled; boxes on hidden panels keep their
                // last text, which OK does not read because it follows the same index.
                case 0:
                    this.txtCustomType1SAW.Text = this.KChartSetting.SAW.ToString();
                    this.txtCustomType1W1.Text = this.KChartSetting.W1.ToString();
                    this.txtCustomType1W2.Text = this.KChartSetting.W2.ToString();
                    this.txtCustomType1W3.Text = this.KChartSetting.W3.ToString();
                    this.txtCustomType1W4.Text = this.KChartSetting.W4.ToString();
                    this.txtCustomType1T1.Text = this.KChartSetting.T1.ToString();
                    this.txtCustomType1T2.Text = this.KChartSetting.T2.ToString();
                    this.txtCustomType1T3.Text = this.KChartSetting.T3.ToString();
                    break;
                case 1:
                    this.txtCustomType2SAW.Text = this.KChartSetting.SAW.ToString();
                    this.txtCustomType2W1.Text = this.KChartSetting.W1.ToString();
                    this.txtCustomType2W2.Text = this.KChartSetting.W2.ToString();
                    this.txtCustomType2W3.Text = this.KChartSetting.W3.ToString();
                    this.txtCustomType2W4.Text = this.KChartSetting.W4.ToString();
                    this.txtCustomType2T1.Text = this.KChartSetting.T1.ToString();
                    this.txtCustomType2T2.Text = this.KChartSetting.T2.ToString();
                    this.txtCustomType2T3.Text = this.KChartSetting.T3.ToString();
                    this.txtCustomType2T4.Text = this.KChartSetting.T4.ToString();
                    break;
                case 2:
                    this.txtCustomType3SAW.Text = this.KChartSetting.SAW.ToString();
                    this.txtCustomType3W1.Text = this.KChartSetting.W1.ToString();
                    this.txtCustomType3W2.Text = this.KChartSetting.W2.ToString();
                    this.txtCustomType3W3.Text = this.KChartSetting.W3.ToString();
                    this.txtCustomType3T1.Text = this.KChartSetting.T1.ToString();
                    this.txtCustomType3T2.Text = this.KChartSetting.T2.ToString();
                    this.txtCustomType3T3.Text = this.KChartSetting.T3.ToString();
                    this.txtCustomType3T4.Text = this.KChartSetting.T4.ToString();
                    break;
                case 3:
                    this.txtCustomType4SAW.Text = this.KChartSetting.SAW.ToString();
                    this.txtCustomType4W1.Text = this.KChartSetting.W1.ToString();
                    this.txtCustomType4W2.Text = this.KChartSetting.W2.ToString();
                    this.txtCustomType4T1.Text = this.KChartSetting.T1.ToString();
                    this.txtCustomType4T2.Text = this.KChartSetting.T2.ToString();
                    this.txtCustomType4T3.Text = this.KChartSetting.T3.ToString();
                    break;
            }

            // Clearing after refilling also drops marks on hidden panels, and ErrorCount is zeroed
            // to match, so OK is not blocked by a box the user can no longer see.
            errorProvider1.Clear();
            ErrorCount = 0;
        }

        /// <summary>
        /// Wired to Leave on every numeric box, not to TextChanged, so a box is checked only when
        /// focus moves off it.
        /// </summary>
        void txtDoubleValueValidating_TextChanged(object sender, EventArgs e)
        {
            // The cast holds because InitializeComponent attaches this handler only to the Leave
            // events of TextBox controls.
            TextBox txt = (TextBox)sender;

            // Only success or failure matters here; the parsed value is discarded.
            try
            {
                // Double.Parse throws on empty text. It also accepts group separators, so in an
                // English culture "1,5" passes as 15.
                Double.Parse(txt.Text);

                // Only a box that was marked lowers the count, so each box is counted at most
                // once.
                if (errorProvider1.GetError(txt).Trim() != "")
                {
                    // Setting an empty string removes the icon, which also makes GetError return
                    // empty on the next check of this box.
                    errorProvider1.SetError(txt, "");
                    // The guard keeps ErrorCount at zero or above. Example: box A fails (count 1),
                    // fails again with the same text (still 1), then is corrected and left (0).
                    if (ErrorCount > 0)
                        ErrorCount -= 1;
                }
            }
            catch (Exception)
            {
                // Marking only an unmarked box keeps repeated failures on the same box from
                // raising the count again.
                if (errorProvider1.GetError(txt).Trim() == "")
                {
                    // The message is a literal, not taken from the resources that supply the OK
                    // warning.
                    errorProvider1.SetError((Control)txt, "Not a float value.");
                    ErrorCount += 1;
                    // Focus goes back to the bad box with its text selected. Leaving it again runs
                    // this check again.
                    txt.Focus();
                    txt.SelectAll();
                }
            }

        }

        /// <summary>
        /// components is null only when InitializeComponent has not run; otherwise it holds
        /// errorProvider1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose releases the form and its child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from the form's resource file, which supplies the text, the positions
        /// and both combo item lists, so cboKChartType gets two entries and cboCustomKChartType
        /// gets four. No SelectedIndex is set here, so both combos start unselected until the
        /// caller sets one. Every numeric box, including the read-only SAW boxes, has its Leave
        /// event wired to the validator, and both combos, both buttons, Load and FormClosed are
        /// wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormKChartLead));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelCustomType4 = new System.Windows.Forms.Panel();
            this.grpKChartType4 = new System.Windows.Forms.GroupBox();
            this.txtCustomType4T3 = new System.Windows.Forms.TextBox();
            this.lblCustomType4T3 = new System.Windows.Forms.Label();
            this.txtCustomType4T2 = new System.Windows.Forms.TextBox();
            this.lblCustomType4T2 = new System.Windows.Forms.Label();
            this.lblDescriptionType4 = new System.Windows.Forms.Label();
            this.txtCustomType4T1 = new System.Windows.Forms.TextBox();
            this.lblCustomType4T1 = new System.Windows.Forms.Label();
            this.lblCustomType4W1 = new System.Windows.Forms.Label();
            this.lblCustomType4W2 = new System.Windows.Forms.Label();
            this.txtCustomType4SAW = new System.Windows.Forms.TextBox();
            this.txtCustomType4W2 = new System.Windows.Forms.TextBox();
            this.txtCustomType4W1 = new System.Windows.Forms.TextBox();
            this.lblCustomType4SAW = new System.Windows.Forms.Label();
            this.picKChartType4 = new System.Windows.Forms.PictureBox();
            this.panelCustomType3 = new System.Windows.Forms.Panel();
            this.grpKChartDefinition3 = new System.Windows.Forms.GroupBox();
            this.txtCustomType3T4 = new System.Windows.Forms.TextBox();
            this.lblCustomType3T4 = new System.Windows.Forms.Label();
            this.txtCustomType3T3 = new System.Windows.Forms.TextBox();
            this.lblCustomType3T3 = new System.Windows.Forms.Label();
            this.txtCustomType3T2 = new System.Windows.Forms.TextBox();
            this.lblCustomType3T2 = new System.Windows.Forms.Label();
            this.lblDescriptionType3 = new System.Windows.Forms.Label();
            this.txtCustomType3T1 = new System.Windows.Forms.TextBox();
            this.lbCustomType3T1 = new System.Windows.Forms.Label();
            this.txtCustomType3SAW = new System.Windows.Forms.TextBox();
            this.lblCustomType3SAW = new System.Windows.Forms.Label();
            this.lblCustomType3W1 = new System.Windows.Forms.Label();
            this.lblCustomType3W2 = new System.Windows.Forms.Label();
            this.txtCustomType3W3 = new System.Windows.Forms.TextBox();
            this.txtCustomType3W2 = new System.Windows.Forms.TextBox();
            this.txtCustomType3W1 = new System.Windows.Forms.TextBox();
            this.lblCustomType3W3 = new System.Windows.Forms.Label();
            this.picKChartType3 = new System.Windows.Forms.PictureBox();
            this.panelCustomType2 = new System.Windows.Forms.Panel();
            this.grpDefinitionType2 = new System.Windows.Forms.GroupBox();
            this.txtCustomType2T4 = new System.Windows.Forms.TextBox();
            this.lblCustomType2T4 = new System.Windows.Forms.Label();
            this.txtCustomType2T3 = new System.Windows.Forms.TextBox();
            this.lblCustomType2T3 = new System.Windows.Forms.Label();
            this.txtCustomType2T2 = new System.Windows.Forms.TextBox();
            this.lblCustomType2T2 = new System.Windows.Forms.Label();
            this.txtCustomType2T1 = new System.Windows.Forms.TextBox();
            this.lblCustomType2T1 = new System.Windows.Forms.Label();
            this.lblDescriptionType2 = new System.Windows.Forms.Label();
            this.txtCustomType2SAW = new System.Windows.Forms.TextBox();
            this.lblCustomType2SAW = new System.Windows.Forms.Label();
            this.txtCustomType2W4 = new System.Windows.Forms.TextBox();
            this.lblCustomType2W4 = new System.Windows.Forms.Label();
            this.lblCustomType2W1 = new System.Windows.Forms.Label();
            this.lblCustomType2W2 = new System.Windows.Forms.Label();
            this.txtCustomType2W3 = new System.Windows.Forms.TextBox();
            this.txtCustomType2W2 = new System.Windows.Forms.TextBox();
            this.txtCustomType2W1 = new System.Windows.Forms.TextBox();
            this.lblCustomType2W3 = new System.Windows.Forms.Label();
            this.picCustomKChartType2 = new System.Windows.Forms.PictureBox();
            this.panelCustomType1 = new System.Windows.Forms.Panel();
            this.grpKChartDefinitionType1 = new System.Windows.Forms.GroupBox();
            this.txtCustomType1SAW = new System.Windows.Forms.TextBox();
            this.txtCustomType1W4 = new System.Windows.Forms.TextBox();
            this.lblCustomType1W4 = new System.Windows.Forms.Label();
            this.lblCustomType1SAW = new System.Windows.Forms.Label();
            this.txtCustomType1W2 = new System.Windows.Forms.TextBox();
            this.lblCustomType1W2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCustomType1W3 = new System.Windows.Forms.TextBox();
            this.lblCustomType1W3 = new System.Windows.Forms.Label();
            this.txtCustomType1W1 = new System.Windows.Forms.TextBox();
            this.lblCustomType1W1 = new System.Windows.Forms.Label();
            this.lblCustomType1T1 = new System.Windows.Forms.Label();
            this.lblCustomType1T2 = new System.Windows.Forms.Label();
            this.txtCustomType1T3 = new System.Windows.Forms.TextBox();
            this.txtCustomType1T2 = new System.Windows.Forms.TextBox();
            this.txtCustomType1T1 = new System.Windows.Forms.TextBox();
            this.lblCustomType1T3 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panelStandardKChart = new System.Windows.Forms.Panel();
            this.grpStandardType = new System.Windows.Forms.GroupBox();
            this.lblStandardTypeSAW = new System.Windows.Forms.Label();
            this.txtStandardTypeSAW = new System.Windows.Forms.TextBox();
            this.txtStandardTypeW2 = new System.Windows.Forms.TextBox();
            this.lblStandardTypeW2 = new System.Windows.Forms.Label();
            this.lblStandardTypeT2 = new System.Windows.Forms.Label();
            this.txtStandardTypeT2 = new System.Windows.Forms.TextBox();
            this.txtStandardTypeW1 = new System.Windows.Forms.TextBox();
            this.lblStandardTypeW1 = new System.Windows.Forms.Label();
            this.lblStandardTypeT1 = new System.Windows.Forms.Label();
            this.txtStandardTypeT1 = new System.Windows.Forms.TextBox();
            this.picStandardType = new System.Windows.Forms.PictureBox();
            this.cboCustomKChartType = new System.Windows.Forms.ComboBox();
            this.lblKChartType = new System.Windows.Forms.Label();
            this.cboKChartType = new System.Windows.Forms.ComboBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelCustomType4.SuspendLayout();
            this.grpKChartType4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picKChartType4)).BeginInit();
            this.panelCustomType3.SuspendLayout();
            this.grpKChartDefinition3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picKChartType3)).BeginInit();
            this.panelCustomType2.SuspendLayout();
            this.grpDefinitionType2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCustomKChartType2)).BeginInit();
            this.panelCustomType1.SuspendLayout();
            this.grpKChartDefinitionType1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panelStandardKChart.SuspendLayout();
            this.grpStandardType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStandardType)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.errorProvider1.SetError(this.splitContainer1, resources.GetString("splitContainer1.Error"));
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.errorProvider1.SetIconAlignment(this.splitContainer1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitContainer1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.splitContainer1, ((int)(resources.GetObject("splitContainer1.IconPadding"))));
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.panelCustomType4);
            this.splitContainer1.Panel1.Controls.Add(this.panelCustomType3);
            this.splitContainer1.Panel1.Controls.Add(this.panelCustomType2);
            this.splitContainer1.Panel1.Controls.Add(this.panelCustomType1);
            this.splitContainer1.Panel1.Controls.Add(this.panelStandardKChart);
            this.splitContainer1.Panel1.Controls.Add(this.cboCustomKChartType);
            this.splitContainer1.Panel1.Controls.Add(this.lblKChartType);
            this.splitContainer1.Panel1.Controls.Add(this.cboKChartType);
            this.splitContainer1.Panel1.Controls.Add(this.lblTitle);
            this.errorProvider1.SetError(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.Error"));
            this.errorProvider1.SetIconAlignment(this.splitContainer1.Panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitContainer1.Panel1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.splitContainer1.Panel1, ((int)(resources.GetObject("splitContainer1.Panel1.IconPadding"))));
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.label10);
            this.errorProvider1.SetError(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.Error"));
            this.errorProvider1.SetIconAlignment(this.splitContainer1.Panel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitContainer1.Panel2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.splitContainer1.Panel2, ((int)(resources.GetObject("splitContainer1.Panel2.IconPadding"))));
            // 
            // panelCustomType4
            // 
            resources.ApplyResources(this.panelCustomType4, "panelCustomType4");
            this.panelCustomType4.Controls.Add(this.grpKChartType4);
            this.panelCustomType4.Controls.Add(this.picKChartType4);
            this.errorProvider1.SetError(this.panelCustomType4, resources.GetString("panelCustomType4.Error"));
            this.errorProvider1.SetIconAlignment(this.panelCustomType4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelCustomType4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panelCustomType4, ((int)(resources.GetObject("panelCustomType4.IconPadding"))));
            this.panelCustomType4.Name = "panelCustomType4";
            // 
            // grpKChartType4
            // 
            resources.ApplyResources(this.grpKChartType4, "grpKChartType4");
            this.grpKChartType4.Controls.Add(this.txtCustomType4T3);
            this.grpKChartType4.Controls.Add(this.lblCustomType4T3);
            this.grpKChartType4.Controls.Add(this.txtCustomType4T2);
            this.grpKChartType4.Controls.Add(this.lblCustomType4T2);
            this.grpKChartType4.Controls.Add(this.lblDescriptionType4);
            this.grpKChartType4.Controls.Add(this.txtCustomType4T1);
            this.grpKChartType4.Controls.Add(this.lblCustomType4T1);
            this.grpKChartType4.Controls.Add(this.lblCustomType4W1);
            this.grpKChartType4.Controls.Add(this.lblCustomType4W2);
            this.grpKChartType4.Controls.Add(this.txtCustomType4SAW);
            this.grpKChartType4.Controls.Add(this.txtCustomType4W2);
            this.grpKChartType4.Controls.Add(this.txtCustomType4W1);
            this.grpKChartType4.Controls.Add(this.lblCustomType4SAW);
            this.errorProvider1.SetError(this.grpKChartType4, resources.GetString("grpKChartType4.Error"));
            this.errorProvider1.SetIconAlignment(this.grpKChartType4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpKChartType4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.grpKChartType4, ((int)(resources.GetObject("grpKChartType4.IconPadding"))));
            this.grpKChartType4.Name = "grpKChartType4";
            this.grpKChartType4.TabStop = false;
            // 
            // txtCustomType4T3
            // 
            resources.ApplyResources(this.txtCustomType4T3, "txtCustomType4T3");
            this.errorProvider1.SetError(this.txtCustomType4T3, resources.GetString("txtCustomType4T3.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType4T3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType4T3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType4T3, ((int)(resources.GetObject("txtCustomType4T3.IconPadding"))));
            this.txtCustomType4T3.Name = "txtCustomType4T3";
            this.txtCustomType4T3.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblCustomType4T3
            // 
            resources.ApplyResources(this.lblCustomType4T3, "lblCustomType4T3");
            this.errorProvider1.SetError(this.lblCustomType4T3, resources.GetString("lblCustomType4T3.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType4T3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType4T3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType4T3, ((int)(resources.GetObject("lblCustomType4T3.IconPadding"))));
            this.lblCustomType4T3.Name = "lblCustomType4T3";
            // 
            // txtCustomType4T2
            // 
            resources.ApplyResources(this.txtCustomType4T2, "txtCustomType4T2");
            this.errorProvider1.SetError(this.txtCustomType4T2, resources.GetString("txtCustomType4T2.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType4T2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType4T2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType4T2, ((int)(resources.GetObject("txtCustomType4T2.IconPadding"))));
            this.txtCustomType4T2.Name = "txtCustomType4T2";
            this.txtCustomType4T2.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblCustomType4T2
            // 
            resources.ApplyResources(this.lblCustomType4T2, "lblCustomType4T2");
            this.errorProvider1.SetError(this.lblCustomType4T2, resources.GetString("lblCustomType4T2.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType4T2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType4T2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType4T2, ((int)(resources.GetObject("lblCustomType4T2.IconPadding"))));
            this.lblCustomType4T2.Name = "lblCustomType4T2";
            // 
            // lblDescriptionType4
            // 
            resources.ApplyResources(this.lblDescriptionType4, "lblDescriptionType4");
            this.errorProvider1.SetError(this.lblDescriptionType4, resources.GetString("lblDescriptionType4.Error"));
            this.errorProvider1.SetIconAlignment(this.lblDescriptionType4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblDescriptionType4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblDescriptionType4, ((int)(resources.GetObject("lblDescriptionType4.IconPadding"))));
            this.lblDescriptionType4.Name = "lblDescriptionType4";
            // 
            // txtCustomType4T1
            // 
            resources.ApplyResources(this.txtCustomType4T1, "txtCustomType4T1");
            this.errorProvider1.SetError(this.txtCustomType4T1, resources.GetString("txtCustomType4T1.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType4T1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType4T1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType4T1, ((int)(resources.GetObject("txtCustomType4T1.IconPadding"))));
            this.txtCustomType4T1.Name = "txtCustomType4T1";
            this.txtCustomType4T1.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblCustomType4T1
            // 
            resources.ApplyResources(this.lblCustomType4T1, "lblCustomType4T1");
            this.errorProvider1.SetError(this.lblCustomType4T1, resources.GetString("lblCustomType4T1.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType4T1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType4T1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType4T1, ((int)(resources.GetObject("lblCustomType4T1.IconPadding"))));
            this.lblCustomType4T1.Name = "lblCustomType4T1";
            // 
            // lblCustomType4W1
            // 
            resources.ApplyResources(this.lblCustomType4W1, "lblCustomType4W1");
            this.errorProvider1.SetError(this.lblCustomType4W1, resources.GetString("lblCustomType4W1.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType4W1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType4W1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType4W1, ((int)(resources.GetObject("lblCustomType4W1.IconPadding"))));
            this.lblCustomType4W1.Name = "lblCustomType4W1";
            // 
            // lblCustomType4W2
            // 
            resources.ApplyResources(this.lblCustomType4W2, "lblCustomType4W2");
            this.errorProvider1.SetError(this.lblCustomType4W2, resources.GetString("lblCustomType4W2.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType4W2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType4W2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType4W2, ((int)(resources.GetObject("lblCustomType4W2.IconPadding"))));
            this.lblCustomType4W2.Name = "lblCustomType4W2";
            // 
            // txtCustomType4SAW
            // 
            resources.ApplyResources(this.txtCustomType4SAW, "txtCustomType4SAW");
            this.errorProvider1.SetError(this.txtCustomType4SAW, resources.GetString("txtCustomType4SAW.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType4SAW, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType4SAW.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType4SAW, ((int)(resources.GetObject("txtCustomType4SAW.IconPadding"))));
            this.txtCustomType4SAW.Name = "txtCustomType4SAW";
            this.txtCustomType4SAW.ReadOnly = true;
            this.txtCustomType4SAW.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // txtCustomType4W2
            // 
            resources.ApplyResources(this.txtCustomType4W2, "txtCustomType4W2");
            this.errorProvider1.SetError(this.txtCustomType4W2, resources.GetString("txtCustomType4W2.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType4W2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType4W2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType4W2, ((int)(resources.GetObject("txtCustomType4W2.IconPadding"))));
            this.txtCustomType4W2.Name = "txtCustomType4W2";
            this.txtCustomType4W2.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // txtCustomType4W1
            // 
            resources.ApplyResources(this.txtCustomType4W1, "txtCustomType4W1");
            this.errorProvider1.SetError(this.txtCustomType4W1, resources.GetString("txtCustomType4W1.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType4W1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType4W1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType4W1, ((int)(resources.GetObject("txtCustomType4W1.IconPadding"))));
            this.txtCustomType4W1.Name = "txtCustomType4W1";
            this.txtCustomType4W1.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblCustomType4SAW
            // 
            resources.ApplyResources(this.lblCustomType4SAW, "lblCustomType4SAW");
            this.errorProvider1.SetError(this.lblCustomType4SAW, resources.GetString("lblCustomType4SAW.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType4SAW, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType4SAW.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType4SAW, ((int)(resources.GetObject("lblCustomType4SAW.IconPadding"))));
            this.lblCustomType4SAW.Name = "lblCustomType4SAW";
            // 
            // picKChartType4
            // 
            resources.ApplyResources(this.picKChartType4, "picKChartType4");
            this.picKChartType4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorProvider1.SetError(this.picKChartType4, resources.GetString("picKChartType4.Error"));
            this.errorProvider1.SetIconAlignment(this.picKChartType4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picKChartType4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.picKChartType4, ((int)(resources.GetObject("picKChartType4.IconPadding"))));
            this.picKChartType4.Name = "picKChartType4";
            this.picKChartType4.TabStop = false;
            // 
            // panelCustomType3
            // 
            resources.ApplyResources(this.panelCustomType3, "panelCustomType3");
            this.panelCustomType3.Controls.Add(this.grpKChartDefinition3);
            this.panelCustomType3.Controls.Add(this.picKChartType3);
            this.errorProvider1.SetError(this.panelCustomType3, resources.GetString("panelCustomType3.Error"));
            this.errorProvider1.SetIconAlignment(this.panelCustomType3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelCustomType3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panelCustomType3, ((int)(resources.GetObject("panelCustomType3.IconPadding"))));
            this.panelCustomType3.Name = "panelCustomType3";
            // 
            // grpKChartDefinition3
            // 
            resources.ApplyResources(this.grpKChartDefinition3, "grpKChartDefinition3");
            this.grpKChartDefinition3.Controls.Add(this.txtCustomType3T4);
            this.grpKChartDefinition3.Controls.Add(this.lblCustomType3T4);
            this.grpKChartDefinition3.Controls.Add(this.txtCustomType3T3);
            this.grpKChartDefinition3.Controls.Add(this.lblCustomType3T3);
            this.grpKChartDefinition3.Controls.Add(this.txtCustomType3T2);
            this.grpKChartDefinition3.Controls.Add(this.lblCustomType3T2);
            this.grpKChartDefinition3.Controls.Add(this.lblDescriptionType3);
            this.grpKChartDefinition3.Controls.Add(this.txtCustomType3T1);
            this.grpKChartDefinition3.Controls.Add(this.lbCustomType3T1);
            this.grpKChartDefinition3.Controls.Add(this.txtCustomType3SAW);
            this.grpKChartDefinition3.Controls.Add(this.lblCustomType3SAW);
            this.grpKChartDefinition3.Controls.Add(this.lblCustomType3W1);
            this.grpKChartDefinition3.Controls.Add(this.lblCustomType3W2);
            this.grpKChartDefinition3.Controls.Add(this.txtCustomType3W3);
            this.grpKChartDefinition3.Controls.Add(this.txtCustomType3W2);
            this.grpKChartDefinition3.Controls.Add(this.txtCustomType3W1);
            this.grpKChartDefinition3.Controls.Add(this.lblCustomType3W3);
            this.errorProvider1.SetError(this.grpKChartDefinition3, resources.GetString("grpKChartDefinition3.Error"));
            this.errorProvider1.SetIconAlignment(this.grpKChartDefinition3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpKChartDefinition3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.grpKChartDefinition3, ((int)(resources.GetObject("grpKChartDefinition3.IconPadding"))));
            this.grpKChartDefinition3.Name = "grpKChartDefinition3";
            this.grpKChartDefinition3.TabStop = false;
            // 
            // txtCustomType3T4
            // 
            resources.ApplyResources(this.txtCustomType3T4, "txtCustomType3T4");
            this.errorProvider1.SetError(this.txtCustomType3T4, resources.GetString("txtCustomType3T4.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType3T4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType3T4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType3T4, ((int)(resources.GetObject("txtCustomType3T4.IconPadding"))));
            this.txtCustomType3T4.Name = "txtCustomType3T4";
            this.txtCustomType3T4.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblCustomType3T4
            // 
            resources.ApplyResources(this.lblCustomType3T4, "lblCustomType3T4");
            this.errorProvider1.SetError(this.lblCustomType3T4, resources.GetString("lblCustomType3T4.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType3T4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType3T4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType3T4, ((int)(resources.GetObject("lblCustomType3T4.IconPadding"))));
            this.lblCustomType3T4.Name = "lblCustomType3T4";
            // 
            // txtCustomType3T3
            // 
            resources.ApplyResources(this.txtCustomType3T3, "txtCustomType3T3");
            this.errorProvider1.SetError(this.txtCustomType3T3, resources.GetString("txtCustomType3T3.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType3T3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType3T3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType3T3, ((int)(resources.GetObject("txtCustomType3T3.IconPadding"))));
            this.txtCustomType3T3.Name = "txtCustomType3T3";
            this.txtCustomType3T3.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblCustomType3T3
            // 
            resources.ApplyResources(this.lblCustomType3T3, "lblCustomType3T3");
            this.errorProvider1.SetError(this.lblCustomType3T3, resources.GetString("lblCustomType3T3.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType3T3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType3T3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType3T3, ((int)(resources.GetObject("lblCustomType3T3.IconPadding"))));
            this.lblCustomType3T3.Name = "lblCustomType3T3";
            // 
            // txtCustomType3T2
            // 
            resources.ApplyResources(this.txtCustomType3T2, "txtCustomType3T2");
            this.errorProvider1.SetError(this.txtCustomType3T2, resources.GetString("txtCustomType3T2.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType3T2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType3T2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType3T2, ((int)(resources.GetObject("txtCustomType3T2.IconPadding"))));
            this.txtCustomType3T2.Name = "txtCustomType3T2";
            this.txtCustomType3T2.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblCustomType3T2
            // 
            resources.ApplyResources(this.lblCustomType3T2, "lblCustomType3T2");
            this.errorProvider1.SetError(this.lblCustomType3T2, resources.GetString("lblCustomType3T2.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType3T2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType3T2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType3T2, ((int)(resources.GetObject("lblCustomType3T2.IconPadding"))));
            this.lblCustomType3T2.Name = "lblCustomType3T2";
            // 
            // lblDescriptionType3
            // 
            resources.ApplyResources(this.lblDescriptionType3, "lblDescriptionType3");
            this.errorProvider1.SetError(this.lblDescriptionType3, resources.GetString("lblDescriptionType3.Error"));
            this.errorProvider1.SetIconAlignment(this.lblDescriptionType3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblDescriptionType3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblDescriptionType3, ((int)(resources.GetObject("lblDescriptionType3.IconPadding"))));
            this.lblDescriptionType3.Name = "lblDescriptionType3";
            // 
            // txtCustomType3T1
            // 
            resources.ApplyResources(this.txtCustomType3T1, "txtCustomType3T1");
            this.errorProvider1.SetError(this.txtCustomType3T1, resources.GetString("txtCustomType3T1.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType3T1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType3T1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType3T1, ((int)(resources.GetObject("txtCustomType3T1.IconPadding"))));
            this.txtCustomType3T1.Name = "txtCustomType3T1";
            this.txtCustomType3T1.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lbCustomType3T1
            // 
            resources.ApplyResources(this.lbCustomType3T1, "lbCustomType3T1");
            this.errorProvider1.SetError(this.lbCustomType3T1, resources.GetString("lbCustomType3T1.Error"));
            this.errorProvider1.SetIconAlignment(this.lbCustomType3T1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbCustomType3T1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lbCustomType3T1, ((int)(resources.GetObject("lbCustomType3T1.IconPadding"))));
            this.lbCustomType3T1.Name = "lbCustomType3T1";
            // 
            // txtCustomType3SAW
            // 
            resources.ApplyResources(this.txtCustomType3SAW, "txtCustomType3SAW");
            this.errorProvider1.SetError(this.txtCustomType3SAW, resources.GetString("txtCustomType3SAW.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType3SAW, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType3SAW.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType3SAW, ((int)(resources.GetObject("txtCustomType3SAW.IconPadding"))));
            this.txtCustomType3SAW.Name = "txtCustomType3SAW";
            this.txtCustomType3SAW.ReadOnly = true;
            this.txtCustomType3SAW.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblCustomType3SAW
            // 
            resources.ApplyResources(this.lblCustomType3SAW, "lblCustomType3SAW");
            this.errorProvider1.SetError(this.lblCustomType3SAW, resources.GetString("lblCustomType3SAW.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType3SAW, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType3SAW.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType3SAW, ((int)(resources.GetObject("lblCustomType3SAW.IconPadding"))));
            this.lblCustomType3SAW.Name = "lblCustomType3SAW";
            // 
            // lblCustomType3W1
            // 
            resources.ApplyResources(this.lblCustomType3W1, "lblCustomType3W1");
            this.errorProvider1.SetError(this.lblCustomType3W1, resources.GetString("lblCustomType3W1.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType3W1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType3W1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType3W1, ((int)(resources.GetObject("lblCustomType3W1.IconPadding"))));
            this.lblCustomType3W1.Name = "lblCustomType3W1";
            // 
            // lblCustomType3W2
            // 
            resources.ApplyResources(this.lblCustomType3W2, "lblCustomType3W2");
            this.errorProvider1.SetError(this.lblCustomType3W2, resources.GetString("lblCustomType3W2.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType3W2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType3W2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType3W2, ((int)(resources.GetObject("lblCustomType3W2.IconPadding"))));
            this.lblCustomType3W2.Name = "lblCustomType3W2";
            // 
            // txtCustomType3W3
            // 
            resources.ApplyResources(this.txtCustomType3W3, "txtCustomType3W3");
            this.errorProvider1.SetError(this.txtCustomType3W3, resources.GetString("txtCustomType3W3.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType3W3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType3W3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType3W3, ((int)(resources.GetObject("txtCustomType3W3.IconPadding"))));
            this.txtCustomType3W3.Name = "txtCustomType3W3";
            this.txtCustomType3W3.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // txtCustomType3W2
            // 
            resources.ApplyResources(this.txtCustomType3W2, "txtCustomType3W2");
            this.errorProvider1.SetError(this.txtCustomType3W2, resources.GetString("txtCustomType3W2.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType3W2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType3W2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType3W2, ((int)(resources.GetObject("txtCustomType3W2.IconPadding"))));
            this.txtCustomType3W2.Name = "txtCustomType3W2";
            this.txtCustomType3W2.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // txtCustomType3W1
            // 
            resources.ApplyResources(this.txtCustomType3W1, "txtCustomType3W1");
            this.errorProvider1.SetError(this.txtCustomType3W1, resources.GetString("txtCustomType3W1.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType3W1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType3W1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType3W1, ((int)(resources.GetObject("txtCustomType3W1.IconPadding"))));
            this.txtCustomType3W1.Name = "txtCustomType3W1";
            this.txtCustomType3W1.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblCustomType3W3
            // 
            resources.ApplyResources(this.lblCustomType3W3, "lblCustomType3W3");
            this.errorProvider1.SetError(this.lblCustomType3W3, resources.GetString("lblCustomType3W3.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType3W3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType3W3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType3W3, ((int)(resources.GetObject("lblCustomType3W3.IconPadding"))));
            this.lblCustomType3W3.Name = "lblCustomType3W3";
            // 
            // picKChartType3
            // 
            resources.ApplyResources(this.picKChartType3, "picKChartType3");
            this.picKChartType3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorProvider1.SetError(this.picKChartType3, resources.GetString("picKChartType3.Error"));
            this.errorProvider1.SetIconAlignment(this.picKChartType3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picKChartType3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.picKChartType3, ((int)(resources.GetObject("picKChartType3.IconPadding"))));
            this.picKChartType3.Name = "picKChartType3";
            this.picKChartType3.TabStop = false;
            // 
            // panelCustomType2
            // 
            resources.ApplyResources(this.panelCustomType2, "panelCustomType2");
            this.panelCustomType2.Controls.Add(this.grpDefinitionType2);
            this.panelCustomType2.Controls.Add(this.picCustomKChartType2);
            this.errorProvider1.SetError(this.panelCustomType2, resources.GetString("panelCustomType2.Error"));
            this.errorProvider1.SetIconAlignment(this.panelCustomType2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelCustomType2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panelCustomType2, ((int)(resources.GetObject("panelCustomType2.IconPadding"))));
            this.panelCustomType2.Name = "panelCustomType2";
            // 
            // grpDefinitionType2
            // 
            resources.ApplyResources(this.grpDefinitionType2, "grpDefinitionType2");
            this.grpDefinitionType2.Controls.Add(this.txtCustomType2T4);
            this.grpDefinitionType2.Controls.Add(this.lblCustomType2T4);
            this.grpDefinitionType2.Controls.Add(this.txtCustomType2T3);
            this.grpDefinitionType2.Controls.Add(this.lblCustomType2T3);
            this.grpDefinitionType2.Controls.Add(this.txtCustomType2T2);
            this.grpDefinitionType2.Controls.Add(this.lblCustomType2T2);
            this.grpDefinitionType2.Controls.Add(this.txtCustomType2T1);
            this.grpDefinitionType2.Controls.Add(this.lblCustomType2T1);
            this.grpDefinitionType2.Controls.Add(this.lblDescriptionType2);
            this.grpDefinitionType2.Controls.Add(this.txtCustomType2SAW);
            this.grpDefinitionType2.Controls.Add(this.lblCustomType2SAW);
            this.grpDefinitionType2.Controls.Add(this.txtCustomType2W4);
            this.grpDefinitionType2.Controls.Add(this.lblCustomType2W4);
            this.grpDefinitionType2.Controls.Add(this.lblCustomType2W1);
            this.grpDefinitionType2.Controls.Add(this.lblCustomType2W2);
            this.grpDefinitionType2.Controls.Add(this.txtCustomType2W3);
            this.grpDefinitionType2.Controls.Add(this.txtCustomType2W2);
            this.grpDefinitionType2.Controls.Add(this.txtCustomType2W1);
            this.grpDefinitionType2.Controls.Add(this.lblCustomType2W3);
            this.errorProvider1.SetError(this.grpDefinitionType2, resources.GetString("grpDefinitionType2.Error"));
            this.errorProvider1.SetIconAlignment(this.grpDefinitionType2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpDefinitionType2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.grpDefinitionType2, ((int)(resources.GetObject("grpDefinitionType2.IconPadding"))));
            this.grpDefinitionType2.Name = "grpDefinitionType2";
            this.grpDefinitionType2.TabStop = false;
            // 
            // txtCustomType2T4
            // 
            resources.ApplyResources(this.txtCustomType2T4, "txtCustomType2T4");
            this.errorProvider1.SetError(this.txtCustomType2T4, resources.GetString("txtCustomType2T4.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType2T4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType2T4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType2T4, ((int)(resources.GetObject("txtCustomType2T4.IconPadding"))));
            this.txtCustomType2T4.Name = "txtCustomType2T4";
            this.txtCustomType2T4.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblCustomType2T4
            // 
            resources.ApplyResources(this.lblCustomType2T4, "lblCustomType2T4");
            this.errorProvider1.SetError(this.lblCustomType2T4, resources.GetString("lblCustomType2T4.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType2T4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType2T4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType2T4, ((int)(resources.GetObject("lblCustomType2T4.IconPadding"))));
            this.lblCustomType2T4.Name = "lblCustomType2T4";
            // 
            // txtCustomType2T3
            // 
            resources.ApplyResources(this.txtCustomType2T3, "txtCustomType2T3");
            this.errorProvider1.SetError(this.txtCustomType2T3, resources.GetString("txtCustomType2T3.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType2T3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType2T3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType2T3, ((int)(resources.GetObject("txtCustomType2T3.IconPadding"))));
            this.txtCustomType2T3.Name = "txtCustomType2T3";
            this.txtCustomType2T3.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblCustomType2T3
            // 
            resources.ApplyResources(this.lblCustomType2T3, "lblCustomType2T3");
            this.errorProvider1.SetError(this.lblCustomType2T3, resources.GetString("lblCustomType2T3.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType2T3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType2T3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType2T3, ((int)(resources.GetObject("lblCustomType2T3.IconPadding"))));
            this.lblCustomType2T3.Name = "lblCustomType2T3";
            // 
            // txtCustomType2T2
            // 
            resources.ApplyResources(this.txtCustomType2T2, "txtCustomType2T2");
            this.errorProvider1.SetError(this.txtCustomType2T2, resources.GetString("txtCustomType2T2.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType2T2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType2T2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType2T2, ((int)(resources.GetObject("txtCustomType2T2.IconPadding"))));
            this.txtCustomType2T2.Name = "txtCustomType2T2";
            this.txtCustomType2T2.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblCustomType2T2
            // 
            resources.ApplyResources(this.lblCustomType2T2, "lblCustomType2T2");
            this.errorProvider1.SetError(this.lblCustomType2T2, resources.GetString("lblCustomType2T2.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType2T2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType2T2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType2T2, ((int)(resources.GetObject("lblCustomType2T2.IconPadding"))));
            this.lblCustomType2T2.Name = "lblCustomType2T2";
            // 
            // txtCustomType2T1
            // 
            resources.ApplyResources(this.txtCustomType2T1, "txtCustomType2T1");
            this.errorProvider1.SetError(this.txtCustomType2T1, resources.GetString("txtCustomType2T1.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType2T1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType2T1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType2T1, ((int)(resources.GetObject("txtCustomType2T1.IconPadding"))));
            this.txtCustomType2T1.Name = "txtCustomType2T1";
            this.txtCustomType2T1.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblCustomType2T1
            // 
            resources.ApplyResources(this.lblCustomType2T1, "lblCustomType2T1");
            this.errorProvider1.SetError(this.lblCustomType2T1, resources.GetString("lblCustomType2T1.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType2T1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType2T1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType2T1, ((int)(resources.GetObject("lblCustomType2T1.IconPadding"))));
            this.lblCustomType2T1.Name = "lblCustomType2T1";
            // 
            // lblDescriptionType2
            // 
            resources.ApplyResources(this.lblDescriptionType2, "lblDescriptionType2");
            this.errorProvider1.SetError(this.lblDescriptionType2, resources.GetString("lblDescriptionType2.Error"));
            this.errorProvider1.SetIconAlignment(this.lblDescriptionType2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblDescriptionType2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblDescriptionType2, ((int)(resources.GetObject("lblDescriptionType2.IconPadding"))));
            this.lblDescriptionType2.Name = "lblDescriptionType2";
            // 
            // txtCustomType2SAW
            // 
            resources.ApplyResources(this.txtCustomType2SAW, "txtCustomType2SAW");
            this.errorProvider1.SetError(this.txtCustomType2SAW, resources.GetString("txtCustomType2SAW.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType2SAW, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType2SAW.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType2SAW, ((int)(resources.GetObject("txtCustomType2SAW.IconPadding"))));
            this.txtCustomType2SAW.Name = "txtCustomType2SAW";
            this.txtCustomType2SAW.ReadOnly = true;
            this.txtCustomType2SAW.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblCustomType2SAW
            // 
            resources.ApplyResources(this.lblCustomType2SAW, "lblCustomType2SAW");
            this.errorProvider1.SetError(this.lblCustomType2SAW, resources.GetString("lblCustomType2SAW.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType2SAW, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType2SAW.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType2SAW, ((int)(resources.GetObject("lblCustomType2SAW.IconPadding"))));
            this.lblCustomType2SAW.Name = "lblCustomType2SAW";
            // 
            // txtCustomType2W4
            // 
            resources.ApplyResources(this.txtCustomType2W4, "txtCustomType2W4");
            this.errorProvider1.SetError(this.txtCustomType2W4, resources.GetString("txtCustomType2W4.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType2W4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType2W4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType2W4, ((int)(resources.GetObject("txtCustomType2W4.IconPadding"))));
            this.txtCustomType2W4.Name = "txtCustomType2W4";
            this.txtCustomType2W4.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblCustomType2W4
            // 
            resources.ApplyResources(this.lblCustomType2W4, "lblCustomType2W4");
            this.errorProvider1.SetError(this.lblCustomType2W4, resources.GetString("lblCustomType2W4.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType2W4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType2W4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType2W4, ((int)(resources.GetObject("lblCustomType2W4.IconPadding"))));
            this.lblCustomType2W4.Name = "lblCustomType2W4";
            // 
            // lblCustomType2W1
            // 
            resources.ApplyResources(this.lblCustomType2W1, "lblCustomType2W1");
            this.errorProvider1.SetError(this.lblCustomType2W1, resources.GetString("lblCustomType2W1.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType2W1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType2W1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType2W1, ((int)(resources.GetObject("lblCustomType2W1.IconPadding"))));
            this.lblCustomType2W1.Name = "lblCustomType2W1";
            // 
            // lblCustomType2W2
            // 
            resources.ApplyResources(this.lblCustomType2W2, "lblCustomType2W2");
            this.errorProvider1.SetError(this.lblCustomType2W2, resources.GetString("lblCustomType2W2.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType2W2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType2W2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType2W2, ((int)(resources.GetObject("lblCustomType2W2.IconPadding"))));
            this.lblCustomType2W2.Name = "lblCustomType2W2";
            // 
            // txtCustomType2W3
            // 
            resources.ApplyResources(this.txtCustomType2W3, "txtCustomType2W3");
            this.errorProvider1.SetError(this.txtCustomType2W3, resources.GetString("txtCustomType2W3.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType2W3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType2W3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType2W3, ((int)(resources.GetObject("txtCustomType2W3.IconPadding"))));
            this.txtCustomType2W3.Name = "txtCustomType2W3";
            this.txtCustomType2W3.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // txtCustomType2W2
            // 
            resources.ApplyResources(this.txtCustomType2W2, "txtCustomType2W2");
            this.errorProvider1.SetError(this.txtCustomType2W2, resources.GetString("txtCustomType2W2.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType2W2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType2W2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType2W2, ((int)(resources.GetObject("txtCustomType2W2.IconPadding"))));
            this.txtCustomType2W2.Name = "txtCustomType2W2";
            this.txtCustomType2W2.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // txtCustomType2W1
            // 
            resources.ApplyResources(this.txtCustomType2W1, "txtCustomType2W1");
            this.errorProvider1.SetError(this.txtCustomType2W1, resources.GetString("txtCustomType2W1.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType2W1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType2W1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType2W1, ((int)(resources.GetObject("txtCustomType2W1.IconPadding"))));
            this.txtCustomType2W1.Name = "txtCustomType2W1";
            this.txtCustomType2W1.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblCustomType2W3
            // 
            resources.ApplyResources(this.lblCustomType2W3, "lblCustomType2W3");
            this.errorProvider1.SetError(this.lblCustomType2W3, resources.GetString("lblCustomType2W3.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType2W3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType2W3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType2W3, ((int)(resources.GetObject("lblCustomType2W3.IconPadding"))));
            this.lblCustomType2W3.Name = "lblCustomType2W3";
            // 
            // picCustomKChartType2
            // 
            resources.ApplyResources(this.picCustomKChartType2, "picCustomKChartType2");
            this.picCustomKChartType2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorProvider1.SetError(this.picCustomKChartType2, resources.GetString("picCustomKChartType2.Error"));
            this.errorProvider1.SetIconAlignment(this.picCustomKChartType2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picCustomKChartType2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.picCustomKChartType2, ((int)(resources.GetObject("picCustomKChartType2.IconPadding"))));
            this.picCustomKChartType2.Name = "picCustomKChartType2";
            this.picCustomKChartType2.TabStop = false;
            // 
            // panelCustomType1
            // 
            resources.ApplyResources(this.panelCustomType1, "panelCustomType1");
            this.panelCustomType1.Controls.Add(this.grpKChartDefinitionType1);
            this.panelCustomType1.Controls.Add(this.pictureBox2);
            this.errorProvider1.SetError(this.panelCustomType1, resources.GetString("panelCustomType1.Error"));
            this.errorProvider1.SetIconAlignment(this.panelCustomType1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelCustomType1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panelCustomType1, ((int)(resources.GetObject("panelCustomType1.IconPadding"))));
            this.panelCustomType1.Name = "panelCustomType1";
            // 
            // grpKChartDefinitionType1
            // 
            resources.ApplyResources(this.grpKChartDefinitionType1, "grpKChartDefinitionType1");
            this.grpKChartDefinitionType1.Controls.Add(this.txtCustomType1SAW);
            this.grpKChartDefinitionType1.Controls.Add(this.txtCustomType1W4);
            this.grpKChartDefinitionType1.Controls.Add(this.lblCustomType1W4);
            this.grpKChartDefinitionType1.Controls.Add(this.lblCustomType1SAW);
            this.grpKChartDefinitionType1.Controls.Add(this.txtCustomType1W2);
            this.grpKChartDefinitionType1.Controls.Add(this.lblCustomType1W2);
            this.grpKChartDefinitionType1.Controls.Add(this.label1);
            this.grpKChartDefinitionType1.Controls.Add(this.txtCustomType1W3);
            this.grpKChartDefinitionType1.Controls.Add(this.lblCustomType1W3);
            this.grpKChartDefinitionType1.Controls.Add(this.txtCustomType1W1);
            this.grpKChartDefinitionType1.Controls.Add(this.lblCustomType1W1);
            this.grpKChartDefinitionType1.Controls.Add(this.lblCustomType1T1);
            this.grpKChartDefinitionType1.Controls.Add(this.lblCustomType1T2);
            this.grpKChartDefinitionType1.Controls.Add(this.txtCustomType1T3);
            this.grpKChartDefinitionType1.Controls.Add(this.txtCustomType1T2);
            this.grpKChartDefinitionType1.Controls.Add(this.txtCustomType1T1);
            this.grpKChartDefinitionType1.Controls.Add(this.lblCustomType1T3);
            this.errorProvider1.SetError(this.grpKChartDefinitionType1, resources.GetString("grpKChartDefinitionType1.Error"));
            this.errorProvider1.SetIconAlignment(this.grpKChartDefinitionType1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpKChartDefinitionType1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.grpKChartDefinitionType1, ((int)(resources.GetObject("grpKChartDefinitionType1.IconPadding"))));
            this.grpKChartDefinitionType1.Name = "grpKChartDefinitionType1";
            this.grpKChartDefinitionType1.TabStop = false;
            // 
            // txtCustomType1SAW
            // 
            resources.ApplyResources(this.txtCustomType1SAW, "txtCustomType1SAW");
            this.errorProvider1.SetError(this.txtCustomType1SAW, resources.GetString("txtCustomType1SAW.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1SAW, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1SAW.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1SAW, ((int)(resources.GetObject("txtCustomType1SAW.IconPadding"))));
            this.txtCustomType1SAW.Name = "txtCustomType1SAW";
            this.txtCustomType1SAW.ReadOnly = true;
            this.txtCustomType1SAW.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // txtCustomType1W4
            // 
            resources.ApplyResources(this.txtCustomType1W4, "txtCustomType1W4");
            this.errorProvider1.SetError(this.txtCustomType1W4, resources.GetString("txtCustomType1W4.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1W4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1W4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1W4, ((int)(resources.GetObject("txtCustomType1W4.IconPadding"))));
            this.txtCustomType1W4.Name = "txtCustomType1W4";
            this.txtCustomType1W4.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblCustomType1W4
            // 
            resources.ApplyResources(this.lblCustomType1W4, "lblCustomType1W4");
            this.errorProvider1.SetError(this.lblCustomType1W4, resources.GetString("lblCustomType1W4.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1W4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1W4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1W4, ((int)(resources.GetObject("lblCustomType1W4.IconPadding"))));
            this.lblCustomType1W4.Name = "lblCustomType1W4";
            // 
            // lblCustomType1SAW
            // 
            resources.ApplyResources(this.lblCustomType1SAW, "lblCustomType1SAW");
            this.errorProvider1.SetError(this.lblCustomType1SAW, resources.GetString("lblCustomType1SAW.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1SAW, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1SAW.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1SAW, ((int)(resources.GetObject("lblCustomType1SAW.IconPadding"))));
            this.lblCustomType1SAW.Name = "lblCustomType1SAW";
            // 
            // txtCustomType1W2
            // 
            resources.ApplyResources(this.txtCustomType1W2, "txtCustomType1W2");
            this.errorProvider1.SetError(this.txtCustomType1W2, resources.GetString("txtCustomType1W2.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1W2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1W2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1W2, ((int)(resources.GetObject("txtCustomType1W2.IconPadding"))));
            this.txtCustomType1W2.Name = "txtCustomType1W2";
            this.txtCustomType1W2.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblCustomType1W2
            // 
            resources.ApplyResources(this.lblCustomType1W2, "lblCustomType1W2");
            this.errorProvider1.SetError(this.lblCustomType1W2, resources.GetString("lblCustomType1W2.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1W2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1W2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1W2, ((int)(resources.GetObject("lblCustomType1W2.IconPadding"))));
            this.lblCustomType1W2.Name = "lblCustomType1W2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider1.SetError(this.label1, resources.GetString("label1.Error"));
            this.errorProvider1.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            // 
            // txtCustomType1W3
            // 
            resources.ApplyResources(this.txtCustomType1W3, "txtCustomType1W3");
            this.errorProvider1.SetError(this.txtCustomType1W3, resources.GetString("txtCustomType1W3.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1W3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1W3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1W3, ((int)(resources.GetObject("txtCustomType1W3.IconPadding"))));
            this.txtCustomType1W3.Name = "txtCustomType1W3";
            this.txtCustomType1W3.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblCustomType1W3
            // 
            resources.ApplyResources(this.lblCustomType1W3, "lblCustomType1W3");
            this.errorProvider1.SetError(this.lblCustomType1W3, resources.GetString("lblCustomType1W3.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1W3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1W3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1W3, ((int)(resources.GetObject("lblCustomType1W3.IconPadding"))));
            this.lblCustomType1W3.Name = "lblCustomType1W3";
            // 
            // txtCustomType1W1
            // 
            resources.ApplyResources(this.txtCustomType1W1, "txtCustomType1W1");
            this.errorProvider1.SetError(this.txtCustomType1W1, resources.GetString("txtCustomType1W1.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1W1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1W1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1W1, ((int)(resources.GetObject("txtCustomType1W1.IconPadding"))));
            this.txtCustomType1W1.Name = "txtCustomType1W1";
            this.txtCustomType1W1.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblCustomType1W1
            // 
            resources.ApplyResources(this.lblCustomType1W1, "lblCustomType1W1");
            this.errorProvider1.SetError(this.lblCustomType1W1, resources.GetString("lblCustomType1W1.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1W1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1W1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1W1, ((int)(resources.GetObject("lblCustomType1W1.IconPadding"))));
            this.lblCustomType1W1.Name = "lblCustomType1W1";
            // 
            // lblCustomType1T1
            // 
            resources.ApplyResources(this.lblCustomType1T1, "lblCustomType1T1");
            this.errorProvider1.SetError(this.lblCustomType1T1, resources.GetString("lblCustomType1T1.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1T1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1T1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1T1, ((int)(resources.GetObject("lblCustomType1T1.IconPadding"))));
            this.lblCustomType1T1.Name = "lblCustomType1T1";
            // 
            // lblCustomType1T2
            // 
            resources.ApplyResources(this.lblCustomType1T2, "lblCustomType1T2");
            this.errorProvider1.SetError(this.lblCustomType1T2, resources.GetString("lblCustomType1T2.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1T2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1T2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1T2, ((int)(resources.GetObject("lblCustomType1T2.IconPadding"))));
            this.lblCustomType1T2.Name = "lblCustomType1T2";
            // 
            // txtCustomType1T3
            // 
            resources.ApplyResources(this.txtCustomType1T3, "txtCustomType1T3");
            this.errorProvider1.SetError(this.txtCustomType1T3, resources.GetString("txtCustomType1T3.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1T3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1T3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1T3, ((int)(resources.GetObject("txtCustomType1T3.IconPadding"))));
            this.txtCustomType1T3.Name = "txtCustomType1T3";
            this.txtCustomType1T3.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // txtCustomType1T2
            // 
            resources.ApplyResources(this.txtCustomType1T2, "txtCustomType1T2");
            this.errorProvider1.SetError(this.txtCustomType1T2, resources.GetString("txtCustomType1T2.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1T2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1T2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1T2, ((int)(resources.GetObject("txtCustomType1T2.IconPadding"))));
            this.txtCustomType1T2.Name = "txtCustomType1T2";
            this.txtCustomType1T2.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // txtCustomType1T1
            // 
            resources.ApplyResources(this.txtCustomType1T1, "txtCustomType1T1");
            this.errorProvider1.SetError(this.txtCustomType1T1, resources.GetString("txtCustomType1T1.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1T1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1T1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1T1, ((int)(resources.GetObject("txtCustomType1T1.IconPadding"))));
            this.txtCustomType1T1.Name = "txtCustomType1T1";
            this.txtCustomType1T1.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblCustomType1T3
            // 
            resources.ApplyResources(this.lblCustomType1T3, "lblCustomType1T3");
            this.errorProvider1.SetError(this.lblCustomType1T3, resources.GetString("lblCustomType1T3.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1T3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1T3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1T3, ((int)(resources.GetObject("lblCustomType1T3.IconPadding"))));
            this.lblCustomType1T3.Name = "lblCustomType1T3";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorProvider1.SetError(this.pictureBox2, resources.GetString("pictureBox2.Error"));
            this.errorProvider1.SetIconAlignment(this.pictureBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pictureBox2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.pictureBox2, ((int)(resources.GetObject("pictureBox2.IconPadding"))));
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // panelStandardKChart
            // 
            resources.ApplyResources(this.panelStandardKChart, "panelStandardKChart");
            this.panelStandardKChart.Controls.Add(this.grpStandardType);
            this.panelStandardKChart.Controls.Add(this.picStandardType);
            this.errorProvider1.SetError(this.panelStandardKChart, resources.GetString("panelStandardKChart.Error"));
            this.errorProvider1.SetIconAlignment(this.panelStandardKChart, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelStandardKChart.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panelStandardKChart, ((int)(resources.GetObject("panelStandardKChart.IconPadding"))));
            this.panelStandardKChart.Name = "panelStandardKChart";
            // 
            // grpStandardType
            // 
            resources.ApplyResources(this.grpStandardType, "grpStandardType");
            this.grpStandardType.Controls.Add(this.lblStandardTypeSAW);
            this.grpStandardType.Controls.Add(this.txtStandardTypeSAW);
            this.grpStandardType.Controls.Add(this.txtStandardTypeW2);
            this.grpStandardType.Controls.Add(this.lblStandardTypeW2);
            this.grpStandardType.Controls.Add(this.lblStandardTypeT2);
            this.grpStandardType.Controls.Add(this.txtStandardTypeT2);
            this.grpStandardType.Controls.Add(this.txtStandardTypeW1);
            this.grpStandardType.Controls.Add(this.lblStandardTypeW1);
            this.grpStandardType.Controls.Add(this.lblStandardTypeT1);
            this.grpStandardType.Controls.Add(this.txtStandardTypeT1);
            this.errorProvider1.SetError(this.grpStandardType, resources.GetString("grpStandardType.Error"));
            this.errorProvider1.SetIconAlignment(this.grpStandardType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpStandardType.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.grpStandardType, ((int)(resources.GetObject("grpStandardType.IconPadding"))));
            this.grpStandardType.Name = "grpStandardType";
            this.grpStandardType.TabStop = false;
            // 
            // lblStandardTypeSAW
            // 
            resources.ApplyResources(this.lblStandardTypeSAW, "lblStandardTypeSAW");
            this.errorProvider1.SetError(this.lblStandardTypeSAW, resources.GetString("lblStandardTypeSAW.Error"));
            this.errorProvider1.SetIconAlignment(this.lblStandardTypeSAW, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblStandardTypeSAW.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblStandardTypeSAW, ((int)(resources.GetObject("lblStandardTypeSAW.IconPadding"))));
            this.lblStandardTypeSAW.Name = "lblStandardTypeSAW";
            // 
            // txtStandardTypeSAW
            // 
            resources.ApplyResources(this.txtStandardTypeSAW, "txtStandardTypeSAW");
            this.errorProvider1.SetError(this.txtStandardTypeSAW, resources.GetString("txtStandardTypeSAW.Error"));
            this.errorProvider1.SetIconAlignment(this.txtStandardTypeSAW, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtStandardTypeSAW.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtStandardTypeSAW, ((int)(resources.GetObject("txtStandardTypeSAW.IconPadding"))));
            this.txtStandardTypeSAW.Name = "txtStandardTypeSAW";
            this.txtStandardTypeSAW.ReadOnly = true;
            this.txtStandardTypeSAW.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // txtStandardTypeW2
            // 
            resources.ApplyResources(this.txtStandardTypeW2, "txtStandardTypeW2");
            this.errorProvider1.SetError(this.txtStandardTypeW2, resources.GetString("txtStandardTypeW2.Error"));
            this.errorProvider1.SetIconAlignment(this.txtStandardTypeW2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtStandardTypeW2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtStandardTypeW2, ((int)(resources.GetObject("txtStandardTypeW2.IconPadding"))));
            this.txtStandardTypeW2.Name = "txtStandardTypeW2";
            this.txtStandardTypeW2.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblStandardTypeW2
            // 
            resources.ApplyResources(this.lblStandardTypeW2, "lblStandardTypeW2");
            this.errorProvider1.SetError(this.lblStandardTypeW2, resources.GetString("lblStandardTypeW2.Error"));
            this.errorProvider1.SetIconAlignment(this.lblStandardTypeW2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblStandardTypeW2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblStandardTypeW2, ((int)(resources.GetObject("lblStandardTypeW2.IconPadding"))));
            this.lblStandardTypeW2.Name = "lblStandardTypeW2";
            // 
            // lblStandardTypeT2
            // 
            resources.ApplyResources(this.lblStandardTypeT2, "lblStandardTypeT2");
            this.errorProvider1.SetError(this.lblStandardTypeT2, resources.GetString("lblStandardTypeT2.Error"));
            this.errorProvider1.SetIconAlignment(this.lblStandardTypeT2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblStandardTypeT2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblStandardTypeT2, ((int)(resources.GetObject("lblStandardTypeT2.IconPadding"))));
            this.lblStandardTypeT2.Name = "lblStandardTypeT2";
            // 
            // txtStandardTypeT2
            // 
            resources.ApplyResources(this.txtStandardTypeT2, "txtStandardTypeT2");
            this.errorProvider1.SetError(this.txtStandardTypeT2, resources.GetString("txtStandardTypeT2.Error"));
            this.errorProvider1.SetIconAlignment(this.txtStandardTypeT2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtStandardTypeT2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtStandardTypeT2, ((int)(resources.GetObject("txtStandardTypeT2.IconPadding"))));
            this.txtStandardTypeT2.Name = "txtStandardTypeT2";
            this.txtStandardTypeT2.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // txtStandardTypeW1
            // 
            resources.ApplyResources(this.txtStandardTypeW1, "txtStandardTypeW1");
            this.errorProvider1.SetError(this.txtStandardTypeW1, resources.GetString("txtStandardTypeW1.Error"));
            this.errorProvider1.SetIconAlignment(this.txtStandardTypeW1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtStandardTypeW1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtStandardTypeW1, ((int)(resources.GetObject("txtStandardTypeW1.IconPadding"))));
            this.txtStandardTypeW1.Name = "txtStandardTypeW1";
            this.txtStandardTypeW1.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // lblStandardTypeW1
            // 
            resources.ApplyResources(this.lblStandardTypeW1, "lblStandardTypeW1");
            this.errorProvider1.SetError(this.lblStandardTypeW1, resources.GetString("lblStandardTypeW1.Error"));
            this.errorProvider1.SetIconAlignment(this.lblStandardTypeW1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblStandardTypeW1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblStandardTypeW1, ((int)(resources.GetObject("lblStandardTypeW1.IconPadding"))));
            this.lblStandardTypeW1.Name = "lblStandardTypeW1";
            // 
            // lblStandardTypeT1
            // 
            resources.ApplyResources(this.lblStandardTypeT1, "lblStandardTypeT1");
            this.errorProvider1.SetError(this.lblStandardTypeT1, resources.GetString("lblStandardTypeT1.Error"));
            this.errorProvider1.SetIconAlignment(this.lblStandardTypeT1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblStandardTypeT1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblStandardTypeT1, ((int)(resources.GetObject("lblStandardTypeT1.IconPadding"))));
            this.lblStandardTypeT1.Name = "lblStandardTypeT1";
            // 
            // txtStandardTypeT1
            // 
            resources.ApplyResources(this.txtStandardTypeT1, "txtStandardTypeT1");
            this.errorProvider1.SetError(this.txtStandardTypeT1, resources.GetString("txtStandardTypeT1.Error"));
            this.errorProvider1.SetIconAlignment(this.txtStandardTypeT1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtStandardTypeT1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtStandardTypeT1, ((int)(resources.GetObject("txtStandardTypeT1.IconPadding"))));
            this.txtStandardTypeT1.Name = "txtStandardTypeT1";
            this.txtStandardTypeT1.Leave += new System.EventHandler(this.txtDoubleValueValidating_TextChanged);
            // 
            // picStandardType
            // 
            resources.ApplyResources(this.picStandardType, "picStandardType");
            this.picStandardType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorProvider1.SetError(this.picStandardType, resources.GetString("picStandardType.Error"));
            this.errorProvider1.SetIconAlignment(this.picStandardType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picStandardType.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.picStandardType, ((int)(resources.GetObject("picStandardType.IconPadding"))));
            this.picStandardType.Name = "picStandardType";
            this.picStandardType.TabStop = false;
            // 
            // cboCustomKChartType
            // 
            resources.ApplyResources(this.cboCustomKChartType, "cboCustomKChartType");
            this.cboCustomKChartType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.cboCustomKChartType, resources.GetString("cboCustomKChartType.Error"));
            this.cboCustomKChartType.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.cboCustomKChartType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboCustomKChartType.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cboCustomKChartType, ((int)(resources.GetObject("cboCustomKChartType.IconPadding"))));
            this.cboCustomKChartType.Items.AddRange(new object[] {
            resources.GetString("cboCustomKChartType.Items"),
            resources.GetString("cboCustomKChartType.Items1"),
            resources.GetString("cboCustomKChartType.Items2"),
            resources.GetString("cboCustomKChartType.Items3")});
            this.cboCustomKChartType.Name = "cboCustomKChartType";
            this.cboCustomKChartType.SelectedIndexChanged += new System.EventHandler(this.cboCustomKChartType_SelectedIndexChanged);
            // 
            // lblKChartType
            // 
            resources.ApplyResources(this.lblKChartType, "lblKChartType");
            this.errorProvider1.SetError(this.lblKChartType, resources.GetString("lblKChartType.Error"));
            this.errorProvider1.SetIconAlignment(this.lblKChartType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblKChartType.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblKChartType, ((int)(resources.GetObject("lblKChartType.IconPadding"))));
            this.lblKChartType.Name = "lblKChartType";
            // 
            // cboKChartType
            // 
            resources.ApplyResources(this.cboKChartType, "cboKChartType");
            this.cboKChartType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.cboKChartType, resources.GetString("cboKChartType.Error"));
            this.cboKChartType.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.cboKChartType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboKChartType.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cboKChartType, ((int)(resources.GetObject("cboKChartType.IconPadding"))));
            this.cboKChartType.Items.AddRange(new object[] {
            resources.GetString("cboKChartType.Items"),
            resources.GetString("cboKChartType.Items1")});
            this.cboKChartType.Name = "cboKChartType";
            this.cboKChartType.SelectedIndexChanged += new System.EventHandler(this.cboKChartType_SelectedIndexChanged);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.LightSeaGreen;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.errorProvider1.SetError(this.lblTitle, resources.GetString("lblTitle.Error"));
            this.errorProvider1.SetIconAlignment(this.lblTitle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblTitle.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblTitle, ((int)(resources.GetObject("lblTitle.IconPadding"))));
            this.lblTitle.Name = "lblTitle";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 0, 1);
            this.errorProvider1.SetError(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.Error"));
            this.errorProvider1.SetIconAlignment(this.tableLayoutPanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tableLayoutPanel1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.tableLayoutPanel1, ((int)(resources.GetObject("tableLayoutPanel1.IconPadding"))));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.errorProvider1.SetError(this.btnOK, resources.GetString("btnOK.Error"));
            this.errorProvider1.SetIconAlignment(this.btnOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnOK.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnOK, ((int)(resources.GetObject("btnOK.IconPadding"))));
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.errorProvider1.SetError(this.btnCancel, resources.GetString("btnCancel.Error"));
            this.errorProvider1.SetIconAlignment(this.btnCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnCancel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnCancel, ((int)(resources.GetObject("btnCancel.IconPadding"))));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.errorProvider1.SetError(this.label10, resources.GetString("label10.Error"));
            this.errorProvider1.SetIconAlignment(this.label10, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label10.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label10, ((int)(resources.GetObject("label10.IconPadding"))));
            this.label10.Name = "label10";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainer1);
            this.Name = "FormKChartLead";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormKChartLead_FormClosed);
            this.Load += new System.EventHandler(this.FormKChartLead_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelCustomType4.ResumeLayout(false);
            this.grpKChartType4.ResumeLayout(false);
            this.grpKChartType4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picKChartType4)).EndInit();
            this.panelCustomType3.ResumeLayout(false);
            this.grpKChartDefinition3.ResumeLayout(false);
            this.grpKChartDefinition3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picKChartType3)).EndInit();
            this.panelCustomType2.ResumeLayout(false);
            this.grpDefinitionType2.ResumeLayout(false);
            this.grpDefinitionType2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCustomKChartType2)).EndInit();
            this.panelCustomType1.ResumeLayout(false);
            this.grpKChartDefinitionType1.ResumeLayout(false);
            this.grpKChartDefinitionType1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panelStandardKChart.ResumeLayout(false);
            this.grpStandardType.ResumeLayout(false);
            this.grpStandardType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStandardType)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
