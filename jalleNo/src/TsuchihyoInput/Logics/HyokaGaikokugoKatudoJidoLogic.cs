/*
 * Builds the grids for a child's foreign-language activity record by term and saves an edited grid
 * back to the database. GetGakkiListData and CreateCustomTuutiKomokuForGridData both take their
 * terms from the inherited gakuki list, keeping only entries whose GAKKI_TYPE_CD matches
 * setting.GakkiseiCd. The record grid has one row per child per term and one NAIYO_CUSTOM_<code>
 * column per used custom item, filled from saved records. SetGaikokugoKatudoData needs a table in
 * that layout: it deletes the child's stored rows, then inserts one record per row and NAIYO_
 * column, reading the item code back out of the column name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace jalleNo.TsuchihyoInput.Logics
{
    using Data = zaltaZo.Data;
    using Common = zaltaZo.Common;

    /// <summary>
    /// 外国語活動の記録（児童用）Logic です。
    /// </summary>
    public class HyokaGaikokugoKatudoJidoLogic : HyokaGaikokugoKatudoItiranLogic, zaltaZo.TsuchihyoInput.Logics.IHyokaGaikokugoKatudoJidoLogic
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HyokaGaikokugoKatudoJidoLogic()
        {
            // Stores the JIDO input type in the inherited pageType field as soon as the object is
            // built.
            this.pageType = Data.Enums.PAGE_INPUT_TYPE.JIDO;
        }

        /// <summary>
        /// 学期名を含むDataTableを作成します。
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>学期名を含むDataTable</returns>
        public DataTable GetGakkiListData(Data.Entities.CurrentSettingValues setting)
        {
            // 取得する列を作成
            DataTable dt = new DataTable();
            try
            {
				// These columns hold a running term position and the term name, not a child's
				// number and name.
				dt.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dt.Columns.Add("JIDO_NAME", typeof(string));

                // 学期制に応じた学期を取得
                List<Data.Entities.GakkiData> gakkiList = this.gakuki.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                // Terms are numbered from 1 in the order the filtered list keeps, since nothing
                // sorts it; three matching terms give 1, 2 and 3.
                int num = 0;
                foreach (Data.Entities.GakkiData gakki in gakkiList)
                {
                    DataRow row = dt.NewRow();
                    row["SYUSSEKI_BANGO"] = ++num;
                    row["JIDO_NAME"] = gakki.GAKKI_NAME;
                    dt.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                // The error is logged, then wrapped with a fixed message that keeps the original
                // as its inner exception.
                Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("学期データの取得に失敗しました。", ex);
            }

            return dt;
        }

        /// <summary>
        /// 子要素の外国語活動の記録用DataTableを作成します。
        /// </summary>
        /// <param name="jidoSidoTuutiData">登録済みの通知データリスト</param>
        /// <param name="customTypeData">画面に表示されているデータリスト</param>
        /// <param name="jidoData">児童のデータリスト</param>
        /// <param name="setting">現在の設定値</param>
        /// <param name="isJidoAll">全児童分を作成するかどうか</param>
        /// <returns>子要素の外国語活動の記録用のDataTable</returns>
        public DataTable CreateCustomTuutiKomokuForGridData(List<Data.Entities.JidoSidoTuutiData> jidoSidoTuutiData
            , List<Data.Entities.UserCustomKomokuData> customTypeData
            , List<Data.Entities.JidoData> jidoData
            , Data.Entities.CurrentSettingValues setting
            , bool isJidoAll)
        {
            // 取得する列を作成 
            DataTable dt = new DataTable();
            try
            {
                dt.Columns.Add("NENDO", typeof(int));
                dt.Columns.Add("CLASS_CD", typeof(int));
                dt.Columns.Add("JIDO_CD", typeof(int));
                dt.Columns.Add("SYUSSEKI_BANGO", typeof(int)); // 通常の出席番号です。
                dt.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int)); // 明示出席番号又は区分分け出席番号です。
                dt.Columns.Add("JIDO_NAME", typeof(string));
                dt.Columns.Add("GAKKI_NAME", typeof(string));
                dt.Columns.Add("GAKKI_CD", typeof(int));
                // Only items with IS_USE equal to 1 get a column, ordered by ORDERNO; code 5 gives
                // NAIYO_CUSTOM_5. Two used items with the same code make Columns.Add throw, which
                // surfaces as the ApplicationException below.
                var customList = customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();
                foreach (Data.Entities.UserCustomKomokuData custom in customList.ToList())
                {
                    string col = custom.CUSTOM_TYPE_CD.ToString();
                    dt.Columns.Add("NAIYO_CUSTOM_" + col, typeof(string));
                }

                var gakkiList = this.gakuki.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
                List<Data.Entities.JidoData> jidoList;
                // When isJidoAll is false, only the child matching setting.JidoCd is kept; if none
                // matches, the table has columns but no rows.
                if (isJidoAll)
                {
                    jidoList = jidoData.ToList();
                }
                else
                {
                    jidoList = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
                }
                foreach (var jido in jidoList)
                {
                    // The counter restarts for each child, so SYUSSEKI_BANGO is the term position
                    // within that child: two children with three terms give 1, 2, 3, 1, 2, 3.
                    int num = 0;
                    foreach (var gakki in gakkiList.ToList())
                    {
                        // 行データを作成
                        DataRow row = dt.NewRow();
                        row["NENDO"] = setting.Nendo;
                        row["CLASS_CD"] = setting.ClassCd;
                        row["JIDO_CD"] = jido.JIDO_CD;
                        row["JIDO_NAME"] = jido.JIDO_NAME;
                        row["SYUSSEKI_BANGO"] = ++num;
                        row["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                        row["GAKKI_NAME"] = gakki.GAKKI_NAME;
                        row["GAKKI_CD"] = gakki.GAKKI_CD;
                        foreach (var custom in customList.ToList())
                        {
                            string col = custom.CUSTOM_TYPE_CD.ToString();
                            // The saved record must match term, child and item code, and the first
                            // match wins. With no match the cell stays DBNull, which the save
                            // method turns into a null NAIYO.
                            var existJidoSidoTuutiData = jidoSidoTuutiData.Where(q => q.GAKKI_CD == gakki.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD && q.CUSTOM_TYPE_CD == custom.CUSTOM_TYPE_CD).FirstOrDefault();
                            if (existJidoSidoTuutiData != null)
                            {
                                row["NAIYO_CUSTOM_" + col] = existJidoSidoTuutiData.NAIYO_CUSTOM;
                            }
                        }
                        dt.Rows.Add(row);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("外国語活動の記録のデータの取得に失敗しました。", ex);
            }

            return dt;
        }

        /// <summary>
        /// 外国語活動の記録のデータをDBに登録します。
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="customGridDataTable">DBに登録するデータのDataTable</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>処理が正常に終了したことを示すenumData.ResultEnumStatus</returns>
        public Data.Enums.ResultEnumStatus SetGaikokugoKatudoData(Data.Models.TsuchihyoDataContext dc, DataTable customGridDataTable, Data.Entities.CurrentSettingValues setting)
        {
            Data.Enums.ResultEnumStatus resultStatus = Data.Enums.ResultEnumStatus.ProcessingSuccess;

            try
            {
                // 削除
                bool successDel = dc.GAIKOKUGO_KATUDO_DAT.DeleteByClassCdAndJidoCd(setting.ClassCd, setting.JidoCd, false);

                if (!successDel)
                {
                    // Every failure path in this method returns this same status.
                    return Data.Enums.ResultEnumStatus.ExceedColumnWordCount;
                }

                // Called once, before the first insert.
                dc.GAIKOKUGO_KATUDO_DAT.SetPrepareOfInsert();

                // 挿入
                foreach (DataRow row in customGridDataTable.Rows)
                {
                    foreach (DataColumn column in customGridDataTable.Columns)
                    {
                        // Only NAIYO_ columns are saved. Splitting "NAIYO_CUSTOM_5" on '_' gives
                        // "5" at index 2. A name with no number in that position makes int.Parse
                        // throw, which the catch below turns into the failure status.
                        if (column.ColumnName.StartsWith("NAIYO_"))
                        {
                            string[] data = column.ColumnName.Split('_');
                            int customTypeCd = int.Parse(data[2]);
                            string customTypeCdStr = data[2];

                            zaltaZo.Data.Models.GAIKOKUGO_KATUDO_DAT kaDat = new Data.Models.GAIKOKUGO_KATUDO_DAT();
                            kaDat.GAKUNEN_CD = setting.GakunenCd;
                            kaDat.CLASS_CD = setting.ClassCd;
                            // The casts need GAKKI_CD and JIDO_CD to hold ints in every row, as
                            // CreateCustomTuutiKomokuForGridData fills them.
                            kaDat.GAKKI_CD = (int)row["GAKKI_CD"];
                            kaDat.JIDO_CD = (int)row["JIDO_CD"];
                            kaDat.GAIKOKUGO_KATUDO_TYPE_CD = customTypeCd;
                            kaDat.NAIYO = !object.Equals(row["NAIYO_CUSTOM_" + customTypeCdStr], DBNull.Value) ? row["NAIYO_CUSTOM_" + customTypeCdStr].ToString() : null;

                            // One insert runs per row and item column. The loop stops at the first
                            // failed insert, and nothing in this method restores the deleted rows
                            // or undoes earlier inserts.
                            bool success = dc.GAIKOKUGO_KATUDO_DAT.ExecuteParametrerOfInsert(kaDat);

                            if (!success)
                            {
                                return Data.Enums.ResultEnumStatus.ExceedColumnWordCount;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the two table builders, errors here are logged as warnings and returned
                // as a status instead of being rethrown.
                Common.Utils.LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return Data.Enums.ResultEnumStatus.ExceedColumnWordCount;
            }

            // Reached only when the delete and every insert succeed.
            return resultStatus;
        }

    }
}
