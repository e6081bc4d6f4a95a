/*
 * One row of a finish schedule: a dictionary from an FsProperty ID to the cell's text. A property
 * with no entry means the row has no value for it, which is what RoomFinsched.CreateRoomFinish
 * produces for parameters a room lacks.
 */
using System;
using System.Collections.Generic;

namespace SelraDor.FinschedData
{
    /// <summary>
    /// 仕上表の1行分のデータを管理するクラス
    /// </summary>
    public class FsInternal
    {
        #region メンバー変数

        private Dictionary<long, string> m_FieldValues;     // プロパティID → 値
        #endregion

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FsInternal()
        {
            m_FieldValues = new Dictionary<long, string>();
        }
        #endregion

        #region プロパティ定義
        /// <summary>
        /// Accessors - FieldValues
        /// </summary>
        public Dictionary<long, string> FieldValues
        {
            get { return m_FieldValues; }
            set { m_FieldValues = value; }
        }
        #endregion
    }
}
