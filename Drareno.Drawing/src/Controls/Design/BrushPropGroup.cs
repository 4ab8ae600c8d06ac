using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drareno.Controls.Design {

	/// <summary>
	/// Group box that edits one Brush in place, the brush counterpart of PenPropGroup: it holds one
	/// panel per brush kind (solid, hatch, texture, linear gradient), of which only the one
	/// matching the brush is visible. Disabled while no brush is assigned; raises BrushChanged
	/// after every edit.
	/// </summary>
	internal class BrushPropGroup : PropGroupBase {

		private Brush _brush;
		/// <summary>
		/// True while the Brush setter hands the brush to the panels, so the BrushChanged events
		/// they raise are not taken for edits.
		/// </summary>
		private bool _updateBrush = false;
		private Panel panel;
		private PropertyGrid grid;
		private BrushPanel[] panels;

		public BrushPropGroup() {
			CreatePanel();
			CreatePropGrid();
			Controls.Add(panel);
			Controls.Add(grid);
			Location = new System.Drawing.Point(8, 104);
			Size = new System.Drawing.Size(264, 184);
			Name = "brushGroup";
			Text = "Properties:";
			TabStop = false;
			Enabled = false;
		}

		void CreatePanel() {
			panel = new Panel();
			panels = new BrushPanel[] {
				new SolidBrushPanel(),
				new HatchBrushPanel(),
				new TextureBrushPanel(),
				new GradientBrushPanel()
			};
			foreach (BrushPanel p in panels) {
				p.BrushChanged += new EventHandler(OnPanelBrushChanged);
				p.ContentValidChanged += new EventHandler(OnContentValidChanged);
				panel.Controls.Add(p);
			}
			panel.Location = new Point(0, 0);
			panel.Size = new Size(264, 184);
			panel.Dock = DockStyle.Fill;
			panel.Name = "panel";
			panel.Visible = true;
		}

		void CreatePropGrid() {
			grid = new PropertyGrid();

			grid.Dock = DockStyle.Fill;
			grid.HelpVisible = false;
			grid.Visible = false;
			grid.ToolbarVisible = false;
			grid.PropertyValueChanged += new PropertyValueChangedEventHandler(OnPropertyValueChanged);
		}

		public event EventHandler BrushChanged;

		/// <summary>
		/// The brush panels and the full grid are shown one at a time; setting this toggles both.
		/// </summary>
		public override bool ShowAll {
			get {
				return grid.Visible;
			}
			set {
				panel.Visible = !value;
				grid.Visible = value;
			}
		}

		public Brush Brush {
			get {
				return _brush;
			}
			set {
				_brush = value;
				UpdateBrush();
			}
		}

		public override bool ContentValid {
			get {
				foreach (BrushPanel p in panels) {
					if (!p.ContentValid) return false;
				}
				return true;
			}
		}

		protected override void Dispose(bool disposing) {
			foreach (BrushPanel p in panels) {
				p.ContentValidChanged -= new EventHandler(OnContentValidChanged);
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// Hands the brush to every panel (each shows itself only for its own kind of brush) and to
		/// the grid; with a null brush the group is disabled.
		/// </summary>
		void UpdateBrush() {
			Enabled = _brush != null;
			_updateBrush = true;
			foreach (BrushPanel p in panels) {
				p.Brush = _brush;
			}
			// The grid edits the same Brush instance, so its changes reach the brush directly.
			grid.SelectedObject = _brush;
			_updateBrush = false;
		}

		/// <summary>
		/// A panel builds a new brush on each edit; it becomes this group's brush.
		/// </summary>
		void OnPanelBrushChanged(object sender, EventArgs e) {
			if (_updateBrush == false) {
				_brush = ((BrushPanel) sender).Brush;
				grid.SelectedObject = _brush;
				OnBrushChanged();
			}
		}

		/// <summary>
		/// After a grid edit the panels are refreshed from the brush so the two views agree when
		/// ShowAll is toggled.
		/// </summary>
		void OnPropertyValueChanged(object s, PropertyValueChangedEventArgs e) {
			if (_updateBrush == false) {
				UpdateBrush();
				OnBrushChanged();
			}
		}

		protected virtual void OnBrushChanged() {
			if (BrushChanged != null) {
				BrushChanged(this, EventArgs.Empty);
			}
		}
	}
}
