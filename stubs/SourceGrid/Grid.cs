// Stand-in for the SourceGrid library's grid: one WinForms control that keeps rows of cells,
// paints them (fixed rows on top, the rest under a vertical scroll bar), selects the row the user
// clicks or moves to with the arrow keys, resizes a column when its border is dragged in the
// header row, and renders itself into a bitmap. Only what the Comparer window calls is here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SourceGrid
{
    [Flags]
    public enum GridSpecialKeys
    {
        Arrows = 1,
        Tab = 2,
        PageDownUp = 4,
        Enter = 8,
        Control = 16,
        Shift = 32
    }

    public enum GridSelectionMode
    {
        Row
    }

    public enum CellOptimizeMode
    {
        ForRows
    }

    public struct Position
    {
        public Position(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; private set; }
        public int Column { get; private set; }
    }

    public struct Range
    {
        public Range(Position start, Position end)
        {
            Start = start;
            End = end;
        }

        public Position Start { get; private set; }
        public Position End { get; private set; }
    }

    public class SelectionBase
    {
        public Position ActivePosition { get; internal set; }
    }

    public class RowInfo
    {
        internal readonly List<Cells.Cell> _cells = new List<Cells.Cell>();

        public RowInfo()
        {
            Visible = true;
        }

        public int Height { get; set; }
        public bool Visible { get; set; }
    }

    public class ColumnInfo
    {
        public int Index { get; internal set; }
        public int Width { get; set; }
    }

    public delegate void ColumnInfoEventHandler(object sender, ColumnInfoEventArgs e);

    public class ColumnInfoEventArgs : EventArgs
    {
        public ColumnInfoEventArgs(ColumnInfo column)
        {
            Column = column;
        }

        public ColumnInfo Column { get; private set; }
    }

    public class RowInfoCollection
    {
        private readonly GridVirtual _grid;
        internal readonly List<RowInfo> _rows = new List<RowInfo>();

        internal RowInfoCollection(GridVirtual grid)
        {
            _grid = grid;
        }

        public RowInfo this[int index]
        {
            get { return _rows[index]; }
        }

        public void Insert(int index)
        {
            RowInfo row = new RowInfo();
            row.Height = _grid.DefaultRowHeight;
            for (int i = 0; i < _grid.Columns.Count; i++)
                row._cells.Add(null);
            _rows.Insert(index, row);
            _grid.Invalidate();
        }

        public void Clear()
        {
            _rows.Clear();
            _grid.Invalidate();
        }

        /// <summary>
        /// Sets the row's height to fit its cells' text at their column widths, wrapped where the
        /// cell's view wraps.
        /// </summary>
        public void AutoSizeRow(int index)
        {
            int height = _grid.DefaultRowHeight;
            using (Graphics g = _grid.CreateGraphics())
            {
                for (int c = 0; c < _grid.Columns.Count; c++)
                {
                    Cells.Cell cell = _rows[index]._cells[c];
                    if (cell == null || cell.Value == null)
                        continue;
                    if (cell.Value is System.Drawing.Image)
                    {
                        height = Math.Max(height, ((System.Drawing.Image)cell.Value).Height + 2 * GridVirtual.Padding);
                        continue;
                    }
                    int width = _grid.SpanWidth(c, cell.ColumnSpan) - 2 * GridVirtual.Padding;
                    Font font = cell.View != null && cell.View.Font != null ? cell.View.Font : _grid.Font;
                    bool wrap = cell.View != null && cell.View.WordWrap;
                    SizeF size = wrap ? g.MeasureString(cell.Value.ToString(), font, Math.Max(1, width)) : g.MeasureString(cell.Value.ToString(), font);
                    height = Math.Max(height, (int)Math.Ceiling(size.Height) + 2 * GridVirtual.Padding);
                }
            }
            _rows[index].Height = height;
            _grid.Invalidate();
        }
    }

    public class ColumnInfoCollection
    {
        internal readonly List<ColumnInfo> _columns = new List<ColumnInfo>();

        public ColumnInfo this[int index]
        {
            get { return _columns[index]; }
        }

        public int Count
        {
            get { return _columns.Count; }
        }

        public event ColumnInfoEventHandler ColumnWidthChanged;

        internal void OnColumnWidthChanged(ColumnInfo column)
        {
            if (ColumnWidthChanged != null)
                ColumnWidthChanged(this, new ColumnInfoEventArgs(column));
        }
    }

    /// <summary>
    /// The grid control: rows of cells, drawn and scrolled, with row selection.
    /// </summary>
    public class GridVirtual : Control
    {
        internal const int Padding = 2;
        private const int ResizeMargin = 3;
        private readonly RowInfoCollection _rows;
        private readonly ColumnInfoCollection _columns = new ColumnInfoCollection();
        private readonly SelectionBase _selection = new SelectionBase();
        private readonly VScrollBar _scroll = new VScrollBar();
        private BorderStyle _borderStyle = BorderStyle.None;
        private ColumnInfo _resizing;
        private int _resizeStartWidth;

        public GridVirtual()
        {
            _rows = new RowInfoCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.UserPaint, true);
            BackColor = SystemColors.Window;
            _scroll.Dock = DockStyle.Right;
            _scroll.TabStop = false;
            _scroll.Visible = false;
            _scroll.ValueChanged += delegate { Invalidate(); };
            Controls.Add(_scroll);
            _selection.ActivePosition = new Position(-1, -1);
        }

        public RowInfoCollection Rows
        {
            get { return _rows; }
        }

        public ColumnInfoCollection Columns
        {
            get { return _columns; }
        }

        public SelectionBase Selection
        {
            get { return _selection; }
        }

        public int RowsCount
        {
            get { return _rows._rows.Count; }
        }

        /// <summary>
        /// Setting it adds or removes columns at the end, and the matching cells in every row.
        /// </summary>
        public int ColumnsCount
        {
            get { return _columns.Count; }
            set
            {
                while (_columns.Count < value)
                    _columns._columns.Add(new ColumnInfo { Index = _columns.Count, Width = 80 });
                while (_columns.Count > value)
                    _columns._columns.RemoveAt(_columns.Count - 1);
                foreach (RowInfo row in _rows._rows)
                {
                    while (row._cells.Count < value)
                        row._cells.Add(null);
                    while (row._cells.Count > value)
                        row._cells.RemoveAt(row._cells.Count - 1);
                }
                Invalidate();
            }
        }

        public int FixedRows { get; set; }
        /// <summary>
        /// This flag is only stored here, and rows keep their own heights when the control is
        /// resized, unlike SourceGrid, where it stretches the rows to fill the grid's height.
        /// </summary>
        public bool AutoStretchRowsToFitHeight { get; set; }
        public GridSpecialKeys SpecialKeys { get; set; }
        public GridSelectionMode SelectionMode { get; set; }
        public CellOptimizeMode OptimizeMode { get; set; }
        public string ToolTipText { get; set; }

        public BorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; Invalidate(); }
        }

        public Range CompleteRange
        {
            get { return new Range(new Position(0, 0), new Position(RowsCount - 1, ColumnsCount - 1)); }
        }

        internal int DefaultRowHeight
        {
            get { return Font.Height + 2 * Padding + 2; }
        }

        /// <summary>
        /// The cell at that position, or the cell whose column span covers it.
        /// </summary>
        internal Cells.Cell GetCell(int row, int column)
        {
            List<Cells.Cell> cells = _rows[row]._cells;
            if (cells[column] != null)
                return cells[column];
            for (int c = column - 1; c >= 0; c--)
            {
                if (cells[c] != null)
                    return c + cells[c].ColumnSpan > column ? cells[c] : null;
            }
            return null;
        }

        internal void SetCell(int row, int column, Cells.Cell cell)
        {
            _rows[row]._cells[column] = cell;
            Invalidate();
        }

        internal int SpanWidth(int column, int span)
        {
            int width = 0;
            for (int c = column; c < Math.Min(ColumnsCount, column + Math.Max(1, span)); c++)
                width += _columns[c].Width;
            return width;
        }

        private int FixedHeight()
        {
            int height = 0;
            for (int r = 0; r < Math.Min(FixedRows, RowsCount); r++)
                if (_rows[r].Visible)
                    height += _rows[r].Height;
            return height;
        }

        private int ScrollHeight()
        {
            int height = 0;
            for (int r = FixedRows; r < RowsCount; r++)
                if (_rows[r].Visible)
                    height += _rows[r].Height;
            return height;
        }

        /// <summary>
        /// The top of each row as drawn on screen: fixed rows from the top, the others moved up by
        /// the scroll position; -1 for a hidden row.
        /// </summary>
        private int RowTop(int row)
        {
            if (!_rows[row].Visible)
                return -1;
            int y = row < FixedRows ? 0 : FixedHeight() - (_scroll.Visible ? _scroll.Value : 0);
            for (int r = row < FixedRows ? 0 : FixedRows; r < row; r++)
                if (_rows[r].Visible)
                    y += _rows[r].Height;
            return y;
        }

        private int RowAt(int y)
        {
            for (int r = 0; r < RowsCount; r++)
            {
                int top = RowTop(r);
                if (top >= 0 && y >= top && y < top + _rows[r].Height && (r < FixedRows || top + _rows[r].Height > FixedHeight()))
                    return r;
            }
            return -1;
        }

        private void UpdateScrollBar()
        {
            int view = ClientSize.Height - FixedHeight();
            int total = ScrollHeight();
            bool needed = total > view && view > 0;
            if (_scroll.Visible != needed)
                _scroll.Visible = needed;
            if (needed)
            {
                _scroll.Maximum = total;
                _scroll.LargeChange = view;
                _scroll.SmallChange = DefaultRowHeight;
                if (_scroll.Value > total - view)
                    _scroll.Value = total - view;
            }
            else
                _scroll.Value = 0;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            UpdateScrollBar();
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            int fixedHeight = FixedHeight();
            g.SetClip(new Rectangle(0, fixedHeight, ClientSize.Width, Math.Max(0, ClientSize.Height - fixedHeight)));
            for (int r = FixedRows; r < RowsCount; r++)
            {
                int top = RowTop(r);
                if (top >= 0 && top < ClientSize.Height && top + _rows[r].Height > fixedHeight)
                    DrawRow(g, r, top, r == _selection.ActivePosition.Row);
            }
            g.ResetClip();
            for (int r = 0; r < Math.Min(FixedRows, RowsCount); r++)
            {
                int top = RowTop(r);
                if (top >= 0)
                    DrawRow(g, r, top, false);
            }
            if (_borderStyle != BorderStyle.None)
                ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Draws one row's cells with their borders, text or picture.
        /// </summary>
        internal void DrawRow(Graphics g, int row, int top, bool selected)
        {
            int x = 0;
            int height = _rows[row].Height;
            for (int c = 0; c < ColumnsCount; c++)
            {
                Cells.Cell cell = _rows[row]._cells[c];
                int width = SpanWidth(c, cell == null ? 1 : cell.ColumnSpan);
                if (cell == null && GetCell(row, c) != null)
                    continue;
                Rectangle rect = new Rectangle(x, top, width, height);
                Color back = cell is Cells.ColumnHeader ? SystemColors.Control : selected ? Color.FromArgb(204, 226, 252) : BackColor;
                using (Brush brush = new SolidBrush(back))
                    g.FillRectangle(brush, rect);
                using (Pen pen = new Pen(SystemColors.ControlDark))
                    g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                if (cell != null && cell.Value != null)
                {
                    Rectangle inner = Rectangle.Inflate(rect, -Padding, -Padding);
                    System.Drawing.Image image = cell.Value as System.Drawing.Image;
                    if (image != null)
                    {
                        float scale = Math.Min(1f, Math.Min((float)inner.Width / image.Width, (float)inner.Height / image.Height));
                        g.DrawImage(image, inner.X, inner.Y, image.Width * scale, image.Height * scale);
                    }
                    else
                    {
                        Font font = cell.View != null && cell.View.Font != null ? cell.View.Font : Font;
                        Color fore = cell.View != null ? cell.View.ForeColor : ForeColor;
                        using (StringFormat format = new StringFormat())
                        using (Brush brush = new SolidBrush(fore))
                        {
                            format.LineAlignment = StringAlignment.Center;
                            format.Trimming = StringTrimming.EllipsisCharacter;
                            if (cell.View == null || !cell.View.WordWrap)
                                format.FormatFlags = StringFormatFlags.NoWrap;
                            g.DrawString(cell.Value.ToString(), font, brush, inner, format);
                        }
                    }
                }
                x += width;
                c += (cell == null ? 1 : Math.Max(1, cell.ColumnSpan)) - 1;
            }
        }

        /// <summary>
        /// The whole grid, every visible row and every column, whatever is scrolled.
        /// </summary>
        internal Bitmap Render(Range range)
        {
            int width = Math.Max(1, SpanWidth(range.Start.Column, range.End.Column - range.Start.Column + 1));
            int height = 0;
            for (int r = range.Start.Row; r <= range.End.Row; r++)
                if (_rows[r].Visible)
                    height += _rows[r].Height;
            Bitmap bitmap = new Bitmap(width, Math.Max(1, height));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(BackColor);
                int top = 0;
                for (int r = range.Start.Row; r <= range.End.Row; r++)
                {
                    if (!_rows[r].Visible)
                        continue;
                    DrawRow(g, r, top, false);
                    top += _rows[r].Height;
                }
            }
            return bitmap;
        }

        private ColumnInfo BorderAt(int x)
        {
            int right = 0;
            foreach (ColumnInfo column in _columns._columns)
            {
                right += column.Width;
                if (Math.Abs(x - right) <= ResizeMargin)
                    return column;
            }
            return null;
        }

        private int ColumnLeft(ColumnInfo column)
        {
            return SpanWidth(0, column.Index);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            int row = RowAt(e.Y);
            if (row >= 0 && row < FixedRows)
            {
                _resizing = BorderAt(e.X);
                if (_resizing != null)
                    _resizeStartWidth = _resizing.Width;
            }
            else if (row >= 0)
                SelectRow(row);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_resizing != null)
            {
                _resizing.Width = Math.Max(10, e.X - ColumnLeft(_resizing));
                Invalidate();
            }
            else
            {
                int row = RowAt(e.Y);
                Cursor = row >= 0 && row < FixedRows && BorderAt(e.X) != null ? Cursors.VSplit : Cursors.Default;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_resizing != null)
            {
                ColumnInfo column = _resizing;
                _resizing = null;
                if (column.Width != _resizeStartWidth)
                    _columns.OnColumnWidthChanged(column);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (_scroll.Visible)
                _scroll.Value = Math.Max(0, Math.Min(_scroll.Maximum - _scroll.LargeChange + 1, _scroll.Value - e.Delta / 120 * 3 * DefaultRowHeight));
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Only the arrow and page keys move the selection in this stub, and the Tab flag is
            // ignored, unlike SourceGrid, where Tab moves the focus between cells.
            int step = 0;
            if ((SpecialKeys & GridSpecialKeys.Arrows) != 0 && e.KeyCode == Keys.Up) step = -1;
            if ((SpecialKeys & GridSpecialKeys.Arrows) != 0 && e.KeyCode == Keys.Down) step = 1;
            if ((SpecialKeys & GridSpecialKeys.PageDownUp) != 0 && e.KeyCode == Keys.PageUp) step = -10;
            if ((SpecialKeys & GridSpecialKeys.PageDownUp) != 0 && e.KeyCode == Keys.PageDown) step = 10;
            if (step == 0)
                return;
            int row = _selection.ActivePosition.Row;
            int target = row;
            for (int r = row + Math.Sign(step), moved = 0; r >= FixedRows && r < RowsCount && moved < Math.Abs(step); r += Math.Sign(step))
            {
                if (_rows[r].Visible)
                {
                    target = r;
                    moved++;
                }
            }
            if (row < FixedRows)
                target = FirstVisibleRow();
            if (target >= 0)
                SelectRow(target);
            e.Handled = true;
        }

        private int FirstVisibleRow()
        {
            for (int r = FixedRows; r < RowsCount; r++)
                if (_rows[r].Visible)
                    return r;
            return -1;
        }

        private void SelectRow(int row)
        {
            _selection.ActivePosition = new Position(row, 0);
            UpdateScrollBar();
            if (_scroll.Visible)
            {
                int top = RowTop(row);
                int fixedHeight = FixedHeight();
                if (top < fixedHeight)
                    _scroll.Value = Math.Max(0, _scroll.Value - (fixedHeight - top));
                else if (top + _rows[row].Height > ClientSize.Height)
                    _scroll.Value = Math.Min(_scroll.Maximum - _scroll.LargeChange + 1, _scroll.Value + top + _rows[row].Height - ClientSize.Height);
            }
            Invalidate();
        }
    }

    /// <summary>
    /// The grid whose cells are set and read by position.
    /// </summary>
    public class Grid : GridVirtual
    {
        public Cells.Cell this[int row, int column]
        {
            get { return GetCell(row, column); }
            set { SetCell(row, column, value); }
        }
    }
}

namespace SourceGrid.Exporter
{
    /// <summary>
    /// Renders a grid into a bitmap.
    /// </summary>
    public class Image
    {
        public System.Drawing.Image Export(GridVirtual grid, Range range)
        {
            return grid.Render(range);
        }
    }
}
