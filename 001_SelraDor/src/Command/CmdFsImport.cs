/*
 * Runs the schedule import in Revit. The user picks a spreadsheet, ExcelReader fills a Finsched,
 * and RoomsData pairs each room that has a level and a location with schedule data. If every room
 * got data, all rooms are written in one transaction and a message box reports the outcome.
 * Otherwise the modeless FrmFsAssoc form opens for manual linking, owned by the Revit main window.
 * The form and the window handle are static, so they outlive a single call, and a new run is
 * refused while the form is still open.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using SelraDor.ExcelIO;
using SelraDor.FinschedData;
using SelraDor.RoomData;
using SelraDor.WindowsForm;

namespace SelraDor.Command
{
    // ★ A for Window Handle
    public class WindowHandle : IWin32Window
    {
        /// <summary>
        /// Wraps a raw window handle so it can be passed where WinForms expects an IWin32Window
        /// owner, as in Form.Show(owner).
        /// </summary>
        public WindowHandle(IntPtr h)
        {
            _hwnd = h;
        }

        public IntPtr Handle
        {
            get { return _hwnd; }
        }

        private IntPtr _hwnd;
    }

    /// <summary>
    /// CmdFSImport (IExternalCommand)
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]
    public class CmdFsImport : IExternalCommand
    {
        #region メンバー変数
        //★ A for Window Handle
        private static WindowHandle _hWndRevit = null;

        /// <summary>
        /// Static so that a later Execute call can see whether the form from an earlier run is
        /// still open; once the form has been disposed, IsDisposed lets the next run proceed.
        /// </summary>
        private static FrmFsAssoc m_frm = null;
        public static FrmFsAssoc FrmFsAssoc
        {
            get { return m_frm; }
        }
        #endregion

        public Result Execute
        (
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements
        )
        {
            // The form is modeless, so without this check a second run could open another form
            // over the same rooms while the first one is still open.
            if ((m_frm != null) && (!m_frm.IsDisposed))
            {
                System.Windows.Forms.MessageBox.Show("データ関連付けダイアログを閉じてから実行して下さい");
                return Result.Cancelled;
            }

            string strFilePath = "";

            // ファイルを開いて、カレントディレクトリ,パスを取得する
            if (openUIDlg(ref strFilePath) != DialogResult.OK)
            {
                return Result.Cancelled;    // キャンセル
            }

            // 工事管理表を取得する
            Finsched finsched = new Finsched();
            try
            {
                var reader = new ExcelReader();
                // Read shows its own error and returns false
                if (!reader.Read(strFilePath, ref finsched)) return Result.Failed;
            }
            catch (Exception ex)
            {
                // Exceptions thrown by the reader are shown with the application name as caption
                // and end the command as Failed.
                System.Windows.Forms.MessageBox.Show(ex.Message, Properties.Resources.APPNAME);
                return Result.Failed;    // 中止
            }

            // データ読込
            RoomsData roomsData = new RoomsData(commandData.Application.ActiveUIDocument.Document);

            // 映し込んだ部屋を取得する
            roomsData.CreateMatchingList(finsched);

            // マッチング
            if (roomsData.SucceedMatching() == true)
            {
                // データ貼付
                if (roomsData.UpdateRooms() == false)
                {
                    // UpdateRooms has already shown the exception text and rolled back its
                    // transaction by this point, so this message only reports the failure.
                    MessageBox.Show("読込でエラーが発生しました", Properties.Resources.APPNAME);
                    return Result.Failed;    // 中止
                }
                MessageBox.Show("読込が正常に終了しました", Properties.Resources.APPNAME);
                return Result.Succeeded;
            }

            // データ関連付けGUI表示
            if (_hWndRevit == null)
            {
                // The main window handle is looked up once and cached in the static field, so
                // later runs reuse the first value, including a zero handle.
                Process proc = Process.GetCurrentProcess();
                IntPtr hWnd = proc.MainWindowHandle;
                _hWndRevit = new WindowHandle(hWnd);
            }

            Result execResult = Result.Succeeded;
            // The form gets the same Finsched and RoomsData objects, so its edits act on the
            // matching list built above.
            m_frm = new FrmFsAssoc(finsched, roomsData);
            try
            {
                Selection sel = commandData.Application.ActiveUIDocument.Selection;
                // Show is modeless, so Execute returns Succeeded before the user finishes linking.
                // Any writes after that happen outside this command's call.
                // Without a main window handle (Mono gives 0) the form is shown without an owner.
                if (_hWndRevit.Handle == IntPtr.Zero) m_frm.Show(); else m_frm.Show(_hWndRevit);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, Properties.Resources.APPNAME);
                // m_frm still refers to the disposed form afterwards; the IsDisposed check at the
                // start of Execute treats that as closed.
                if(m_frm != null)
                {
                    m_frm.Dispose();
                }
                execResult = Result.Failed;
            }

            return execResult;
        }

        /// <summary>
        /// Compares the Name of each open WinForms form with formName by exact equality and returns
        /// true on the first match.
        /// </summary>
        private bool isOpenedForm(string formName)
        {
            foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
            {
                if (f.Name.Equals(formName)) return true;
            }
            return false;
        }

        /// <summary>
        /// ユーザーインターフェース(ファイルを開くダイアログ)の表示
        /// </summary>
        /// <param name="strFilePath">入力より、選択されたファイル名</param>
        /// <returns></returns>
        private System.Windows.Forms.DialogResult openUIDlg(ref string strFilePath)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            // The accepted file types come from the resource string, so they are changed there.
            openFileDialog1.Filter = Properties.Resources.XLSX_FILTER;

            System.Windows.Forms.DialogResult result = openFileDialog1.ShowDialog();

            // The path is written back only on OK, so on cancel strFilePath keeps the caller's
            // value; the dialog is disposed either way before returning.
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                strFilePath = openFileDialog1.FileName;
            }
            openFileDialog1.Dispose();
            return result;
        }
    }
}
