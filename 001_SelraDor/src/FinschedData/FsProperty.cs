/*
 * Holds one schedule column mapping: the Revit parameter name, the spreadsheet field name, a
 * numeric ID, and whether the parameter is one a Revit room has by itself (fix) or not (any). The
 * two static checks compare a property against the level and name parameter names stored in
 * resources, and return true only for fix properties.
 */
using System;

namespace SelraDor.FinschedData
{
    /// <summary>
    /// フィールド名,パラメータ名を格納したデータを管理するクラス
    /// </summary>
    public class FsProperty
    {
        /// <summary>
        /// プロパティの種類 - 固定/任意
        /// </summary>
        public enum ParamTypes
        {
            fix,    // Revit部屋データに固定で存在するもの
            /// <summary>
            /// Param.CovertToRevitParameter returns null for this type, so an any property is never
            /// looked up among a room's parameters.
            /// </summary>
            any
        }

        #region メンバー変数

        private long m_lID;                            // ID(未使用)
        private string m_ParamName;                 // パラメータ名
        private string m_FieldName;                 // フィールド名
        /// <summary>
        /// fix is the enum's first member and so its default value; a property built with the
        /// parameterless constructor is fix until set.
        /// </summary>
        private ParamTypes m_ParamType;             // プロパティの種類 - 固定/任意       
        #endregion

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FsProperty()
        {
            // -1 marks a property with no ID; RoomsData.GetRoomParameterName also creates its
            // properties with -1.
            ID = -1;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="paramname">パラメータ名</param>
        /// <param name="fieldname">フィールド名</param>
        /// <param name="paramtype">プロパティの種類 - 固定/任意</param>
        public FsProperty(long id, string paramname, string fieldname, ParamTypes paramtype)
        {
            ID = id;
            ParamName = paramname;
            FieldName = fieldname;
            ParamType = paramtype;
        }

        /// <summary>
        /// ParamType が Fix の時に、ParameterName が "Level" かどうかの判定
        /// </summary>
        /// <param name="fsProperty"></param>
        /// <returns></returns>
        public static bool LevelByFixParam(FsProperty fsProperty)
        {
            // A property of type any never counts as the level, even when its name matches.
            if (fsProperty.ParamType != ParamTypes.fix)
            {
                return false;
            }
            if (fsProperty.ParamName.CompareTo(Properties.Resources.ROOM_PARAMNAME_LEVEL) != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same test as LevelByFixParam, but against the room name parameter from resources.
        /// </summary>
        public static bool NameByFixParam(FsProperty fsProperty)
        {
            if (fsProperty.ParamType != ParamTypes.fix)
            {
                return false;
            }
            if (fsProperty.ParamName.CompareTo(Properties.Resources.ROOM_PARAMNAME_NAME) != 0)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region プロパティ定義
        /// <summary>
        /// Accessors - ID
        /// </summary>
        public long ID
        {
            get { return m_lID; }
            set { m_lID = value; }
        }

        /// <summary>
        /// Accessors - ParamName
        /// </summary>
        public string ParamName
        {
            get { return m_ParamName; }
            set { m_ParamName = value; }
        }

        /// <summary>
        /// Accessors - FieldName
        /// </summary>
        public string FieldName
        {
            get { return m_FieldName; }
            set { m_FieldName = value; }
        }

        /// <summary>
        /// Accessors - ParamTypes
        /// </summary>
        public ParamTypes ParamType
        {
            get { return m_ParamType; }
            set { m_ParamType = value; }
        }
        #endregion
    }
}
