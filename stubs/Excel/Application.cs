// Stand-in for Excel's interop assembly: the application and its open workbooks. There is no
// window, so Visible and DisplayAlerts are only kept.
using System;
using System.Collections;
using System.Collections.Generic;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public interface _Application
    {
        Application Application { get; }
        bool Visible { get; set; }
        bool DisplayAlerts { get; set; }
        Workbooks Workbooks { get; }
        void Quit();
    }

    public class Application : _Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        Application _Application.Application
        {
            get { return this; }
        }

        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
        public Workbooks Workbooks { get; }

        public void Quit()
        {
            foreach (Workbook book in Workbooks.ToArray())
            {
                book.Close(false);
            }
        }
    }

    public class Workbooks : IEnumerable
    {
        private readonly List<Workbook> m_Books = new List<Workbook>();

        public int Count
        {
            get { return m_Books.Count; }
        }

        /// <summary>1-based, in the order the books were opened.</summary>
        public Workbook this[object index]
        {
            get { return m_Books[Convert.ToInt32(index) - 1]; }
        }

        /// <summary>A new book with one sheet.</summary>
        public Workbook Add()
        {
            var xl = new XLWorkbook();
            xl.AddWorksheet("Sheet1");
            return Opened(new Workbook(this, xl));
        }

        /// <summary>Throws for a missing or unreadable file.</summary>
        public Workbook Open(string Filename)
        {
            return Opened(new Workbook(this, new XLWorkbook(Filename)));
        }

        public IEnumerator GetEnumerator()
        {
            return m_Books.GetEnumerator();
        }

        internal Workbook[] ToArray()
        {
            return m_Books.ToArray();
        }

        internal void Closed(Workbook book)
        {
            m_Books.Remove(book);
        }

        private Workbook Opened(Workbook book)
        {
            m_Books.Add(book);
            return book;
        }
    }
}
