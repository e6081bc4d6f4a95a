// Stand-in for Excel's interop assembly: a rectangle of cells on a ClosedXML sheet, seen as cells,
// rows or columns as Excel does (Count and the indexer follow that view).
using System;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    internal enum RangeKind { Cells, Rows, Columns }

    public class Range
    {

        private readonly Worksheet m_Sheet;
        private readonly int m_Row1, m_Col1, m_Row2, m_Col2;
        private readonly RangeKind m_Kind;

        internal Range(Worksheet sheet, int row1, int col1, int row2, int col2, RangeKind kind)
        {
            m_Sheet = sheet;
            m_Row1 = row1;
            m_Col1 = col1;
            m_Row2 = row2;
            m_Col2 = col2;
            m_Kind = kind;
        }

        private IXLRange Xl
        {
            get { return m_Sheet.Xl.Range(m_Row1, m_Col1, m_Row2, m_Col2); }
        }

        private IXLCell FirstCell
        {
            get { return m_Sheet.Xl.Cell(m_Row1, m_Col1); }
        }

        /// <summary>The index-th row, column or cell, as the range is seen (1-based).</summary>
        public dynamic this[object index]
        {
            get
            {
                int i = Convert.ToInt32(index);
                switch (m_Kind)
                {
                    case RangeKind.Rows:
                        return new Range(m_Sheet, m_Row1 + i - 1, m_Col1, m_Row1 + i - 1, m_Col2, RangeKind.Rows);
                    case RangeKind.Columns:
                        return new Range(m_Sheet, m_Row1, m_Col1 + i - 1, m_Row2, m_Col1 + i - 1, RangeKind.Columns);
                    default:
                        int width = m_Col2 - m_Col1 + 1;
                        return this[(i - 1) / width + 1, (i - 1) % width + 1];
                }
            }
        }

        /// <summary>The cell at row and column, counted from the range's first cell.</summary>
        public dynamic this[object row, object column]
        {
            get
            {
                int r = m_Row1 + Convert.ToInt32(row) - 1;
                int c = m_Col1 + Convert.ToInt32(column) - 1;
                return new Range(m_Sheet, r, c, r, c, RangeKind.Cells);
            }
        }

        public int Row
        {
            get { return m_Row1; }
        }

        public int Column
        {
            get { return m_Col1; }
        }

        public int Count
        {
            get
            {
                long rows = m_Row2 - m_Row1 + 1;
                long columns = m_Col2 - m_Col1 + 1;
                return checked((int)(m_Kind == RangeKind.Rows ? rows : m_Kind == RangeKind.Columns ? columns : rows * columns));
            }
        }

        public Range Rows
        {
            get { return new Range(m_Sheet, m_Row1, m_Col1, m_Row2, m_Col2, RangeKind.Rows); }
        }

        public Range Columns
        {
            get { return new Range(m_Sheet, m_Row1, m_Col1, m_Row2, m_Col2, RangeKind.Columns); }
        }

        public Range EntireColumn
        {
            get { return new Range(m_Sheet, 1, m_Col1, Worksheet.MaxRows, m_Col2, RangeKind.Columns); }
        }

        /// <summary>
        /// The first cell's value as Excel gives it: null when empty, text, a number as double
        /// (dates and times too), or bool. Setting it sets every cell of the range.
        /// </summary>
        public object Value2
        {
            // Unlike Excel, which returns a two-dimensional array for a range of more than one
            // cell, this stub always gives only the first cell's value; an error cell gives text
            // here, where Excel gives an integer error code.
            get
            {
                XLCellValue value = FirstCell.Value;
                switch (value.Type)
                {
                    case XLDataType.Blank:
                        return null;
                    case XLDataType.Text:
                        return value.GetText();
                    case XLDataType.Boolean:
                        return value.GetBoolean();
                    case XLDataType.Error:
                        return value.ToString();
                    default:
                        return value.GetUnifiedNumber();
                }
            }
            set
            {
                XLCellValue cellValue;
                if (value == null)
                {
                    cellValue = Blank.Value;
                }
                else if (value is string text)
                {
                    cellValue = text;
                }
                else if (value is bool flag)
                {
                    cellValue = flag;
                }
                else
                {
                    cellValue = Convert.ToDouble(value);
                }
                Xl.Value = cellValue;
            }
        }

        public Font Font
        {
            get { return new Font(Xl.Style.Font); }
        }

        public Interior Interior
        {
            get { return new Interior(Xl.Style.Fill); }
        }

        public Borders Borders
        {
            get { return new Borders(Xl); }
        }

        /// <summary>
        /// Excel's Ctrl+arrow from the first cell: to the edge of the block of filled cells it
        /// stands in, else to the next filled cell, else to the sheet's edge.
        /// </summary>
        public Range End(XlDirection Direction)
        {
            bool up = Direction == XlDirection.xlUp;
            IEnumerable<IXLCell> line = up
                ? m_Sheet.Xl.Column(m_Col1).CellsUsed(XLCellsUsedOptions.Contents)
                : m_Sheet.Xl.Row(m_Row1).CellsUsed(XLCellsUsedOptions.Contents);
            var filled = new HashSet<int>(line.Select(cell => up ? cell.Address.RowNumber : cell.Address.ColumnNumber));

            int at = up ? m_Row1 : m_Col1;
            if (at > 1 && filled.Contains(at) && filled.Contains(at - 1))
            {
                while (at > 1 && filled.Contains(at - 1))
                {
                    at--;
                }
            }
            else
            {
                at = filled.Where(i => i < at).DefaultIfEmpty(1).Max();
            }
            return up ? new Range(m_Sheet, at, m_Col1, at, m_Col1, RangeKind.Cells) : new Range(m_Sheet, m_Row1, at, m_Row1, at, RangeKind.Cells);
        }

        /// <summary>The address in "$A$1" form ("$A$1:$B$2" for more than one cell).</summary>
        public string Address(object RowAbsolute, object ColumnAbsolute, object ReferenceStyle, object External, object RelativeTo)
        {
            // All five arguments are ignored and the address is always absolute A1, unlike Excel,
            // which honours relative and R1C1 requests.
            string first = "$" + XLHelper.GetColumnLetterFromNumber(m_Col1) + "$" + m_Row1;
            if (m_Row1 == m_Row2 && m_Col1 == m_Col2)
            {
                return first;
            }
            return first + ":$" + XLHelper.GetColumnLetterFromNumber(m_Col2) + "$" + m_Row2;
        }

        /// <summary>Fits the widths of the range's columns that hold something; empty ones stay.</summary>
        public void AutoFit()
        {
            // Column widths are always fitted, even for a Rows range, where Excel would fit row
            // heights instead.
            IXLColumn last = m_Sheet.Xl.LastColumnUsed();
            int lastColumn = Math.Min(m_Col2, (last != null) ? last.ColumnNumber() : 0);
            if (lastColumn >= m_Col1)
            {
                m_Sheet.Xl.Columns(m_Col1, lastColumn).AdjustToContents();
            }
        }
    }

    /// <summary>Colours are Excel's palette indexes (1 to 56), which are the file's indexed colours 8 to 63.</summary>
    public class Font
    {
        private readonly IXLFont m_Font;

        internal Font(IXLFont font)
        {
            m_Font = font;
        }

        public bool Bold
        {
            get { return m_Font.Bold; }
            set { m_Font.Bold = value; }
        }

        public int ColorIndex
        {
            // Has no getter, and special values such as Excel's none or automatic indexes give an
            // invalid colour here instead of clearing it.
            set { m_Font.FontColor = XLColor.FromIndex(value + 7); }
        }
    }

    public class Interior
    {
        private readonly IXLFill m_Fill;

        internal Interior(IXLFill fill)
        {
            m_Fill = fill;
        }

        public int ColorIndex
        {
            set { m_Fill.BackgroundColor = XLColor.FromIndex(value + 7); }
        }
    }

    public class Borders
    {
        private readonly IXLRange m_Range;

        internal Borders(IXLRange range)
        {
            m_Range = range;
        }

        public Border this[XlBordersIndex Index]
        {
            get { return new Border(m_Range, Index); }
        }
    }

    public class Border
    {
        private readonly IXLRange m_Range;
        private readonly XlBordersIndex m_Index;

        internal Border(IXLRange range, XlBordersIndex index)
        {
            m_Range = range;
            m_Index = index;
        }

        public XlLineStyle LineStyle
        {
            // The value set is ignored and every edge gets a thin line, which matches Excel only
            // for xlContinuous at its default weight.
            set
            {
                XLBorderStyleValues style = XLBorderStyleValues.Thin;
                switch (m_Index)
                {
                    case XlBordersIndex.xlEdgeTop:
                        m_Range.FirstRow().Style.Border.TopBorder = style;
                        break;
                    case XlBordersIndex.xlEdgeBottom:
                        m_Range.LastRow().Style.Border.BottomBorder = style;
                        break;
                    case XlBordersIndex.xlEdgeLeft:
                        m_Range.FirstColumn().Style.Border.LeftBorder = style;
                        break;
                    case XlBordersIndex.xlEdgeRight:
                        m_Range.LastColumn().Style.Border.RightBorder = style;
                        break;
                    case XlBordersIndex.xlInsideHorizontal:
                        foreach (IXLRangeRow row in m_Range.Rows().Take(m_Range.RowCount() - 1))
                        {
                            row.Style.Border.BottomBorder = style;
                        }
                        break;
                    case XlBordersIndex.xlInsideVertical:
                        foreach (IXLRangeColumn column in m_Range.Columns().Take(m_Range.ColumnCount() - 1))
                        {
                            column.Style.Border.RightBorder = style;
                        }
                        break;
                }
            }
        }
    }
}
