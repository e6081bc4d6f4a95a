/*
 * Drives the add-in's ribbon, Excel import and export, room matching and export dialog against the
 * stub Revit document, building and checking workbooks with ClosedXML. On import, a workbook goes
 * through ExcelReader into a Finsched, then through RoomsData.CreateMatchingList, SucceedMatching
 * and UpdateRooms into the rooms' parameters. On export, RoomsData.CreateRoomInternalList fills a
 * Finsched that ExcelWriter saves and ExcelReader reads back. xUnit makes a new class instance for
 * each test, so each test has its own random workbook path under the temp folder, which Dispose
 * deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ClosedXML.Excel;
using SelraDor.ExcelIO;
using SelraDor.FinschedData;
using SelraDor.RoomData;
using SelraDor.WindowsForm;
using Xunit;

namespace SelraDor.Tests
{
    public class AddInTests : IDisposable
    {
        /// <summary>
        /// Only tests that save a workbook create this file; the random name keeps tests from
        /// sharing one.
        /// </summary>
        private readonly string m_Book = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");

        public void Dispose()
        {
            // File.Delete does not throw for a file that does not exist, so tests that never write
            // the workbook still dispose without error.
            File.Delete(m_Book);
        }

        [Fact]
        public void RibbonAddsOnePanelWithTheTwoCommands()
        {
            var application = new UIControlledApplication();
            Assert.Equal(Result.Succeeded, new FsRibbon().OnStartup(application));

            RibbonPanel panel = application.GetRibbonPanels().Single();
            Assert.Equal("仕上表関連付け", panel.Name);
            List<PushButtonData> buttons = panel.GetItems();
            Assert.Equal(new[] { "仕上表読込", "仕上表出力" }, buttons.Select(b => b.Text));
            foreach (PushButtonData button in buttons)
            {
                // LoadFrom takes the button's assembly path as given; if GetType finds no such
                // class it returns null, IsAssignableFrom(null) is false, and the failure message
                // names the class.
                Type command = Assembly.LoadFrom(button.AssemblyName).GetType(button.ClassName);
                Assert.True(typeof(IExternalCommand).IsAssignableFrom(command), button.ClassName);
            }
        }

        [Fact]
        public void ImportWritesTheRowsIntoTheMatchingRooms()
        {
            using (var book = new XLWorkbook())
            {
                IXLWorksheet property = book.AddWorksheet("プロパティ");
                // Column A holds the schedule's field names and column B the room parameter each
                // maps to; 備考 maps to empty text, so it is a free value with no parameter behind
                // it.
                string[,] fields = { { "階", "レベル" }, { "室名", "名前" }, { "床", "床仕上げ" }, { "備考", "" }, { "番号", "番号" } };
                for (int i = 0; i < fields.GetLength(0); i++)
                {
                    property.Cell(i + 1, 1).Value = fields[i, 0];
                    property.Cell(i + 1, 2).Value = fields[i, 1];
                }
                // A number as field name and as header: read as its text.
                property.Cell(6, 1).Value = 2;
                property.Cell(6, 2).Value = "天井仕上げ";
                IXLWorksheet schedule = book.AddWorksheet("仕上表");
                // InsertData writes from A1 a header row whose last cell is the number 2, then one
                // row per room; the 番号 column holds 901 and 902, which are not the rooms' numbers.
                schedule.Cell(1, 1).InsertData(new[] {
                    new object[] { "階", "室名", "床", "備考", "番号", 2 },
                    new object[] { "1FL", "事務室", "タイルカーペット", "既存", 901, "岩綿吸音板" },
                    new object[] { "2FL", "倉庫", "長尺シート", "", 902, "" } });
                book.SaveAs(m_Book);
            }
            // Room 2's fourth field, モルタル, is the floor finish that the import has to replace with
            // 長尺シート.
            Document document = Model.Create("1FL|101|事務室|||", "2FL|201|倉庫|モルタル||");

            var finsched = new Finsched();
            Assert.True(new ExcelReader().Read(m_Book, ref finsched));
            var rooms = new RoomsData(document);
            rooms.CreateMatchingList(finsched);
            // Both rows find their room by level and name (1FL 事務室, 2FL 倉庫), so every room is
            // linked.
            Assert.True(rooms.SucceedMatching());
            // This must succeed although 階 maps to レベル, the only parameter the stub makes
            // read-only, on which Set throws.
            Assert.True(rooms.UpdateRooms());

            Assert.Equal("タイルカーペット", Model.Value(Model.Room(document, 1), "床仕上げ"));
            Assert.Equal("長尺シート", Model.Value(Model.Room(document, 2), "床仕上げ"));
            // The schedule's 901 does not reach the room: 番号 keeps the number the room was made
            // with.
            Assert.Equal("101", Model.Value(Model.Room(document, 1), "番号"));
            Assert.Equal("倉庫", Model.Value(Model.Room(document, 2), "名前"));
            // The ceiling finish reaching room 1 shows that the numeric header cell matched its
            // numeric row on the property sheet.
            Assert.Equal("岩綿吸音板", Model.Value(Model.Room(document, 1), "天井仕上げ"));
        }

        [Fact]
        public void ExportFoldsIdenticalRoomsAndReadsBack()
        {
            // Rooms 101 and 102 differ only in number, which is not exported. The seventh, empty
            // field of 101 changes nothing, since AddRoom never reads values past the parameter
            // names and pads missing ones with empty text. Room 104 has an empty level, so the
            // stub gives it no Level and no Location.
            Document document = Model.Create(
                "1FL|101|便所|タイル|||", "1FL|102|便所|タイル||", "1FL|103|事務室|OAフロア||", "|104|未配置|||");
            // As the export dialog gives them: IDs are the rows' positions; a free-value row has no parameter.
            var properties = new List<FsProperty> {
                new FsProperty(0, "レベル", "階", FsProperty.ParamTypes.fix),
                new FsProperty(1, "名前", "室名", FsProperty.ParamTypes.fix),
                new FsProperty(2, "床仕上げ", "床", FsProperty.ParamTypes.fix),
                new FsProperty(3, "", "備考", FsProperty.ParamTypes.any) };
            var finsched = new Finsched();
            finsched.FsProperties = properties;
            finsched.FsInternals = new RoomsData(document).CreateRoomInternalList(properties);
            finsched.InvisibleProperty = true;
            finsched.FilePath = m_Book;
            // Four rooms give two rows: the 便所 pair folds into one and room 104 gives none.
            Assert.Equal(2, finsched.FsInternals.Count);
            Assert.True(new ExcelWriter().Write(finsched));

            var read = new Finsched();
            Assert.True(new ExcelReader().Read(m_Book, ref read));
            Assert.Equal(new[] { "階", "室名", "床", "備考" }, read.FsProperties.Select(p => p.FieldName));
            Assert.Equal(FsProperty.ParamTypes.any, read.FsProperties[3].ParamType);
            // Values are sorted by property ID and joined with spaces; since no trailing space is
            // expected, each row read back must hold only its three fixed values and none for 備考.
            Assert.Equal(new[] { "1FL 便所 タイル", "1FL 事務室 OAフロア" },
                read.FsInternals.Select(row => string.Join(" ", row.FieldValues.OrderBy(v => v.Key).Select(v => v.Value))));
            using (var book = new XLWorkbook(m_Book))
            {
                // Setting InvisibleProperty hides the property sheet and leaves the schedule
                // visible.
                Assert.Equal(XLWorksheetVisibility.Hidden, book.Worksheet("プロパティ").Visibility);
                Assert.Equal(XLWorksheetVisibility.Visible, book.Worksheet("仕上表").Visibility);
            }
        }

        [Fact]
        public void ExportDialogRemovesEverySelectedField()
        {
            Document document = Model.Create("1FL|101|事務室|||");
            using (var form = new FrmFsExport(new ExternalCommandData(new UIApplication(new UIDocument(document)))))
            {
                form.Show();
                var list = (ListBox)form.Controls.Find("lstRevitField", true)[0];
                var grid = (DataGridView)form.Controls.Find("grdFsField", true)[0];
                // Every list entry except the first is selected before Add.
                for (int i = 1; i < list.Items.Count; i++) list.SetSelected(i, true);
                form.btnAdd.PerformClick();
                Assert.Equal(6, grid.Rows.Count);

                // 天井仕上げ picked first, then 床仕上げ.
                grid.ClearSelection();
                grid.Rows[4].Selected = true;
                // Rows are picked against grid order, the later one first; both must go, leaving
                // rows 0, 1 and 3.
                grid.Rows[2].Selected = true;
                form.btnRemove.PerformClick();
                // Column 1 holds the Revit parameter name; the placeholder row for new entries is
                // skipped.
                Assert.Equal(new[] { "レベル", "名前", "壁仕上げ" },
                    grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (string)r.Cells[1].Value));
            }
        }

        [Fact]
        public void RoomsMatchOnlyOnLevelAndName()
        {
            // The first room has no number, and two rooms are named 事務室, one on 1FL and one on
            // 2FL, so only the level tells them apart.
            Document document = Model.Create("2FL||会議室|||", "1FL|101|事務室|||", "2FL|201|事務室|||", "2FL|202|休憩室|||");
            var rooms = new RoomsData(document);
            rooms.CreateMatchingList(Finsched.CreateDebugData());

            // Sorted by number, a room with no number first.
            Assert.Equal(new[] { "", "101", "201", "202" }, rooms.RoomFinscheds.Select(r => r.RoomElm.Number));
            // The room without a number still links, but 2FL 事務室 does not, although 1FL 事務室 has a
            // row: the number plays no part and the level must agree.
            Assert.Equal(new[] { true, true, false, false }, rooms.RoomFinscheds.Select(r => r.FsInternal != null));
            // One unlinked room is enough to make SucceedMatching false, yet UpdateRooms still
            // writes the rooms that are linked.
            Assert.False(rooms.SucceedMatching());
            Assert.True(rooms.UpdateRooms());
            Assert.Equal("タイルカーペット", Model.Value(Model.Room(document, 2), "床仕上げ"));
            // The stub numbers rooms from 1 in the order they are added, so room 3 is the unlinked
            // 2FL 事務室, whose floor finish stays empty.
            Assert.Equal("", Model.Value(Model.Room(document, 3), "床仕上げ"));
        }

        [Fact]
        public void AssociationLinksAndUnlinksRoomsAsTheDialogDoes()
        {
            Document document = Model.Create("1FL|101|事務室|||", "1FL|102|廊下|||", "2FL|201|休憩室|||");
            Finsched finsched = Finsched.CreateDebugData();
            var rooms = new RoomsData(document);
            rooms.CreateMatchingList(finsched);
            Assert.False(rooms.SucceedMatching());

            // Add: the unlinked room to the row of 2FL 会議室; Remove: the link of 1FL 廊下.
            FsInternal meetingRoom = finsched.FsInternals[3];
            // The string IDs are stub ElementIds, counted from 1 as rooms are added, so "3" is 2FL
            // 休憩室 and "2" is 1FL 廊下.
            Assert.True(rooms.UpdateRoomFinshed("3", meetingRoom, finsched.FsProperties));
            Assert.True(rooms.ClearRoomFinished("2"));
            // Linking and unlinking leave the property list at five entries.
            Assert.Equal(5, finsched.FsProperties.Count);

            Assert.True(rooms.UpdateRooms());
            Assert.Equal("タイルカーペット", Model.Value(Model.Room(document, 1), "床仕上げ"));
            // The unlinked 廊下 keeps its empty floor finish.
            Assert.Equal("", Model.Value(Model.Room(document, 2), "床仕上げ"));
            Assert.Equal("クロス貼", Model.Value(Model.Room(document, 3), "壁仕上げ"));
            // The row's finishes fill the room, but the room keeps its own name, 休憩室, not the
            // row's 会議室.
            Assert.Equal("休憩室", Model.Value(Model.Room(document, 3), "名前"));
        }
    }
}
