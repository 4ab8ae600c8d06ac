/*
 * A dialog panel that pairs a pen name combo with a property group and a preview panel. Init
 * creates the three parts once. It is called from the constructor and from every accessor that
 * hands them out. Picking or validating in the combo calls UpdatePen, which routes the combo's pen
 * through the Pen setter. That setter gives clones of the pen to the preview and the property
 * group. Edits made in the property group are stored in the shared pen service under the combo's
 * text and pushed back into the combo. The flags _setPen and _setGroup stop these two paths from
 * echoing into each other.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Drareno.Drawing;

namespace Drareno.Controls.Design
{
	/* ----------------------------------------------------------------- */
	/// <summary>
	/// PenDialogPanel
	/// </summary>
	/* ----------------------------------------------------------------- */
	public class PenDialogPanel : DialogPanelBase
	{
		#region Constructors

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// PenDialogPanel
		/// </summary>
		/* ----------------------------------------------------------------- */
		public PenDialogPanel() {
			// アイテムの生成
			Init();

			// コントロールの初期化
			Name = "PenDialog";
			Text = "Select or create a Pen...";
			// Runs the setter with null, which clears the preview and group and sets ShowAll
			// false.
			Pen = null;
		}

		#endregion

		#region Properties

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// Subject
		/// </summary>
		/* ----------------------------------------------------------------- */
		public override object Subject {
			get { return Pen; }
			// A value that is not a Pen becomes null through the `as` cast, which clears the
			// panel.
			set { Pen = value as Pen; }
		}

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// Pen
		/// </summary>
		/* ----------------------------------------------------------------- */
		public Pen Pen {
			// The combo owns the current pen, so the getter returns it rather than the clone held
			// by the preview and group.
			get { return penCombo.Pen; }
			set {
				// When UpdatePen is the caller, the value already came from the combo, so it is
				// not written back.
				if (!_setPen) {
					penCombo.Pen = value;
				}
				// While this flag is set, OnPenContentsChanged returns at once, so assigning
				// penGroup.Pen below cannot be stored as a user edit.
				_setGroup  = true;
				// The preview and group get a copy, so edits in the group do not alter the combo's
				// pen object until OnPenContentsChanged hands it back.
				var clone  = (value != null) ? value.Clone() as Pen : null;
				demoPanel.Pen = clone;
				penGroup.Pen  = clone;
				// The property controls are shown only when there is a pen to edit.
				ShowAll    = (clone != null);
				_setGroup  = false;
			}
		}

		#endregion

		#region House-keeping methods

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// NameCombo
		/// </summary>
		/* ----------------------------------------------------------------- */
		internal override ContainerCombo NameCombo {
			// Calling Init first means the combo exists even if this accessor is read before the
			// constructor body has run.
			get { Init(); return penCombo; }
		}

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// PropGroup
		/// </summary>
		/* ----------------------------------------------------------------- */
		internal override PropGroupBase PropGroup {
			get { Init(); return penGroup; }
		}

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// DemoPanel
		/// </summary>
		/* ----------------------------------------------------------------- */
		internal override Panel DemoPanel {
			get { Init(); return demoPanel; }
		}

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// Init
		/// </summary>
		/* ----------------------------------------------------------------- */
		private void Init()
		{
			// The combo doubles as the "already initialised" marker, so later calls do nothing.
			if (penCombo != null) return;

			penCombo = new PenCombo();
			penGroup = new PenPropGroup();
			demoPanel = new MyDemoPanel();

			// Only the combo gets a position and size here; the group and preview are returned
			// through the accessors and not placed in this method.
			penCombo.Location = new Point(8, 24);
			penCombo.Size     = new Size(244, 20);

			// 選択項目の変更通知
			penCombo.SelectedIndexChanged += OnSelectedPenChanged;
			// Validation also commits the combo's text, so a typed name takes effect when focus
			// leaves, without a list selection.
			penCombo.Validating += OnValidatePen;

			// Pen の内容が変更された時
			penGroup.PenChanged += OnPenContentsChanged;
		}
		#endregion

		#region Event handlers

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// UpdatePen
		/// </summary>
		/* ----------------------------------------------------------------- */
		private void UpdatePen() {
			// The flag tells the Pen setter to skip writing the same pen back into penCombo.
			_setPen = true;
			Pen = penCombo.Pen;
			_setPen = false;
		}

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// OnSelectedPenChanged
		/// </summary>
		/* ----------------------------------------------------------------- */
		private void OnSelectedPenChanged(object sender, EventArgs e) {
			UpdatePen();
		}

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// OnValidatePen
		/// </summary>
		/* ----------------------------------------------------------------- */
		private void OnValidatePen(object sender, CancelEventArgs e) {
			UpdatePen();
		}

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// OnPenContentsChanged
		/// </summary>
		/* ----------------------------------------------------------------- */
		private void OnPenContentsChanged(object sender, EventArgs e)
		{
			// This change came from the Pen setter, not from the user, so it is ignored.
			if (_setGroup) return;

			string s    = penCombo.Text;
			Pen p       = penGroup.Pen;
			// The edited pen is saved in the shared service under whatever name the combo
			// currently shows, which may be new typed text.
			_pens.Set(s, p);
			penCombo.Pen = p;
		}

		#endregion

		#region Inner classes

		/* ----------------------------------------------------------------- */
		/// <summary>
		/// MyDemoPanel
		/// </summary>
		/* ----------------------------------------------------------------- */
		private class MyDemoPanel : Panel
		{
			/// <summary>
			/// Fixed preview geometry shared by every instance. It gives one Bézier start point
			/// followed by two three-point segments, and an arrowhead polyline.
			/// </summary>
			static MyDemoPanel() {
				_bezier = new Point[] {
					new Point(22, 12), new Point(12, 7), new Point(22, -3),
					new Point(32, 7), new Point(42, 17), new Point(52, 7),
					new Point(42, 2)
				};
				_caret = new Point[] {
					new Point(52, 1), new Point(62, 7), new Point(52, 13),
					new Point(52, 1), new Point(62, 7)
				};
			}

			public MyDemoPanel() {
			}

			public Pen Pen {
				get { return _pen; }
				set {
					// Invalidate forces a repaint so the preview tracks each newly assigned pen.
					_pen = value;
					Invalidate();
				}
			}

			protected override void OnPaintBackground(PaintEventArgs e) {
				base.OnPaintBackground(e);
				// With no pen, only the normal background is painted.
				if (_pen == null) return;

				Graphics g = e.Graphics;
				// Millimetre units scale with the device DPI. The 96/Dpi factor below cancels
				// that, so one unit is about 3.78 pixels at any DPI. For example, at 192 dpi one
				// millimetre is about 7.56 pixels, halved to about 3.78.
				g.PageUnit = GraphicsUnit.Millimeter;
				g.ResetTransform();
				g.ScaleTransform(96f / g.DpiX, 96f / g.DpiY);
				g.DrawBeziers(_pen, _bezier);
				g.DrawLines(_pen, _caret);
				g.DrawLine(_pen, 7, 7, 55, 7);
				g.DrawEllipse(_pen, 1, 1, 12, 12);
			}

			/// <summary>
			/// Seven points for DrawBeziers: a start point plus 3 points per curve, so two curves.
			/// </summary>
			private static readonly Point[] _bezier;
			private static readonly Point[] _caret;
			private Pen _pen;
		}

		#endregion

		#region Variables
		/* ----------------------------------------------------------------- */
		private bool _setPen;
		private bool _setGroup;
		private PenCombo penCombo;
		private PenPropGroup penGroup;
		private MyDemoPanel demoPanel;
		/// <summary>
		/// Static, so every panel reads and writes the same pen collection.
		/// </summary>
		private static Drareno.Services.Drawing.IPenService _pens = PenContainer.Instance;
		#endregion
	}
}
