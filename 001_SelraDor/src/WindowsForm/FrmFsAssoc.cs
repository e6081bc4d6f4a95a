/*
 * Shows a dialog that links rows read from a finishing schedule to rooms in the current Revit
 * project. The constructor fills three grids: the schedule rows, the rooms whose RoomFinsched has
 * no FsInternal, and the rooms tied to the schedule row under the cursor. Add and Remove change
 * links through RoomsData by the element ID read from each grid's last column, then reload both
 * room grids so they match the new state. OK clears the Revit selection, writes the links through
 * UpdateRooms and reports the outcome; the two zoom buttons select and show the picked rooms in
 * Revit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using SelraDor.RoomData;
using SelraDor.FinschedData;
using SelraDor.Properties;
using WF = System.Windows.Forms;

namespace SelraDor.WindowsForm
{
    public partial class FrmFsAssoc : Form
    {
        /// <summary>
        /// Schedule whose FsProperties give the grid columns and whose FsInternals give the grid
        /// rows; set once by the constructor.
        /// </summary>
        private FinschedData.Finsched m_Finsched
        {
            get;
            set;
        }

        /// <summary>
        /// Room links edited by the form; every room-grid reload reads RoomFinscheds from it, so
        /// the grids always reflect its current state.
        /// </summary>
        private RoomData.RoomsData m_RoomsData
        {
            get;
            set;
        }


        public FrmFsAssoc(FinschedData.Finsched finsched, RoomsData rooms)
        {
            this.m_Finsched = finsched;
            this.m_RoomsData = rooms;

            // InitializeComponent creates the grids, so it must run before CreateColumn; columns
            // must exist before LoadFsInternal adds rows, because a DataGridView refuses rows
            // while it has no columns.
            this.InitializeComponent();
            this.CreateColumn();
            this.LoadFsInternal();

            this.LoadUnknownRoom();

            List<FsProperty> props = new List<FsProperty>();
            // Fills the linked-room grid for whatever row is current after loading; if none is
            // current, GetCurFsInternal returns null and the grid stays empty. The props list only
            // satisfies the ref argument here.
            this.LoadRoom(this.GetCurFsInternal(ref props));
        }

        private void FrmFsAssoc_Load(object sender, EventArgs e)
        {
        }

        private void CreateColumn()
        {
            // With AutoGenerateColumns off, columns come only from FsProperties: one per property,
            // named Column0, Column1 and so on, headed by the property's FieldName.
            this.grdFsInternal.AutoGenerateColumns = false;

            if (this.m_Finsched == null)
            {
                return;
            }

            if (this.m_Finsched.FsProperties != null)
            {
                int iCount = 0;
                foreach (FsProperty prop in this.m_Finsched.FsProperties)
                {
                    this.grdFsInternal.Columns.Add(
                        "Column" + iCount.ToString(), prop.FieldName);
                    this.grdFsInternal.Columns[iCount].SortMode
                        = DataGridViewColumnSortMode.NotSortable;
                    iCount++;
                }
            }
        }

        private void LoadFsInternal()
        {
            if (this.m_Finsched.FsInternals == null)
            {
                return;
            }

            foreach (FsInternal fsInternal in this.m_Finsched.FsInternals)
            {
                if (fsInternal == null)
                {
                    continue;
                }

                // One slot per property column; a property absent from FieldValues, or mapped to
                // null, leaves its slot null, which shows as an empty cell. Example: properties A,
                // B, C where the row only holds B gives null, B's value, null.
                object[] values
                    = new object[this.m_Finsched.FsProperties.Count];

                int iCount = 0;
                foreach (FsProperty prop in this.m_Finsched.FsProperties)
                {
                    if (prop == null)
                    {
                        continue;
                    }

                    if (fsInternal.FieldValues.ContainsKey(prop.ID)
                        && fsInternal.FieldValues[prop.ID] != null)
                    {
                        values[iCount] = fsInternal.FieldValues[prop.ID];
                    }

                    iCount++;
                }

                this.grdFsInternal.Rows.Add(values);
            }
        }

        private void LoadUnknownRoom()
        {
            this.grdUnknownRoom.Rows.Clear();

            // A room counts as unlinked when its FsInternal is null; its element ID goes in the
            // last column, which the Add and zoom handlers read back.
            foreach (RoomFinsched roomFs in this.m_RoomsData.RoomFinscheds)
            {
                if (roomFs.FsInternal == null)
                {
                    this.grdUnknownRoom.Rows.Add(
                        roomFs.RoomElm.Level.Name,
                        roomFs.GetRoomName(),
                        roomFs.RoomElm.Id.ToString());
                }
            }
        }

        private void LoadRoom(FsInternal curFinish)
        {
            this.grdRoom.Rows.Clear();

            foreach (RoomFinsched roomFs in this.m_RoomsData.RoomFinscheds)
            {
                // Both null checks come before Equals, so a null curFinish simply leaves the grid
                // empty; matching uses FsInternal.Equals.
                if (roomFs.FsInternal != null
                    && curFinish != null
                    && roomFs.FsInternal.Equals(curFinish))
                {
                    this.grdRoom.Rows.Add(
                        roomFs.RoomElm.Level.Name,
                        roomFs.GetRoomName(),
                        roomFs.RoomElm.Id.ToString());
                }
            }
        }


        /// <summary>
        /// Uses the current grid row index as the index into FsInternals and, only on success,
        /// replaces props with the schedule's FsProperties. With no current row, an out-of-range
        /// index or an exception it returns null and props keeps the caller's list; exceptions are
        /// shown in a message box rather than passed on.
        /// </summary>
        private FsInternal GetCurFsInternal(ref List<FsProperty> props)
        {
            try
            {
                if (this.grdFsInternal.CurrentRow == null)
                {
                    return null;
                }

                int iRow = this.grdFsInternal.CurrentRow.Index;
                int iIndex = iRow;

                if (iIndex >= 0 && iIndex < this.m_Finsched.FsInternals.Count)
                {
                    props = this.m_Finsched.FsProperties;
                    return this.m_Finsched.FsInternals[iIndex];
                }
            }
            catch (System.Exception Ex)
            {
                MessageBox.Show(
                    Ex.Message,
                    Resources.APPNAME);
            }

            return null;
        }

        /// <summary>
        /// Fires whenever the current cell moves, even within the same row, so the linked-room grid
        /// is rebuilt each time; the unlinked grid is left alone.
        /// </summary>
        private void grdFsInternal_CurrentCellChanged(
            object sender, EventArgs e)
        {
            List<FsProperty> props = new List<FsProperty>();
            this.LoadRoom(this.GetCurFsInternal(ref props));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // 選択解除
            UIDocument uiDoc
                = new UIDocument(this.m_RoomsData.ActiveDocument);
            // Clears the Revit selection the zoom buttons may have made before the rooms are
            // written.
            uiDoc.Selection.Elements.Clear();

            // UpdateRooms reports success as true; either way the form closes after the message.
            if (this.m_RoomsData.UpdateRooms() == true)
            {
                MessageBox.Show(
                    "読込が正常に終了しました",
                    Resources.APPNAME);
            }
            else
            {
                MessageBox.Show(
                    "読込でエラーが発生しました",
                    Resources.APPNAME);
            }

            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            List<FsProperty> props = new List<FsProperty>();
            FsInternal curFinish = this.GetCurFsInternal(ref props);

            // With no current schedule row there is nothing to link to, so selected rooms stay
            // unlinked.
            if (curFinish == null)
            {
                return;
            }

            foreach (WF.DataGridViewRow row
                in this.grdUnknownRoom.SelectedRows)
            {
                // The element ID sits in the last column, where LoadUnknownRoom put it; the
                // current row's properties go along with the link.
                string sElmId
                    = row.Cells[this.grdUnknownRoom.ColumnCount - 1]
                        .Value.ToString();
                this.m_RoomsData.UpdateRoomFinshed(
                    sElmId, curFinish, props);
            }

            // Both grids are rebuilt from RoomsData so a room just linked leaves the unlinked list
            // and appears in the linked list for the current row.
            this.LoadUnknownRoom();
            List<FsProperty> props2 = new List<FsProperty>();
            this.LoadRoom(this.GetCurFsInternal(ref props2));
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            foreach (WF.DataGridViewRow row in this.grdRoom.SelectedRows)
            {
                string sElmId
                    = row.Cells[this.grdRoom.ColumnCount - 1]
                        .Value.ToString();
                // Unlinks the room by element ID; the reload below moves it back to the unlinked
                // grid.
                this.m_RoomsData.ClearRoomFinished(sElmId);
            }

            this.LoadUnknownRoom();
            List<FsProperty> props = new List<FsProperty>();
            this.LoadRoom(this.GetCurFsInternal(ref props));
        }

        private void btnZoomUnknown_Click(object sender, EventArgs e)
        {
            try
            {
                // 選択解除
                UIDocument uiDoc
                    = new UIDocument(this.m_RoomsData.ActiveDocument);
                uiDoc.Selection.Elements.Clear();

                // Collects the picked rooms so ShowElements can frame them together, while each is
                // also added to the Revit selection.
                ElementSet elms = new ElementSet();
                foreach (WF.DataGridViewRow row
                    in this.grdUnknownRoom.SelectedRows)
                {
                    // Example: a cell holding 12345 becomes ElementId 12345 and is looked up in
                    // ActiveDocument; a non-numeric cell makes int.Parse throw, and the catch
                    // shows the message.
                    string sElmId
                        = row.Cells[this.grdUnknownRoom.ColumnCount - 1]
                            .Value.ToString();

                    // ElementIdへ変換
                    ElementId elmId = new ElementId(
                        int.Parse(sElmId));

                    // Elementを特定
                    Element elm = this.m_RoomsData.ActiveDocument
                        .get_Element(elmId);

                    elms.Insert(elm);
                    uiDoc.Selection.Elements.Add(elm);
                }

                // ShowElements is skipped when no row is selected, leaving only the cleared
                // selection.
                if (elms.Size > 0)
                {
                    uiDoc.ShowElements(elms);
                }
            }
            catch (System.Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
        }

        /// <summary>
        /// Works like btnZoomUnknown_Click but on rows of the linked-room grid; the ID column index
        /// comes from the unlinked grid, which has the same three columns.
        /// </summary>
        private void btnZoom_Click(object sender, EventArgs e)
        {
            try
            {
                // 選択解除
                UIDocument uiDoc
                    = new UIDocument(this.m_RoomsData.ActiveDocument);
                uiDoc.Selection.Elements.Clear();

                ElementSet elms = new ElementSet();
                foreach (WF.DataGridViewRow row
                    in this.grdRoom.SelectedRows)
                {
                    string sElmId
                        = row.Cells[this.grdUnknownRoom.ColumnCount - 1]
                            .Value.ToString();

                    // ElementIdへ変換
                    ElementId elmId = new ElementId(
                        int.Parse(sElmId));

                    // Elementを特定
                    Element elm = this.m_RoomsData.ActiveDocument
                        .get_Element(elmId);

                    elms.Insert(elm);
                    uiDoc.Selection.Elements.Add(elm);
                }

                if (elms.Size > 0)
                {
                    uiDoc.ShowElements(elms);
                }
            }
            catch (System.Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
        }
    }
}
