/*
 * Keeps the cell selection state of a table: an anchor and a free corner forming the selection
 * rectangle, the selected item, a copy range with its mode, and the position last recorded for a
 * dialog. Callers record the pointer cell with SetActPosition and SetActItemPosition, and
 * SetEditMode then promotes it to the selection. HandleKey moves or stretches the rectangle within
 * the table size passed in. Row and column insert and remove calls shift the stored positions, and
 * -1 marks an unset position.
 */
using System.Windows.Forms;
using Drareno.Drawing;

namespace Drareno.Pages
{
    internal class TableFrameUtil
    {
        // Position des selektierten Items, ggf. -1,-1
        private int _selItRow;
        private int _selItCol;

        // Position des aktiven Items, ggf. -1,-1
        private int _actItRow;
        private int _actItCol;

        // Postion bei Beginn der Selektion
        private int _selRow;
        private int _selCol;

        // Position am Ende der Selektion
        private int _actRow;
        private int _actCol;

        // Freie Ecke bei Rechteck-Selektion
        private int _freeRow;
        private int _freeCol;

        // Position von Beginn / Ende der Copy-Selektion
        private int _cfRow;
        private int _cfCol;

        // Copy-Selektion aktiv
        private int _copyMode;

        // Position bei Selektions-Start
        private int _copyRow;
        private int _copyCol;

        // Letzter EditMode der einen Selektion
        private int _execMode;

        // Position bei der letzten Selektion
        private int _execRow;
        private int _execCol;

        /// <summary>
        /// Only the copy state starts at -1; all other positions start at 0, the int default.
        /// </summary>
        public TableFrameUtil()
        {
            _copyMode = -1;

            _copyRow = -1;
            _copyCol = -1;

            _cfRow = -1;
            _cfCol = -1;
        }

        // Liefert Zeile des selektierten Items, oder -1 falls keines selektiert ist
        public int ItemRow { get { return _selItRow; } }

        // Liefert Spalte des selektierten Items, oder -1 falls keines selektiert ist
        public int ItemCol { get { return _selItCol; } }

        // Liefert Selektions Start
        public int SelRow { get { return System.Math.Min(_selRow, _freeRow); } }
        /// <summary>
        /// The getters order the two corners, so a selection dragged backwards still reports its
        /// top-left edge: _selCol 5 and _freeCol 2 give SelCol 2 and FreeCol 5.
        /// </summary>
        public int SelCol { get { return System.Math.Min(_selCol, _freeCol); } }

        // Liefert Selektions Ende
        public int FreeRow { get { return System.Math.Max(_selRow, _freeRow); } }
        public int FreeCol { get { return System.Math.Max(_selCol, _freeCol); } }

        // Klammerung der Copy-Selektion
        public int CopyFreeRow { get { return System.Math.Max(_cfRow, _copyRow); } }
        public int CopyFreeCol { get { return System.Math.Max(_cfCol, _copyCol); } }

        /// <summary>
        /// Min and max of the copy anchor and the copy free corner; after a reset both are -1, so
        /// these return -1.
        /// </summary>
        public int CopyRow { get { return System.Math.Min(_cfRow, _copyRow); } }
        public int CopyCol { get { return System.Math.Min(_cfCol, _copyCol); } }

        // Copy Modus
        public int CopyMode { get { return _copyMode; } }

        /// <summary>
        /// Compares the raw corners, which gives the same result as comparing the ordered ones.
        /// </summary>
        public bool SingleCell { get { return (_selRow == _freeRow) && (_selCol == _freeCol); } }

        /// <summary>
        /// Commits the active cell as anchor and item, and collapses the rectangle to that cell.
        /// Copy state survives only if the new mode equals the copy mode, so switching modes ends a
        /// pending copy.
        /// </summary>
        public void SetEditMode(int mode)
        {
            _selRow = _actRow;
            _selCol = _actCol;

            _selItRow = _actItRow;
            _selItCol = _actItCol;

            _freeRow = _selRow;
            _freeCol = _selCol;

            if (mode != _copyMode)
            {
                _copyMode = -1;

                _copyRow = -1;
                _copyCol = -1;

                _cfRow = -1;
                _cfCol = -1;
            }
        }

        public void SetSelPosition(int selRow, int selCol, int freeRow, int freeCol)
        {
            _selRow = selRow;
            _selCol = selCol;
            _freeRow = freeRow;
            _freeCol = freeCol;
        }

        public void SetExecMode(int editMode)
        {
            // Snapshot for DialogStateChanged; only the anchor is recorded, not the free corner.
            _execMode = editMode;
            _execRow = _selRow;
            _execCol = _selCol;
        }

        public bool DialogStateChanged(int mode)
        {
            // True when the mode or the anchor differs from the snapshot, for example after a
            // click moved the anchor.
            return (mode != _execMode) || (_execRow != _selRow) || (_execCol != _selCol);
        }

        public void SetActPosition(int row, int col)
        {
            _actRow = row;
            _actCol = col;
        }

        public void SetActItemPosition(int row, int col)
        {
            _actItRow = row;
            _actItCol = col;
        }

        public void SetCopyMode(int editMode, int row, int col)
        {
            _copyMode = editMode;
            _copyRow = row;
            _copyCol = col;

            _cfRow = row;
            _cfCol = col;

            // In mode 6 the copy range runs from the given cell to the far corner of the current
            // selection. For example, a copy at (1,1) with a selection of rows 1..3 and columns
            // 1..2 gives copy rows 1..3 and copy columns 1..2.
            if (_copyMode == 6)
            {
                _cfRow = FreeRow;
                _cfCol = FreeCol;
            }
        }

        // Verschiebt alles ab <row> um eins herunter
        public void InsertRow(int row)
        {
            // Positions at or after row shift down, except the anchor, which shifts only when
            // strictly after row. Stored -1 values stay unchanged for any row from 0 up.
            if (!(_selItRow < row)) _selItRow++;
            if ((_selRow > row)) _selRow++;
            if (!(_copyRow < row)) _copyRow++;
            if (!(_execRow < row)) _execRow++;
        }

        // verschiebt alles ab <row+1> um eins hinauf
        public void RemoveRow(int row)
        {
            // A position on the removed row is cleared to -1,-1, and later rows move up by one.
            // The anchor is decremented only when greater than row and is never cleared.
            if (_selItRow == row)
            {
                _selItRow = -1;
                _selItCol = -1;
            }
            else if (_selItRow > row)
            {
                _selItRow--;
            }

            if (_selRow > row)
            {
                _selRow--;
            }

            if (_copyRow == row)
            {
                _copyRow = -1;
                _copyCol = -1;
            }
            else if (_copyRow > row)
            {
                _copyRow--;
            }

            if (_execRow == row)
            {
                _execRow = -1;
                _execCol = -1;
            }
            else if (_execRow > row)
            {
                _execRow--;
            }
        }

        // verschiebt alles ab <col> um eins nach rechts
        public void InsertCol(int col)
        {
            // Column counterpart of InsertRow, with the same at-or-after rule and the same strict
            // test for the anchor.
            if (!(_selItCol < col)) _selItCol++;
            if (_selCol > col) _selCol++;
            if (!(_copyCol < col)) _copyCol++;
            if (!(_execCol < col)) _execCol++;
        }

        // verschiebt alles ab <col+1> um eins nach links
        public void RemoveCol(int col)
        {
            // Column counterpart of RemoveRow: clears positions on col and decrements greater
            // ones.
            if (_selItCol == col)
            {
                _selItRow = -1;
                _selItCol = -1;
            }
            else if (_selItCol > col)
            {
                _selItCol--;
            }

            if (_selCol > col)
            {
                _selCol--;
            }

            if (_copyCol == col)
            {
                _copyRow = -1;
                _copyCol = -1;
            }
            else if (_copyCol > col)
            {
                _copyCol--;
            }

            if (_execCol == col)
            {
                _execRow = -1;
                _execCol = -1;
            }
            else if (_execCol > col)
            {
                _execCol--;
            }
        }

        private void SetFreeSelection(int editMode, int rows, int cols)
        {
            // Widens the rectangle for whole-line modes before a key moves it: mode 3 spans all
            // columns, 4 all rows and 5 the whole table, while other modes leave it unchanged. In
            // mode 3, left and right cannot move afterwards because the span already touches both
            // edges.
            switch (editMode)
            {
                case 3:
                    _selCol = 0;
                    _freeCol = cols - 1;
                    break;

                case 4:
                    _selRow = 0;
                    _freeRow = rows - 1;
                    break;

                case 5:
                    _selRow = 0;
                    _freeRow = rows - 1;
                    _selCol = 0;
                    _freeCol = cols - 1;
                    break;
            }
        }

        public bool HandleKey(Keys key, int editMode, int rows, int cols)
        {
            bool arrow = false;

            // Only the exact combinations below match, so an arrow pressed with Control or Alt
            // falls through and returns false.
            key &= Keys.KeyCode | Keys.Modifiers;

            switch (key)
            {
                case Keys.Left:
                    SetFreeSelection(editMode, rows, cols);
                    // Plain arrows shift the anchor and the free corner together, so the rectangle
                    // keeps its size; the bound test uses the ordered edge.
                    if (SelCol > 0)
                    {
                        _selCol--;
                        _freeCol--;
                    }
                    arrow = true;
                    break;

                case Keys.Right:
                    SetFreeSelection(editMode, rows, cols);
                    if (FreeCol < (cols - 1))
                    {
                        _selCol++;
                        _freeCol++;
                    }
                    arrow = true;
                    break;

                case Keys.Up:
                    SetFreeSelection(editMode, rows, cols);
                    if (SelRow > 0)
                    {
                        _selRow--;
                        _freeRow--;
                    }
                    arrow = true;
                    break;

                case Keys.Down:
                    SetFreeSelection(editMode, rows, cols);
                    // Rows 2..5 in a 6-row table cannot move down, yet the method still returns
                    // true.
                    if (FreeRow < (rows - 1))
                    {
                        _selRow++;
                        _freeRow++;
                    }
                    arrow = true;
                    break;

                case Keys.Left | Keys.Shift:
                    SetFreeSelection(editMode, rows, cols);
                    // Shift with an arrow moves only the free corner, clamped to 0..count-1, so
                    // the rectangle grows or shrinks around the anchor and may cross it.
                    if (_freeCol > 0)
                    {
                        _freeCol--;
                    }
                    arrow = true;
                    break;

                case Keys.Right | Keys.Shift:
                    SetFreeSelection(editMode, rows, cols);
                    if (_freeCol < (cols - 1))
                    {
                        _freeCol++;
                    }
                    arrow = true;
                    break;

                case Keys.Up | Keys.Shift:
                    SetFreeSelection(editMode, rows, cols);
                    if (_freeRow > 0)
                    {
                        _freeRow--;
                    }
                    arrow = true;
                    break;

                case Keys.Down | Keys.Shift:
                    SetFreeSelection(editMode, rows, cols);
                    if (_freeRow < (rows - 1))
                    {
                        _freeRow++;
                    }
                    arrow = true;
                    break;
            }

            // True for each of the eight arrow cases, even when the selection was already at an
            // edge.
            return arrow;
        }
    }
}
