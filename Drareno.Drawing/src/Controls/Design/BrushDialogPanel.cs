namespace Drareno.Controls.Design {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Drareno.Drawing;
	using Drareno.Util;
	using Drareno.Services.Drawing;

	/// <summary>
	/// A single panel with specialized Brush property manipulation facilities.
	/// </summary>
	public class BrushDialogPanel : DialogPanelBase {

		/// <summary>
		/// _setBrush is true while UpdateBrush runs, so the Brush setter does not write the combo's
		/// own brush back into the combo.
		/// </summary>
		private bool _setBrush;
		/// <summary>
		/// _setGroup is true while the Brush setter pushes a brush into brushGroup, so
		/// OnBrushContentsChanged does not store it in the shared brush service as a user edit.
		/// </summary>
		private bool _setGroup;

		//
		// --- The provided panels...
		//

		private BrushCombo brushCombo;
		private BrushPropGroup brushGroup;
		private MyDemoPanel demoPanel;

		/// <summary>
		/// Default constructor that creates an empty brush dialog.
		/// </summary>
		public BrushDialogPanel() {
			// Init must run before the Brush setter, which uses all three child controls. The base
			// class may already have created them through the overridden properties, so Init runs
			// only once.
			Init();
			Name = "BrushDialogPanel";
			Text = "Select or create a Brush...";
			Brush = null;
		}

		private void Init() {
			if (brushCombo == null) {
				brushCombo = new BrushCombo();
				brushGroup = new BrushPropGroup();
				demoPanel = new MyDemoPanel();

				brushCombo.Location = new Point(8, 24);
				brushCombo.Size = new Size(244, 24);
				brushCombo.SelectedIndexChanged += new EventHandler(OnSelectedBrushChanged);
				brushCombo.Validating += new CancelEventHandler(OnValidateBrush);

				brushGroup.BrushChanged += new EventHandler(OnBrushContentsChanged);
			}
		}

		/// <summary>
		/// This is the key property of BrushDialogPanel: Setting (or retrieving) a brush effecively 
		/// provides an adjustable BrushDialog.
		/// </summary>
		public Brush Brush {
			get {
				return brushCombo.Brush;
			}
			set {
				if (!_setBrush) {
					brushCombo.Brush = value;
				}
				_setGroup = true;
				brushGroup.Brush = value;
				demoPanel.Brush = value;
				// The property group and preview are shown only while a brush is selected.
				ShowAll = (value != null);
				_setGroup = false;
			}
		}

		//
		// --- Override PanelBase's generic handlers...
		//

		/// <summary>
		/// Allows setting a subject via PanelBase's interface.
		/// </summary>
		public override object Subject {
			get {
				return Brush;
			}
			set {
				Brush = value as Brush;
			}
		}

		//
		// --- Override PanelBase's abstract methods to provide brush panels here...
		//

		internal override ContainerCombo NameCombo {
			get {
				Init();
				return brushCombo;
			}
		}

		internal override PropGroupBase PropGroup {
			get {
				Init();
				return brushGroup;
			}
		}

		internal override Panel DemoPanel {
			get {
				Init();
				return demoPanel;
			}
		}

		//
		// --- Manage brush contents...
		//

		private void UpdateBrush() {
			Brush newBrush = brushCombo.Brush;
			_setBrush = true;
			Brush = newBrush;
			_setBrush = false;
		}

		//
		// --- Special eventhandlers
		//

		private void OnSelectedBrushChanged(object sender, EventArgs e) {
			UpdateBrush();
		}

		private void OnValidateBrush(object sender, CancelEventArgs e) {
			UpdateBrush();
		}

		private void OnBrushContentsChanged(Object sender, EventArgs e) {
			if (!_setGroup) {
				string name = brushCombo.Text;
				Brush brush = brushGroup.Brush;
				// An edit in the property group is saved under the name currently shown in the
				// combo, in the service shared by every BrushDialogPanel.
				_brushes.Set(name, brush);
				demoPanel.Brush = brush;
			}
		}

		private static IBrushService _brushes = BrushContainer.Instance;

		//
		// --- The Demo panel that shows the resultant brush...
		//

		private class MyDemoPanel : Panel {
			private Brush _brush;

			public Brush Brush {
				get {
					return _brush;
				}
				set {
					_brush = value;
					Invalidate();
				}
			}

			protected override void OnPaintBackground(PaintEventArgs e) {
				base.OnPaintBackground (e);
				if (_brush != null) {
					Graphics gr = e.Graphics;
					// The fill is done in millimetres from an identity transform, so the brush
					// pattern keeps the same physical scale regardless of any transform in effect.
					gr.PageUnit = GraphicsUnit.Millimeter;
					gr.ResetTransform();
					// Width and Height are pixel counts but are used here as millimetres, so the
					// rectangle is larger than the panel and covers it fully.
					gr.FillRectangle(_brush, 0, 0, Width, Height);
				}
			}
		}
	}
}
