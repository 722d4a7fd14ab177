/*
 * Counts, reads, deletes and inserts rows through the inherited _ds source, with WHERE text built
 * from integer codes. Reads and deletes catch exceptions, log a warning and return an empty list
 * or false. The Count, prepare and insert calls pass their results straight back without catching.
 */
using zaltaZo.Common.Utils;
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Text;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// TEST_SETTING_DATを使用するクラス
    /// </summary>
    public class TestSettingDatModel: TableModel
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ds">DbSourceが格納されているリスト</param>
        public TestSettingDatModel(DbSource ds)
        {
            this._ds = ds;
        }

        /// <summary>
        /// 小テスト設定データ件数取得
        /// </summary>
        public int Count(int gakunenCd, int gakkiCd, int kyokaCd)
        {
            StringBuilder whereSql = new StringBuilder();
            // The codes are ints formatted into the text; e.g. gakunenCd 2, gakkiCd 1 and kyokaCd
            // 3 give WHERE TEST_SETTING_DAT.GAKUNEN_CD=2 AND TEST_SETTING_DAT.GAKKI_CD=1 AND
            // TEST_SETTING_DAT.KYOKA_CD=3.
            whereSql.Append(string.Format("WHERE TEST_SETTING_DAT.GAKUNEN_CD={0}", gakunenCd));
            whereSql.Append(string.Format(" AND TEST_SETTING_DAT.GAKKI_CD={0}", gakkiCd));
            whereSql.Append(string.Format(" AND TEST_SETTING_DAT.KYOKA_CD={0}", kyokaCd));
            return this.Count<TEST_SETTING_DAT>(whereSql.ToString());
        }

        /// <summary>
        /// 小テスト設定データを全件取得
        /// </summary>
        public List<TEST_SETTING_DAT> FindLlstByAll()
        {
            // Starts as an empty list, so a closed source or a caught exception still returns a
            // list rather than null.
            List<TEST_SETTING_DAT> results = new List<TEST_SETTING_DAT>();
            try
            {
                if (this._ds.IsOpen())
                {
                    string sqlFieldSql = this._ds.CreateSqlStatementOfFields<TEST_SETTING_DAT>(null);
                    string sql = string.Format("SELECT {0} FROM TEST_SETTING_DAT", sqlFieldSql);
                    SqlCeDataReader sdr = this._ds.ExecuteQuery(sql);
                    results = this._ds.FillData<TEST_SETTING_DAT>(sdr);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return results;
        }

        /// <summary>
        /// 一致する学年コードのデータを削除
        /// </summary>
        public bool Delete(int gakunenCd)
        {
            // Removes every setting row of the grade, whatever its semester, subject or test type.
            // Returns false when _ds.Delete fails or throws.
            bool result = false;
            try
            {
                StringBuilder whereSql = new StringBuilder();
                whereSql.Append(string.Format("WHERE TEST_SETTING_DAT.GAKUNEN_CD={0}", gakunenCd));
                result = this._ds.Delete<TEST_SETTING_DAT>(whereSql.ToString());
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// パレパア_挿入文
        /// </summary>
        public bool SetPrepareOfInsert()
        {
            return this._ds.SetPrepareOfInsert<TEST_SETTING_DAT>();
        }

        /// <summary>
        /// パラメーターオブジェクト実行_挿入文
        /// </summary>
        public bool ExecuteParametrerOfInsert(TEST_SETTING_DAT data)
        {
            return this._ds.ExecuteParametrerOfInsert<TEST_SETTING_DAT>(data);
        }

        /// <summary>
        /// クラス割当データ登録
        /// </summary>
        public bool Insert(CLASS_ASSIGN_DAT data)
        {
            // Writes a CLASS_ASSIGN_DAT row through _ds, not a TEST_SETTING_DAT row.
            return this._ds.Insert<CLASS_ASSIGN_DAT>(data);
        }
    }
}
