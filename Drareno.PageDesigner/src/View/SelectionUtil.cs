using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;

using Drareno.Drawing;
using Drareno.Shapes;
using Drareno.Collections;
using Drareno.Services.Design;

namespace Drareno.PageDesign.View {
  /// <summary>
  /// Collection of static selection utilities.
  /// </summary>
  //======================================================================
  internal class SelectionUtil {

    /// <summary>
    /// Sets the main view.
    /// </summary>
    internal static DsgMainView MainView {
      set {
        _view = value;
      }
    }

    /// <summary>
    /// Link to ToolBarEx service (no guaranatee for existence).
    /// </summary>
    internal static Drareno.PageDesign.Services.IToolBar ToolBar {
      get {
        return _view.ToolBar;
      }
    }

    /// <summary>
    /// Link to DialogViewer service.
    /// </summary>
    internal static IDialogViewer DialogViewer {
      get {
        return _view.PropertyViewer;
      }
    }

    /// <summary>
    /// Tells wheter undelet making sense.
    /// </summary>
    internal static bool EnableUndelete {
      get {
        return (_delStack.Count > 0);
      }
    }

    /// <summary>
    /// Converts two points to rectangle.
    /// </summary>
    internal static Rectangle ToRect(Point p, Point q, Control c) {
      int x = Math.Min(p.X, q.X);
      int y = Math.Min(p.Y, q.Y);
      int w = Math.Abs(p.X - q.X);
      int h = Math.Abs(p.Y - q.Y);
      Rectangle r = new Rectangle(x, y, w, h);
      // The rectangle is clipped to the control's client area before it is converted to screen
      // coordinates.
      r.Intersect(c.ClientRectangle);
      return c.RectangleToScreen(r);
    }

    /// <summary>
    /// Craetes new shape.
    /// </summary>
    /// <remarks>A new shape will be inserted to the parent of selected shape.</remarks>
    internal static bool CreateShape(SelectionNode node, Type type, float x, float y) {
      bool ret = false;

      // A non-frame node cannot hold children, so the new shape goes into its parent.
      if ( node != null && !node.IsFrame )
        node = node.Parent;

      if ( node != null ) {
        // x and y are converted into the coordinates of the receiving frame before the shape is
        // placed.
        node.Shape.ToShapeCoord(ref x, ref y);
        if ( type != null ) {
          // The type needs a public parameterless constructor; otherwise GetConstructor returns
          // null and the Invoke call throws.
          ConstructorInfo info = type.GetConstructor(Type.EmptyTypes);
          IShape shape = (IShape)info.Invoke(new object[0]);

          if ( shape != null ) {
            InitShape(shape, x, y);

            /// align new shape to parent frame
            shape.Phi = -(float)ShapeUtil.GetTotalPhi(node.Shape);
            
            /// insert to selected shape
            node.Insert(shape);
            node.Diagram.NotifyObservers(node, true);

            // Clears the chosen shape type once a shape has been placed.
            if ( ToolBar != null )
              ToolBar.ResetSelectedType();
            ret = true;
          }
        }
      }
      return ret;
    }

    /// <summary>
    /// Initializes a new shape.
    /// </summary>
    internal static void InitShape(IShape shape, float x, float y) {

      PageDesignerProperties sett = _view.Settings;

      /// set some common properties of new shapes
      IPage page = shape as IPage;
      // Pages get no position, size, pen or brush; only their text format is taken from the
      // settings.
      if ( page == null ) {
        /// set initial position and size
        shape.Bounds = new RectangleF(x, y, sett.ItemSize.Width, sett.ItemSize.Height);
        // The bounds are set with their corner at (x, y) and then shifted back by CenterOffset.
        PointF offset = shape.CenterOffset;
        shape.X -= offset.X;
        shape.Y -= offset.Y;

        /// set default pen and brush
        shape.Pen = sett.Pen;
        shape.Brush = sett.Brush;

        /// set border
        IBorderRect border = shape as IBorderRect;
        if ( border != null ) {
          border.BorderRadius = sett.BorderRadius;
          border.BorderStyle = sett.BorderStyle;
        }
      }
      else {
        /// update text format of the page
        IFullAlignable align = page.Attributes;
        align.TextColor = sett.TextColor;
        align.TextStyle = sett.TextStyle;
        align.Font = sett.TextFont;
        align.NumberStyle = sett.NumberStyle;
        align.FractDigits = sett.FractDigits;
        align.Unit = sett.Unit;
        align.Prefix = sett.Prefix;
        align.ImageAlign = sett.ImageAlign;
        align.ImageScale = sett.ImageScale;
      }

      /// set align
      IAlignable aligned = shape as IAlignable;
      if (aligned != null ) {
        aligned.Align = sett.Align;
      }

      /// set spacing and padding
      IFrame frame = shape as IFrame;
      if (frame != null ) {
        frame.Spacing.Set(sett.Spacing);
        frame.Padding.Set(sett.Padding);
        frame.Clip = sett.Clip;
      }

      /// set the table size
      ITableFrame table = shape as ITableFrame;
      if (table != null ) {
        table.Table.Size = sett.TableSize;
        table.Table.BorderPens = sett.Pen;
      }


    }

    /// <summary>
    /// Moves all selected shapes to new parent.
    /// </summary>
    internal static void Shift(SelectionNode parent, ArrayList selected, SelectionArgument arg) {
      // Walks the list from the end, so the last selected node is shifted first.
      for (int i = selected.Count - 1; 0 <= i; i--) {
        SelectionNode node = selected[i] as SelectionNode;
        node.Shift(parent, arg);
      }
    }

    /// <summary>
    /// Sets maximal draw order.
    /// </summary>
    internal static void ToBack(Drareno.PageDesign.Services.IDiagram diagram) {
      ArrayList nodes = diagram.RootNode.SelectedNodes;
      if ( nodes.Count > 0 ) {
        for(int i = 0; i < nodes.Count; i++) {
          SelectionNode node = nodes[i] as SelectionNode;
          // Every selected node gets the same extreme draw order, so the selected shapes keep no
          // order among themselves.
          node.DrawOrder = int.MaxValue;
        }
        diagram.NotifyObservers(diagram.RootNode, true);
      }
    }

    /// <summary>
    /// Sets zero draw order.
    /// </summary>
    internal static void ToFront(Drareno.PageDesign.Services.IDiagram diagram) {
      ArrayList nodes = diagram.RootNode.SelectedNodes;
      if ( nodes.Count > 0 ) {
        for(int i = nodes.Count - 1; 0 <= i; i--) {
          SelectionNode node = nodes[i] as SelectionNode;
          node.DrawOrder = 0;
        }
        diagram.NotifyObservers(diagram.RootNode, true);
      }
    }

    /// <summary>
    /// Cuts the selected shapes.
    /// </summary>
    internal static void Cut(Drareno.PageDesign.Services.IDiagram diagram) {
      Copy(diagram);
      // Cut deletes with shift false, so cut shapes also go onto the undelete stack.
      Delete(diagram, false);
    }

    /// <summary>
    /// Copyies the selected shapes.
    /// </summary>
    internal static void Copy(Drareno.PageDesign.Services.IDiagram diagram) {
      /// save to clipboard
      bool success = _view.Clipboard.Add(diagram.RootNode.SelectedShapes);

      if ( success ) {
        diagram.NotifyObservers(diagram.RootNode, false);
      }
    }

    /// <summary>
    /// Pastes saved shapes.
    /// </summary>
    internal static void Paste(Drareno.PageDesign.Services.IDiagram diagram)  {
      SelectionNode root = diagram.RootNode;
      SelectionNode parent = null;
      bool success = false;

      /// Insert to selected parent if available
      if ( _view.Clipboard.InnerSelection != null ) {
        parent = root.FirstSelected;
        if ( parent != null ) {
          ISelectionContainer container = parent.Shape as ISelectionContainer;
          if ( container != null ) {
            success = container.PasteSelected(_view.Clipboard.InnerSelection);
          }
        }
      }

      /// Insert to holding parent and align to mouse position
      if ( !success ) {

        /// seek parent
        parent = root.TargetNode;
        // Parent fallback order: target node, then first selected node, then its parent if it is
        // not a frame, and finally the root.
        if ( parent == null ) parent = root.FirstSelected;
        if ( parent != null && !parent.IsFrame ) parent = parent.Parent;
        if ( parent == null ) parent = root;

        /// save old selection
        diagram.DisableNotification();
        root.Clear();

        /// lock page
        IPage page = root.Shape as IPage;
        // The root shape must be an IPage here; it stays locked for the whole bulk insert.
        page.Locked = true;

        /// calculate most left/top position in clipboard selection
        float minx = float.MaxValue;
        float miny = float.MaxValue;
        foreach(IShape shape in _view.Clipboard.OuterSelection) {
          minx = Math.Min(shape.X, minx);
          miny = Math.Min(shape.Y, miny);
        }

        /// calculate required X/Y delta
        float phi = (float) ShapeUtil.GetTotalPhi(parent.Shape);
        float cx, cy;
        diagram.PageControl.GetMousePosition(out cx, out cy);
        parent.Shape.ToShapeCoord(ref cx, ref cy);
        // minx/miny become the offset from the mouse to the top-left of the clipboard shapes.
        // Example: top-left (40,10) and mouse (100,50) in parent coordinates give offsets
        // (-60,-40), so every shape moves by (+60,+40) and the group's corner lands under the
        // mouse.
        minx -= cx;
        miny -= cy;

        /// phi and move all shapes
        foreach(IShape shape in _view.Clipboard.OuterSelection) {
          shape.Move(-minx, -miny);
          // Subtracting the parent's accumulated rotation keeps the pasted shapes oriented as on
          // screen, matching how CreateShape aligns new shapes.
          shape.Phi -= phi;
          parent.Insert(shape);
        }

        /// enable updates and unlock
        page.Locked = false;
      }

      if ( parent != null )
        diagram.NotifyObservers(parent, true);

    }

    /// <summary>
    /// Deletes the selected shapes
    /// </summary>
    /// <remarks>
    /// If the selected shape has his own delete procedure the call will not deliver to the parent. 
    /// </remarks>
    internal static void Delete(Drareno.PageDesign.Services.IDiagram diagram, bool shift) {
      ArrayList selected = diagram.RootNode.SelectedShapes;
      bool success = false;

      /// if one shape selected try container's handle method
      if ( selected.Count == 1 ) {
        ISelectionContainer container = selected[0] as ISelectionContainer;
        if ( container != null ) {
          success = container.DeleteSelected(shift);
        }
      }

      SelectionNode parent = diagram.RootNode.SelectionRoot;
      if ( parent != null ) {

        /// delete all selected shapes
        if ( !success ) {
          // The entry is pushed onto the stack; Undelete takes the most recent one first.
          DeletedEntry DeletedEntry = parent.Delete();
          // Deletes with shift set are not stored and cannot be undeleted.
          if ( !shift ) {
            _delStack.Add(DeletedEntry);
          }
        }
        diagram.NotifyObservers(parent, true);
      }
    }

    /// <summary>
    /// Inserts new selection in container shape.
    /// </summary>
    internal static void Insert(Drareno.PageDesign.Services.IDiagram diagram) {
      ArrayList selected = diagram.RootNode.SelectedShapes;
      bool success = false;

      /// if one shape selected try container's paste method
      if ( selected.Count == 1 ) {
        ISelectionContainer container = selected[0] as ISelectionContainer;
        if ( container != null ) {
          success = container.InsertSelected();
        }
      }
    }

    /// <summary>
    /// Undeletes recently deleted shape.
    /// </summary>
    /// <remarks>Shape can be undeleted only inside the same diagram and while current file open.</remarks>
    internal static void Undelete() {
      if ( EnableUndelete ) {

        /// get last stack value
        int last = _delStack.Count - 1;
        // The entry is removed from the stack before the restore, so it is dropped even if its
        // parent can no longer be found.
        DeletedEntry DeletedEntry = (DeletedEntry) _delStack[last];
        _delStack.RemoveAt(last);

        /// find matching SelectionNode
        SelectionNode parent = MatchShape(DeletedEntry.Diagram.RootNode, DeletedEntry.Parent);
        if ( parent != null ) {

          /// clear selection and restore deleted shapes
          parent.Root.Clear();

          foreach(IShape shape in DeletedEntry.Shapes)
            parent.Insert( shape);

          /// notify observers
          parent.Diagram.NotifyObservers(parent, true);
        }
        DeletedEntry.Dispose();
      }
    }

    /// <summary>
    /// Handles given key pressing.
    /// </summary>
    internal static bool HandleKey(Drareno.PageDesign.Services.IDiagram diagram, System.Windows.Forms.Keys key) {

      bool ret = false;

      /// if single shape selected try to delivere key to it
      ArrayList sel = diagram.RootNode.SelectedShapes;
      if ( sel.Count == 1 ) {
        ISelectionContainer container = sel[0] as ISelectionContainer;
        if ( container != null ) {
          ret = container.HandleKey(key);
        }
      }
      return ret;
    }

    /// <summary>
    /// Finds recursively shape in selection tree.
    /// </summary>
    private static SelectionNode MatchShape(SelectionNode root, IShape shape) {
      // Depth-first search by reference equality; returns the first match, or null if the shape is
      // not in the tree.
      if ( root.Shape == shape ) return root;
      foreach( SelectionNode child in root.Elements ) {
        SelectionNode res = MatchShape(child, shape);
        if ( res != null ) {
          return res;
        }
      }
      return null;
    }

    /// <summary>
    /// Removes all deleted entries saved from actual diagram.
    /// </summary>
    internal static void ClearDeleted(Drareno.PageDesign.Services.IDiagram diagram) {
      if ( EnableUndelete ) {
        // Iterates backward so RemoveAt does not skip the following entry.
        for ( int i = _delStack.Count - 1; 0 <= i; i--) {
          DeletedEntry DeletedEntry = (DeletedEntry) _delStack[i];
          if ( DeletedEntry.Diagram == diagram ) {
            _delStack.RemoveAt(i);
            DeletedEntry.Dispose();
          }
        }
      }
    }

    /// <summary>
    /// Handles select all request.
    /// </summary>
    internal static void SelectAll(Drareno.PageDesign.Services.IDiagram diagram) {

      SelectionNode root = diagram.RootNode;
      SelectionNode parent = root.FirstSelected;
      // Select all marks the children of the first selected node, or the root's children when
      // nothing is selected.
      if ( parent == null ) parent = root;

      diagram.DisableNotification();
      root.Clear();

      /// lock page
      IPage page = root.Shape as IPage;
      // The root shape must be an IPage; it stays locked while every child's state is changed.
      page.Locked = true;

      /// check all children
      foreach (SelectionNode child in parent.Elements) {
        child.State = SelectionState.Active;
      }

      /// unlock page
      page.Locked = false;

      diagram.NotifyObservers(parent, false);
    }

    /// <summary>
    /// Aligns left.
    /// </summary>
    internal static void AlignLeft(Drareno.PageDesign.Services.IDiagram diagram) {
      ArrayList sel = diagram.RootNode.SelectedNodes;

      /// find min/max coords
      float x = float.MaxValue;
      foreach( SelectionNode node in sel ) {
        RectangleF r = node.Shape.Bounds;
        x = Math.Min(r.X, x);
      }

      /// align
      foreach( SelectionNode node in sel ) {
        RectangleF r = node.Shape.Bounds;
        r.X = x;
        node.Shape.Bounds = r;
      }
      diagram.NotifyObservers(diagram.RootNode, sel.Count > 0);
    }

    /// <summary>
    /// Aligns right.
    /// </summary>
    internal static void AlignRight(Drareno.PageDesign.Services.IDiagram diagram) {
      ArrayList sel = diagram.RootNode.SelectedNodes;

      /// find min/max coords
      float x = float.MinValue;
      foreach( SelectionNode node in sel ) {
        RectangleF r = node.Shape.Bounds;
        // Uses the right edge (X + Width) so every shape ends at the same right edge.
        x = Math.Max(r.X + r.Width, x);
      }

      /// align
      foreach( SelectionNode node in sel ) {
        RectangleF r = node.Shape.Bounds;
        r.X = x - r.Width;
        node.Shape.Bounds = r;
      }
      diagram.NotifyObservers(diagram.RootNode, sel.Count > 0);
    }

    /// <summary>
    /// Aligns top.
    /// </summary>
    internal static void AlignTop(Drareno.PageDesign.Services.IDiagram diagram) {
      ArrayList sel = diagram.RootNode.SelectedNodes;

      /// find min/max coords
      float y = float.MaxValue;
      foreach( SelectionNode node in sel ) {
        RectangleF r = node.Shape.Bounds;
        y = Math.Min(r.Y, y);
      }

      /// align
      foreach( SelectionNode node in sel ) {
        RectangleF r = node.Shape.Bounds;
        r.Y = y;
        node.Shape.Bounds = r;
      }
      diagram.NotifyObservers(diagram.RootNode, sel.Count > 0);
    }

    /// <summary>
    /// Aligns bottom.
    /// </summary>
    internal static void AlignBottom(Drareno.PageDesign.Services.IDiagram diagram) {
      ArrayList sel = diagram.RootNode.SelectedNodes;

      /// find min/max coords
      float y=float.MinValue;
      foreach( SelectionNode node in sel ) {
        RectangleF r = node.Shape.Bounds;
        y = Math.Max(r.Y + r.Height, y);
      }

      /// align
      foreach( SelectionNode node in sel ) {
        RectangleF r = node.Shape.Bounds;
        r.Y = y - r.Height;
        node.Shape.Bounds = r;
      }
      diagram.NotifyObservers(diagram.RootNode, sel.Count > 0);
    }

    /// <summary>
    /// Centers vertically.
    /// </summary>
    internal static void AlignCenter(Drareno.PageDesign.Services.IDiagram diagram) {
      ArrayList sel = diagram.RootNode.SelectedNodes;

      /// find min/max coords
      float left=float.MaxValue;
      float right=float.MinValue;
      foreach( SelectionNode node in sel ) {
        RectangleF r = node.Shape.Bounds;
        left = Math.Min(r.X, left);
        right = Math.Max(r.X + r.Width, right);
      }

      /// align
      float center = (left+right)/2;
      foreach( SelectionNode node in sel ) {
        RectangleF r = node.Shape.Bounds;
        r.X = center - r.Width / 2;
        node.Shape.Bounds = r;
      }
      diagram.NotifyObservers(diagram.RootNode, sel.Count > 0);
    }

    /// <summary>
    /// Centers horizontally.
    /// </summary>
    internal static void AlignMiddle(Drareno.PageDesign.Services.IDiagram diagram) {
      ArrayList sel = diagram.RootNode.SelectedNodes;

      /// find min/max coords
      float left=float.MaxValue;
      float right=float.MinValue;
      foreach( SelectionNode node in sel ) {
        RectangleF r = node.Shape.Bounds;
        // Same calculation as AlignCenter, but on Y and Height.
        left = Math.Min(r.Y, left);
        right = Math.Max(r.Y + r.Height, right);
      }

      /// align
      float center = (left+right)/2;
      foreach( SelectionNode node in sel ) {
        RectangleF r = node.Shape.Bounds;
        r.Y = center - r.Height / 2;
        node.Shape.Bounds = r;
      }
      diagram.NotifyObservers(diagram.RootNode, sel.Count > 0);
    }

    /// <summary>
    /// Aligns all shapes to grid.
    /// </summary>
    internal static void AlignPositions(Drareno.PageDesign.Services.IDiagram diagram) {
      Align(diagram, true);
    }
    
    /// <summary>
    /// Aligns all shapes to grid.
    /// </summary>
    internal static void AlignSizes(Drareno.PageDesign.Services.IDiagram diagram) {
      Align(diagram, false);
    }

    /// <summary>
    /// Aligns all shapes to grid.
    /// </summary>
    private static void Align(Drareno.PageDesign.Services.IDiagram diagram, bool positions) {
      // With no grid info on the page, nothing is snapped.
      IPage page = diagram.Page;
      GridInfo grid = page.GridInfo;
      if ( grid != null ) {
        GridInfo save = new GridInfo();
        save.Set(grid);
        grid.IgnoreChanges = true;

        // Snapping uses the overall grid size, forces the grid on and turns on only positions or
        // only sizes. The saved copy is restored afterwards, so the page grid keeps its own
        // settings. IgnoreChanges stays true across these temporary edits.
        grid.GridSize = grid.OverallGridSize;
        grid.Enabled = true;
        grid.AlignPositions = positions;
        grid.AlignSizes = !positions;

        ArrayList shapes = diagram.RootNode.SelectedShapes;
        foreach(IShape shape in shapes) {
          shape.AlignToGrid();
        }
        grid.Set(save);
        grid.IgnoreChanges = false;
      }
      diagram.NotifyObservers(diagram.RootNode, grid != null && diagram.RootNode.SelectedShapes.Count > 0);
    }

    /// <summary>
    /// Resizes all selected shapes to minimal covering rectangle.
    /// </summary>
    internal static void ActualSize(Drareno.PageDesign.Services.IDiagram diagram) {
      ArrayList nodes = diagram.RootNode.SelectedNodes;
      foreach( SelectionNode node in nodes ) {
        ActualSizeInt(node);
      }
      diagram.NotifyObservers(diagram.RootNode, nodes.Count > 0);
    }

    /// <summary>
    /// Resizes the given frame to minimal covering rectangle.
    /// </summary>
    private static void ActualSizeInt(SelectionNode node) {
      float x1 = float.MaxValue;
      float x2 = float.MinValue;
      float y1 = float.MaxValue;
      float y2 = float.MinValue;
      foreach( SelectionNode child in node.Elements ) {
        RectangleF r = child.Shape.Bounds;
        x1 = Math.Min(x1, r.Left);
        x2 = Math.Max(x2, r.Right);
        y1 = Math.Min(y1, r.Top);
        y2 = Math.Max(y2, r.Bottom);
      }

      /// nothing to cover
      if ( x1 > x2 || y1 > y2 ) return;

      /// substract space
      Drareno.Drawing.Spacing space = _view.Settings.Spacing;
      x1 -= space.Left;
      x2 += space.Right;
      y1 -= space.Top;
      y2 += space.Bottom;

      /// move children
      foreach( SelectionNode child in node.Elements ) {
        IShape shape = child.Shape;
        RectangleF r = shape.Bounds;
        // Children are moved so the covering rectangle starts at the spacing offset. Example:
        // children span x 30..80 with spacing 5 on each side, so x1 = 25 and x2 = 85; the leftmost
        // child moves to 5 and the frame width becomes 60.
        r.X -= x1;
        r.Y -= y1;
        shape.Bounds = r;
      }

      /// resize container
      RectangleF b = node.Shape.Bounds;
      b.Width = x2 - x1;
      b.Height = y2 - y1;
      node.Shape.Bounds = b;
    }

    /// <summary>
    /// Privat constructor without use.
    /// </summary>
    private SelectionUtil() { }

    /// <summary>
    /// Shared static state: MainView must be set before any member that uses _view is called. The
    /// undelete stack is shared across all diagrams; ClearDeleted removes a single diagram's
    /// entries.
    /// </summary>
    private static DsgMainView _view = null;
    private static ArrayList _delStack = new ArrayList();

  }

}
