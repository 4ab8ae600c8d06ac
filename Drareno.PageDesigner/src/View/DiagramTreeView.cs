/*
 * Shows a tree of SelectionNode objects and marks selection by node colours, while the TreeView's
 * own selection is refused and clicks and arrow keys are turned into Select and Unselect calls on
 * the nodes. Init rebuilds the whole tree when it gets a different root object or the tree is
 * empty, and otherwise only recolours the existing nodes. _selTreeNode tracks the node to scroll
 * into view. _lastNode, _lastKey and _lastCtrl are shared by the mouse and key handlers for shift
 * ranges and multi-select steps. Icons come from the tool bar's image list, and the view rebinds
 * to the tool bar's new list whenever the old one is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Drareno.PageDesign.Services;
using Drareno.Drawing;
using Drareno.Shapes;

namespace Drareno.PageDesign.View
{
   /// <summary>
   /// TreeView for visualisation of the page hierarchy
   /// </summary>
   internal class DiagramTreeView : TreeView
   {
      /// <summary>
      /// Supplies the image list and per-shape image indices; Dispose sets it to null, so the
      /// Disposed handler is detached only once.
      /// </summary>
      private IToolBar _toolBar;
      /// <summary>
      /// Root passed to the last Init; compared by reference to choose between a full rebuild and a
      /// recolour.
      /// </summary>
      private SelectionNode _selection;
      /// <summary>
      /// Node that SelectTreeNode last found active, or the node looked up after a rebuild; Init
      /// scrolls to it when the control has no focus.
      /// </summary>
      private TreeNode _selTreeNode;

      /// <summary>
      /// Anchor for shift-click ranges and start point for arrow-key steps; set on every left
      /// click, to null when the click misses all nodes.
      /// </summary>
      private TreeNode _lastNode;
      /// <summary>
      /// Arrow key of the previous keyboard step with modifiers stripped; a mouse click resets it
      /// to None.
      /// </summary>
      private Keys _lastKey;
      /// <summary>
      /// Whether the previous keyboard step held Shift or Ctrl; with _lastKey it detects a
      /// multi-select step that reverses direction.
      /// </summary>
      private bool _lastCtrl;


      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="toolBar"></param>
      public DiagramTreeView(IToolBar toolBar)
      {
         _toolBar = toolBar;
         _lastKey = Keys.None;

         Dock = DockStyle.Fill;
         ImageIndex = -1;
         ImageList = _toolBar.ImageList;
         HideSelection = false;
         CheckBoxes = false;
         Visible = true;
         ShowPlusMinus = true;

         // Lets the view pick up a replacement list from the tool bar; Dispose removes this
         // handler.
         _toolBar.ImageList.Disposed += new EventHandler(OnImageListDisposed);
      }

      protected override void Dispose(bool disposing)
      {
         if (_toolBar != null)
         {
            // OnImageListDisposed re-subscribes on each replacement, so the tool bar's current
            // list is the one holding the handler.
            _toolBar.ImageList.Disposed -= new EventHandler(OnImageListDisposed);
            _toolBar = null;
         }

         ImageList = null;
         _selection = null;
         _selTreeNode = null;
         _lastNode = null;

         base.Dispose(disposing);
      }

      /// <summary>
      /// Clear all elements
      /// </summary>
      internal void Clear()
      {
         SelectedNode = null;
         Nodes.Clear();
      }


      /// <summary>
      /// Clear active selection
      /// </summary>
      internal void ClearSelection()
      {
         _selection = null;
      }

      internal void UpdateNames()
      {
         // Only a single root is handled; with no nodes or with several roots nothing is renamed.
         if (Nodes.Count == 1)
         {
            UpdateNames(Nodes[0]);
         }
      }

      /// <summary>
      /// Recursion stops at any node whose Tag is not a SelectionNode, and that node's children are
      /// not visited.
      /// </summary>
      internal void UpdateNames(TreeNode node)
      {
         SelectionNode sn = node.Tag as SelectionNode;

         if (sn != null)
         {
            node.Text = ShapeUtil.GetShapeName(sn.Shape);

            foreach (TreeNode tn in node.Nodes)
            {
               UpdateNames(tn);
            }
         }
      }


      internal void Init(SelectionNode selection)
      {
         BeginUpdate();

         try
         {
            // Casting to object forces a reference comparison. A null selection clears the tree, a
            // new root or an empty tree rebuilds it, and the same root only has its colours
            // refreshed.
            if ((selection == null) || ((object)_selection != (object)selection) || (Nodes.Count < 1))
            {
               // re-init complete tree
               _selection = selection;
               // Keeps the SelectionNode of the previous active tree node so the rebuilt tree can
               // point at the node that carries the same object.
               object selectedNode = (_selTreeNode == null) ? null : _selTreeNode.Tag;

               SelectedNode = null;
               Nodes.Clear();

               if (selection != null)
               {
                  TreeNode tn = InsertSelection(selection);
                  Nodes.Add(tn);
                  tn.ExpandAll();

                  // Overrides whatever InsertSelection marked as active; if the old object is not
                  // in the new tree, _selTreeNode becomes null.
                  _selTreeNode = LookupTreeNode(tn, selectedNode);
               }
            }
            else
            {
               // change selection states
               UpdateSelection(Nodes[0]);
            }
         }
         catch (Exception err)
         {
            // Errors are logged, not rethrown; EndUpdate sits outside the try, so it still runs.
            Drareno.Services.Logger.LogError(this, "InitTreeView", "Initialisation of TreeView failed", err);
         }

         EndUpdate();

         // Scrolling is skipped while the tree has focus.
         if ((_selTreeNode != null) && !Focused)
         {
            _selTreeNode.EnsureVisible();
         }
      }

      #region private helper methods
      /// <summary>
      /// Recolours tn and every descendant in pre-order; _selTreeNode ends on the last active node
      /// visited.
      /// </summary>
      private void UpdateSelection(TreeNode tn)
      {
         SelectTreeNode(tn);

         foreach (TreeNode node in tn.Nodes)
         {
            UpdateSelection(node);
         }
      }

      /// <summary>
      /// Depth-first search for the node whose Tag is the same reference as sn; returns null when
      /// either argument is null or no node matches.
      /// </summary>
      private TreeNode LookupTreeNode(TreeNode tn, object sn)
      {
         if ((tn != null) && (sn != null))
         {
            if (tn.Tag == sn)
            {
               return tn;
            }
            else
            {
               foreach (TreeNode node in tn.Nodes)
               {
                  TreeNode res = LookupTreeNode(node, sn);

                  if (res != null)
                  {
                     return res;
                  }
               }
            }
         }

         return null;
      }

      /// <summary>
      /// Insert selection into the treeview
      /// </summary>
      /// <param name="sn"></param>
      /// <returns></returns>
      private TreeNode InsertSelection(SelectionNode sn)
      {
         // Builds the subtree recursively, with one TreeNode per SelectionNode in Elements order.
         string text = ShapeUtil.GetShapeName(sn.Shape);
         TreeNode tn = new TreeNode(text);
         tn.ImageIndex = _toolBar.GetImageIndex(sn.Shape);
         tn.ForeColor = sn.Shape.Selectable ? Color.Black : Color.Gray;
         tn.Tag = sn;

         // Records this node in _selTreeNode when it is active, so after the build it holds the
         // last active node in pre-order.
         SelectTreeNode(tn);

         foreach (SelectionNode child in sn.Elements)
         {
            tn.Nodes.Add(InsertSelection(child));
         }

         return tn;
      }

      /// <summary>
      /// Update image indices (icons)
      /// </summary>
      /// <param name="tn"></param>
      private void UpdateImageIndex(TreeNode tn)
      {
         // Direct cast, because every node built by InsertSelection carries a SelectionNode.
         SelectionNode sn = (SelectionNode)tn.Tag;
         int imgIdx = _toolBar.GetImageIndex(sn.Shape);

         // Writes only indices that differ.
         if (tn.ImageIndex != imgIdx)
         {
            tn.ImageIndex = imgIdx;
         }

         foreach (TreeNode node in tn.Nodes)
         {
            UpdateImageIndex(node);
         }
      }

      /// <summary>
      /// Adapt colors accordingly to selection state
      /// </summary>
      /// <param name="tn"></param>
      private void SelectTreeNode(TreeNode tn)
      {
         SelectionNode sn = tn.Tag as SelectionNode;

         tn.ForeColor = sn.Shape.Selectable ? Color.Black : Color.Gray;
         // The background colour is the only sign of selection, because OnBeforeSelect cancels
         // native selection.
         tn.BackColor = (sn.State == SelectionState.Active) ? SystemColors.Control : SystemColors.Window;

         // This method sets _selTreeNode but never clears it, so the field can keep an earlier
         // node when nothing is active.
         if (sn.State == SelectionState.Active)
         {
            _selTreeNode = tn;
         }
      }

      /// <summary>
      /// Unselect all elements of the tree starting at the root node
      /// </summary>
      private void UnselectAll()
      {
         // Callers check that Nodes is not empty before calling this.
         TreeNode tn = Nodes[0];
         SelectionNode sn = tn.Tag as SelectionNode;

         if (sn != null)
         {
            // Unselects from the root, then recolours the whole tree from the resulting states.
            sn.Unselect(false);
            BeginUpdate();
            UpdateSelection(tn);
            EndUpdate();
         }
      }
      #endregion

      #region overrides
      /// <summary>
      /// Cancel selection by clicking on an item
      /// </summary>
      /// <param name="e"></param>
      protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
      {
         // Refuses every native selection change, whether from the mouse or the keyboard.
         e.Cancel = true;
      }
      #endregion


      /// <summary>
      /// Mouse-related control scheme
      /// - left click: select only the (single) clicked element
      /// - left click + ctrl: multiple selection, toggle state of the clicked element
      /// - left click + shift: select interval between last click and this click, if both share the same parent node
      /// </summary>
      /// <param name="e"></param>
      protected override void OnMouseDown(MouseEventArgs e)
      {
         if (e.Button == MouseButtons.Left)
         {
            Point p = PointToClient(MousePosition);
            TreeNode tn = GetNodeAt(p);

            if (tn != null)
            {
               SelectionNode sn = tn.Tag as SelectionNode;

               // Clicks on non-selectable shapes change no state, but the node still becomes
               // _lastNode below.
               if (sn.Selectable)
               {
                  if (KeysUtil.ShiftPressed)
                  {
                     // A range needs both nodes under the same parent; otherwise a shift-click
                     // selects nothing.
                     if ((_lastNode != null) && (_lastNode.Parent == tn.Parent))
                     {
                        // The loop then selects additively from the lower to the higher index; for
                        // example, anchor index 2 and a click at index 5 select indices 2 through
                        // 5.
                        sn.Unselect(false);

                        TreeNode pn = _lastNode.Parent;
                        int begIdx = Math.Min(_lastNode.Index, tn.Index);
                        int endIdx = Math.Max(_lastNode.Index, tn.Index);

                        for (int i = begIdx; i <= endIdx; i++)
                        {
                           // pn is null when both nodes are roots, so the index addresses the
                           // top-level collection.
                           TreeNode ctn = (pn == null) ? Nodes[i] : pn.Nodes[i];
                           SelectionNode csn = ctn.Tag as SelectionNode;

                           csn.Select(true);
                        }
                     }
                  }
                  else if (KeysUtil.CtrlPressed)
                  {
                     bool isSel = sn.State == SelectionState.Active;

                     if (!isSel)
                     {
                        sn.Select(true);
                     }
                     else
                     {
                        sn.Unselect(true);
                     }
                  }
                  else
                  {
                     // A plain click passes false, unlike the additive true used by the ctrl and
                     // shift branches.
                     sn.Select(false);
                  }
               }
            }

            // Set even when tn is null or not selectable, so a miss clears the anchor.
            _lastNode = tn;
            // With _lastKey set to None, a following Shift or Ctrl arrow step toggles this node
            // itself if the previous keyboard step also held a modifier.
            _lastKey = Keys.None;
         }

         base.OnMouseDown(e);
      }


      protected override void OnKeyPress(KeyPressEventArgs e)
      {
         if (e.KeyChar == (char)27)  // escape key 
         {
            if (Nodes.Count > 0)
            {
               UnselectAll();
            }
         }

         base.OnKeyPress(e);
      }

      protected override void OnKeyDown(KeyEventArgs e)
      {
         // Alt+A clears the selection just as Escape does.
         if ((e.KeyCode == Keys.A) && (e.Modifiers == Keys.Alt))
         {
            if (Nodes.Count > 0)
            {
               UnselectAll();
            }
         }
         else if ((e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Up))
         {
            SelectByKey(e.KeyCode);
         }
         else
         {
            base.OnKeyDown(e);
         }
      }

      /// <summary>
      /// Handle up and down keys, also with modifiers
      /// </summary>
      /// <param name="msg"></param>
      /// <param name="key"></param>
      /// <returns></returns>
      protected override bool ProcessCmdKey(ref Message msg, Keys key)
      {
         // Strips the modifiers only for the test, so Shift, Ctrl or Alt with Up or Down still
         // reach SelectByKey with the full key; returning true marks the key as handled.
         switch (key & ~(Keys.Shift | Keys.Control | Keys.Alt))
         {
            case Keys.Up:
            case Keys.Down:
               SelectByKey(key);
               return true;
         }

         return base.ProcessCmdKey(ref msg, key);
      }

      private void SelectByKey(Keys key)
      {
         // Shift and Ctrl act alike: either one makes the step additive.
         bool multiSel = (key & (Keys.Shift | Keys.Control)) != 0;
         key &= ~(Keys.Shift | Keys.Control | Keys.Alt);

         if (_lastNode != null)
         {
            TreeNode parent = _lastNode.Parent;

            // A root node has no siblings to step to, so nothing moves.
            if (parent != null)
            {
               int idx = _lastNode.Index;
               TreeNode next = null;

               // A multi-select step that reverses a previous multi-select step toggles the
               // current node instead of moving. For example, Shift+Down selects the next node,
               // then Shift+Up unselects that same node.
               if (multiSel && _lastCtrl && (_lastKey != key))
               {
                  next = _lastNode;
               }
               else if ((key == Keys.Up) && (idx > 0))
               {
                  next = parent.Nodes[idx - 1];
               }
               else if ((key == Keys.Down) && (idx < parent.Nodes.Count - 1))
               {
                  next = parent.Nodes[idx + 1];
               }
               
               // At either end of the sibling list next stays null and nothing changes, but
               // _lastKey and _lastCtrl are still updated below.
               if (next != null)
               {
                  SelectionNode sn = next.Tag as SelectionNode;

                  if (sn.State != SelectionState.Active)
                  {
                     sn.Select(multiSel);
                  }
                  else
                  {
                     sn.Unselect(multiSel);
                  }

                  _lastNode = next;
               }
            }
         }

         _lastKey = key;
         _lastCtrl = multiSel;
      }


      /// <summary>
      /// Skip background erasing
      /// </summary>
      /// <param name="m"></param>
      protected override void WndProc(ref Message m)
      {
         if (m.Msg != 0x0014)	// WM_ERASEBKGND
         {
            base.WndProc(ref m);
         }
      }


      /// <summary>
      /// Adopts the list the tool bar now returns, subscribes to its disposal in turn, and
      /// reapplies GetImageIndex to every node.
      /// </summary>
      private void OnImageListDisposed(object sender, EventArgs args)
      {
         ImageList = _toolBar.ImageList;
         ImageList.Disposed += new EventHandler(OnImageListDisposed);

         if (Nodes.Count > 0)
         {
            UpdateImageIndex(Nodes[0]);
         }
      }
   }
}
