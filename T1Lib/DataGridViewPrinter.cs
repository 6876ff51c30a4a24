using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace T1Lib
{
    /// <summary>
    /// Prints the visible rows and columns of a DataGridView, in display order, page by page: the
    /// title at the top of each page, a header row, as many rows as fit and the page number at the
    /// foot. Columns wider than one page together are split into sets; every row is printed for
    /// one set before the next set starts. Call DrawDataGridView from PrintPage until it returns
    /// false; each BeginPrint of the document starts again from the first page.
    /// </summary>
    public class DataGridViewPrinter
    {
        private readonly DataGridView _Grid;
        private readonly PrintDocument _Document;
        private readonly bool _CenterOnPage;
        private readonly bool _WithTitle;
        private readonly string _Title;
        private readonly Font _TitleFont;
        private readonly Color _TitleColor;
        private readonly bool _WithPaging;
        private readonly string _PageWord;

        private List<List<DataGridViewColumn>> _ColumnSets;
        private List<DataGridViewRow> _Rows;
        private int _SetIndex;
        private int _RowIndex;
        private int _PageNumber;

        public DataGridViewPrinter(DataGridView grid, PrintDocument document, bool centerOnPage, bool withTitle, string title,
                                   Font titleFont, Color titleColor, bool withPaging, string pageWord)
        {
            _Grid = grid;
            _Document = document;
            _CenterOnPage = centerOnPage;
            _WithTitle = withTitle;
            _Title = title;
            _TitleFont = titleFont;
            _TitleColor = titleColor;
            _WithPaging = withPaging;
            _PageWord = pageWord;
            _Document.BeginPrint += delegate { Reset(); };
        }

        private void Reset()
        {
            _ColumnSets = null;
            _SetIndex = 0;
            _RowIndex = 0;
            _PageNumber = 0;
        }

        /// <summary>
        /// Draws the next page; returns true while pages remain.
        /// </summary>
        public bool DrawDataGridView(Graphics g)
        {
            PageSettings page = _Document.DefaultPageSettings;
            RectangleF area = new RectangleF(page.Margins.Left, page.Margins.Top,
                page.Bounds.Width - page.Margins.Left - page.Margins.Right,
                page.Bounds.Height - page.Margins.Top - page.Margins.Bottom);

            if (_ColumnSets == null)
                Prepare(area.Width);

            Font font = _Grid.Font;
            float rowHeight = font.GetHeight(g) + 6;
            float bottom = area.Bottom - (_WithPaging ? rowHeight : 0);
            float y = area.Top;

            if (_WithTitle)
            {
                SizeF size = g.MeasureString(_Title, _TitleFont, (int)area.Width);
                float x = _CenterOnPage ? area.Left + (area.Width - size.Width) / 2 : area.Left;
                using (Brush brush = new SolidBrush(_TitleColor))
                    g.DrawString(_Title, _TitleFont, brush, new RectangleF(x, y, size.Width + 1, size.Height));
                y += size.Height + rowHeight / 2;
            }

            List<DataGridViewColumn> columns = _ColumnSets.Count > 0 ? _ColumnSets[_SetIndex] : new List<DataGridViewColumn>();
            float tableWidth = 0;
            foreach (DataGridViewColumn column in columns)
                tableWidth += ColumnWidth(column, area.Width);
            float left = _CenterOnPage ? area.Left + (area.Width - tableWidth) / 2 : area.Left;

            StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.LineAlignment = StringAlignment.Center;

            // Header row
            float xh = left;
            foreach (DataGridViewColumn column in columns)
            {
                RectangleF cell = new RectangleF(xh, y, ColumnWidth(column, area.Width), rowHeight);
                g.FillRectangle(Brushes.LightGray, cell);
                g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
                g.DrawString(column.HeaderText, font, Brushes.Black, cell, format);
                xh += cell.Width;
            }
            y += rowHeight;

            // At least one row goes on each page, so a short page cannot stop the printing.
            bool first = true;
            while (_RowIndex < _Rows.Count && (first || y + rowHeight <= bottom))
            {
                DataGridViewRow row = _Rows[_RowIndex];
                float x = left;
                foreach (DataGridViewColumn column in columns)
                {
                    RectangleF cell = new RectangleF(x, y, ColumnWidth(column, area.Width), rowHeight);
                    g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
                    object value = row.Cells[column.Index].FormattedValue;
                    g.DrawString(value == null ? "" : value.ToString(), font, Brushes.Black, cell, format);
                    x += cell.Width;
                }
                y += rowHeight;
                _RowIndex++;
                first = false;
            }

            _PageNumber++;
            if (_WithPaging)
            {
                string text = _PageWord + " " + _PageNumber;
                SizeF size = g.MeasureString(text, font);
                g.DrawString(text, font, Brushes.Black, area.Left + (area.Width - size.Width) / 2, area.Bottom - size.Height);
            }

            if (_RowIndex >= _Rows.Count)
            {
                _SetIndex++;
                _RowIndex = 0;
            }
            bool more = _SetIndex < _ColumnSets.Count;
            if (!more)
                Reset();
            return more;
        }

        private static float ColumnWidth(DataGridViewColumn column, float pageWidth)
        {
            return Math.Min(column.Width, pageWidth);
        }

        /// <summary>
        /// Splits the visible columns, in display order, into sets that fit the page width, and
        /// takes the visible rows (not the new-row placeholder).
        /// </summary>
        private void Prepare(float pageWidth)
        {
            _ColumnSets = new List<List<DataGridViewColumn>>();
            List<DataGridViewColumn> set = new List<DataGridViewColumn>();
            float width = 0;
            // Mono's GetFirstColumn/GetNextColumn find no column, so the visible ones are sorted here.
            List<DataGridViewColumn> visible = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in _Grid.Columns)
            {
                if (column.Visible)
                    visible.Add(column);
            }
            visible.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            foreach (DataGridViewColumn column in visible)
            {
                float w = ColumnWidth(column, pageWidth);
                if (set.Count > 0 && width + w > pageWidth)
                {
                    _ColumnSets.Add(set);
                    set = new List<DataGridViewColumn>();
                    width = 0;
                }
                set.Add(column);
                width += w;
            }
            if (set.Count > 0)
                _ColumnSets.Add(set);

            _Rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in _Grid.Rows)
            {
                if (row.Visible && !row.IsNewRow)
                    _Rows.Add(row);
            }
        }
    }
}
