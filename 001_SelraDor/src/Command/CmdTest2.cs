/*
 * Test command that only shows a start message and returns Succeeded; it reads and writes nothing
 * in the document.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using SelraDor.RoomData;
using SelraDor.FinschedData;

namespace SelraDor.Command
{
    /// <summary>
    /// Command (IExternalCommand)
    /// </summary>
    [Transaction(TransactionMode.Automatic)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]

    public class CmdTest2 : IExternalCommand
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
                // MessageBox.Show is modal, so the command returns only after the user closes the
                // box.
                System.Windows.Forms.MessageBox.Show("テストコマンド2開始");
                // Return Result.Succeeded.
                return Result.Succeeded;
            }
            catch
            {
                return Result.Failed;
            }
        }
    }
}
