// Stand-in for Excel's interop assembly: a worksheet of a ClosedXML book.
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet
    {
        internal const int MaxRows = 1048576;
        internal const int MaxColumns = 16384;

        private readonly Workbook m_Book;

        internal Worksheet(Workbook book, IXLWorksheet xl)
        {
            m_Book = book;
            Xl = xl;
        }

        internal IXLWorksheet Xl { get; }

        public string Name
        {
            get { return Xl.Name; }
            set { Xl.Name = value; }
        }

        public XlSheetVisibility Visible
        {
            // A very hidden sheet reads as xlSheetHidden here; Excel reports it as
            // xlSheetVeryHidden.
            get { return (Xl.Visibility == XLWorksheetVisibility.Visible) ? XlSheetVisibility.xlSheetVisible : XlSheetVisibility.xlSheetHidden; }
            set { Xl.Visibility = (value == XlSheetVisibility.xlSheetVisible) ? XLWorksheetVisibility.Visible : XLWorksheetVisibility.Hidden; }
        }

        public Range Cells
        {
            get { return new Range(this, 1, 1, MaxRows, MaxColumns, RangeKind.Cells); }
        }

        public Range Rows
        {
            get { return new Range(this, 1, 1, MaxRows, MaxColumns, RangeKind.Rows); }
        }

        public Range Columns
        {
            get { return new Range(this, 1, 1, MaxRows, MaxColumns, RangeKind.Columns); }
        }

        /// <summary>From the first to the last cell that holds a value or a format; A1 on an empty sheet.</summary>
        public Range UsedRange
        {
            get
            {
                IXLRange used = Xl.RangeUsed(XLCellsUsedOptions.All);
                if (used == null)
                {
                    return new Range(this, 1, 1, 1, 1, RangeKind.Cells);
                }
                IXLRangeAddress address = used.RangeAddress;
                return new Range(this, address.FirstAddress.RowNumber, address.FirstAddress.ColumnNumber,
                    address.LastAddress.RowNumber, address.LastAddress.ColumnNumber, RangeKind.Cells);
            }
        }

        /// <summary>Range[cell1, cell2] with A1 addresses.</summary>
        public SheetRanges Range
        {
            get { return new SheetRanges(this); }
        }

        public void Activate()
        {
            m_Book.Active = Xl;
        }
    }

    public class SheetRanges
    {
        private readonly Worksheet m_Sheet;

        internal SheetRanges(Worksheet sheet)
        {
            m_Sheet = sheet;
        }

        public Range this[object Cell1, object Cell2]
        {
            get
            {
                // Only address strings work here. A Range passed as Cell1 or Cell2, which Excel
                // accepts, is turned into text here and does not parse.
                IXLRangeAddress address = m_Sheet.Xl.Range(Cell1 + ":" + Cell2).RangeAddress;
                return new Range(m_Sheet, address.FirstAddress.RowNumber, address.FirstAddress.ColumnNumber,
                    address.LastAddress.RowNumber, address.LastAddress.ColumnNumber, RangeKind.Cells);
            }
        }
    }
}
