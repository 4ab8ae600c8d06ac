/*
 * Exposes the selection state, draw order and movability flags of a DShape under a Design category
 * in property editors. Every read and write goes straight to the wrapped shape.
 */
namespace Drareno.Shapes {
    using System.ComponentModel;

    using Drareno.Drawing;

	[DefaultProperty("Bounds")]
	internal class ShapeWrapper {
		/// <summary>
		/// The wrapper holds no state of its own; each property reads from and writes to this
		/// shape.
		/// </summary>
		protected DShape					 _shape;

		internal ShapeWrapper(DShape shape) {
			_shape = shape;
		}

		[Category("Design")]
		public SelectionState SelectionState {
			get {
				return _shape.SelectionState;
			}
			set {
				_shape.SelectionState = value;
			}
		}
		[Category("Design")]
		public int DrawOrder {
			// Read-only here: the draw order cannot be changed through the wrapper.
			get {
				return _shape.DrawOrder;
			}
		}
		[Category("Design")]
		public bool Movable {
			get {
				return _shape.Movable;
			}
			set {
				_shape.Movable = value;
			}
		}
		[Category("Design")]
		public bool Selectable {
			get {
				return _shape.Selectable;
			}
			set {
				_shape.Selectable = value;
			}
		}
	}
}
