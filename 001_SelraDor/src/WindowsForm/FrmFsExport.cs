/*
 * Lets the user choose which room parameters from the active Revit document go into the exported
 * finish table, in what order, and under which output names, and also picks the output path. Two
 * lists drive the form: m_FsPropertyList holds the parameters still available (shown in
 * lstRevitField) and m_FsPropertyGrid holds the chosen ones (shown in grdFsField). Most handlers
 * first rebuild m_FsPropertyGrid from the grid rows with GetGridFsProperty, then change the lists,
 * then redraw both controls with LoadList and LoadGrid. Rows whose parameter cell is empty or
 * shows STR_ANY_FIELD are free-value rows of type any, and mappings can be saved to or read from a
 * two-column Shift_JIS CSV. After OK, the caller reads Properties, InvisibleProperty and FilePath.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using SelraDor.FinschedData;
using SelraDor.Properties;
using SelraDor.RoomData;

namespace SelraDor.WindowsForm
{
    public partial class FrmFsExport : System.Windows.Forms.Form
    {
        #region 初期化

        /// <summary>
        /// Text shown in the parameter column for rows that carry no Revit parameter. LoadGrid
        /// writes it and IsGridRowAnyField maps it back to an empty name, so both must use this
        /// same value.
        /// </summary>
        private static string STR_ANY_FIELD = Resources.STR_ANY_FIELD;
        /// <summary>
        /// Cell indexes into grdFsField rows; they follow the column order colOutputName,
        /// colParamName set in InitializeComponent.
        /// </summary>
        private static int COL_FIELD_NAME = 0;
        private static int COL_PARAM_NAME = 1;

        /// <summary>
        /// Source of room parameter names for the active document; kept so btnTmpImport can fetch a
        /// fresh list.
        /// </summary>
        private RoomsData m_RoomsData { get; set; }
        /// <summary>
        /// Parameters not yet chosen. btnAdd indexes this list with list box indexes, which line up
        /// only while every entry has a non-empty ParamName, because LoadList skips the others.
        /// </summary>
        private List<FsProperty> m_FsPropertyList { get; set; }
        /// <summary>
        /// Chosen parameters in grid order. After the user edits or adds rows it is stale until
        /// GetGridFsProperty runs again.
        /// </summary>
        private List<FsProperty> m_FsPropertyGrid { get; set; }

        /// <summary>
        /// Returns the grid list itself, so btnTmpImport clears and refills m_FsPropertyGrid
        /// through this property.
        /// </summary>
        public List<FsProperty> Properties
        {
            get { return m_FsPropertyGrid; }
        }

        /// <summary>
        /// Copied from chkNoDispSheet only in btnOK_Click after a path was chosen; otherwise it
        /// stays false.
        /// </summary>
        public bool InvisibleProperty
        {
            get { return m_InvisibleProperty; }
            set
            {
                m_InvisibleProperty = value;
            }
        }
        private bool m_InvisibleProperty;

        /// <summary>
        /// Set by ShowSaveFileDialog to the full chosen path; btnTmpExport writes its CSV there
        /// and, after OK, it names the xlsx target.
        /// </summary>
        public String FilePath
        {
            get { return m_FilePath; }
            set
            {
                m_FilePath = value;
            }
        }
        private String m_FilePath;

        /// <summary>
        /// When false while DialogResult is OK, FrmFsExport_FormClosing cancels the close. btnOK
        /// carries DialogResult.OK from the designer, so this flag is what keeps the form open when
        /// the save dialog is cancelled.
        /// </summary>
        private bool m_FormClosingChkFlg = true;

        /// <summary>
        /// The grid starts with the level entry, then the name entry; every other document
        /// parameter starts out in the available list.
        /// </summary>
        public FrmFsExport(
            ExternalCommandData commandData)
        {
            InitializeComponent();

            m_FsPropertyGrid = new List<FsProperty>();
            m_RoomsData = new RoomsData(
                    commandData.Application.ActiveUIDocument.Document);
            // May return null; then both the list box and the grid start empty.
            m_FsPropertyList = m_RoomsData.GetRoomParameterName(
                (BuiltInParameterGroup)0);

            if (m_FsPropertyList != null)
            {
                // The level entry found by the FsProperty.LevelByFixParam predicate is moved out
                // of the available list into the grid. If none is found, a fix entry with ID -1
                // named by the resource is made instead, so the grid holds it whenever the list is
                // non-null.
                FsProperty propertyLevel
                    = m_FsPropertyList.Find(FsProperty.LevelByFixParam);

                if (propertyLevel != null)
                {
                    m_FsPropertyList.Remove(propertyLevel);
                }
                else
                {
                    propertyLevel = new FsProperty(
                        -1, Resources.ROOM_PARAMNAME_LEVEL, Resources.ROOM_PARAMNAME_LEVEL, FsProperty.ParamTypes.fix);
                }

                m_FsPropertyGrid.Add(propertyLevel);

                // Same move for the entry found by NameByFixParam, placed second in the grid.
                FsProperty propertyName
                    = m_FsPropertyList.Find(FsProperty.NameByFixParam);
                if (propertyName != null)
                {
                    m_FsPropertyList.Remove(propertyName);
                }
                else
                {
                    propertyName = new FsProperty(
                        -1, Resources.ROOM_PARAMNAME_NAME, Resources.ROOM_PARAMNAME_NAME, FsProperty.ParamTypes.fix);
                }

                m_FsPropertyGrid.Add(propertyName);
            }

            // Runs after both removals, so neither entry shows in the list box.
            LoadList();
            LoadGrid();
        }

        /// <summary>
        /// 画面読込
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmFsExport_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region リストビュー

        /// <summary>
        /// リストビューにプロパティパラメータを追加する
        /// </summary>
        private void LoadList()
        {
            // Cleared first because this runs after every move; items are rebuilt from
            // m_FsPropertyList in order.
            lstRevitField.Items.Clear();
            if (m_FsPropertyList == null)
            {
                return;
            }

            foreach (FsProperty param in m_FsPropertyList)
            {
                if (param != null)
                {
                    // Null entries and entries with an empty ParamName are not shown, but they
                    // stay in m_FsPropertyList.
                    if (!String.IsNullOrEmpty(param.ParamName))
                    {
                        lstRevitField.Items.Add(param.ParamName);
                    }
                }
            }
        }
        #endregion

        #region データグリッドビュー

        /// <summary>
        /// データグリッドビューにプロパティパラメータを追加する
        /// </summary>
        private void LoadGrid()
        {
            grdFsField.Rows.Clear();

            foreach (FsProperty property in m_FsPropertyGrid)
            {
                if (property != null)
                {
                    // Normalizes the stored object itself, not only the displayed text, so after
                    // drawing an any entry holds STR_ANY_FIELD as its ParamName until
                    // GetGridFsProperty maps it back to empty.
                    if (property.FieldName == null)
                    {
                        property.FieldName = string.Empty;
                    }

                    if (String.IsNullOrEmpty(property.ParamName))
                    {
                        property.ParamName = FrmFsExport.STR_ANY_FIELD;
                    }

                    // Values must follow COL_FIELD_NAME then COL_PARAM_NAME.
                    grdFsField.Rows.Add(
                        new object[] {
                            property.FieldName,
                            property.ParamName
                        }
                    );
                }
            }
        }


        /// <summary>
        /// データグリッドビューからプロパティパラメータ
        /// (オブジェクトコレクション)を読み取る
        /// </summary>
        private void GetGridFsProperty()
        {
            // Builds new FsProperty objects from the cells, so only ParamName, FieldName,
            // ParamType and ID come from the grid; objects added earlier by btnAdd are replaced.
            m_FsPropertyGrid.Clear();

            foreach (DataGridViewRow row in grdFsField.Rows)
            {
                // Skips the trailing "*" placeholder row the user types into.
                if (row.IsNewRow == false)
                {
                    FsProperty property = new FsProperty();
                    String paramName = "";

                    // Leaves paramName empty for an empty, STR_ANY_FIELD or null parameter cell,
                    // which selects type any below.
                    this.IsGridRowAnyField(row, ref paramName);
                    property.ParamName = paramName;

                    if (row.Cells[COL_FIELD_NAME].Value != null)
                    {
                        property.FieldName = row.Cells[COL_FIELD_NAME].Value.ToString();
                    }

                    if (String.IsNullOrEmpty(property.ParamName))
                    {
                        property.ParamType = FsProperty.ParamTypes.any;
                    }
                    else
                    {
                        property.ParamType = FsProperty.ParamTypes.fix;
                    }

                    // ID is the 0-based row index, so the third row gets 2; imported entries in
                    // btnTmpImport instead count from 1.
                    property.ID = row.Index;
                    m_FsPropertyGrid.Add(property);
                }
            }
        }
        #endregion

        #region 保存ダイアログ

        /// <summary>
        /// 保存ダイアログを表示する
        /// </summary>
        /// <returns></returns>
        private DialogResult ShowSaveFileDialog(bool IsTemplateMode)
        {
            // One dialog serves both purposes: CSV for the field mapping template, xlsx for the
            // table itself. DefaultExt and Filter are reset on each call so the other mode's
            // settings do not carry over.
            if (IsTemplateMode)
            {
                saveFileDlg.DefaultExt = Resources.CSV_EXT;
                saveFileDlg.Filter = Resources.CSV_FILTER;
            }
            else
            {
                saveFileDlg.DefaultExt = Resources.XLSX_EXT;
                saveFileDlg.Filter = Resources.XLSX_FILTER;
            }

            //// 保存ダイアログ表示
            DialogResult result = saveFileDlg.ShowDialog();

            // On cancel, m_FilePath keeps whatever it held before.
            if (result != DialogResult.OK)
            {
                //// キャンセルの場合
                return result;
            }

            //// フルパスファイル名取得
            this.m_FilePath = saveFileDlg.FileName;

            //// ファイル名のみを保存ダイアログファイル名に設定
            saveFileDlg.FileName = Path.GetFileNameWithoutExtension(this.m_FilePath);

            //// フルパスファイル名のあるものか?
            if (File.Exists(this.m_FilePath))
            {
                ////フルパスファイル名を削除
                FileInfo fi = new FileInfo(this.m_FilePath);
                // Any existing file at the chosen path is deleted right away, before anything is
                // written. The read-only flag is cleared first because FileInfo.Delete throws on a
                // read-only file.
                if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    //// 読取専用解除
                    fi.Attributes = FileAttributes.Normal;
                }
                //// 指定したパスのファイルを削除
                fi.Delete();
            }

            return DialogResult.OK;
        }
        #endregion

        #region コントロールボタン処理
        /// <summary>
        /// OKボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(
            object sender,
            EventArgs e)
        {
            // Reset on each click so an earlier cancel does not keep blocking the close.
            m_FormClosingChkFlg = true;

            //// CHECKOK: 保存ダイアログ
            if (this.ShowSaveFileDialog(false) != DialogResult.OK)
            {
                //// キャンセルの場合 画面を終了しない
                m_FormClosingChkFlg = false;
                // The button's DialogResult.OK still starts a close; FormClosing cancels it
                // because the flag is now false.
                return;
            }

            //// データグリッドビューからプロパティパラメータを取得
            GetGridFsProperty();

            //// プロパティーシート非表示チェックボックス選択状態の取得
            this.m_InvisibleProperty = chkNoDispSheet.Checked;

            //// 画面を閉じる
            Close();
            // The grid list and flag are filled before Close, so the caller sees the final values
            // after the dialog returns.
            return;
        }

        /// <summary>
        /// キャンセルボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(
            object sender,
            EventArgs e)
        {
            //// 画面を閉じる
            Close();
            // FormClosing blocks a close only when DialogResult is OK and the flag is false.
            return;
        }

        /// <summary>
        /// リストにあるプロパティパラメータを
        /// データグリッドビューに追加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>  
        private void btnAdd_Click(
            object sender,
            EventArgs e)
        {
            //// 選択されているプロパティパラメータが一つも無い場合
            if (lstRevitField.SelectedIndices.Count < 1)
            {
                //// 何も行わない
                return;
            }

            //// データグリッドビューからプロパティパラメータを取得
            GetGridFsProperty();

            //// すべてリストに何か表示されてるパラメータの分だけ
            for (int i = 0; i < lstRevitField.SelectedIndices.Count; i++)
            {
                //// リストボックスで選択されているインデックスを取得
                int index = lstRevitField.SelectedIndices[i];

                // Guards against a list box index past the end of m_FsPropertyList; picked entries
                // are appended in the order of SelectedIndices, after the rows already in the
                // grid.
                if (index < m_FsPropertyList.Count)
                {
                    //// リストビューで選択されているパラメータを
                    //// プロパティパラメータリストに追加
                    m_FsPropertyGrid.Add(
                        m_FsPropertyList.ElementAt(
                        index));
                }
            }

            //// リストビューで選択されているパラメータを
            //// プロパティパラメータリストから削除
            for (int i = lstRevitField.SelectedIndices.Count - 1; 0 <= i; i--)
            {
                //// リストビューで選択されているインデックスを取得
                int index = lstRevitField.SelectedIndices[i];
                if (index < m_FsPropertyList.Count)
                {
                    //// リストビューで選択されているパラメータを
                    //// プロパティパラメータリストから削除
                    m_FsPropertyList.RemoveAt(
                        index);
                }
            }

            //// リストにプロパティパラメータを追加
            LoadList();
            //// データグリッドビューにプロパティパラメータを追加
            LoadGrid();
            return;
        }

        /// <summary>
        /// データグリッドビューにあるプロパティパラメータを
        /// リストに移動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            //// 選択されているプロパティパラメータが一つも無い場合
            if (grdFsField.SelectedRows.Count < 1)
            {
                //// 何も行わない
                return;
            }

            //// データグリッドビューからプロパティパラメータを取得
            GetGridFsProperty();

            //// データグリッドビューのすべてに何か表示されてるパラメータの分だけ
            // Last row first, so each removal leaves the indexes still to come in place.
            foreach (DataGridViewRow row in grdFsField.SelectedRows.Cast<DataGridViewRow>().OrderByDescending(r => r.Index))
            {
                //// 該当行のインデックスを取得
                int index = row.Index;

                // Each removed row goes to the end of the available list, not back to its earlier
                // place. grdFsField_SelectionChanged disables this button when the selection holds
                // a free-value row or the level or name row.
                if (index < m_FsPropertyGrid.Count)
                {
                    //// 該当行のパラメータをリストに移動
                    m_FsPropertyList.Add(
                        m_FsPropertyGrid.ElementAt(
                        index));

                    //// 該当プロパティパラメータを削除
                    m_FsPropertyGrid.RemoveAt(
                        index);
                }
            }

            //// リストにプロパティパラメータを追加
            LoadList();

            //// データグリッドビューにプロパティパラメータを追加
            LoadGrid();
            return;
        }

        /// <summary>
        /// プロパティパラメータ削除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(
            object sender,
            EventArgs e)
        {
            //// 選択されているプロパティパラメータが一つも無い場合
            if (grdFsField.SelectedRows.Count < 1)
            {
                //// 何も行わない
                return;
            }

            //// データグリッドビューのすべてに何か表示されてるパラメータの分だけ
            foreach (DataGridViewRow row in grdFsField.SelectedRows)
            {
                // Only free-value rows are deleted here, straight from the grid. Parameter rows
                // stay, and grdFsField_SelectionChanged disables this button whenever one is
                // selected; GetGridFsProperty then resyncs m_FsPropertyGrid with the remaining
                // rows.
                if (row.IsNewRow == false)
                {
                    string paramName = "";
                    if (IsGridRowAnyField(row, ref paramName))
                    {
                        //// プロパティパラメータリストから削除
                        grdFsField.Rows.Remove(row);
                    }
                }
            }

            //// データグリッドビューからプロパティパラメータを取得
            GetGridFsProperty();

            return;
        }

        /// <summary>
        /// プロパティパラメータ上へ移動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            //// 選択されているプロパティパラメータが一つだけでない場合
            if (grdFsField.SelectedRows.Count != 1)
            {
                //// 何も行わない
                return;
            }

            // Exactly one row must be selected, checked above.
            DataGridViewRow row = grdFsField.SelectedRows[0];


            // Row 0 cannot move up, and the placeholder row is never moved.
            if ((row.IsNewRow == false) && (0 < row.Index))
            {
                //// データグリッドビューからプロパティパラメータを取得
                GetGridFsProperty();

                if (row.Index < m_FsPropertyGrid.Count)
                {
                    //// プロパティパラメータ取得（上に移動する対象）
                    FsProperty item
                        = m_FsPropertyGrid[row.Index];

                    //// 移動パラメータを消す
                    m_FsPropertyGrid.RemoveAt(
                        row.Index);

                    // With row 3 selected, the item is taken out and reinserted at index 2, and
                    // after redrawing row 2 is selected.
                    int Dindex = row.Index - 1;
                    //// 上の行に追加
                    m_FsPropertyGrid.Insert(
                        Dindex,
                        item);

                    //// プロパティパラメータ一覧表示
                    LoadGrid();
                    // LoadGrid recreates every row and drops the selection. Selecting the moved
                    // row again keeps repeated clicks moving the same item.
                    grdFsField.ClearSelection();
                    grdFsField.Rows[Dindex].Selected = true;
                }
            }

            return;
        }

        /// <summary>
        /// プロパティパラメータ下へ移動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            //// 選択されているプロパティパラメータが一つだけでない場合
            if (grdFsField.SelectedRows.Count != 1)
            {
                //// 何も行わない
                return;
            }

            DataGridViewRow row = grdFsField.SelectedRows[0];

            // NewRowIndex - 1 is the last data row: with four data rows the placeholder is index
            // 4, so row 3 cannot move down.
            if ((row.IsNewRow == false) && (row.Index != grdFsField.NewRowIndex - 1))
            {
                //// データグリッドビューからプロパティパラメータを取得
                GetGridFsProperty();

                if (row.Index < m_FsPropertyGrid.Count)
                {
                    //// プロパティパラメータ取得（下に移動する対象）
                    FsProperty item
                        = m_FsPropertyGrid[row.Index];

                    //// 移動パラメータを消す
                    m_FsPropertyGrid.RemoveAt(
                        row.Index);

                    // Inserting at Index + 1 into the shortened list puts the item one place
                    // lower. With row 1 selected, it goes back in at index 2, below the former row
                    // 2.
                    int Dindex = row.Index + 1;
                    //// 下の行に追加
                    m_FsPropertyGrid.Insert(
                        Dindex,
                        item);

                    //// プロパティパラメータ一覧表示
                    LoadGrid();
                    grdFsField.ClearSelection();
                    grdFsField.Rows[Dindex].Selected = true;
                }
            }

            return;
        }

        /// <summary>
        /// 「出力フィールド読込」ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTmpImport_Click(object sender, EventArgs e)
        {
            // Only the filter is set; DefaultExt csv and the initial file name come from the
            // designer.
            openFileDlg.Filter = Resources.CSV_FILTER;

            if (openFileDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            //// 木型パラメータ対応表をクリア
            this.Properties.Clear();

            // Read as Shift_JIS, the same encoding btnTmpExport writes; each line is one mapping.
            string[] table = System.IO.File.ReadAllLines(
                openFileDlg.FileName,
                Encoding.GetEncoding("shift_jis"));

            long count = 1;
            foreach (string line in table)
            {
                // Each line is split on every character of CSV_SEPARATOR. Column 0 is the output
                // name and column 1 the parameter; extra columns are ignored, and quoted
                // separators get no special handling.
                string[] coulmns = line.Split(
                        Resources.CSV_SEPARATOR.ToCharArray());

                // Lines with fewer than two columns are skipped and use no ID. Lines "A,B", "x"
                // and "C," give IDs 1 and 2, the second of type any since its parameter is empty.
                if (coulmns.Count() >= 2)
                {
                    FsProperty properts = new FsProperty();
                    properts.ParamType = FsProperty.ParamTypes.fix;
                    properts.ID = count;
                    properts.FieldName = coulmns[0];
                    properts.ParamName = coulmns[1];

                    if (String.IsNullOrEmpty(properts.ParamName))
                    {
                        properts.ParamType = FsProperty.ParamTypes.any;
                    }

                    this.Properties.Add(properts);
                    count++;
                }
            }

            // If the file lacks them, the level and then the name entry are appended at the end
            // with ID Count + 1. Three rows read give the level ID 4 and the name ID 5.
            if (this.Properties.Find(FsProperty.LevelByFixParam) == null)
            {
                //// // 削除プロパティレベルパラメータ作成
                FsProperty properts
                    = new FsProperty(
                        (this.Properties.Count + 1), Resources.ROOM_PARAMNAME_LEVEL, Resources.ROOM_PARAMNAME_LEVEL, FsProperty.ParamTypes.fix);
                this.Properties.Add(
                    properts);
            }

            if (this.Properties.Find(FsProperty.NameByFixParam) == null)
            {
                //// // 削除プロパティ名称パラメータ作成
                FsProperty properts
                    = new FsProperty(
                        (this.Properties.Count + 1), Resources.ROOM_PARAMNAME_NAME, Resources.ROOM_PARAMNAME_NAME, FsProperty.ParamTypes.fix);
                this.Properties.Add(
                    properts);
            }

            //// 見直されたプロパティパラメータをリストから削除
            m_FsPropertyList = m_RoomsData.GetRoomParameterName(
                (BuiltInParameterGroup)0);
            // Collects names of fix entries that have no matching parameter in the document, for
            // the warning below.
            List<string> changeParameterList = new List<string>();

            foreach (FsProperty property in this.Properties)
            {
                if (property.ParamType == FsProperty.ParamTypes.fix)
                {
                    // 一致したパラメータ名称のindex取得
                    int index = 0;
                    // Linear search for the first available parameter with the same name; index
                    // ends equal to Count when none matches.
                    foreach (FsProperty prop in m_FsPropertyList)
                    {
                        if (prop.ParamName == property.ParamName)
                        {
                            break;
                        }
                        index++;
                    }

                    if (index < m_FsPropertyList.Count)
                    {
                        // A matched parameter leaves the available list so the list box never
                        // offers it next to its grid row.
                        m_FsPropertyList.RemoveAt(index);
                    }
                    else
                    {
                        //// 存在しないパラメータを「任意の値」に整形
                        changeParameterList.Add(property.ParamName);
                        // An unmatched entry becomes a free-value row. This includes the level or
                        // name entry added above when the document has no such parameter.
                        property.ParamType = FsProperty.ParamTypes.any;
                        property.ParamName = String.Empty;
                    }
                }
            }

            //// リストにプロパティパラメータを追加
            LoadList();
            //// データグリッドビューにプロパティパラメータを追加
            LoadGrid();

            // The warning shows each missing name on its own tab-indented line after the resource
            // message.
            if (changeParameterList.Count > 0)
            {
                //// 存在しないパラメータが見つかった場合
                //// ワーニングを表示
                string warningMsg = Resources.WARNIG_MSG_CHANGEPRAMTYPE + "\n\n";
                foreach (string changeParameter in changeParameterList)
                {
                    warningMsg += "\t";
                    warningMsg += changeParameter;
                    warningMsg += "\n";
                }
                MessageBox.Show(warningMsg, Resources.APPNAME);
            }

            return;
        }

        /// <summary>
        /// 「出力フィールド保存」ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTmpExport_Click(object sender, EventArgs e)
        {
            //// CHECKOK: 保存ダイアログ
            if (this.ShowSaveFileDialog(true) != DialogResult.OK)
            {
                // On cancel nothing is written. On OK, ShowSaveFileDialog has already deleted any
                // file at the path.
                return;
            }

            //// データグリッドビューからプロパティパラメータを取得
            GetGridFsProperty();

            //// 木型パラメータ対応表出力
            string[] table
                = new string[this.Properties.Count];
            int count = 0;
            foreach (FsProperty properts
                         in this.Properties)
            {
                // Free-value rows are written with an empty second column, which btnTmpImport
                // turns back into type any.
                string outParam
                    ="";
                if (!String.IsNullOrEmpty(properts.ParamName))
                {
                    outParam
                        = properts.ParamName.ToString();
                }

                // One line per grid row in grid order: output name, separator, parameter name.
                table[count]
                    = properts.FieldName
                    .ToString() + Resources.CSV_SEPARATOR
                    + outParam;
                count++;
            }

            // WriteAllLines creates the file again at FilePath, in Shift_JIS to match the import.
            System.IO.File.WriteAllLines(
                this.FilePath, table,
                Encoding.GetEncoding(
                        "shift_jis"));
            return;
        }

        /// <summary>
        /// プロパティパラメータ選択中
        /// （ボタン使用可能制御）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdFsField_SelectionChanged(object sender, EventArgs e)
        {
            // anyFieldFlg marks a free-value row in the selection, etcParamFlg a row without a
            // free value, and defParamFlg the level or name row.
            bool anyFieldFlg = false;
            bool etcParamFlg = false;
            bool defParamFlg = false;

            string paramName;
            foreach (DataGridViewRow row in grdFsField.SelectedRows)
            {
                paramName = "";
                // IsGridRowAnyField returns false for a null parameter cell, so a selected
                // placeholder row counts as a parameter row and disables delete.
                if (this.IsGridRowAnyField(row, ref paramName))
                {
                    anyFieldFlg = true;
                }
                else
                {
                    etcParamFlg = true;
                    if (!String.IsNullOrEmpty(paramName))
                    {
                        // The level and name rows are found by comparing names with the resources,
                        // not by ParamType.
                        if (paramName.CompareTo(Resources.ROOM_PARAMNAME_LEVEL) == 0
                            || paramName.CompareTo(Resources.ROOM_PARAMNAME_NAME) == 0)
                        {
                            defParamFlg = true;
                        }
                    }
                }
            }

            // 選択にパラメータを含む場合、削除ボタン無効
            if (etcParamFlg)
            {
                // Selecting one free-value row and the level row disables both buttons: the level
                // row disables delete and the free-value row disables remove.
                this.btnDel.Enabled = false;
            }
            else
            {
                this.btnDel.Enabled = true;
            }

            // 選択に任意値の行または既定パラメータを含む場合、除去ボタン無効
            if (anyFieldFlg || defParamFlg)
            {
                this.btnRemove.Enabled = false;
            }
            else
            {
                this.btnRemove.Enabled = true;
            }
            return;
        }
        #endregion

        private void FrmFsExport_FormClosing(
            object sender,
            FormClosingEventArgs e)
        {
            // Closes with any result other than OK, such as cancel or the title bar close, are
            // never blocked here.
            if (this.DialogResult != DialogResult.OK)
            {
                return;
            }

            if (m_FormClosingChkFlg == false)
            {
                // The save dialog was cancelled in btnOK_Click, so the form stays open for another
                // try.
                e.Cancel = true;
            }
            return;
        }

        private void grdFsField_UserAddedRow(
            object sender,
            DataGridViewRowEventArgs e)
        {
            // .NET raises this once, when a fresh "*" row is appended below the row the user
            // types in: e.Row is that new row and the added row the one above it (with 3 data rows
            // the added row is index 3 and e.Row is index 4). Mono raises it first when the user
            // enters the "*" row, e.Row being that row, so the row above is a finished one whose
            // parameter cell holds a value; it is left. Mono's second raise is the .NET one.
            var rowIndex = (e.Row.IsNewRow == true) ? e.Row.Index - 1 : e.Row.Index;
            // A row whose parameter cell already holds a value is left as it is.
            if (grdFsField.Rows[rowIndex].Cells[COL_PARAM_NAME].Value != null)
            {
                return;
            }
            //// 木型NAME取得
            if (grdFsField.Rows[rowIndex].Cells[COL_FIELD_NAME].Value != null)
            {
                MessageBox.Show(grdFsField.Rows[rowIndex].Cells[COL_FIELD_NAME].Value.ToString());
            }

            // colParamName is read-only, so typed rows get STR_ANY_FIELD here and become
            // free-value rows.
            grdFsField.Rows[rowIndex].Cells[COL_PARAM_NAME].Value
                = FrmFsExport.STR_ANY_FIELD;    //// パラメータ名を「任意値」に
            return;
        }

        /// <summary>
        /// Returns true and sets paramName to empty when the parameter cell is empty or equals
        /// STR_ANY_FIELD, and returns false with the cell text otherwise. For a null cell it
        /// returns false and leaves paramName as the caller passed it, which is "" at every call
        /// here.
        /// </summary>
        private bool IsGridRowAnyField(
            DataGridViewRow row,
            ref string paramName)
        {
            bool ret = false;

            if (row.Cells[COL_PARAM_NAME].Value != null)
            {
                if (String.IsNullOrEmpty(row.Cells[COL_PARAM_NAME].Value.ToString())
                    || String.Compare(row.Cells[COL_PARAM_NAME].Value.ToString(),
                    FrmFsExport.STR_ANY_FIELD) == 0)
                {
                    paramName = String.Empty;
                    ret = true;
                }
                else
                {
                    paramName = row.Cells[COL_PARAM_NAME].Value.ToString();
                    ret = false;
                }
            }
            return ret;
        }

    }
}
