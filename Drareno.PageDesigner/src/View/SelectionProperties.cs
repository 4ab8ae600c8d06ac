/*
 * Turns mouse and drag-and-drop events on a diagram's page control into hover marking, rubber-band
 * selection, resizing, moving and shape creation. Each handler divides control pixels by the
 * control's ScreenScale to get page coordinates, then hit-tests through the diagram's root
 * selection node. A left press chooses the mode for the moves and the release that follow. A true
 * _blocking means a dashed frame is being drawn, and a non-null _selArg means a handle, border or
 * segment drag is under way. The unselected node under the mouse is kept as the passive target,
 * which is handed to SelectionUtil.Shift when a border or segment drag ends.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Drareno.Controls;
using Drareno.Drawing;
using Drareno.Pages;
using Drareno.Pages.Design;
using Drareno.Shapes;

namespace Drareno.PageDesign.View
{
	internal class SelectionProperties : IDisposable
	{
		internal SelectionProperties(DiagramPage diagram)
		{
			_blocking = false;
			_rect     = new Rectangle();
			_start    = new Point();

			SetDiagram(diagram);
		}

		public void Dispose()
		{
			SetDiagram(null);
			_diagram  = null;
			_pageCtrl = null;
			_selArg   = null;
			_target   = null;

			if ( _selNodes != null )
			{
				_selNodes.Clear();
				_selNodes = null;
			}
		}

		/// <summary>
		/// Unhooks the handlers from the previous page control before hooking the new one, so a
		/// control never holds two sets of handlers; passing null, as Dispose does, only unhooks.
		/// </summary>
		internal void SetDiagram(DiagramPage diagram)
		{
			if ( _pageCtrl != null ) 
			{
				_pageCtrl.MouseDown -= new MouseEventHandler(OnPageMouseDown);
				_pageCtrl.MouseUp   -= new MouseEventHandler(OnPageMouseUp);
				_pageCtrl.MouseMove -= new MouseEventHandler(OnPageMouseMove);
				_pageCtrl.DragDrop  -= new DragEventHandler(OnPageDragDrop);
				_pageCtrl.DragEnter -= new DragEventHandler(OnPageDragEnter);
				_pageCtrl.DragOver  -= new DragEventHandler(OnPageDragOver);
			}

			_diagram  = diagram;
			_pageCtrl = _diagram != null ? _diagram.PageControl : null;

			if ( _pageCtrl != null )
			{
				_pageCtrl.MouseDown += new MouseEventHandler(OnPageMouseDown);
				_pageCtrl.MouseUp   += new MouseEventHandler(OnPageMouseUp);
				_pageCtrl.MouseMove += new MouseEventHandler(OnPageMouseMove);
				_pageCtrl.DragDrop  += new DragEventHandler(OnPageDragDrop);
				_pageCtrl.DragEnter += new DragEventHandler(OnPageDragEnter);
				_pageCtrl.DragOver  += new DragEventHandler(OnPageDragOver);
			}
		}

		/// <summary>
		/// Moves the passive hover mark to the unselected node at page position (mx, my). It
		/// returns true only when the target node changed, and callers use that to skip needless
		/// repaints. A negative coordinate, as in SetTarget(-1, -1), clears the target.
		/// </summary>
		private bool SetTarget(float mx, float my)
		{
			SelectionNode prev = _target;

			// Only a passive mark is reset here; a node in any other state keeps it.
			if ( _target != null && _target.State == SelectionState.Passive ) 
			{
				_target.State = SelectionState.None;
			}

			if ( mx >= 0 && my >= 0 ) 
			{
				_target = _diagram.RootNode.GetUnselectedNodeAtPos(mx, my);
				if ( _target != null )
				{
					_target.State = SelectionState.Passive;
				}
			} 
			else 
			{
				_target = null;
			}

			// Hovering over the same node twice gives prev == _target and so false, even though
			// its state was cleared and set again above.
			return ( prev != _target );
		}

		private void OnPageMouseDown(object sender, MouseEventArgs e)
		{
			if ( e.Button != MouseButtons.Left )
			{
				return;
			}

			// Set only for left presses, so OnPageMouseUp ignores a release whose press used
			// another button.
			_mouseDown = true;

			// Example: with ScreenScale 2, a press at pixel (100, 60) is page position (50, 30).
			float   scale = _pageCtrl.ScreenScale;
			float   dx    = e.X/scale;
			float   dy    = e.Y/scale;

			SelectionArgument arg = new SelectionArgument();
			SelectionNode     sel = _diagram.RootNode.GetNodeAtPos(dx, dy, arg);

			// Cleared first so a drag from an earlier press can't carry into this one; only the
			// drag branches below set them again.
			_selArg   = null;
			_selNodes = null;

			if ( arg.Detail == SelectionDetail.Outside || arg.Detail == SelectionDetail.Inside ) 
			{
				// A double click on a selected shape without Shift opens its dialog; anything else
				// on a shape body or empty space starts a rubber-band frame.
				if ( e.Clicks > 1 && sel.State == SelectionState.Active 
					&& KeysUtil.ShiftPressed == false )
				{
					sel.Shape.Execute(SelectionUtil.DialogViewer);
				}
				else
				{
					InitRect(e.X, e.Y, _diagram.RootNode);
				}
			} 
			else if ( arg.Detail == SelectionDetail.GrabHandle || arg.Detail == SelectionDetail.Dot || arg.Detail == SelectionDetail.Origin )
			{
				if ( sel.State == SelectionState.Active ) 
				{
					_selArg   = arg;
					// Handle and point drags act on the one node hit, not on the whole selection.
					_selNodes = new ArrayList();
					_selNodes.Add(sel);
					_lastPos  = new Point(e.X, e.Y);
				}
				else
				{
					InitRect(e.X, e.Y, _diagram.RootNode);
				}
			} 
			else if ( arg.Detail == SelectionDetail.Border || arg.Detail == SelectionDetail.Segment )
			{
				if ( sel.State == SelectionState.Active ) 
				{
					_selArg   = arg;
					// Border and segment drags carry every selected node, and the press already runs one
					// Shift step with the node under the mouse as target.
					_selNodes = _diagram.RootNode.SelectedNodes;
					_lastPos  = new Point(e.X, e.Y);

					SetTarget(dx, dy);
					SelectionUtil.Shift(_diagram.RootNode, _selNodes, _selArg);
					_pageCtrl.RequestRepaint();
				} 
				else
				{
					InitRect(e.X, e.Y, _diagram.RootNode);
				}
			} 
			else if ( arg.Detail == SelectionDetail.Switch )
			{
				// A switch spot calls SwitchTo with the hit index at once; no drag follows because
				// _selArg stays null.
				sel.Shape.SwitchTo(arg.Index);
				_pageCtrl.RequestRepaint();
				_diagram.NotifyObservers(sel, false);
			}
		}

		private void OnPageMouseMove(object sender, MouseEventArgs e)
		{
			_diagram.UpdateMousePosition(_start, _blocking);

			// While a frame is being drawn, a move only redraws it; with no drag active, a move
			// only updates the hover target.
			if ( _blocking ) 
			{
				MoveRect(e.X, e.Y, _diagram.RootNode);
			} 
			else if ( _selArg == null ) 
			{
				float scale = _pageCtrl.ScreenScale;
				
				if ( SetTarget(e.X/scale, e.Y/scale) == true )
				{
					_pageCtrl.RequestRepaint();
				}
			} 
			else if ( _selArg.Detail == SelectionDetail.GrabHandle || _selArg.Detail == SelectionDetail.Dot || _selArg.Detail == SelectionDetail.Origin )
			{
				float scale = _pageCtrl.ScreenScale;
				// Deltas are taken from the last handled event, not from the press point, so each
				// step applies only the new distance: at scale 2, going from x 100 to x 110 gives
				// dx 5.
				float dx    = (e.X - _lastPos.X)/scale;
				float dy    = (e.Y - _lastPos.Y)/scale;

				SelectionNode sel   = _selNodes[0] as SelectionNode;
				IShape        shape = sel.Shape;
				// For a DCircleSegment, every handle index except 1 gets the absolute page
				// position instead of a delta.
				if ( shape is DCircleSegment && _selArg.Index != 1 ) 
				{
					dx = e.X/scale;
					dy = e.Y/scale;
				}
				shape.Resize(dx, dy, _selArg);

				_lastPos = new Point(e.X, e.Y);
				_pageCtrl.RequestRepaint();
			} 
			else if ( _selArg.Detail == SelectionDetail.Border || _selArg.Detail == SelectionDetail.Segment ) 
			{
				float scale = _pageCtrl.ScreenScale;
				float dx    = (e.X - _lastPos.X)/scale;
				float dy    = (e.Y - _lastPos.Y)/scale;

				// All carried nodes move by the same delta, and the target under the mouse is
				// refreshed on each step for the Shift at release.
				foreach ( SelectionNode sel in _selNodes ) 
				{
					sel.Shape.Move(dx, dy);
				}
					
				SetTarget(e.X/scale, e.Y/scale);
				_lastPos = new Point(e.X, e.Y);
				_pageCtrl.RequestRepaint();
			}
		}

		private void OnPageMouseUp(object sender, MouseEventArgs e)
		{
			// Ignores a release unless OnPageMouseDown recorded a left press.
			if ( _mouseDown == false ) 
			{
				return;
			}

			_mouseDown = false;

			if ( e.Button != MouseButtons.Left ) 
			{
				return;
			}

			// A press that started neither a frame nor a drag, such as a switch or a dialog
			// opening, ends here.
			if ( _selArg == null && _blocking == false )
			{
				return;
			}

			if ( _selArg == null ) 
			{
				Rectangle rect  = FinishRect(e.X, e.Y, _diagram.RootNode);
				// FinishRect returns the frame in screen coordinates, which DrawReversibleFrame
				// needs, so it is mapped back to client pixels before it is measured and scaled.
				rect            = _pageCtrl.RectangleToClient(rect);

				float     scale = _pageCtrl.ScreenScale;

				// A frame no more than MIN_RECT_LEN pixels in both width and height counts as a
				// click: 5 by 6 is a click, while 5 by 20 becomes a rectangle selection.
				if ( rect.Width <= MIN_RECT_LEN && rect.Height <= MIN_RECT_LEN ) 
				{
					float dx = e.X/scale;
					float dy = e.Y/scale;

					// If the toolbar has a type chosen, the click creates that shape in the node
					// under the point; otherwise it selects at the point.
					Type  tp = SelectionUtil.ToolBar != null ? SelectionUtil.ToolBar.SelectedType : null;
					if ( tp != null )
					{
						SelectionNode sel = _diagram.RootNode.GetNodeAtPos(dx, dy, null);
						SelectionUtil.CreateShape(sel, tp, dx, dy);
					} 
					else
					{
						_diagram.RootNode.SelectAtPos(dx, dy, new SelectionArgument());
					}
				} 
				else 
				{
					// Client pixels become page units; for example, X 40 at scale 2 gives 20.
					float rx = rect.X/scale;
					float ry = rect.Y/scale;
					float rw = rect.Width/scale;
					float rh = rect.Height/scale;

					_diagram.RootNode.SelectInRect(new RectangleF(rx, ry, rw, rh));
				}
			} 
			else if ( _selArg.Detail == SelectionDetail.Border || _selArg.Detail == SelectionDetail.Segment )
			{
				// Ends a border or segment drag by shifting the carried nodes against the last
				// target, then clears the hover mark and notifies observers from the root.
				SelectionUtil.Shift(_target, _selNodes, _selArg);
				SetTarget(-1, -1);
				_diagram.NotifyObservers(_diagram.RootNode, true);
			}

			// Clearing _selArg ends any drag, so later moves go back to hover tracking.
			_selArg = null;
		}

		//
		// To support the selection rectangle
		//
		internal void InitRect(int x, int y, SelectionNode s) 
		{
			// The start point stays fixed, and MoveRect spans the frame from it to the current
			// mouse point.
			_start = new Point(x, y);
			_rect  = SelectionUtil.ToRect(_start, _start, _pageCtrl);

			_blocking = true;
			// DrawReversibleFrame inverts pixels, so drawing the same rectangle again erases it;
			// this draw is erased later by MoveRect or FinishRect.
			ControlPaint.DrawReversibleFrame(_rect, SystemColors.Control, FrameStyle.Dashed);
		}

		internal void MoveRect(int x, int y, SelectionNode s) 
		{
			if ( _blocking == true ) 
			{
				// Erases the old frame before drawing the new one; drawing without erasing would
				// leave trails.
				ControlPaint.DrawReversibleFrame(_rect, SystemColors.Control, FrameStyle.Dashed);
				_rect = SelectionUtil.ToRect(_start, new Point(x, y), _pageCtrl);
				ControlPaint.DrawReversibleFrame(_rect, SystemColors.Control, FrameStyle.Dashed);
			}
		}				

		internal Rectangle FinishRect(int x, int y, SelectionNode s) 
		{
			if ( _blocking == true ) 
			{
				// Erases the last frame and ends framing, but still returns the rectangle so the
				// caller can use its extent.
				ControlPaint.DrawReversibleFrame(_rect, SystemColors.Control, FrameStyle.Dashed);
				_blocking = false;
			}
			return _rect;
		}
		//
		// operate the shape in the page
		//
		private void OnPageDragDrop(object sender, DragEventArgs e)
		{
			// Only drops that carry ToolBoxEventArgs create a shape, and the type to create comes
			// from its Tag.
			ToolBoxEventArgs arg = e.Data.GetData(typeof(ToolBoxEventArgs)) as ToolBoxEventArgs;
			if ( arg != null )
			{
				// Drag event coordinates are screen pixels, so they are mapped to client pixels
				// before being scaled to page units.
				Point pt  = _pageCtrl.PointToClient(new Point(e.X, e.Y));
				float scl = _pageCtrl.ScreenScale;

				float scrx = pt.X/scl;
				float scry = pt.Y/scl;

				SelectionNode sel = _diagram.RootNode.GetNodeAtPos(scrx, scry, null);
				SelectionUtil.CreateShape(sel, arg.Tag as Type, scrx, scry);
			}
		}

		private void OnPageDragEnter(object sender, DragEventArgs e)
		{
			ToolBoxEventArgs arg = e.Data.GetData(typeof(ToolBoxEventArgs)) as ToolBoxEventArgs;
			// Copy is offered only for toolbox data, so any other drop is refused before
			// OnPageDragDrop runs.
			e.Effect = arg == null ? DragDropEffects.None : DragDropEffects.Copy;
		}

		private void OnPageDragOver(object sender, DragEventArgs e)
		{
			Point prev = _pageCtrl.PointToClient(new Point(e.X, e.Y));
			// The hit test and repaint run only when the client position has changed since the
			// last DragOver.
			if ( prev != _lastDragPos )
			{
				float scl = _pageCtrl.ScreenScale;

				_lastDragPos = prev;
				bool result  = SetTarget(prev.X/scl, prev.Y/scl);
				if ( result == true )
				{
					_pageCtrl.RequestRepaint();
				}
			}
		}

		//
		// The conts
		//
		private static readonly int MIN_RECT_LEN = 8;
		//
		// The states
		//
		private DiagramPage       _diagram;
		private DPageControl      _pageCtrl;
		//
		// For selection rectangle
		//
		private bool              _blocking;
		/// <summary>
		/// Pairs a left press with its release.
		/// </summary>
		private bool              _mouseDown;
		/// <summary>
		/// The frame last drawn, in screen coordinates.
		/// </summary>
		private Rectangle         _rect;
		private Point             _start;

		private Point             _lastDragPos;
		/// <summary>
		/// The client pixel of the previous drag step, used as the base for move and resize deltas.
		/// </summary>
		private Point             _lastPos;
		private SelectionArgument _selArg;
		/// <summary>
		/// Holds the single node hit for a handle drag, or the whole selection for a border or
		/// segment drag.
		/// </summary>
		private ArrayList         _selNodes;
		private SelectionNode     _target;
	}
}
