/*
 * Drives a visible Excel instance through COM: it starts the application, opens or creates one
 * workbook, and then finds, adds, renames or hides sheets by name before saving and closing. Every
 * instance method except ReleaseComObject works on the shared m_App and m_Book fields. StartExcel
 * must run before StartWorkBook, and StartWorkBook must run before any sheet method. The teardown
 * order is EndWorkBook and then EndExcel, each of which releases and clears its field. Most
 * failures are rethrown as a plain Exception whose message is a resource text, "@", the
 * operation's resource name, a blank line and the inner message.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;

namespace SelraDor.ExcelIO
{
    internal class ExcelOperator
    {
        /// <summary>
        /// Set by StartExcel and cleared by EndExcel; the workbook and sheet methods assume it is
        /// non-null.
        /// </summary>
        protected Excel._Application m_App; // Excel Address

        /// <summary>
        /// Holds the single workbook that the sheet methods and SaveWorkBook act on; it is replaced
        /// on each StartWorkBook call and cleared by EndWorkBook.
        /// </summary>
        protected Excel._Workbook m_Book; // Excel Address

        protected void StartExcel()
        {
            try
            {
                // Excel.Application is the class that Excel's CLSID names; no COM lookup is needed
                m_App = new Excel.Application();
                // Excel is visible
                m_App.Application.Visible = true;
            }
            catch (Exception e)
            {
                throw new Exception(Properties.Resources.ERROR_MSG
                    + @"@" + Properties.Resources.EXCEL_START_FUNCNAME + "\n\n" + e.Message);
            }
        }

        protected void EndExcel()
        {
            if (m_App == null) { return; }
            try
            {
                // Turning alerts off stops Quit from blocking on a save prompt for any workbook
                // still open with unsaved changes.
                m_App.DisplayAlerts = false; // close message
                m_App.Quit(); // App End
            }
            catch (Exception e)
            {
                throw new Exception(Properties.Resources.ERROR_MSG
                    + @"@" + Properties.Resources.EXCEL_END_FUNCNAME + "\n\n" + e.Message);
            }
            finally
            {
                // Runs even when Quit throws, so the COM reference (if any) is released and m_App is
                // reset for the next StartExcel.
                ReleaseComObject(m_App); // free excel from memory
                m_App = null; // Excel address is empty
            }
        }

        protected void StartWorkBook(string fileName = null)
        {
            try
            {
                // A null or empty name creates a new blank workbook instead of opening a file.
                if (string.IsNullOrEmpty(fileName))
                {
                    m_Book = m_App.Workbooks.Add();
                }
                else
                {
                    // file open
                    m_App.Workbooks.Open(fileName);
                    // Open's result is not kept, so the opened book is taken as the last entry in
                    // the 1-based Workbooks collection.
                    m_Book = m_App.Workbooks[m_App.Workbooks.Count];
                }
                // The book is activated so that Excel's active window shows this workbook.
                m_Book.Activate(); // Select current BOOK
            }
            catch (Exception e)
            {
                throw new Exception(Properties.Resources.ERROR_MSG
                    + @"@" + Properties.Resources.EXCEL_BOOK_CREATE_FUNCNAME + "\n\n" + e.Message);
            }
        }

        protected void SaveWorkBook(string FilePath)
        {
            // Returns quietly without saving if Excel or the workbook was never started.
            if (m_App == null || m_Book == null) { return; }

            Excel.XlFileFormat fileFormat = Excel.XlFileFormat.xlWorkbookNormal;
            string fileExtension = Path.GetExtension(FilePath); //Save File Format
            // Lowercasing lets ".XLSX" or ".Xltx" match the cases below.
            fileExtension = fileExtension.ToLower();
            switch (fileExtension)
            {
                case ".xlsx":
                    fileFormat = Excel.XlFileFormat.xlOpenXMLWorkbook;
                    break;
                case ".xltx":
                    fileFormat = Excel.XlFileFormat.xlOpenXMLTemplate;
                    break;
                // Any extension other than the two above throws before SaveAs runs, so the
                // xlWorkbookNormal default is never passed to SaveAs.
                default:
                    throw new Exception(Properties.Resources.ERROR_MSG
                        + @"@" + Properties.Resources.EXCEL_BOOK_SAVE_FUNCNAME + "\n\n" + Properties.Resources.ERROR_MSG_OUTOF_FILEFORMAT);
            }

            try
            {
                // File Save
                m_Book.SaveAs(FilePath, fileFormat, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Missing.Value);
            }
            catch (Exception e)
            {
                throw new Exception(Properties.Resources.ERROR_MSG
                    + @"@" + Properties.Resources.EXCEL_BOOK_SAVE_FUNCNAME + "\n\n" + e.Message);
            }
        }

        protected void EndWorkBook()
        {
            if (m_Book == null) { return; }
            try
            {
                // Passing false discards unsaved changes, so SaveWorkBook must be called first to
                // keep them.
                m_Book.Close(false); // close without saving
            }
            catch (Exception e)
            {
                throw new Exception(Properties.Resources.ERROR_MSG
                    + @"@" + Properties.Resources.EXCEL_BOOK_CLOSE_FUNCNAME + "\n\n" + e.Message);
            }
            finally
            {
                ReleaseComObject(m_Book); // free
                m_Book = null; // empty address
            }
        }

        /// <summary>
        /// Releases a COM object; null and other objects are left to the garbage collector.
        /// </summary>
        protected static void ReleaseComObject(object obj)
        {
            if (obj != null && Marshal.IsComObject(obj)) { Marshal.ReleaseComObject(obj); }
        }

        protected int GetSheetIndex(string sheetName)
        {
            int index = 0;
            // Walks the sheets in tab order and returns a 1-based position. For example, with
            // sheets A, B and C, looking up "B" returns 2.
            foreach (Excel.Worksheet sht in m_Book.Sheets) // Sheet Check Loop
            {
                if (sht.Name == sheetName) { return index + 1; }
                index++;
            }
            // Reached only when no name matched. With A, B and C, the loop leaves index at 3, so 3
            // >= 3 gives 0, which means not found.
            return (index >= m_Book.Sheets.Count) ? 0 : index + 1;
        }

        protected int CreateSheet(string sheetName, bool absolutelyCreateAlreadyExisted, ref string newSheetName)
        {
            int index = GetSheetIndex(sheetName);
            if (index != 0)
            {
                // An existing sheet gives its index back, unless the caller demands a fresh sheet,
                // in which case 0 signals that none was created.
                return (absolutelyCreateAlreadyExisted == false) ? index : 0;
            }
            try
            {
                // Excel inserts the new sheet before the current sheet and makes it active, which
                // is why the next line can rename it through ActiveSheet.
                m_Book.Worksheets.Add();
                ((dynamic)m_Book.ActiveSheet).Name = sheetName; // Name Alter with dynamic
                // The index is looked up again after the rename because the insert shifts the
                // positions of the later sheets.
                index = GetSheetIndex(sheetName);
            }
            catch (Exception e)
            {
                throw new Exception(Properties.Resources.ERROR_MSG
                    + @"@" + Properties.Resources.EXCEL_SHEET_NEW_FUNCNAME + "\n\n" + e.Message);
            }
            return index;
        }

        // specified sheet visible or not
        protected bool VisibleSheet(string sheetName, bool visible)
        {
            int index = GetSheetIndex(sheetName);
            // An unknown sheet name returns false without touching the workbook.
            if (index == 0) { return false; }
            bool ret = true;
            try
            {
                if (visible)
                {
                    ((dynamic)m_Book.Worksheets[index]).Visible = Excel.XlSheetVisibility.xlSheetVisible;
                }
                else
                {
                    ((dynamic)m_Book.Worksheets[index]).Visible = Excel.XlSheetVisibility.xlSheetHidden;
                }
            }
            catch (Exception e)
            {
                ret = false;
                throw new Exception(Properties.Resources.ERROR_MSG
                    + @"@" + Properties.Resources.EXCEL_SHEET_VISIBLE + "\n\n" + e.Message);
            }
            return ret;
        }

        /// <summary>
        /// Specified each Sheet Last Column Index Number
        /// </summary>
        /// <param name="objSheet">target Sheet</param>
        /// <param name="targetRow">check Row</param>
        /// <returns>Last Column Index Number</returns>
        public static long GetLastCol(Excel.Worksheet objSheet, long targetRow = 0)
        {
            long LastCol = 0;
            try
            {
                if (targetRow <= 0)
                {
                    // Column gives the absolute sheet column, not a position within UsedRange. For
                    // example, if UsedRange is B2:D5, Columns.Count is 3, and the third column is
                    // D, so the result is 4.
                    LastCol = ((dynamic)objSheet.UsedRange.Columns[objSheet.UsedRange.Columns.Count]).Column;
                }
                else
                {
                    // The search starts at the sheet's last column; if that cell holds text, it is
                    // taken as the answer.
                    LastCol = objSheet.Columns.Count;
                    string strCellValue = ((dynamic)objSheet.Cells[targetRow, objSheet.Columns.Count]).Value2;
                    if (string.IsNullOrEmpty(strCellValue))
                    {
                        // End(xlToLeft) jumps left to the nearest non-empty cell, like Ctrl+Left,
                        // and gives the last filled column of targetRow.
                        LastCol = ((dynamic)objSheet.Cells[targetRow, objSheet.Columns.Count]).End(Excel.XlDirection.xlToLeft).Column;
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception(Properties.Resources.ERROR_MSG
                    + @"@" + Properties.Resources.EXCEL_RANGE_LASTCOL + "\n\n" + e.Message);
            }
            return LastCol;
        }

        /// <summary>
        /// Specified each Sheet Last Row Index Number
        /// </summary>
        /// <param name="objSheet">target Sheet</param>
        /// <param name="targetCol">check Col</param>
        /// <returns>Last Row Index Number</returns>
        public static long GetLastRow(Excel.Worksheet objSheet, long targetCol = 0)
        {
            long LastRow = 0;
            try
            {
                if (targetCol <= 0)
                {
                    // The row equivalent of GetLastCol: for a UsedRange of B2:D5 the result is row
                    // 5.
                    LastRow = ((dynamic)objSheet.UsedRange.Rows[objSheet.UsedRange.Rows.Count]).Row;
                }
                else
                {
                    LastRow = objSheet.Rows.Count;
                    string strCellValue = ((dynamic)objSheet.Cells[LastRow, targetCol]).Value2;
                    if (string.IsNullOrEmpty(strCellValue))
                    {
                        // End(xlUp) climbs from the bottom of the sheet to the last non-empty cell
                        // in column targetCol.
                        LastRow = ((dynamic)objSheet.Cells[LastRow, targetCol]).End(Excel.XlDirection.xlUp).Row;
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception(Properties.Resources.ERROR_MSG
                    + @"@" + Properties.Resources.EXCEL_RANGE_LASTROW + "\n\n" + e.Message);
            }
            return LastRow;
        }
    }
}
