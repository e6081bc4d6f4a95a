/*
 * Collects the rooms of a Revit document and carries each one through import. The constructor
 * gathers the rooms that have a level and a location, sorted by number. CreateMatchingList pairs
 * each room with its schedule data as a RoomFinsched, and SucceedMatching tells whether every pair
 * got data. UpdateRoomFinshed and ClearRoomFinished change one pair by element id, and UpdateRooms
 * writes all pairs into the model within one transaction. The room list and the pair list are
 * shared state, so matching runs after construction and before any update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

using SelraDor.Converter;
using SelraDor.FinschedData;

namespace SelraDor.RoomData
{
    /// <summary>
    /// 部屋データ基本クラス
    /// </summary>
    public class RoomsData
    {
        #region メンバー変数定義
        /// <summary>
        /// Filled by GetAllRooms in the order of CompRoomByNumber; CreateMatchingList builds the
        /// RoomFinsched list in the same order.
        /// </summary>
        private List<Room> m_Rooms;             // 部屋

        /// <summary>
        /// One entry per room after CreateMatchingList; UpdateRooms writes from this list.
        /// </summary>
        private List<RoomFinsched> m_RoomFinscheds; // FinschedData
        #endregion

        #region プロパティ定義
        private Document m_ActiveDocument { get; set; }
        #endregion

        #region public関数定義
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RoomsData(Document activeDocument)
        {
            m_ActiveDocument = activeDocument;

            m_Rooms = new List<Room>();
            m_RoomFinscheds = new List<RoomFinsched>();

            // The document is set first because GetAllRooms reads it; a null document leaves both
            // lists empty.
            GetAllRooms();
        }

        /// <summary>
        /// Accessors - ActiveDocument
        /// </summary>
        public Document ActiveDocument
        {
            get { return m_ActiveDocument; }
            set { m_ActiveDocument = value; }
        }

        /// <summary>
        /// Accessors - Rooms
        /// </summary>
        public List<Room> Rooms
        {
            get { return m_Rooms; }
            set { m_Rooms = value; }
        }

        /// <summary>
        /// Accessors - RoomFinscheds
        /// </summary>
        public List<RoomFinsched> RoomFinscheds
        {
            get { return m_RoomFinscheds; }
            set { m_RoomFinscheds = value; }
        }

        /// <summary>
        /// 部屋名から、工事管理表の項目名リストを作成する
        /// </summary>
        public List<FsProperty> GetRoomParameterName(BuiltInParameterGroup parameterGroup = default(BuiltInParameterGroup))
        {
            // データがないとき
            if (m_Rooms.Count < 1)
            {
                return null;
            }

            // 先頭の Prameter から、部屋名リストを作成する
            ParameterSet rvtParams = m_Rooms.ElementAt(0).Parameters;

            List<FsProperty> propertys = new List<FsProperty>();
            foreach (Parameter rvtParam in rvtParams)
            {
                // The enum's default value, zero, means no filter, so every parameter of the first
                // room is taken; any other group keeps only parameters of that group. Only the
                // first room is read, so a parameter the other rooms have but the first lacks is
                // not listed.
                if (parameterGroup == default(BuiltInParameterGroup) ||
                    parameterGroup == rvtParam.Definition.ParameterGroup)
                {
                    FsProperty property = new FsProperty();
                    property.ID = -1;
                    property.ParamName = rvtParam.Definition.Name;
                    property.FieldName = rvtParam.Definition.Name;
                    property.ParamType = FsProperty.ParamTypes.fix;
                    propertys.Add(property);
                }
            }
            if (propertys.Count < 1)
            {
                // An empty result becomes null, so callers see null both for no rooms and for no
                // parameters in the group.
                propertys = null;
            }
            return propertys;
        }

        /// <summary>
        /// 各部屋の内部データリストを作成する
        /// </summary>
        /// <param name="fsPropertys">部屋データの、パラメータ名/項目名リスト</param>
        /// <returns></returns>
        public List<FsInternal> CreateRoomInternalList(List<FsProperty> fsPropertys)
        {
            // NG
            if (m_Rooms.Count < 1)
            {
                return null;
            }

            // One FsInternal per room, in room order, each built from the same property list.
            List<FsInternal> fsInternals = new List<FsInternal>();

            FsInternal newData;
            foreach (Room room in m_Rooms)
            {
                // RoomFinsched
                var roomFs = new RoomFinsched(room);

                // すべてを処理
                newData = roomFs.CreateRoomFinish(fsPropertys);

                // 内部データリストに加える
                fsInternals.Add(newData);
            }

            if (fsInternals.Count < 1)
            {
                fsInternals = null;
            }

            // ここで、同じ内容のデータを除外する
            for (int i = 0; i < fsInternals.Count; i++)
            {
                // Keeps the first of each group of equal entries; j-- after RemoveAt rechecks the
                // entry that moved into slot j. Example: with [A, B, A2, A3], where A2 and A3
                // equal A, i=0 removes A2 at j=2, A3 shifts to index 2 and is removed too, leaving
                // [A, B].
                for (int j = i + 1; j < fsInternals.Count; j++)
                {
                    if (CompareFsInternal(fsInternals[i], fsInternals[j]) == 0)
                    {
                        fsInternals.RemoveAt(j);
                        j--;
                    }
                }
            }

            return fsInternals;
        }

        /// <summary>
        /// FsInternal の比較関数(一致すれば 0 を返す)
        /// </summary>
        /// <param name="fsi1"></param>
        /// <param name="fsi2"></param>
        /// <returns></returns>
        private static int CompareFsInternal(FsInternal fsi1, FsInternal fsi2)
        {
            // for は、キーが異なるとき、処理終了
            foreach (KeyValuePair<long, string> pair1 in fsi1.FieldValues)
            {
                // キーがない
                if (fsi2.FieldValues.ContainsKey(pair1.Key) == false)
                {
                    return 1;
                }

                // Only the keys of fsi1 are walked, so fsi1 matches when all its keys appear in
                // fsi2 with equal values, even if fsi2 has extra keys; the result is 0 or 1, never
                // an order.
                string pair2Value = fsi2.FieldValues[pair1.Key];

                // null
                if (pair2Value == null)
                {
                    // A null value in fsi2 counts as different, even if fsi1 also holds null at
                    // that key.
                    return 1;
                }

                // 値が違う
                if (pair2Value.CompareTo(pair1.Value) != 0)
                {
                    return 1;   // 同じ内容ではない
                }
            }

            // すべて同じだった
            return 0;
        }

        /// <summary>
        /// 部屋リストと工事管理表データから、マッチングリストを作成する
        /// </summary>
        /// <param name="finsched">工事管理表データ</param>
        /// <returns>成功したら、true</returns>
        public bool CreateMatchingList(Finsched finsched)
        {
            // A null list is recreated; an existing list is appended to, so each call adds one
            // more entry per room.
            if (m_RoomFinscheds == null)
            {
                m_RoomFinscheds = new List<RoomFinsched>();
            }

            foreach (Room room in m_Rooms)
            {
                RoomFinsched roomFinsched = new RoomFinsched(room);
                // Whether schedule data was found for this room shows later as a non-null
                // FsInternal, which SucceedMatching checks.
                roomFinsched.GetRoomFinish(finsched);
                m_RoomFinscheds.Add(roomFinsched);
            }

            // Always true; callers learn whether matching found data only from SucceedMatching.
            return true;
        }

        /// <summary>
        /// マッチングできたかどうか
        /// </summary>
        /// <returns>マッチングできていたら、true</returns>
        public bool SucceedMatching()
        {
            // An empty list passes the loop and returns true, so a document with no collected
            // rooms counts as fully matched, and UpdateRooms then returns true without starting a
            // transaction.
            if (m_RoomFinscheds == null)
            {
                return false; // 異常
            }

            foreach (RoomFinsched roomFinsched in m_RoomFinscheds)
            {
                if (roomFinsched == null)
                {
                    return false;
                }

                if (roomFinsched.RoomElm == null)
                {
                    return false;
                }

                if (roomFinsched.FsInternal == null)
                {
                    // 工事管理表には設定データがなかった。
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 指定 ElementId を持つ RoomFinsched の更新
        /// </summary>
        /// <param name="elemId">更新対象の ElementID</param>
        /// <param name="internaldata">新しい内部データ</param>
        /// <param name="properties">新しい項目名・パラメータリスト</param>
        /// <returns>成功したら、true</returns>
        public bool UpdateRoomFinshed(string elemId, FsInternal internaldata, List<FsProperty> properties)
        {
            foreach (RoomFinsched roomFinsched in m_RoomFinscheds)
            {
                // Rooms are matched by the string form of their ElementId, so elemId must be given
                // in the same form; only the first matching entry is changed.
                string roomId = roomFinsched.RoomElm.Id.ToString();
                if (roomId.CompareTo(elemId) == 0)
                {
                    // The list and the data are stored by reference, so later changes the caller
                    // makes to them show up in this entry.
                    roomFinsched.FsPropertys = properties;
                    roomFinsched.FsInternal = internaldata;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 指定 ElementId を持つ RoomFinsched の消去
        /// </summary>
        /// <param name="elemId">更新対象の ElementID</param>
        /// <returns>成功したら、true</returns>
        public bool ClearRoomFinished(string elemId)
        {
            // Same lookup as UpdateRoomFinshed; a null FsInternal afterwards makes SucceedMatching
            // return false for the list.
            foreach (RoomFinsched roomFinsched in m_RoomFinscheds)
            {
                string roomId = roomFinsched.RoomElm.Id.ToString();
                if (roomId.CompareTo(elemId) == 0)
                {
                    // The list may be the schedule's own FsProperties, shared by other rooms, so
                    // this room gets an empty list of its own instead of clearing it.
                    roomFinsched.FsPropertys = new List<FsProperty>();
                    roomFinsched.FsInternal = null;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 部屋に工事管理表データを書き込む
        /// </summary>
        /// <returns></returns>
        public bool UpdateRooms()
        {
            // マッチングリストが null なら NG
            if (m_RoomFinscheds == null)
            {
                return false;
            }
            // 0件なら問題ない
            if (m_RoomFinscheds.Count < 1)
            {
                return true;
            }

            Transaction tx = null;
            try
            {
                // 1. 新規トランザクション
                tx = new Transaction(m_ActiveDocument, "UpdateRooms");

                // All rooms are written inside this one transaction, so a failure in any room also
                // undoes the writes to the rooms before it.
                tx.Start();

                foreach (var roomFinsched in m_RoomFinscheds)
                {
                    // Null entries are skipped rather than ending the update.
                    if (roomFinsched != null)
                    {
                        roomFinsched.UpdateRoom();
                    }
                }

                tx.Commit();
            }
            catch (Exception ex)
            {
                // 3. トランザクションでのエラーが発生し、コミットが失敗するか、
                // または、トランザクション開始後に中断された場合
                if (tx != null)
                {
                    // RollBack is only valid on a transaction that has started and not ended; if
                    // the constructor threw, tx is still null and nothing is rolled back.
                    if (tx.HasStarted() && !tx.HasEnded())
                    {
                        tx.RollBack();
                    }
                }
                // The user sees the message here, so callers get only false and show their own
                // summary.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }

            return true;
        }
        #endregion

        #region private関数定義
        /// <summary>
        /// すべてのRoomを取得し、RoomNumber順にソートする
        /// </summary>
        private void GetAllRooms()
        {
            if (m_ActiveDocument == null)
            {
                return;
            }

            // RoomFilter passes only Room elements, so the cast to Room below holds for each
            // collected element.
            RoomFilter roomFilter = new RoomFilter();

            FilteredElementCollector roomCollector = new FilteredElementCollector(m_ActiveDocument);
            roomCollector.WherePasses(roomFilter);

            m_Rooms = roomCollector.ToElements().Cast<Room>().ToList();

            // ソート後、レベルまたは位置を持たない不正な部屋は除去する
            m_Rooms.Sort(CompRoomByNumber);
            // Walks from the end so that RemoveAt does not shift entries that have not been
            // checked yet.
            for (int i = (m_Rooms.Count - 1); i > -1; i--)
            {
                if (m_Rooms[i].Level == null)
                {
                    m_Rooms.RemoveAt(i);
                    continue;
                }
                if (m_Rooms[i].Location == null)
                {
                    m_Rooms.RemoveAt(i);
                    continue;
                }
            }
        }

        /// <summary>
        /// 部屋同士の比較
        /// </summary>
        /// <param name="room1"></param>
        /// <param name="room2"></param>
        /// <returns></returns>
        private static int CompRoomByNumber(Room room1, Room room2)
        {
            if (room1 == null || room2 == null)
            {
                // With null rooms this returns -1 no matter the argument order.
                return -1;
            }

            if (string.IsNullOrEmpty(room1.Number) || string.IsNullOrEmpty(room2.Number))
            {
                // Rooms with no number come first.
                return string.CompareOrdinal(room1.Number, room2.Number);
            }

            long number1, number2;
            // TryParse accepts only whole numbers in the long range, so values like "1A", "1.5" or
            // a number too large for long take the non-numeric path.
            bool isNumber1 = long.TryParse(room1.Number, out number1);
            bool isNumber2 = long.TryParse(room2.Number, out number2);
            if (isNumber1 && isNumber2)
            {
                // Numbers compare as numbers, so "9" comes before "10". They come before room
                // numbers such as "1A", which compare ordinally among themselves.
                return number1.CompareTo(number2);
            }
            if (isNumber1 != isNumber2)
            {
                // Example: "9" against "10A" gives -1, so "9" sorts first even though ordinal
                // order would put "10A" first.
                return isNumber1 ? -1 : 1;
            }
            // Neither number parses, so the comparison is ordinal by character code: "10A" comes
            // before "9A".
            return string.CompareOrdinal(room1.Number, room2.Number);
        }


        #endregion

    }
}
