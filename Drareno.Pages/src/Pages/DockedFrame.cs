using System;
using System.ComponentModel;
using System.Windows.Forms;

using Drawing = Drareno.Drawing;

namespace Drareno.Pages
{
	/// <summary>
	/// Represents a frame that is docked to the page.
	/// </summary>
	public class DockedFrame : Frame
	{
		private float _dockOffset;
		private DockStyle _dock;

		#region Construction
		/// <summary>
		/// Default constructor... initializes the docked frame.
		/// </summary>
		public DockedFrame() {
			// Init sets the fields directly rather than through the properties, so no bounds are
			// computed until Dock or Offset is set or the parent changes.
			Init();
		}
		
		/// <summary>
		/// Constructs a frame with the given name.
		/// </summary>
		/// <param name="name">The name for the docked frame.</param>
		public DockedFrame(string name) : base(name) {		
			Init();
		}
		#endregion
				
		#region Properties
		/// <summary>
		/// The offset of the frames edge fromt the page border.
		/// </summary>
		[Category("Docking")]
		public float Offset {
			get {
				return _dockOffset;
			}
			set {
				// Negative offsets are clamped to zero, so -5 is stored as 0.
				_dockOffset = Math.Max(value, 0);
				UpdateBounds();	
			}
		}
		
		/// <summary>
		/// Returns the style in which this frame is docked to the page.
		/// </summary>
		/// <remarks>When setting this property, the frame is automatically
		/// resized and positioned accordingly.</remarks>
		[Category("Docking")]
		public DockStyle Dock {
			get {
				return _dock;
			}
			set {
				_dock = value;
				UpdateBounds();
			}
		}		
		#endregion
		
		#region Event Handlers
		/// <summary>
		/// Updates the frames size matching the new parent height and width.
		/// </summary>
		protected override void OnParentChanged() {
			// Margins and size both come from the parent, so every reparent recomputes the bounds.
			UpdateBounds();
		}
		#endregion
		
		#region Methods
		/// <summary>
		/// Updates the frames size and positioning according to the docking style.
		/// </summary>
		private void UpdateBounds() {	
		
			// Only a page parent supplies margins. Any other parent, or none, gives margins of 0.
			Drawing.IPage curPage = (object)_parent as Drawing.IPage;
			float left = curPage != null ? curPage.PaperInfo.LeftMargin : 0;
			float top = curPage != null ? curPage.PaperInfo.TopMargin : 0;
		
			// DockStyle.None matches no case and leaves the position and size unchanged.
			switch(_dock)
			{
				case DockStyle.Bottom:
					_x = - left;
					_y = - top + _dockOffset;
					// Without a parent only the position changes and the size keeps its previous
					// value.
					if(_parent != null) {
						_w = _parent.Width;
						_h = _parent.Height - _dockOffset;
					}
					break;
					
				case DockStyle.Top:
					_x = -left;
					_y = -top;

					if(_parent != null) {
						_w = _parent.Width;
						_h = _parent.Height - _dockOffset;
					}
					break;
					
				case DockStyle.Right:
					_x = -left + _dockOffset;
					_y = -top;

					if(_parent != null) {
						_w = _parent.Width - _dockOffset;
						_h = _parent.Height;
					}
					break;
					
				case DockStyle.Left:
					_x = -left;
					_y = -top;

					if(_parent != null) {
						_w = _parent.Width - _dockOffset;
						_h = _parent.Height;
					}
					break;
					
				case DockStyle.Fill:
					_x = -left + _dockOffset;
					_y = -top + _dockOffset;
				
					if(_parent != null) {
						// Fill takes the offset from both sides. A width of 200 with offset 10
						// gives x = -left + 10 and a width of 180.
						_w = _parent.Width - _dockOffset - _dockOffset;
						_h = _parent.Height - _dockOffset - _dockOffset;
					}
					break;
			}
		}

		/// <summary>
		/// Draws the frames border... the border will not be drawn by default.
		/// </summary>
		protected override void DrawBorder(Drawing.IGraphics g, object dc) { }
		#endregion
		
		#region Private members
		/// <summary>
		/// Initializes the frame.
		/// </summary>
		private void Init() {
			_dockOffset = 10;
			_dock = DockStyle.Bottom;
			Movable = false;
		}
		#endregion
		
		#region Overwritten methods
		/// <summary>
		/// Determines if this frame can be resized.
		/// </summary>
		protected override bool CanResize {
			get {
				return false;
			}
		}
		
		/// <summary>
		/// Determines whether this frame can be rotated.
		/// </summary>
		protected override bool CanRotate {
			get {
				return false;
			}
		}
		#endregion
	}
}
