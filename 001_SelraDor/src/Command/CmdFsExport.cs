/*
 * Runs the finish-schedule export as a Revit external command. A dialog picks the output fields
 * and the target file, then the rooms of the active document become the rows of a Finsched, which
 * ExcelWriter writes out. The dialog's Properties serve both as the schedule's column list and as
 * the input to RoomsData.CreateRoomInternalList. Any exception from the dialog, the room reading
 * or the writer is caught, shown in a message box and reported to Revit as Failed.
 */
using System;
using System.Windows.Forms;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using SelraDor.ExcelIO;
using SelraDor.FinschedData;
using SelraDor.RoomData;
using SelraDor.WindowsForm;

namespace SelraDor.Command
{
    /// <summary>
    /// CmdFsExport (IExternalCommand)
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]
    public class CmdFsExport : IExternalCommand
    {
        public Result Execute
        (
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements
        )
        {
            try
            {
                using (FrmFsExport frm = new FrmFsExport(commandData))
                {
                    // 出力フィールドと保存先を選択する
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        // Returning from inside the using block still disposes the dialog.
                        return Result.Cancelled;    // キャンセル
                    }

                    // 部屋のデータから仕上表を作成する
                    RoomsData roomsData = new RoomsData(commandData.Application.ActiveUIDocument.Document);
                    Finsched finsched = new Finsched();
                    finsched.FsProperties = frm.Properties;
                    // The rows are built from the same property list the Finsched keeps as its
                    // columns.
                    finsched.FsInternals = roomsData.CreateRoomInternalList(frm.Properties);
                    finsched.InvisibleProperty = frm.InvisibleProperty;
                    finsched.FilePath = frm.FilePath;

                    // Excelに出力
                    if (new ExcelWriter().Write(finsched) == false)
                    {
                        // The dialog has already been closed here, and the using block disposes it
                        // on this return too.
                        MessageBox.Show("出力でエラーが発生しました", Properties.Resources.APPNAME);
                        return Result.Failed;    // 中止
                    }
                }
                MessageBox.Show("出力が正常に終了しました", Properties.Resources.APPNAME);
                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.APPNAME);
                return Result.Failed;    // 中止
            }
        }
    }
}
