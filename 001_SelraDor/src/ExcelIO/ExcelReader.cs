/*
 * Loads a workbook into a Finsched: the property sheet is read first into FsProperty items, and
 * those items then decide which header columns of the internal sheet become FsInternal rows. Read
 * starts Excel and opens the workbook. If either named sheet is missing, or any step throws, it
 * shows a message box and returns false. Its finally blocks close the workbook and Excel even on
 * those early returns. Property IDs are 1-based row positions, and internal rows key their values
 * by those IDs through the column-to-ID map held in a field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;

using SelraDor.FinschedData;
using SelraDor.Properties;


namespace SelraDor.ExcelIO
{
    internal class ExcelReader : ExcelOperator
    {
        /// <summary>
        /// Maps a header column index on the internal sheet to the ID of the property whose field
        /// name matches it; cleared and refilled on each read.
        /// </summary>
        private Dictionary<long, long> m_HeaderColAndPropID;

        public ExcelReader() : base()
        {
            m_HeaderColAndPropID = new Dictionary<long, long>();
        }

        /// <summary>
        /// readData is filled in place, and FsProperties is assigned before the internal sheet is
        /// looked up, so a missing internal sheet returns false with the properties already set and
        /// FsInternals untouched.
        /// </summary>
        public bool Read(string filePath, ref Finsched readData)
        {
            bool result = true;
            try
            {
                StartExcel();
                
                try
                {
                    StartWorkBook(filePath);

                    int indexOfsheet;
                    indexOfsheet = GetSheetIndex(Resources.EXCEL_SHEETNAME_PROPERTY);
                    if (indexOfsheet <= 0)
                    {
                        MessageBox.Show(Resources.EXCEL_SHEETNAME_PROPERTY + Resources.ERROR_MSG_NOTFOUND,
                            Resources.APPNAME);
                        return false;
                    }

                    List<FsProperty> fsProperty = new List<FsProperty>();
                    // Starting at row 1 means the property sheet has no header row; its first row
                    // is already data.
                    ReadProperty(indexOfsheet, 1, 1, ref fsProperty);
                    readData.FsProperties = fsProperty;

                    indexOfsheet = GetSheetIndex(Resources.EXCEL_SHEETNAME_INTERNAL);
                    if (indexOfsheet <= 0)
                    {
                        MessageBox.Show(Resources.EXCEL_SHEETNAME_INTERNAL + Resources.ERROR_MSG_NOTFOUND,
                            Resources.APPNAME);
                        return false;
                    }

                    List<FsInternal> fsInternal = new List<FsInternal>();
                    // Row 1 is passed here as the header row, so ReadInternal takes data from row
                    // 2 onward.
                    ReadInternal(indexOfsheet, 1, 1, readData.FsProperties, ref fsInternal);
                    readData.FsInternals = fsInternal;
                }
                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show(e.Message, Resources.APPNAME);
                    result = false;
                }
                finally
                {
                    EndWorkBook();
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, Resources.APPNAME);
                result = false;
            }
            finally
            {
                EndExcel();
            }

            return result;
        }

        /// <summary>
        /// Reads rows down from startRow until the first empty cell in startCol. Each row gives a
        /// field name from startCol and a parameter name from the next column. A row with no
        /// parameter name becomes type any; any other row becomes fix. IDs count rows read, so
        /// three rows give IDs 1, 2 and 3 whatever startRow is.
        /// </summary>
        private void ReadProperty(long indexOfSheets, long startRow, long startCol, ref List<FsProperty> props)
        {
            Excel.Worksheet adjSheet = null;

            try
            {
                adjSheet = m_Book.Sheets[indexOfSheets];
                adjSheet.Activate();

                long iRow = 1;
                for (long row = startRow; row <= adjSheet.Rows.Count; ++row)
                {
                    if (string.IsNullOrEmpty(Convert.ToString(adjSheet.Cells[row, startCol].Value2)))
                    {
                        break;
                    }

                    FsProperty fsProperty = new FsProperty();
                    fsProperty.ID = iRow;
                    fsProperty.FieldName = Convert.ToString(adjSheet.Cells[row, startCol].Value2);
                    fsProperty.ParamName = Convert.ToString(adjSheet.Cells[row, startCol + 1].Value2); 
                    fsProperty.ParamType = FsProperty.ParamTypes.fix;
                    if (string.IsNullOrEmpty(fsProperty.ParamName))
                    {
                        fsProperty.ParamType = FsProperty.ParamTypes.any;
                    }
                    props.Add(fsProperty);

                    ++iRow;
                }
            }
            catch (Exception e)
            {
                // Only the message is carried up to Read, which shows it in a message box.
                throw new System.Exception(e.Message);
            }
            finally
            {
                // The sheet is released whether the loop ends normally or throws.
                ReleaseComObject(adjSheet);
            }
        }

        private void ReadInternal(long indexOfSheets, long startRow, long startCol, List<FsProperty> props, ref List<FsInternal> readData)
        {
            Excel.Worksheet adjSheet = null;
           
            try
            {
                adjSheet = m_Book.Sheets[indexOfSheets];
                adjSheet.Activate();

                // ヘッダ列と項目IDの関係性を抽出
                m_HeaderColAndPropID.Clear();
                // The map is a field reused across reads, so it must be emptied before this
                // sheet's headers are mapped.
                SetHeaderColAndPropID(adjSheet, startRow, startCol, props, ref m_HeaderColAndPropID);

                // Every row from just below the header to the row GetLastRow returns is read.
                long endRow = GetLastRow(adjSheet, -1);
                for (long row = startRow + 1; row <= endRow; ++row)
                {
                    FsInternal retRow = new FsInternal();
                    // Only mapped columns are read, and empty cells add no entry, so FieldValues
                    // can lack some property IDs. Non-null values are stored through ToString, so
                    // numbers arrive as strings.
                    foreach (KeyValuePair<long, long> kvp in m_HeaderColAndPropID)
                    {
                        if (adjSheet.Cells[row, kvp.Key].Value2 != null)
                        {
                            string value = adjSheet.Cells[row, kvp.Key].Value2.ToString();
                            retRow.FieldValues.Add(kvp.Value, value);
                        }
                    }
                    // Each row in range is added, even one whose mapped cells are all empty.
                    readData.Add(retRow);
                }
            }
            catch (Exception e)
            {
                throw new System.Exception(e.Message);
            }
            finally
            {
                ReleaseComObject(adjSheet);
            }
        }

        /// <summary>
        /// ヘッダ行・ヘッダ列インデックスと、項目IDの紐づけを行う
        /// </summary>
        private bool SetHeaderColAndPropID(
            Excel.Worksheet objSheet,
            long headerRow,
            long startCol,
            List<FsProperty> props,
            ref Dictionary<long, long> HeaderColAndPropID)
        {
            // A null sheet yields false without touching the map; ReadInternal ignores the return
            // value.
            if (objSheet == null)
            {
                return false;
            }

            bool retVal = false;

            try
            {
                // For each property, the first header cell from startCol to the last column that
                // equals its field name and is not yet claimed gets mapped. Headers A, A in
                // columns 1 and 2 with properties A (ID 1) and A (ID 2) give 1→1 and 2→2. A
                // property with no matching header gets no column.
                long iEndCol = GetLastCol(objSheet, headerRow);

                foreach (FsProperty fsProp in props)
                {
                    for (long col = startCol; col <= iEndCol; ++col)
                    {
                        string strHeader = Convert.ToString(objSheet.Cells[headerRow, col].Value2);
                        if (strHeader == fsProp.FieldName && !HeaderColAndPropID.ContainsKey(col))
                        {
                            HeaderColAndPropID.Add(col, fsProp.ID);
                            break;
                        }
                    }
                }

                retVal = true;
            }
            catch (Exception e)
            {
                retVal = false;
                throw new System.Exception(e.Message);
            }

            return retVal;
        }
    }
}
