/*
 * Exports a Finsched object to a new Excel workbook with two sheets. The property sheet lists each
 * property's field name beside its parameter name. The internal sheet has a bold, coloured header
 * row of field names, then one row per FsInternal entry, framed with grid borders and autofitted
 * columns. Write runs the steps in order: start Excel, open a workbook, create and fill each
 * sheet, optionally hide the property sheet, and save to FilePath. The inherited base supplies
 * m_Book and the start, end and release helpers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using SelraDor.FinschedData;

namespace SelraDor.ExcelIO
{
    class ExcelWriter : ExcelOperator
    {
        /// <summary>
        /// Palette ColorIndex values applied by WriteInternalHeader: this one for the header cells'
        /// fill, HEADER_ROW_FONT_COL for their font.
        /// </summary>
        static int HEADER_ROW_INTERIOR_COL = 23;
        static int HEADER_ROW_FONT_COL     = 2;

        public ExcelWriter()
        {
        }

        /// <summary>
        /// Returns false when any step throws, after showing the message in a box. The nested
        /// finally blocks close the workbook before Excel, whether or not writing failed. The outer
        /// catch also receives failures from StartExcel and from EndWorkBook itself.
        /// </summary>
        public bool Write( Finsched alldata )
        {
            bool ret_val = true;
            try
            {
                StartExcel();

                try
                {
                    StartWorkBook();

                    // The same ref string is passed to both CreateSheet calls, and its value is
                    // not read afterwards in this method.
                    string index_name = "";
                    int index = CreateSheet( Properties.Resources.EXCEL_SHEETNAME_PROPERTY, false, ref index_name );

                    WriteProperty( index, 1, 1, alldata.FsProperties );

                    index = CreateSheet( Properties.Resources.EXCEL_SHEETNAME_INTERNAL, false, ref index_name );
                    WriteInternal( index, 1, 1, alldata );

                    // Hiding happens just before saving, so the saved file keeps the property
                    // sheet hidden while the internal sheet stays visible.
                    if ( alldata.InvisibleProperty )
                    {
                        VisibleSheet( Properties.Resources.EXCEL_SHEETNAME_PROPERTY, false );
                    }

                    SaveWorkBook( alldata.FilePath );
                }
                catch ( Exception ex )
                {
                    MessageBox.Show( ex.Message, Properties.Resources.APPNAME );
                    ret_val = false;
                }
                finally
                {
                    EndWorkBook();
                }
            }
            catch ( Exception ex )
            {
                MessageBox.Show( ex.Message, Properties.Resources.APPNAME );
                ret_val = false;
            }
            finally
            {
                EndExcel();
            }

            return ret_val;
        }

        /// <summary>
        /// Writes one row per property downward from startRow: FieldName in startCol and ParamName
        /// in the next column. For example, three properties starting at (1,1) fill A1:B3, and an
        /// empty list writes nothing.
        /// </summary>
        void WriteProperty( long indexOfSheets, long startRow, long startCol, List<FsProperty> props )
        {
            Excel.Worksheet objSheet = null;

            try
            {
                objSheet = (Excel.Worksheet)m_Book.Sheets[indexOfSheets];
                objSheet.Activate();

                long cur_row = startRow;
                long cur_col = startCol;
                foreach ( FsProperty prop in props )
                {
                    objSheet.Cells[cur_row, cur_col].Value2 = prop.FieldName;
                    objSheet.Cells[cur_row, cur_col + 1].Value2 = prop.ParamName;
                    cur_row++;
                }
            }
            catch ( Exception ex )
            {
                // Rewrapping keeps only the message text, which is all that Write displays.
                throw new Exception( ex.Message );
            }
            finally
            {
                ReleaseComObject( objSheet );
            }
        }

        /// <summary>
        /// Fills the sheet at the given index with the header and then the data rows. It then draws
        /// borders over the block from the start cell to the last row and column the base reports,
        /// and autofits every column.
        /// </summary>
        void WriteInternal( long indexOfSheets, long startRow, long startCol, Finsched fsData )
        {
            Excel.Worksheet objSheet = null;
            Excel.Range objRange = null;

            try
            {
                objSheet = (Excel.Worksheet)m_Book.Sheets[indexOfSheets];
                objSheet.Activate();

                WriteInternalHeader( objSheet, startRow, startCol, fsData.FsProperties );

                long cur_col = startCol;
                WriteInternal( objSheet, startRow, cur_col, fsData );

                // The bordered range is built from A1-style addresses of the start cell and of the
                // cell at these returned row and column numbers.
                long last_row = GetLastRow( objSheet );
                long last_col = GetLastCol( objSheet );
                string start_pos = objSheet.Cells[startRow, startCol].Address( Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing );
                string end_pos = objSheet.Cells[last_row, last_col].Address( Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing );
                objRange = objSheet.Range[start_pos, end_pos];

                // The four outer edges plus the inside horizontal and vertical lines together give
                // every cell in the range a full grid.
                List<Excel.XlBordersIndex> borders = new List<Excel.XlBordersIndex>();
                borders.Add( Excel.XlBordersIndex.xlEdgeTop );
                borders.Add( Excel.XlBordersIndex.xlEdgeLeft );
                borders.Add( Excel.XlBordersIndex.xlEdgeRight );
                borders.Add( Excel.XlBordersIndex.xlEdgeBottom );
                borders.Add( Excel.XlBordersIndex.xlInsideHorizontal );
                borders.Add( Excel.XlBordersIndex.xlInsideVertical );
                foreach(Excel.XlBordersIndex border in borders )
                {
                    objRange.Borders[border].LineStyle = Excel.XlLineStyle.xlContinuous;
                }

                objSheet.Cells.EntireColumn.AutoFit();
            }
            catch ( Exception ex )
            {
                throw new Exception( ex.Message );
            }
            finally
            {
                // ReleaseComObject skips null, so a failed lookup leaves nothing to release.
                ReleaseComObject( objSheet );

                if ( objRange != null )
                {
                    ReleaseComObject( objRange );
                }
            }
        }

        /// <summary>
        /// Writes field names left to right across startRow, then styles exactly that span. With
        /// startCol 1 and four properties, cur_col ends at 5, so columns 1 to 4 are bolded and
        /// coloured. An empty list leaves nothing styled.
        /// </summary>
        void WriteInternalHeader( Excel.Worksheet objSheet, long startRow, long startCol, List<FsProperty> props )
        {
            if ( objSheet == null )
            {
                return;
            }

            try
            {
                long cur_row = startRow;
                long cur_col = startCol;
                foreach ( FsProperty prop in props )
                {
                    objSheet.Cells[cur_row, cur_col].Value2 = prop.FieldName;
                    cur_col++;
                }

                for ( long index = startCol; index < cur_col; index++ )
                {
                    objSheet.Cells[cur_row, index].Font.Bold = true;
                    objSheet.Cells[cur_row, index].Interior.ColorIndex = HEADER_ROW_INTERIOR_COL;
                    objSheet.Cells[cur_row, index].Font.ColorIndex = HEADER_ROW_FONT_COL;
                }
            }
            catch ( Exception ex )
            {
                throw new Exception( ex.Message );
            }
        }

        /// <summary>
        /// Data begins on the row after the header, with one row per FsInternal even when its
        /// FieldValues is empty.
        /// </summary>
        void WriteInternal( Excel.Worksheet objSheet, long headerRow, long startCol, Finsched fsData )
        {
            if ( objSheet == null )
            {
                return;
            }

            try
            {
                long cur_row = headerRow + 1;
                long cur_col = startCol;
                foreach ( FsInternal fs_i in fsData.FsInternals )
                {
                    foreach ( KeyValuePair<long, string> field_value in fs_i.FieldValues )
                    {
                        long index = field_value.Key;
                        string value = field_value.Value.ToString();
                        // Each key is a column offset from startCol. With startCol 1, key 0 lands
                        // in column 1 under the first header and key 2 in column 3. Keys need not
                        // be contiguous, and absent keys leave their cells blank.
                        cur_col = startCol + index;
                        objSheet.Cells[cur_row, cur_col].Value2 = value;
                    }
                    cur_row++;
                }
            }
            catch ( Exception ex )
            {
                throw new Exception( ex.Message );
            }
        }
    }
}
