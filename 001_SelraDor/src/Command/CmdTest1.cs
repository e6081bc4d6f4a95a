/*
 * Test command that reads each room of the active document that has a level and a location and
 * pairs it with the built-in debug schedule from Finsched.CreateDebugData. It then writes the
 * result into the rooms with no matching check and no dialog. Any exception is caught and reported
 * only as Result.Failed.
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

    public class CmdTest1 : IExternalCommand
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
                System.Windows.Forms.MessageBox.Show("テストコマンド1開始");
                RoomsData roomsData = new RoomsData(commandData.Application.ActiveUIDocument.Document);

                Finsched fs = Finsched.CreateDebugData();
                roomsData.CreateMatchingList(fs);
                roomsData.UpdateRooms();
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
