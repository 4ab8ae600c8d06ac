/*
 * Renders and edits a table inside a frame shape. A Table holds the cells, rows and columns. This
 * frame lays them out, draws the grid and the cell contents, hit-tests points and rectangles, and
 * sends edit, clipboard, delete and insert commands to the part that is selected. DrawForeground
 * recomputes the column and row edges, in percent of the client area, and stores them in two
 * arrays that IsInside, HandleSelectInRect and the selection drawing read later. A TableFrameUtil
 * holds the selection, the cell under the pointer, the clipboard origin and the dialog state,
 * while _editMode picks whether commands act on the frame, one item, a row, a column, the whole
 * table or a block of cells.
 */
namespace Drareno.Pages {
    using System;
    using System.Collections;     // ArrayList
    using System.Drawing;     // Point
    using System.Drawing.Drawing2D;     // Matrix
    using System.Text;
    using System.Windows.Forms;     // form, Keys
    using System.ComponentModel;     // Editor

    using Drareno.Collections;  // Table, TableItem, Row, Column, TableEvent, TableEventArgs
    using Drareno.Controls.Design;
    using Drareno.Drawing;  //  ITableFrame, RectF
    using Drareno.Drawing.Design;     // Collection Editor
    using Drareno.Services.Design;     // IDialogViewer
    using Drareno.Shapes;     // ShapeDrawUtil

    /// <summary>
    /// Spans are given by each item's CellWidth and CellHeight. When drawing and hit-testing, a
    /// span of 0 runs to the last column or row, and larger spans are clamped at the table edge.
    /// </summary>
    public class TableFrame : Frame, ITableFrame {
        /// <summary>
        /// Owned table. SetTable hooks its TableChanged event and Dispose unhooks it, and the field
        /// is null after disposal.
        /// </summary>
        Table _table;
        /// <summary>
        /// Cumulative right edge of each column, as a percentage of ClientWidth, filled by the last
        /// DrawForeground. Entry j is the right edge of column j and the left edge of column j+1,
        /// and the left edge of column 0 is 0. Example: with edges {30, 100}, a point at 40 percent
        /// falls in column 1.
        /// </summary>
        float[] _colWidth;
        /// <summary>
        /// Cumulative bottom edge of each row, as a percentage of ClientHeight, laid out like
        /// _colWidth.
        /// </summary>
        float[] _rowHeight;
        /// <summary>
        /// Shows, tracks and closes the non-modal item panel opened through an IDialogViewer.
        /// </summary>
        DialogViewerUtil _dialogUtil;
        /// <summary>
        /// Selection state shared by the drawing, hit-test, clipboard and key methods. It holds the
        /// selected, pointer and item positions, the far corner of a cell block (FreeRow, FreeCol),
        /// the clipboard origin, and whether the open dialog must follow the selection.
        /// </summary>
        TableFrameUtil _selectUtil;

        /// <summary>
        /// Each constructor runs Init after the base constructor. The overloads without counts
        /// start with a default Table.
        /// </summary>
        public TableFrame() : base() { Init(); }
        public TableFrame(string name) : base(name) { Init(); }
        public TableFrame(string name, float x, float y, float w, float h, float phi) : base(name, x, y, w, h, phi) { Init(); }
        public TableFrame(string name, RectF rect) : base(name, rect) { Init(); }

        public TableFrame(string name, int rows, int cols) : base(name) { Init(rows, cols); }
        public TableFrame(string name, int rows, int cols, float x, float y, float w, float h, float phi) : base(name, x, y, w, h, phi) { Init(rows, cols); }
        public TableFrame(string name, int rows, int cols, RectF rect) : base(name, rect) { Init(rows, cols); }

        /// <summary>
        /// The helpers are built first, and SetTable then subscribes to the new table's change
        /// event.
        /// </summary>
        private void Init() {
            _dialogUtil = new DialogViewerUtil();
            _selectUtil = new TableFrameUtil();
            SetTable(new Table());
        }
        /// <summary>
        /// Same as Init(), but the table starts with the given numbers of rows and columns.
        /// </summary>
        private void Init(int rows, int cols) {
            _dialogUtil = new DialogViewerUtil();
            _selectUtil = new TableFrameUtil();
            SetTable(new Table(rows, cols));
        }

        /// <summary>
        /// Unhooks the change handler before disposing the table, so the table no longer refers
        /// back to this frame. It then drops the layout arrays and helpers. Base disposal runs
        /// after the lock is released.
        /// </summary>
        public override void Dispose() {
            lock (this) {
                if (_table != null) {
                    _table.TableChanged -= new TableEvent(OnTableChanged);
                    _table.Dispose();
                    _table = null;
                }
                _colWidth = null;
                _rowHeight = null;
                _dialogUtil = null;
                _selectUtil = null;
            }
            base.Dispose();
        }

        // --------------------------------------------------------------
        [Editor(typeof(Drareno.Drawing.Design.CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public override ICollection AliasElements { get { 
            // Builds a new list on each call: the frame's own shapes first, then the table's alias
            // elements.
            ArrayList bag = new ArrayList(Shapes);
            bag.AddRange(_table.AliasElements);
            return bag;
        } }
        [Category("Content")]
        public Table Table { get { return _table; } }
        /// <summary>
        /// Returns what a property editor should edit in the current mode. The row and column
        /// indexes come from _selectUtil: ItemRow and ItemCol for Item mode, SelRow and SelCol for
        /// the others.
        /// </summary>
        public override object EditableObject {
            get {
                switch (_editMode) {
                case EditModes.ByShape:
                case EditModes.Frame:
                    return base.EditableObject;
                case EditModes.Item :
                    return _table[_selectUtil.ItemRow][_selectUtil.ItemCol];
                case EditModes.Row :
                    return _table.GetRow(_selectUtil.SelRow);
                case EditModes.Column :
                    return _table.GetColumn(_selectUtil.SelCol);
                case EditModes.Table :
                    return _table;
                case EditModes.Cells :
                    if (_selectUtil.SingleCell) {
                        return _table[_selectUtil.SelRow][_selectUtil.SelCol];
                    } else {
                        // A block gives its cells in row-major order over SelRow..FreeRow and
                        // SelCol..FreeCol, with both ends included. For example, rows 1..2 and
                        // columns 0..1 give four items. If SelRow is greater than FreeRow, or
                        // SelCol greater than FreeCol, the list is empty.
                        ArrayList l = new ArrayList();
                        for (int i = _selectUtil.SelRow; i <= _selectUtil.FreeRow; i++) {
                            for (int j = _selectUtil.SelCol; j <= _selectUtil.FreeCol; j++) {
                                l.Add(_table[i][j]);
                            }
                        }
                        return l;
                    }
                }
                // Modes not listed above fall back to the frame's own editable object.
                return base.EditableObject;
            }
        }
        /// <summary>
        /// Builds a short label for the selection using 1-based indexes. Example: a Cells block
        /// from row 0 to 2 and column 1 to 1 gives "Cells[1..3, 2..2]", and a single item at (0, 4)
        /// gives "Cell[1, 5]".
        /// </summary>
        public override string EditModeDescriptor {
            get {
                StringBuilder sb = new StringBuilder();

                switch (_editMode) {
                case EditModes.ByShape :
                case EditModes.Frame :
                        sb.Append(base.EditModeDescriptor);
                    break;
                case EditModes.Item :
                    sb.Append("Cell[");
                    sb.Append(_selectUtil.ItemRow + 1);
                    sb.Append(", ");
                    sb.Append(_selectUtil.ItemCol + 1);
                    sb.Append("]");
                    break;
                case EditModes.Row :
                    sb.Append("Row[");
                    sb.Append(_selectUtil.SelRow + 1);
                    sb.Append("]");
                    break;
                case EditModes.Column :
                    sb.Append("Col[");
                    sb.Append(_selectUtil.ItemCol + 1);
                    sb.Append("]");
                    break;
                case EditModes.Table :
                    sb.Append("Table");
                    break;
                case EditModes.Cells :
                    if (_selectUtil.SingleCell) {
                        sb.Append("Cell[");
                        sb.Append(_selectUtil.SelRow + 1);
                        sb.Append(", ");
                        sb.Append(_selectUtil.SelCol + 1);
                        sb.Append("]");
                    } else {
                        sb.Append("Cells[");
                        sb.Append(_selectUtil.SelRow + 1);
                        sb.Append("..");
                        sb.Append(_selectUtil.FreeRow + 1);
                        sb.Append(", ");
                        sb.Append(_selectUtil.SelCol + 1);
                        sb.Append("..");
                        sb.Append(_selectUtil.FreeCol + 1);
                        sb.Append("]");
                    }
                    break;
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Moves the change subscription from the old table to the new one. A null table leaves the
        /// frame unsubscribed. Removing with a newly created delegate works because delegates
        /// compare equal by target and method.
        /// </summary>
        internal void SetTable(Table t) {
            if (_table != null) {
                _table.TableChanged -=new TableEvent(OnTableChanged);
            }

            _table = t;
            if( _table != null){
                _table.TableChanged +=new TableEvent(OnTableChanged);
            }
        }

        /// <summary>
        /// Reports every table change as a general frame change, with this frame as the source.
        /// </summary>
        private void OnTableChanged(object sender, TableEventArgs args) {
            FireFrameChangedEvent(FrameEventOpCode.FrameChanged, this);
        }

        /// <summary>
        /// Opens the editor for the current mode, but only while this frame's selection is active.
        /// With a viewer, the item, row or column list goes into a non-modal panel managed by
        /// _dialogUtil. Without one, a modal dialog is shown and disposed when it returns. ByShape,
        /// Frame and Table modes close any open item panel instead.
        /// </summary>
        public override void Execute(IDialogViewer viewer) {

            if (SelectionState != Drareno.Drawing.SelectionState.Active) return;

            _selectUtil.SetExecMode(_editMode);
            switch (_editMode) {
                case EditModes.ByShape :
                case EditModes.Frame :
                case EditModes.Table :
                    _dialogUtil.CloseItemDialog();
                    break;
                case EditModes.Item :
                    {
                        TableItem item = _table[_selectUtil.ItemRow][_selectUtil.ItemCol];
                        if (viewer != null) {
                            ITableElementList il = item.Items;
                            _dialogUtil.ShowItemDialog(viewer, typeof(TableItemPanel), il.Description, il);
                        } else {
                            TableItemDialog dlg = new TableItemDialog();
                            try {
                                dlg.Elements = item.Items;
                                dlg.ShowDialog();
                                // Only the item dialog gets Apply after ShowDialog returns; the
                                // row and column dialogs below do not call it.
                                dlg.Apply();
                            } finally {
                                if (dlg != null) dlg.Dispose();
                            }
                        }
                    }
                    break;
                case EditModes.Row:
                    {
                        Row row = _table.GetRow(_selectUtil.SelRow);
                        if (viewer != null) {
                            _dialogUtil.ShowItemDialog(viewer, typeof(ItemsDialogPanel), row.Description, row.Items);
                        } else {
                            ItemsDialog dlg = new ItemsDialog();
                            try {
                                dlg.Items = row.Items;
                                dlg.ShowDialog();
                            } finally {
                                if (dlg != null) dlg.Dispose();
                            }
                        }
                    }
                    break;
                case EditModes.Column:
                    {
                        Column col = _table.GetColumn(_selectUtil.SelCol);
                        if (viewer != null) {
                            _dialogUtil.ShowItemDialog(viewer, typeof(ItemsDialogPanel), col.Description, col.Items);
                        } else {
                            ItemsDialog dlg = new ItemsDialog();
                            try {
                                dlg.Items = col.Items;
                                dlg.ShowDialog();
                            } finally {
                                if (dlg != null) dlg.Dispose();
                            }
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// ByText is treated as Item. The mode is then reduced modulo KeyCycleLength, so stepping
        /// past the last mode wraps to the first. The helper is told the resulting mode.
        /// </summary>
        protected override void SetEditMode(int mode) {
            if (mode == EditModes.ByText) mode = EditModes.Item;
            _editMode = mode % EditModes.KeyCycleLength;
            _selectUtil.SetEditMode(_editMode);
        }

        /// <summary>
        /// Keeps an open panel in step with the selection. It closes the panel once the frame is no
        /// longer actively selected. Otherwise it re-runs Execute on the same viewer when the
        /// selection helper reports that the panel's target changed. Delete and insert call this
        /// after shifting the selection.
        /// </summary>
        public override void UpdateState() {
            if (_dialogUtil.IsDialogOpen) {
                if (SelectionState != Drareno.Drawing.SelectionState.Active) {
                    _dialogUtil.CloseItemDialog();
                } else {
                    // check dialog changed
                    if (_selectUtil.DialogStateChanged(_editMode)) {
                        Execute( _dialogUtil.DialogViewer);
                    }
                }
            }
        }

        /// <summary>
        /// Hit-tests the frame. When the point is inside and the cached layout matches the current
        /// counts, it also records the grid cell and the item under the point. The return value is
        /// always the base test alone.
        /// </summary>
        public override bool IsInside(float x, float y, SelectionArgument arg) {
            bool inShape = base.IsInside(x, y, arg);
            // After rows or columns are added or removed, the arrays keep their old lengths until
            // the next draw, so the cell lookup is skipped rather than indexing past their ends.
            if (inShape && _rowHeight != null && _colWidth != null && _rowHeight.Length == _table.RowCount && _colWidth.Length == _table.ColumnCount) {
                ToShapeCoord(ref x, ref y);

                // Converts shape coordinates to percent of the client size to match the layout
                // arrays. For example, x = 50 in a client 200 wide becomes 25.
                float width = ClientWidth/100f;
                float height = ClientHeight/100f;
                x /= width;
                y /= height;

                int rows = _table.RowCount;
                int cols = _table.ColumnCount;

                // First pass: the plain grid cell under the point. Edges are inclusive and the
                // loops stop at the first match, so a point on a shared edge goes to the lower
                // index.
                bool bfound = false;
                for (int i = 0; !bfound && i < rows; i++) {
                    float y0 = (i == 0) ? 0 : _rowHeight[i - 1];
                    float y1 = _rowHeight[i];

                    if (y0 <= y && y <= y1) {
                        for (int j = 0; !bfound && j < cols; j++) {
                            float x0 = (j == 0) ? 0 : _colWidth[j - 1];
                            float x1 = _colWidth[j];

                            bfound = x0 <= x && x <= x1;
                            if (bfound) {
                                _selectUtil.SetActPosition(i, j);
                            }
                        }
                    }
                }

                // Second pass: the first cell in row-major order whose span rectangle contains the
                // point, using the same span rule as drawing. A span's origin comes before the
                // cells it covers in this order, so the origin is the one recorded.
                bfound = false;
                for (int i = 0; !bfound && i < rows; i++) {
                    for (int j = 0; !bfound && j < cols; j++) {
                        TableItem item = _table[i][j];
                        int w = item.CellWidth;
                        int h = item.CellHeight;
                        // A span of 0 reaches the last row or column. Otherwise the end index is
                        // start plus span minus one, clamped to the table. Example: i = 2,
                        // CellHeight = 3, rows = 4 gives row1 = min(4, 3) = 3.
                        int row1 = (h == 0) ? rows - 1 : Math.Min(i - 1 + h, rows - 1);
                        int col1 = (w == 0) ? cols - 1 : Math.Min(j - 1 + w, cols - 1);

                        float x0 = (j == 0) ? 0 : _colWidth[j - 1];
                        float x1 = _colWidth[col1];

                        float y0 = (i == 0) ? 0 : _rowHeight[i - 1];
                        float y1 = _rowHeight[row1];

                        bfound = x0 <= x && x <= x1 && y0 <= y && y <= y1;
                        if (bfound) {
                            _selectUtil.SetActItemPosition(i, j);
                        }
                    }
                }
            }
            return inShape;
        }

        /// <summary>
        /// Grows the frame by a new row and rescales all rows to the new client height. A positive
        /// height is in frame units and becomes a percentage of the old client height. Otherwise
        /// the frame grows by the old client height divided by the row count, and the table is
        /// passed 0 for the new row.
        /// </summary>
        public Row AddRow(float height) {
            lock (this) {

                float h = ClientHeight;
                Row row = null;

                if (height > 0) {
                    Height += height;
                    row = Table.AddRow(100 * height / h);
                } else {
                    Height += h / Table.RowCount;
                    row = Table.AddRow( 0 );
                }

                // sc is the old client height over the new one. Example: if the client height goes
                // from 200 to 250 after adding a 50-unit row, the new row gets 25 percent. Scaling
                // by 0.8 then turns the old rows' 100 percent into 80 and the new 25 into 20.
                float sc = h / ClientHeight;
                foreach (Row r in Table.Rows) {
                    r.Height *= sc;
                }

                return row;
            }
        }
        /// <summary>
        /// Column version of AddRow: widths replace heights and ClientWidth replaces ClientHeight.
        /// </summary>
        public Column AddColumn(float width) {
            lock (this) {

                float w = ClientWidth;
                Column col = null;

                if (width >0) {
                    Width += width;
                    col = Table.AddColumn(100 * width/w);
                } else {
                    Width += w / Table.ColumnCount;
                    col = Table.AddColumn( 0 );
                }

                // Rescales every column, the new one included, by the old client width over the
                // new one. This keeps each column's share in proportion to its width in frame
                // units.
                float sc = w / ClientWidth;
                foreach (Column r in Table.Columns) {
                    r.Width *= sc;
                }
                
                return col;
            }
        }
        /// <summary>
        /// Builds, for every cell, the Point(column, row) of the span origin that covers it;
        /// uncovered cells map to themselves. Cells are visited in row-major order, and an origin
        /// only claims cells that still map to themselves. So the first span to reach a cell keeps
        /// it, and a covered cell never starts a span of its own.
        /// </summary>
        private Point[][] InitMatrix() {
            int rows = _table.RowCount;
            int cols = _table.ColumnCount;
            Point[][] t = new Point[rows][];

            // init with identitiy
            for (int i = 0; i < rows; i++) {
                Point[] ti = new Point[cols];
                for (int j = 0; j < cols; j++) {
                    ti[j] = new Point(j, i);
                }
                t[i] = ti;
            }

            // apply map for top left cell
            for (int i = 0; i < rows; i++) {
                for (int j = 0; j < cols; j++) {
                    TableItem item = _table[i][j];
                    if( t[i][j] == new Point(j,i) ){
                        int w = item.CellWidth;
                        // Here any span below 1 reaches the table edge, and w and h become
                        // exclusive end indexes. Example: j = 1, CellWidth = 2, cols = 4 gives w =
                        // 3, which covers columns 1 and 2.
                        if (w < 1) { w = cols; } else { w = Math.Min(j+w, cols); }

                        int h = item.CellHeight;
                        if (h < 1) { h = rows; } else { h = Math.Min(i + h, rows); }

                        for (int ii = i; ii < h; ii++) {
                            for (int jj = j; jj < w; jj++) {
                                if (t[ii][jj] == new Point(jj, ii)) {
                                    t[ii][jj] = new Point(j, i);
                                }
                            }
                        }
                    }
                }
            }
            return t;
        }

        /// <summary>
        /// Recomputes the column and row edges on every paint and stores them for hit-tests and
        /// selection drawing. It then draws each cell's grid and content in turn, in row-major
        /// order. The table's lock is held for the whole pass, from layout through drawing.
        /// </summary>
        protected override void DrawForeground(Drareno.Drawing.IGraphics g, object context) {

            DrawContext dc = context as DrawContext;
            TableDrawContext tdc = new TableDrawContext(dc, this);

            lock (_table) {
                    _colWidth = _table.AutoLayoutCols(g, tdc, Padding.X, ClientWidth);
                    _rowHeight = _table.AutoLayoutRows(g, tdc, Padding.Y, ClientHeight);

                    int rows = _table.RowCount;
                    int cols = _table.ColumnCount;

                    Point[][] tmatrix = InitMatrix();
                    for (int i = 0; i < rows; i++) {
                        for (int j = 0; j < cols; j++) {
                            DrawGrid(g, i, j, tmatrix, tdc);
                            DrawItem(g, i, j, tmatrix, tdc);
                        }
                    }
            }
        }
        /// <summary>
        /// Fills and borders the sub-cells spanned by the item at (i, j). For each sub-cell it
        /// reads pens from the draw context at neighbouring indexes: the left border from the cell
        /// to the left, the top border from the cell above, and the right and bottom borders from
        /// the sub-cell itself. Outer table edges and BorderMode.None get no line.
        /// </summary>
        private void DrawGrid(IGraphics g, int i, int j, Point[][] tmatrix, TableDrawContext tdc) {

            // trim it
            float width = ClientWidth/100f;
            float height = ClientHeight/100f;
            int rows = _table.RowCount;
            int cols = _table.ColumnCount;

            TableItem item = _table[i][j];
            int w = item.CellWidth;
            int h = item.CellHeight;
            int row1 = (h == 0) ? rows - 1 : Math.Min(i - 1 + h, rows - 1);
            int col1 = (w == 0) ? cols - 1 : Math.Min(j - 1 + w, cols - 1);

            // Walks every sub-cell of the span, using the same end rule as IsInside and DrawItem.
            for (int ii = i; ii <= row1; ii++) {
                for (int jj = j; jj <= col1; jj++) {

                    float x0 = (jj == 0) ? 0 : _colWidth[jj-1];
                    float x1 = _colWidth[jj];

                    float y0 = (ii == 0) ? 0 : _rowHeight[ii-1];
                    float y1 = _rowHeight[ii];

                    x0 *= width; x1 *= width;
                    y0 *= height; y1 *= height;

                    // draw vertical border left of cell (i,j[
                    bool makeBorder = BorderMode != BorderMode.None;
                    // SetItemIndex changes which cell the context's pen and brush properties
                    // describe, so each pen is read right after its index is set.
                    tdc.SetItemIndex(ii, jj-1);
                    Pen vpenL = ( jj == 0 || !makeBorder) ? null : tdc.VertBorderPen;

                    // draw horizonatl border above of cell (i,j)
                    tdc.SetItemIndex(ii - 1, jj);
                    Pen hpenA = ( ii == 0 || !makeBorder) ? null : tdc.HorBorderPen;

                    // draw vertical border right
                    tdc.SetItemIndex(ii, jj);
                    Pen vpenR = (jj == cols - 1 || !makeBorder) ? null : tdc.VertBorderPen;

                    // draw horizonatl border below ii, j
                    Pen hpenD = (ii == rows - 1 || !makeBorder) ? null : tdc.HorBorderPen;

                    // only execute for top-left/right element

                    // fill cell
                    if (tmatrix[ii][jj].X == j && tmatrix[ii][jj].Y == i) {

                        // fill entire cell at once
                        tdc.SetItemIndex(i, j);
                        Brush fbr = tdc.Brush;
                        if (fbr != null) {
                            g.FillRectangle(fbr, x0, y0, x1 - x0, y1 - y0);
                        }
                    }

                    // we draw all for items in this column
                    if (tmatrix[ii][jj].X == j) {
                        if (vpenL != null && jj == j) {
                            g.DrawLine(vpenL, x0, y0, x0, y1);
                        }
                        if (vpenR != null && jj == col1 && tmatrix[ii][jj].Y == i) {
                            g.DrawLine(vpenR, x1, y0, x1, y1);
                        }
                    }

                    // if one horizontal segment for this element should be drawn, do it for all
                    if (tmatrix[ii][jj].Y == i) {
                        if (hpenA != null && ii == i) {
                            g.DrawLine(hpenA, x0, y0, x1, y0);
                        }
                        if (hpenD != null && ii == row1 && tmatrix[ii][jj].X == j) {
                            g.DrawLine(hpenD, x0, y1, x1, y1);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Draws the content of the item at (i, j) inside its span rectangle, inset by half the
        /// padding on each side. The graphics transform and clip are saved first and restored at
        /// the end, so nothing set here carries over to the next cell.
        /// </summary>
        private void DrawItem(IGraphics g, int i, int j, Point[][] tmatrix, TableDrawContext tdc) {

            // trim it
            float width = ClientWidth/100f;
            float height = ClientHeight/100f;
            float padx = Padding.X/2;
            float pady = Padding.Y/2;
            int rows = _table.RowCount;
            int cols = _table.ColumnCount;


            TableItem item = _table[i][j];
            int w = item.CellWidth;
            int h = item.CellHeight;

            int row1 = (h == 0) ? rows - 1 : Math.Min(i - 1 + h, rows - 1);
            int col1 = (w == 0) ? cols - 1 : Math.Min(j - 1 + w, cols - 1);


            float x0 =  ( j == 0 ) ? 0 : _colWidth[j-1];
            float x1 = _colWidth[col1];

            float y0 = ( i == 0 ) ? 0 : _rowHeight[i-1];
            float y1 = _rowHeight[row1];

            x0 *= width; x1 *= width;
            y0 *= height; y1 *= height;

            // Min and Max keep the inner width non-negative when the padding is larger than the
            // cell. For example, x0 = 0, x1 = 4, padx = 5 gives px0 = -1 and px1 = 5.
            float px0 = Math.Min(x0+padx, x1-padx);
            float px1 = Math.Max(x0+padx, x1-padx);

            float py0 = Math.Min(y0+pady, y1-pady);
            float py1 = Math.Max(y0+pady, y1-pady);

            // save graphical state
            Matrix m = g.Transform;
            Region r = null;

            // From here on, drawing is relative to the inner top-left corner, which is why rect
            // starts at (0, 0).
            g.TranslateTransform( px0, py0 );

            RectangleF rect = new RectangleF(0, 0, px1-px0, py1-py0);

            // draw content
            if (tdc != null && tdc.GetBool("Design.DesignMode")) {
                Pen clipPen = tdc.GetPen("Design.ClipPen");
                g.DrawRectangle(clipPen, 0, 0, rect.Width, rect.Height);

                Brush tbrush = tdc.GetBrush("Design.TextBrush");
                Font tfont = tdc.GetFont("Design.TextFont");
                Font ftfont = FontInfo.ScaleFont(g, tfont);
                g.DrawString("[" + i + "," + j + "]", ftfont, tbrush, 0, 0 );
                if( tfont != ftfont) { ftfont.Dispose(); }
            }

            // With Clip set, the current clip is intersected with the inner rectangle, and the
            // earlier region is kept in r so it can be restored.
            if (Clip) {
                r = g.Clip;
                Region rgn = r.Clone();
                rgn.Intersect(rect);
                g.Clip = rgn;
            }

            tdc.SetItemIndex(i, j);
            if (item != null) {     // can this ever happen?

                // For rotated orientations, the coordinate system is rotated about the inner
                // corner and shifted back over the cell. For 90 and 270 degrees, width and height
                // are swapped so the item lays out in the rotated box.
                ItemOrient o = tdc.Orientation;
                float wo = px1-px0;
                float ho = py1-py0;

                switch (o) {
                    case ItemOrient.Rotate90:
                        ho = px1-px0;
                        wo = py1-py0;
                        g.RotateTransform(90);
                        g.TranslateTransform(0, -ho);
                        break;
                    case ItemOrient.Rotate180:
                        g.RotateTransform(180);
                        g.TranslateTransform(-wo, -ho);
                        break;
                    case ItemOrient.Rotate270:
                        ho = px1-px0;
                        wo = py1-py0;
                        g.RotateTransform(270);
                        g.TranslateTransform(-wo, 0);
                        break;
                }
                item.Draw(g, wo, ho, tdc);
                // Applies the inverse steps in reverse order. The assignment of m at the end also
                // restores the saved transform.
                switch (o) {
                    case ItemOrient.Rotate90:
                        g.TranslateTransform(0, ho);
                        g.RotateTransform(270);
                        break;
                    case ItemOrient.Rotate180:
                        g.TranslateTransform(wo, ho);
                        g.RotateTransform(180);
                        break;
                    case ItemOrient.Rotate270:
                        g.TranslateTransform(wo, 0);
                        g.RotateTransform(90);
                        break;
                }
            }

            if( r != null ){
                g.Clip = r;
            }
            g.Transform = m;
        }

        // ---------------------- selection -------------------
        private void DrawSelectedCell(IGraphics g, int i, int j, PointF offset, bool clipBoard) {
            if (i >= 0 && j >= 0) {
                float width = ClientWidth/100f;
                float height = ClientHeight/100f;

                TableItem item = _table[i][j];
                int ws = item.CellWidth;
                int hs = item.CellHeight;
                int rows = _table.RowCount;
                int cols = _table.ColumnCount;
                int row1 = (hs == 0) ? rows - 1 : Math.Min(i - 1 + hs, rows - 1);
                int col1 = (ws == 0) ? cols - 1 : Math.Min(j - 1 + ws, cols - 1);

                float x0 = (j == 0) ? 0 : _colWidth[j - 1] * width;
                float x1 = _colWidth[col1] * width;
                float y0 = (i == 0) ? 0 : _rowHeight[i - 1] * height;
                float y1 = _rowHeight[row1] * height;
                ShapeDrawUtil.DrawItem(g, x0 + offset.X, y0 + offset.Y, x1 - x0, y1 - y0, clipBoard);
            }
        }
        /// <summary>
        /// A row highlight covers the full client width.
        /// </summary>
        private void DrawSelectedRow(IGraphics g, int i, PointF offset, bool clipBoard) {
            if (i >= 0) {
                float height = ClientHeight/100f;

                float y0 = (i == 0) ? 0 : _rowHeight[i - 1] * height;
                float y1 = _rowHeight[i] * height;
                ShapeDrawUtil.DrawItem(g, offset.X, y0 + offset.Y, ClientWidth, y1 - y0, clipBoard);
            }
        }
        /// <summary>
        /// A column highlight covers the full client height.
        /// </summary>
        private void DrawSelectedCol(IGraphics g, int j, PointF offset, bool clipBoard) {
            if (j >= 0) {
                float width = ClientWidth/100f;

                float x0 = (j == 0) ? 0 : _colWidth[j - 1] * width;
                float x1 = _colWidth[j] * width;
                ShapeDrawUtil.DrawItem(g, x0 + offset.X, offset.Y, x1 - x0, ClientHeight, clipBoard);
            }
        }
        /// <summary>
        /// Marks the block from corner (i0, j0) to corner (i1, j1), both included, by grid edges
        /// only; cell spans are not taken into account.
        /// </summary>
        private void DrawSelectedCells(IGraphics g, int i0, int j0, int i1, int j1, PointF offset, bool clipBoard) {
            if (i0 >= 0 && j0 >= 0 && i1 >= 0 && j1 >= 0) {
                float width = ClientWidth/100f;
                float height = ClientHeight/100f;

                float x0 = (j0 == 0) ? 0 : _colWidth[j0 - 1] * width;
                float x1 = _colWidth[j1] * width;
                float y0 = (i0 == 0) ? 0 : _rowHeight[i0 - 1] * height;
                float y1 = _rowHeight[i1] * height;
                ShapeDrawUtil.DrawItem(g, x0 + offset.X, y0 + offset.Y, x1 - x0, y1 - y0, clipBoard);
            }
        }

        /// <summary>
        /// Draws the selection marks for the current mode. In most modes these are the frame's own
        /// marks, then the selected part, then the part last copied to the clipboard, with negative
        /// indexes skipped. Table mode instead draws a grab around the clip bounds, and marks it as
        /// copied when the copy mode is Table.
        /// </summary>
        protected override void DrawSelected(IGraphics g, object dc) {
            PointF offset = InnerOffset;

            // draw table grab
            // Selection vertexes and frame around work area
            switch (_editMode) {
                case EditModes.ByShape:
                case EditModes.Frame:
                    base.DrawSelected(g, dc);
                    break;
                case EditModes.Item:
                    base.DrawSelected(g, dc);
                    DrawSelectedCell(g, _selectUtil.ItemRow, _selectUtil.ItemCol, offset, false);
                    DrawSelectedCell(g, _selectUtil.CopyRow, _selectUtil.CopyCol, offset, true);
                    break;
                case EditModes.Row:
                    base.DrawSelected(g, dc);
                    DrawSelectedRow(g, _selectUtil.SelRow, offset, false);
                    DrawSelectedRow(g, _selectUtil.CopyRow, offset, true);
                    break;
                case EditModes.Column:
                    base.DrawSelected(g, dc);
                    DrawSelectedCol(g, _selectUtil.SelCol, offset, false);
                    DrawSelectedCol(g, _selectUtil.CopyCol, offset, true);
                    break;
                case EditModes.Table:
                    RectangleF rect = ClipBounds;
                    ShapeDrawUtil.DrawGrab(g, SelectionState.Contained, rect.X, rect.Y, rect.Width, rect.Height, Movable);

                    if (_editMode == _selectUtil.CopyMode) {
                        ShapeDrawUtil.DrawInClipboard(g, rect.X, rect.Y, rect.Width, rect.Height);
                    }
                    break;
                case EditModes.Cells:
                    base.DrawSelected(g, dc);
                    DrawSelectedCells(g, _selectUtil.SelRow, _selectUtil.SelCol, _selectUtil.FreeRow, _selectUtil.FreeCol, offset, false);
                    DrawSelectedCells(g, _selectUtil.CopyRow, _selectUtil.CopyCol, _selectUtil.CopyFreeRow, _selectUtil.CopyFreeCol, offset, true);
                    break;
            }
        }

        // Copy Clipboard
        public object CopySelected() {
            object a = null;
            int row = -1, col = -1;
            switch (_editMode) {
                case EditModes.Item:
                    row = _selectUtil.ItemRow; col = _selectUtil.ItemCol;
                    a = new CopiedItem(_table[row][col]);
                    break;
                case EditModes.Row:
                    row = _selectUtil.SelRow;
                    a = new CopiedRow(_table.GetRow(row));
                    break;
                case EditModes.Column:
                    col = _selectUtil.SelCol;
                    a = new CopiedColumn(_table.GetColumn(col));
                    break;
                case EditModes.Table:
                    row = 0; col = 0;
                    a = new CopiedTable(_table);
                    break;
                case EditModes.Cells:
                    row = _selectUtil.SelRow;
                    col = _selectUtil.SelCol;
                    a = new CopiedTable(_table, row, col, _selectUtil.FreeRow, _selectUtil.FreeCol);
                    break;
            }
            _selectUtil.SetCopyMode(_editMode, row, col);
            return a;
        }
        /// <summary>
        /// Pastes a clipboard object into the selection and returns whether its type suits the
        /// mode. The target is cleared with DeleteSelected(false) before the type check. So an
        /// object that doesn't match leaves the target cleared and returns false.
        /// </summary>
        public bool PasteSelected(object selected) {
            bool ok = false;
            if (selected != null) {
                DeleteSelected(false);
                switch (_editMode) {
                    case EditModes.Item:
                        CopiedItem citem = selected as CopiedItem;
                        if (ok = (citem != null)) {
                            _table[_selectUtil.ItemRow][_selectUtil.ItemCol].Set(citem.Item);
                        }
                        break;
                    case EditModes.Row:
                        CopiedRow crow = selected as CopiedRow;
                        if (ok = (crow != null)) {
                            crow.AssignTo(_table.GetRow(_selectUtil.SelRow));
                        }
                        break;
                    case EditModes.Column:
                        CopiedColumn ccol = selected as CopiedColumn;
                        if (ok = (ccol != null)) {
                            ccol.AssignTo(_table.GetColumn(_selectUtil.SelCol));
                        }
                        break;
                    case EditModes.Table:
                        CopiedTable ctab = selected as CopiedTable;
                        if (ok = (ctab !=null)) {
                            ctab.AssignTo(_table);
                        }
                        break;
                    // Cells mode accepts all four kinds of object. A table goes into the selected
                    // block, while an item, row or column goes to the block's top-left cell, its
                    // row or its column.
                    case EditModes.Cells:
                        ctab = selected as CopiedTable;
                        if (ok = (ctab != null)) {
                            ctab.AssignTo(_table, _selectUtil.SelRow, _selectUtil.SelCol, _selectUtil.FreeRow, _selectUtil.FreeCol);
                        } else {
                            citem = selected as CopiedItem;
                            if (ok = (citem != null)) {
                                _table[_selectUtil.SelRow][_selectUtil.SelCol].Set(citem.Item);
                            } else {
                                crow = selected as CopiedRow;
                                if (ok = (crow != null)) {
                                    crow.AssignTo(_table.GetRow(_selectUtil.SelRow));
                                } else {
                                    ccol = selected as CopiedColumn;
                                    if (ok = (ccol != null)) {
                                        ccol.AssignTo(_table.GetColumn(_selectUtil.SelCol));
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            return ok;
        }

        /// <summary>
        /// With shift, the selected row or column is removed from the table and the selection is
        /// shifted to match. Without shift, only the cell contents are cleared. It returns false
        /// only in ByShape and Frame modes.
        /// </summary>
        public bool DeleteSelected(bool shift) {
            bool ok = false;
            switch (_editMode) {
                case EditModes.Item:
                    _table[_selectUtil.ItemRow][_selectUtil.ItemCol].Clear();
                    ok = true;
                    break;
                case EditModes.Row:
                    if (shift) {
                        _table.RemoveRow(_selectUtil.SelRow);
                        _selectUtil.RemoveRow(_selectUtil.SelRow);
                        // Removing a row or column can change what an open panel shows, so the
                        // panel is refreshed through UpdateState.
                        UpdateState();
                    } else {
                        Row row = _table.GetRow(_selectUtil.SelRow);
                        foreach (TableItem item in row) {
                            item.Clear();
                        }
                    }
                    ok = true;
                    break;
                case EditModes.Column:
                    if (shift) {
                        _table.RemoveColumn(_selectUtil.SelCol);
                        _selectUtil.RemoveCol(_selectUtil.SelCol);
                        UpdateState();
                    } else {
                        Column col = _table.GetColumn(_selectUtil.SelCol);
                        foreach (TableItem item in col) {
                            item.Clear();
                        }
                    }
                    ok = true;
                    break;
                case EditModes.Table:
                    foreach (Row row in _table.Rows) {
                        foreach (TableItem item in row) {
                            item.Clear();
                        }
                    }
                    ok = true;
                    break;
                case EditModes.Cells:
                    for (int i = _selectUtil.SelRow; i <= _selectUtil.FreeRow; i++) {
                        for (int j = _selectUtil.SelCol; j <= _selectUtil.FreeCol; j++) {
                            _table[i][j].Clear();
                        }
                    }
                    ok = true;
                    break;
            }
            return ok;
        }

        /// <summary>
        /// Inserts an empty row or column at the selected index, passing 0 as its size. It then
        /// shifts the selection and refreshes any open panel. Other modes change nothing and return
        /// false.
        /// </summary>
        public bool InsertSelected() {
            bool ok = false;
            switch (_editMode) {
                case EditModes.Row:
                    _table.InsertRow(_selectUtil.SelRow, 0);
                    _selectUtil.InsertRow(_selectUtil.SelRow);
                    UpdateState();
                    ok = true;
                    break;
                case EditModes.Column:
                    _table.InsertColumn(_selectUtil.SelCol, 0);
                    _selectUtil.InsertCol(_selectUtil.SelCol);
                    UpdateState();
                    ok = true;
                    break;
            }
            return ok;
        }

        /// <summary>
        /// Selects the block of cells under a rectangle given in outer coordinates and switches to
        /// Cells mode. Both corners are converted to percent of the client size. A corner outside
        /// every row or column keeps its default of the first or last index.
        /// </summary>
        public bool HandleSelectInRect(RectangleF rect) {
            _editMode = EditModes.Cells;
            
            float x0 = rect.X; float x1 = x0 + rect.Width;
            float y0 = rect.Y; float y1 = y0 + rect.Height;
            ToShapeCoord(ref x0, ref y0);
            ToShapeCoord(ref x1, ref y1);

            float width = ClientWidth/100f;
            float height = ClientHeight/100f;
            x0 /= width; x1 /= width;
            y0 /= height; y1 /= height;

            int rows = _table.RowCount;
            int cols = _table.ColumnCount;

            int hsel = 0;
            int hfree = _table.ColumnCount-1;

            int vsel = 0;
            int vfree = _table.RowCount-1;

            // The loops don't stop on a match, so a corner on a shared edge takes the later index.
            // For example, y = 30 with row edges {30, 100} gives row 1.
            for (int i = 0; i < rows; i++) {
                float t0 = ( i == 0 ) ? 0 : _rowHeight[i-1];
                float t1 = _rowHeight[i];
                if( t0 <= y0 && y0 <= t1){
                    vsel = i;
                }
                if( t0 <= y1 && y1 <= t1) {
                    vfree = i;
                }
            }
            for (int j = 0; j < cols; j++) {
                float t0 = ( j == 0 ) ? 0 : _colWidth[j-1];
                float t1 = _colWidth[j];
                if( t0 <= x0 && x0 <= t1 ){
                    hsel = j;
                }
                if( t0 <= x1 && x1 <= t1) {
                    hfree = j;
                }
            }
            _selectUtil.SetSelPosition(vsel, hsel, vfree, hfree);
            return true;
        }

        /// <summary>
        /// Lets the selection helper move or extend the selection from a key press, bounded by the
        /// current row and column counts. A handled key switches to Cells mode.
        /// </summary>
        public bool HandleKey(Keys key) {
            bool ok = _selectUtil.HandleKey(key, _editMode, _table.RowCount, _table.ColumnCount);
            if (ok) {
                _editMode = EditModes.Cells;
            }
            return ok;
        }
    }
}
