// Stand-in for Excel's interop assembly: a workbook on a ClosedXML book, its sheets in tab order,
// and the active sheet.
using System;
using System.Collections;
using System.Linq;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public interface _Workbook
    {
        Sheets Sheets { get; }
        Sheets Worksheets { get; }
        dynamic ActiveSheet { get; }
        void Activate();
        void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode,
            object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local);
        void Close(object SaveChanges);
    }

    public class Workbook : _Workbook
    {
        private readonly Workbooks m_Workbooks;

        internal Workbook(Workbooks workbooks, XLWorkbook xl)
        {
            m_Workbooks = workbooks;
            Xl = xl;
            Active = xl.Worksheets.FirstOrDefault(ws => ws.TabActive) ?? xl.Worksheet(1);
        }

        internal XLWorkbook Xl { get; }
        internal IXLWorksheet Active { get; set; }

        public Sheets Sheets
        {
            get { return new Sheets(this); }
        }

        public Sheets Worksheets
        {
            get { return new Sheets(this); }
        }

        public dynamic ActiveSheet
        {
            get { return new Worksheet(this, Active); }
        }

        /// <summary>
        /// Does nothing, unlike Excel, which makes this workbook the active one.
        /// </summary>
        public void Activate()
        {
        }

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode,
            object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            // Only the two Open XML formats are written; any other FileFormat, such as
            // xlWorkbookNormal, throws here where Excel would save it. Password and the other
            // options are ignored.
            var format = (XlFileFormat)FileFormat;
            if (format != XlFileFormat.xlOpenXMLWorkbook && format != XlFileFormat.xlOpenXMLTemplate)
            {
                throw new NotSupportedException("File format " + format + " is not supported.");
            }
            foreach (IXLWorksheet ws in Xl.Worksheets)
            {
                ws.TabActive = false;
                ws.TabSelected = false;
            }
            Active.TabActive = true;
            Active.TabSelected = true;
            Xl.SaveAs((string)Filename);
        }

        public void Close(object SaveChanges)
        {
            // SaveChanges is ignored and nothing is saved, unlike Excel, which saves first when it
            // is true.
            Xl.Dispose();
            m_Workbooks.Closed(this);
        }
    }

    /// <summary>The sheets of a book: 1-based, in tab order.</summary>
    public class Sheets : IEnumerable
    {
        private readonly Workbook m_Book;

        internal Sheets(Workbook book)
        {
            m_Book = book;
        }

        public int Count
        {
            get { return m_Book.Xl.Worksheets.Count; }
        }

        public dynamic this[object Index]
        {
            get { return new Worksheet(m_Book, m_Book.Xl.Worksheet(Convert.ToInt32(Index))); }
        }

        /// <summary>A new sheet before the active one, which it becomes.</summary>
        public dynamic Add()
        {
            int number = Count + 1;
            while (m_Book.Xl.Worksheets.Contains("Sheet" + number))
            {
                number++;
            }
            m_Book.Active = m_Book.Xl.Worksheets.Add("Sheet" + number, m_Book.Active.Position);
            return new Worksheet(m_Book, m_Book.Active);
        }

        public IEnumerator GetEnumerator()
        {
            return m_Book.Xl.Worksheets.OrderBy(ws => ws.Position).Select(ws => new Worksheet(m_Book, ws)).GetEnumerator();
        }
    }
}
