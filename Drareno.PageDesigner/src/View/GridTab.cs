/*
 * Builds the Grid page of a settings dialog, with a "use defaults" switch, a grid size set by a 0
 * to 32 step trackbar in millimetre or inch units, and two align-to-grid options. The GridInfo
 * setter loads a value into the controls and converts its size into trackbar steps, while the
 * getter reads the controls back into a new GridInfo. Trackbar and unit changes run through
 * UpdateSizeBox, which keeps _gridSize and the size label in step. The _changed flag holds back
 * those change events while the setter writes to several controls at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drareno.PageDesign.View
{
   using Drareno.Controls;
   using Drareno.Drawing;
   using Drareno.Util;


   internal class GridTab : TabPage
   {
      #region private members
      private ISettingsDialog _parent;

      private GroupBox tGroup;
      private GroupBox bGroup;
      private CheckBox useDefaults;
      private CheckBox alignPositions;
      private CheckBox alignSizes;
      private Label sizeLabel;
      private TrackBar sizeTrackBar;
      private Label sizeBox;
      private ComboBox unitCombo;

      /// <summary>
      /// Grid size in millimetres for both units. The setter writes it, and UpdateSizeBox then
      /// rewrites it from the trackbar step.
      /// </summary>
      private float _gridSize;
      /// <summary>
      /// True only while the GridInfo setter runs, so OnSizeOrUnitChanged skips its update.
      /// </summary>
      private bool _changed;
      #endregion

      public GridTab(ISettingsDialog parent)
      {
         _parent = parent;

         Panel panel = new Panel();
         useDefaults = new FlatCheckBox();
         tGroup = new GroupBox();
         sizeLabel = new Label();
         sizeTrackBar = new TrackBar();
         sizeBox = new Label();
         unitCombo = new FlatComboBox();
         bGroup = new GroupBox();
         alignPositions = new FlatCheckBox();
         alignSizes = new FlatCheckBox();

         panel.SuspendLayout();
         bGroup.SuspendLayout();
         tGroup.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(sizeTrackBar)).BeginInit();
         SuspendLayout();

         // 
         // panel
         // 
         panel.Controls.Add(useDefaults);
         panel.Controls.Add(tGroup);
         panel.Controls.Add(bGroup);
         panel.Location = new Point(32, 0);
         panel.Size = new Size(440, 249);
         panel.Name = "panel";
         panel.Anchor = AnchorStyles.Top;

         // 
         // useDefaults
         // 
         useDefaults.Location = new Point(16, 8);
         useDefaults.Size = new Size(200, 24);
         useDefaults.Name = "useDefaults";
         useDefaults.Text = "Use Default Settings";
         useDefaults.Checked = false;
         useDefaults.AutoCheck = true;
         useDefaults.Visible = true;
         useDefaults.Enabled = true;
         useDefaults.CheckedChanged += new EventHandler(OnDefaultsCheckedChanged);

         // 
         // tGroup
         // 
         tGroup.Controls.Add(sizeLabel);
         tGroup.Controls.Add(sizeBox);
         tGroup.Controls.Add(unitCombo);
         tGroup.Controls.Add(sizeTrackBar);
         tGroup.Location = new Point(8, 33);
         tGroup.Size = new Size(432, 96);
         tGroup.Name = "tGroup";
         tGroup.TabStop = false;

         // 
         // sizeLabel
         // 
         sizeLabel.Location = new Point(16, 16);
         sizeLabel.Size = new Size(88, 28);
         sizeLabel.Name = "sizeLabel";
         sizeLabel.Text = "Grid Size:";
         sizeLabel.TextAlign = ContentAlignment.MiddleLeft;

         // 
         // sizeBox
         // 
         sizeBox.BackColor = SystemColors.Window;
         sizeBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         sizeBox.Location = new System.Drawing.Point(112, 16);
         sizeBox.Size = new System.Drawing.Size(64, 24);
         sizeBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         sizeBox.Text = "0.00";

         // 
         // unitCombo
         // 
         unitCombo.Items.Add("mm");
         unitCombo.Items.Add("inch");
         unitCombo.DropDownStyle = ComboBoxStyle.DropDownList;
         unitCombo.Location = new System.Drawing.Point(184, 16);
         unitCombo.Size = new System.Drawing.Size(72, 24);
         unitCombo.Name = "unitCombo";
         // The change handler is attached only after this index is set, so sizeBox keeps "0.00"
         // until the trackbar or unit first changes or GridInfo is assigned.
         unitCombo.SelectedIndex = 0;
         unitCombo.SelectedIndexChanged += new EventHandler(OnSizeOrUnitChanged);

         // 
         // sizeTrackBar
         // 
         sizeTrackBar.AutoSize = false;
         sizeTrackBar.Location = new Point(16, 48);
         sizeTrackBar.Size = new Size(408, 36);
         // The 0 to 32 step range covers 0 to 16 mm in 0.5 mm steps, or 0 to 1 inch in 1/32 inch
         // steps. With a tick every 4 steps, a tick is 2 mm or 1/8 inch.
         sizeTrackBar.Minimum = 0;
         sizeTrackBar.Maximum = 32;
         sizeTrackBar.TickFrequency = 4;
         sizeTrackBar.Name = "sizeTrackBar";
         sizeTrackBar.TickStyle = TickStyle.TopLeft;
         sizeTrackBar.ValueChanged += new EventHandler(OnSizeOrUnitChanged);
         // 
         // bGroup
         // 
         bGroup.Controls.Add(alignPositions);
         bGroup.Controls.Add(alignSizes);
         bGroup.Location = new Point(8, 129);
         bGroup.Size = new Size(432, 112);
         bGroup.Name = "bGroup";
         bGroup.TabStop = false;

         // 
         // alignPositions
         // 
         alignPositions.Location = new Point(16, 16);
         alignPositions.Size = new System.Drawing.Size(200, 24);
         alignPositions.Name = "alignPositions";
         alignPositions.Text = "Align Positions to Grid";
         alignPositions.AutoCheck = true;

         // 
         // alignSizes
         // 
         alignSizes.Location = new Point(16, 48);
         alignSizes.Size = new System.Drawing.Size(200, 24);
         alignSizes.Name = "alignSizes";
         alignSizes.Text = "Align Sizes to Grid";
         alignSizes.AutoCheck = true;

         // 
         // GridTab
         // 
         Controls.Add(panel);
         DockPadding.All = 4;
         Location = new Point(4, 25);
         Size = new Size(514, 249);
         Name = "gridTab";
         Text = "Grid";

         panel.ResumeLayout(false);
         bGroup.ResumeLayout(false);
         tGroup.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(sizeTrackBar)).EndInit();
         ResumeLayout(false);

         // Applies the initial enabled state of the groups, because setting Checked = false above
         // does not raise CheckedChanged.
         OnDefaultsCheckedChanged(this, EventArgs.Empty);
      }


      #region public interface
      public GridInfo GridInfo
      {
         get
         {
            GridInfo info = new GridInfo();

            // Enabled is the inverse of the defaults box, whatever its Enabled state.
            info.Enabled = !useDefaults.Checked;
            info.AlignPositions = alignPositions.Checked;
            info.AlignSizes = alignSizes.Checked;
            // Index 0 is "mm" and index 1 is "inch", as the combo items are added.
            info.Metric = (unitCombo.SelectedIndex == 0);
            // The stored millimetre size is returned as it is, whichever unit is shown.
            info.GridSize = _gridSize;

            return info;
         }
         set
         {
            // _changed guards against re-entry. Setting the combo and trackbar below raises
            // OnSizeOrUnitChanged, which must not recompute _gridSize from a half-applied state.
            if (!_changed)
            {
               _changed = true;

               // This can raise CheckedChanged, and OnDefaultsCheckedChanged is not held back by
               // _changed, so the groups are enabled or disabled at once.
               useDefaults.Checked = !value.Enabled;
               alignPositions.Checked = value.AlignPositions;
               alignSizes.Checked = value.AlignSizes;
               // Raises SelectedIndexChanged when the index changes. The handler returns early
               // here because _changed is set.
               unitCombo.SelectedIndex = value.Metric ? 0 : 1;
               _gridSize = value.GridSize;

               int sz = 0;
               if (value.Metric)
               {
                  // The metric trackbar step is 0.5 mm. For example, 3 mm gives step 6, and the
                  // maximum of 32 gives 16 mm.
                  sz = (int)(value.GridSize * 2.0f + 0.5f);
               }
               else
               {
                  // The inch trackbar step is 1/32 inch. For example, 6.35 mm is 0.25 inch, which
                  // gives step 8.
                  sz = (int)(value.GridSize * 32.0f / 25.4f + 0.5f);
               }

               // Out-of-range sizes are clamped to 0..32 steps; _gridSize keeps the unclamped
               // value until UpdateSizeBox runs.
               sizeTrackBar.Value = Math.Min(Math.Max(sz, sizeTrackBar.Minimum), sizeTrackBar.Maximum);
               // UpdateSizeBox rewrites _gridSize from the clamped trackbar step, so the stored
               // size is always rounded to a whole step.
               UpdateSizeBox();
               _changed = false;
            }
         }
      }


      public bool EnableDefault
      {
         set
         {
            // Disabling the defaults box makes the grid groups editable even when it is checked.
            // The handler is called by hand because a change to Enabled does not raise
            // CheckedChanged.
            useDefaults.Enabled = value;
            OnDefaultsCheckedChanged(this, EventArgs.Empty);
         }
      }
      #endregion

      #region helper methods
      /// <summary>
      /// Reads the trackbar step, turns it into millimetres for the current unit, and writes the
      /// label text: a decimal millimetre value, or whole inches and a reduced fraction.
      /// </summary>
      private void UpdateSizeBox()
      {
         int sz = sizeTrackBar.Value;

         if (unitCombo.SelectedIndex == 0)
         {
            // For example, step 5 gives 2.5 mm.
            _gridSize = (float)sz / 2.0f;

            sizeBox.Text = Strings.Format((double)_gridSize);
         }
         else
         {
            // Imperial size in millimetres: a step of 8 gives 8 * 25.4 / 32 = 6.35 mm.
            _gridSize = sz * 25.4f / 32.0f;

            // rem is the fraction's denominator and starts at 32, because one step is 1/32 inch.
            int rem = 32;
            int whl = 0;

            // Splits the value into whole inches and a remainder in 32nds.
            while (sz >= rem)
            {
               whl++;
               sz -= rem;
            }

            // Reduces the fraction. For example, 8/32 becomes 1/4, and 40 steps become 1" 1/4.
            while ((sz > 0) && ((sz % 2) == 0))
            {
               sz /= 2;
               rem /= 2;
            }

            // Worked outputs: step 0 gives "0", step 12 gives "3/8", step 32 gives "1", and step
            // 36 gives 1"1/8.
            string str = "";

            // The inch mark is added only when a fraction follows, so whole inches show as a bare
            // number.
            if (whl > 0)
            {
               str = whl.ToString();

               if (sz > 0)
               {
                  str += "\"";
               }
            }

            if (sz > 0)
            {
               str += sz.ToString() + "/" + rem.ToString();
            }
            else if (str.Length < 1)
            {
               str = "0";
            }

            sizeBox.Text = str;
         }
      }
      #endregion

      #region event handlers
      /// <summary>
      /// A unit change keeps the trackbar step and reads it in the new unit. For example, step 8 is
      /// 4 mm in millimetres and 6.35 mm in inches, and _gridSize changes to match.
      /// </summary>
      private void OnSizeOrUnitChanged(object sender, EventArgs e)
      {
         if (!_changed)
         {
            UpdateSizeBox();
         }
      }

      /// <summary>
      /// Runs on CheckedChanged, once at the end of the constructor, and from EnableDefault.
      /// </summary>
      private void OnDefaultsCheckedChanged(object sender, EventArgs e)
      {
         // Grid controls stay editable when the defaults box is disabled, even if it is checked;
         // they are greyed out only while defaults are enabled and checked.
         bool ena = !useDefaults.Enabled || !useDefaults.Checked;

         tGroup.Enabled = ena;
         bGroup.Enabled = ena;
      }
      #endregion
   }
}
