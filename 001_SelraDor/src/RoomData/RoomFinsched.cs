/*
 * Links one Revit room to a finish schedule in both directions. CreateRoomFinish reads the room
 * into a new row. GetRoomFinish finds the schedule row whose level and room name match the room,
 * and keeps that row with the schedule's property list. UpdateRoom then writes that row's values
 * back into the room's parameters. UpdateRoom does nothing until GetRoomFinish has succeeded or
 * FsInternal has been set, and the stored property list is the schedule's own list object, so
 * later changes to it show up here.
 */
using System;
using System.Collections.Generic;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

using SelraDor.Converter;
using SelraDor.FinschedData;
using SelraDor.Properties;

namespace SelraDor.RoomData
{
    /// <summary>
    /// 部屋と、関連付けられた仕上表の行を管理するクラス
    /// </summary>
    public class RoomFinsched
    {
        #region メンバー変数
        private Room m_RoomElm;                     // 部屋
        private FsInternal m_FsInternal;            // 関連付けられた仕上表の行(未関連付けは null)
        private List<FsProperty> m_FsPropertys;     // 行の値のキーとなるプロパティ
        #endregion

        #region メソッド
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RoomFinsched(Room room)
        {
            m_RoomElm = room;
            m_FsInternal = null;
            m_FsPropertys = new List<FsProperty>();
        }

        /// <summary>
        /// 部屋名を取得する
        /// </summary>
        public string GetRoomName()
        {
            // A temporary property with ID -1 names the room's name parameter so that
            // Param.CovertToRevitParameter can look it up; when no parameter is found, the method
            // gives null.
            FsProperty nameProperty = new FsProperty(
                -1, Resources.ROOM_PARAMNAME_NAME, Resources.ROOM_PARAMNAME_NAME, FsProperty.ParamTypes.fix);
            Parameter param = Param.CovertToRevitParameter(m_RoomElm, nameProperty);
            return (param != null) ? param.AsString() : null;
        }

        /// <summary>
        /// 仕上表から、レベルと部屋名が一致する最初の行を関連付ける
        /// </summary>
        /// <returns>関連付けできたら、true</returns>
        public bool GetRoomFinish(Finsched finsched)
        {
            FsProperty levelProperty = finsched.FsProperties.Find(FsProperty.LevelByFixParam);
            FsProperty nameProperty = finsched.FsProperties.Find(FsProperty.NameByFixParam);
            // Without a level column or a name column no row can match, so the room stays
            // unlinked.
            if (levelProperty == null || nameProperty == null)
            {
                return false;
            }

            // The name is read once before the loop. The first row whose level text equals the
            // room level's Name and whose name equals the room name wins, so a later duplicate row
            // is ignored. A row missing either key is skipped.
            string roomName = GetRoomName();
            foreach (FsInternal fsInternal in finsched.FsInternals)
            {
                string level, name;
                if (fsInternal.FieldValues.TryGetValue(levelProperty.ID, out level)
                    && fsInternal.FieldValues.TryGetValue(nameProperty.ID, out name)
                    && level == m_RoomElm.Level.Name
                    && name == roomName)
                {
                    m_FsInternal = fsInternal;
                    // The property list is kept with the row because UpdateRoom needs it to map
                    // each ID to a parameter.
                    m_FsPropertys = finsched.FsProperties;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 部屋の値から、仕上表の1行を作成する
        /// </summary>
        public FsInternal CreateRoomFinish(List<FsProperty> fsPropertys)
        {
            FsInternal fsInternal = new FsInternal();
            foreach (FsProperty property in fsPropertys)
            {
                // Level and name come from Level.Name and GetRoomName; a room without a name
                // stores null under its key.
                if (FsProperty.LevelByFixParam(property))
                {
                    fsInternal.FieldValues[property.ID] = m_RoomElm.Level.Name;
                }
                else if (FsProperty.NameByFixParam(property))
                {
                    fsInternal.FieldValues[property.ID] = GetRoomName();
                }
                else
                {
                    // 任意の値や、部屋にないパラメータは値を持たない
                    Parameter param = Param.CovertToRevitParameter(m_RoomElm, property);
                    if (param != null)
                    {
                        // AsString gives null for parameters that do not hold text, and that is
                        // stored as an empty string, so the key is present but blank.
                        fsInternal.FieldValues[property.ID] = param.AsString() ?? string.Empty;
                    }
                }
            }
            return fsInternal;
        }

        /// <summary>
        /// 関連付けられた行の値を、部屋のパラメータに書き込む(読取専用は除く)
        /// </summary>
        public void UpdateRoom()
        {
            if (m_FsInternal == null)
            {
                return;
            }

            foreach (FsProperty property in m_FsPropertys)
            {
                Parameter param = Param.CovertToRevitParameter(m_RoomElm, property);
                string value;
                // Properties with no parameter, with a read-only one, or with no value in the row
                // are skipped. Parameter.Set changes the document, so in Revit this must run
                // inside an open transaction.
                if (param != null && !Param.IsReadOnly(param)
                    && m_FsInternal.FieldValues.TryGetValue(property.ID, out value))
                {
                    param.Set(value);
                }
            }
        }
        #endregion

        #region プロパティ定義
        /// <summary>
        /// Accessors - RoomElm
        /// </summary>
        public Room RoomElm
        {
            get { return m_RoomElm; }
            set { m_RoomElm = value; }
        }

        /// <summary>
        /// Accessors - FsInternal
        /// </summary>
        public FsInternal FsInternal
        {
            get { return m_FsInternal; }
            set { m_FsInternal = value; }
        }

        /// <summary>
        /// Accessors - FsPropertys
        /// </summary>
        public List<FsProperty> FsPropertys
        {
            get { return m_FsPropertys; }
            set { m_FsPropertys = value; }
        }
        #endregion
    }
}
