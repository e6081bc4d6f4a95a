/*
 * Holds one finish schedule ready to be written out. It keeps the ordered FsProperty columns, the
 * rows as FsInternal objects keyed by property ID, whether the property sheet is hidden, and the
 * output path. A caller fills these through the setters, as CmdFsExport does, or takes the fixed
 * sample from CreateDebugData. A row only makes sense against the property list it was built with,
 * because its values are looked up by property ID.
 */
using System;
using System.Collections.Generic;

using SelraDor.Properties;

namespace SelraDor.FinschedData
{
    /// <summary>
    /// 仕上表(プロパティ一覧と各行のデータ)を管理するクラス
    /// </summary>
    public class Finsched
    {
        #region メンバー変数

        private List<FsProperty> m_FsProperties;    // フィールド名,パラメータ名
        private List<FsInternal> m_FsInternals;     // 仕上表の各行
        private bool m_InvisibleProperty;           // プロパティシートを非表示にするか
        private string m_FilePath;                  // 出力ファイルパス
        #endregion

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Finsched()
        {
            // Both lists start empty rather than null, so CreateDebugData can call Add on them
            // straight away; the setters can still replace them.
            m_FsProperties = new List<FsProperty>();
            m_FsInternals = new List<FsInternal>();
        }

        /// <summary>
        /// デバッグ用の仕上表データを作成する
        /// </summary>
        public static Finsched CreateDebugData()
        {
            Finsched finsched = new Finsched();
            // IDs 1 to 5 follow the column order. The first two columns take their parameter names
            // from the resources ROOM_PARAMNAME_LEVEL and ROOM_PARAMNAME_NAME; the other three use
            // plain text names.
            finsched.FsProperties.Add(new FsProperty(1, Resources.ROOM_PARAMNAME_LEVEL, "階", FsProperty.ParamTypes.fix));
            finsched.FsProperties.Add(new FsProperty(2, Resources.ROOM_PARAMNAME_NAME, "室名", FsProperty.ParamTypes.fix));
            finsched.FsProperties.Add(new FsProperty(3, "床仕上げ", "床", FsProperty.ParamTypes.fix));
            finsched.FsProperties.Add(new FsProperty(4, "壁仕上げ", "壁", FsProperty.ParamTypes.fix));
            finsched.FsProperties.Add(new FsProperty(5, "天井仕上げ", "天井", FsProperty.ParamTypes.fix));

            string[,] rows = {
                { "1FL", "事務室", "タイルカーペット", "PB t12.5 EP", "岩綿吸音板 t12" },
                { "1FL", "廊下", "ビニル床シート", "PB t12.5 EP", "岩綿吸音板 t12" },
                { "1FL", "便所", "磁器質タイル", "化粧ケイカル板", "ケイカル板 t6 EP" },
                { "2FL", "会議室", "タイルカーペット", "クロス貼", "岩綿吸音板 t12" },
                { "2FL", "倉庫", "長尺塩ビシート", "PB t12.5 EP", "PB t9.5 EP" },
            };
            // GetLength(0) is 5 rows and GetLength(1) is 5 columns, one column for each property
            // added above.
            for (int row = 0; row < rows.GetLength(0); row++)
            {
                FsInternal fsInternal = new FsInternal();
                for (int col = 0; col < rows.GetLength(1); col++)
                {
                    // Column col of the table pairs with FsProperties[col], so the table's columns
                    // must stay in the order of the properties. For example, rows[3, 1] is stored
                    // in the fourth row under ID 2. A table wider than the property list would
                    // throw here.
                    fsInternal.FieldValues.Add(finsched.FsProperties[col].ID, rows[row, col]);
                }
                finsched.FsInternals.Add(fsInternal);
            }
            return finsched;
        }
        #endregion

        #region プロパティ定義
        /// <summary>
        /// Accessors - FsProperties
        /// </summary>
        public List<FsProperty> FsProperties
        {
            get { return m_FsProperties; }
            set { m_FsProperties = value; }
        }

        /// <summary>
        /// Accessors - FsInternals
        /// </summary>
        public List<FsInternal> FsInternals
        {
            get { return m_FsInternals; }
            set { m_FsInternals = value; }
        }

        /// <summary>
        /// Accessors - InvisibleProperty
        /// </summary>
        public bool InvisibleProperty
        {
            get { return m_InvisibleProperty; }
            set { m_InvisibleProperty = value; }
        }

        /// <summary>
        /// Accessors - FilePath
        /// </summary>
        public string FilePath
        {
            get { return m_FilePath; }
            set { m_FilePath = value; }
        }
        #endregion
    }
}
