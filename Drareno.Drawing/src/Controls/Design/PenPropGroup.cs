/*
 * Edits a System.Drawing Pen through a group box that shows either a compact set of controls
 * (color, width, dash style, alignment, line join) or a full PropertyGrid, switched by ShowAll.
 * Setting Pen runs UpdatePen, which copies the pen's values into both views. Control changes and
 * validation run StorePen, which writes the values back into the pen and raises PenChanged. Grid
 * edits refresh the controls and also raise PenChanged. The _updatePen flag stays true during
 * UpdatePen, so the change events fired by its own assignments cannot write half-loaded values
 * into the pen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Drareno.Drawing;
using Drareno.Drawing.Design;

namespace Drareno.Controls.Design {

	internal class PenPropGroup : PropGroupBase {

		private Pen _pen;
		/// <summary>
		/// True only while UpdatePen copies the pen into the controls; StorePen and
		/// OnPropertyValueChanged do nothing while it is set.
		/// </summary>
		private bool _updatePen = false;
		private Panel panel;
		private PropertyGrid grid;
		private ColorCombo colorCombo;
		private MagicTextBox widthBox;
		private DashCombo dashCombo;
		private PenAlignCombo alignCombo;
		private LineJoinCombo lineCombo;

		public PenPropGroup() {
			CreatePanel();
			CreatePropGrid();
			Controls.Add(panel);
			Controls.Add(grid);
			Location = new System.Drawing.Point(8, 104);
			Size = new System.Drawing.Size(264, 184);
			Name = "penGroup";
			Text = "Properties:";
			TabStop = false;
			// Stays disabled until UpdatePen runs with a non-null pen.
			Enabled = false;
		}

		void CreatePanel() {
			panel = new Panel();
			Label colorLabel = new Label();
			colorCombo = new ColorCombo();
			Label widthLabel = new Label();
			widthBox = new MagicTextBox();
			Label unitLabel = new Label();
			Label dashLabel = new Label();
			dashCombo = new DashCombo();
			Label alignLabel = new Label();
			alignCombo = new PenAlignCombo();
			Label lineLabel = new Label();
			lineCombo = new LineJoinCombo();
			panel.Controls.Add(colorLabel);
			panel.Controls.Add(colorCombo);
			panel.Controls.Add(widthLabel);
			panel.Controls.Add(widthBox);
			panel.Controls.Add(unitLabel);
			panel.Controls.Add(dashLabel);
			panel.Controls.Add(dashCombo);
			panel.Controls.Add(alignLabel);
			panel.Controls.Add(alignCombo);
			panel.Controls.Add(lineLabel);
			panel.Controls.Add(lineCombo);
			panel.Location = new Point(0, 0);
			panel.Size = new Size(264, 184);
			panel.Dock = DockStyle.Fill;
			panel.Name = "panel";
			panel.Visible = true;
			colorLabel.Location = new Point(8, 8);
			colorLabel.Size = new Size(88, 24);
			colorLabel.Name = "colorLabel";
			colorLabel.Text = "Color:";
			colorLabel.TextAlign = ContentAlignment.MiddleLeft;
			colorCombo.Location = new Point(96, 8);
			colorCombo.Size = new System.Drawing.Size(152, 21);
			colorCombo.ContentValidChanged += new EventHandler(OnContentValidChanged);
			colorCombo.Validating += new System.ComponentModel.CancelEventHandler(OnValidating);
			// Color, dash, alignment and line join write back on selection change; widthBox has no
			// change handler, so the width is written back only on Validating.
			colorCombo.SelectedIndexChanged += new EventHandler(OnPenChanged);
			widthLabel.Location = new Point(8, 40);
			widthLabel.Size = new Size(88, 24);
			widthLabel.Name = "widthLabel";
			widthLabel.Text = "Width:";
			widthLabel.TextAlign = ContentAlignment.MiddleLeft;
			widthBox.Location = new Point(96, 40);
			widthBox.Size = new Size(72, 20);
			widthBox.Domain = TextBoxDomain.NonNegativeNumbers;
			widthBox.Precision = 3;
			widthBox.Number = PenContainer.DefaultPenWidth;
			widthBox.TextAlign = HorizontalAlignment.Right;
			widthBox.ContentValidChanged += new EventHandler(OnContentValidChanged);
			widthBox.Validating += new System.ComponentModel.CancelEventHandler(OnValidating);
			unitLabel.Location = new Point(168, 40);
			unitLabel.Size = new Size(40, 24);
			unitLabel.Name = "unitLabel";
			unitLabel.Text = "mm";
			unitLabel.TextAlign = ContentAlignment.MiddleCenter;
			dashLabel.Location = new Point(8, 72);
			dashLabel.Size = new Size(88, 24);
			dashLabel.Name = "dashLabel";
			dashLabel.Text = "Dash Style:";
			dashLabel.TextAlign = ContentAlignment.MiddleLeft;
			dashCombo.Location = new Point(96, 72);
			dashCombo.Size = new System.Drawing.Size(152, 21);
			dashCombo.SelectedIndexChanged += new EventHandler(OnPenChanged);
			alignLabel.Location = new Point(8, 104);
			alignLabel.Size = new Size(88, 24);
			alignLabel.Name = "alignLabel";
			alignLabel.Text = "Alignment:";
			alignLabel.TextAlign = ContentAlignment.MiddleLeft;
			alignCombo.Location = new Point(96, 104);
			alignCombo.Size = new System.Drawing.Size(152, 21);
			alignCombo.SelectedIndexChanged += new EventHandler(OnPenChanged);
			lineLabel.Location = new Point(8, 136);
			lineLabel.Size = new Size(88, 24);
			lineLabel.Name = "lineLabel";
			lineLabel.Text = "Line Join:";
			lineLabel.TextAlign = ContentAlignment.MiddleLeft;
			lineCombo.Location = new Point(96, 136);
			lineCombo.Size = new Size(152, 21);
			lineCombo.SelectedIndexChanged += new EventHandler(OnPenChanged);
		}

		void CreatePropGrid() {
			grid = new PropertyGrid();

			grid.Dock = DockStyle.Fill;
			grid.HelpVisible = false;
			// Hidden at first so the compact panel shows; both fill the group and ShowAll makes
			// exactly one of them visible.
			grid.Visible = false;
			grid.ToolbarVisible = false;
			grid.PropertyValueChanged += new PropertyValueChangedEventHandler(OnPropertyValueChanged);
		}

		public event EventHandler PenChanged;

		public override bool ShowAll {
			get {
				return grid.Visible;
			}
			set {
				panel.Visible = !value;
				grid.Visible = value;
			}
		}

		public Pen Pen {
			get {
				return _pen;
			}
			set {
				_pen = value;
				// Reloads both views from the new pen, or resets them to defaults when it is null.
				UpdatePen();
			}
		}
	    
		public override bool ContentValid {
			get {
				// Only color and width can hold invalid entries; the other three combos are not
				// checked.
				return colorCombo.ContentValid && widthBox.ContentValid;
			}
		}

		protected override void Dispose(bool disposing) {
			// A new delegate instance removes the handler because delegates compare equal by
			// target and method, so these detach the handlers added in CreatePanel.
			colorCombo.ContentValidChanged -= new EventHandler(OnContentValidChanged);
			widthBox.ContentValidChanged -= new EventHandler(OnContentValidChanged);
			base.Dispose (disposing);
		}

		void UpdatePen() {
			Enabled = _pen != null;
			// Set before the assignments below, because they raise SelectedIndexChanged on the
			// combos; without the flag, each one would run StorePen and write the still-old values
			// of the other controls into the pen.
			_updatePen = true;
			if (_pen != null) {
				colorCombo.Color = _pen.Color;
				widthBox.Number = PenContainer.GetPenWidth(_pen);
				dashCombo.DashStyle = _pen.DashStyle;
				alignCombo.PenAlignment = _pen.Alignment;
				lineCombo.LineJoin = _pen.LineJoin;
			} else {
				// With no pen, the controls show neutral defaults: empty color, the default width,
				// solid dash, center alignment and miter join.
				colorCombo.Color = System.Drawing.Color.Empty;
				widthBox.Number = PenContainer.DefaultPenWidth;
				dashCombo.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
				alignCombo.PenAlignment = System.Drawing.Drawing2D.PenAlignment.Center;
				lineCombo.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
			}
			// The grid gets the same Pen object, so edits made in the grid change the pen
			// directly.
			grid.SelectedObject = _pen;
			_updatePen = false;
		}

		void StorePen() {
			if (_updatePen == false) {
				if (_pen != null) {
					_pen.Color = colorCombo.Color;
					double num = widthBox.Number;
					// A NaN width skips only the width; the other four values are still written
					// and PenChanged is still raised.
					if (!Double.IsNaN(num)) {
						PenContainer.SetPenWidth(_pen, (float) num);
					}
					_pen.DashStyle = dashCombo.DashStyle;
					_pen.Alignment = alignCombo.PenAlignment;
					_pen.LineJoin = lineCombo.LineJoin;
					OnPenChanged();
				}
			}
		}
		
		void OnPenChanged(object sender, EventArgs e) {
			StorePen();
		}

		void OnValidating(object sender, System.ComponentModel.CancelEventArgs e) {
			StorePen();
		}

		void OnPropertyValueChanged(object s, PropertyValueChangedEventArgs e) {
			if (_updatePen == false) {
				// The grid has already changed the pen, so only the controls are refreshed from it
				// before PenChanged is raised.
				UpdatePen();
				OnPenChanged();
			}
		}

		/// <summary>
		/// Raises PenChanged only when handlers are attached; StorePen calls this only when a pen
		/// is set.
		/// </summary>
		protected virtual void OnPenChanged() {
			if (PenChanged != null) {
				PenChanged(this, EventArgs.Empty);
			}
		}

	}
}
