/*
 * Builds the list of TangenData rows for the selected ClassCd, KyokaCd, GakkiCd and TestOtherCd,
 * and writes it to TANGEN_DAT and TANGEN_SYOSETUMON_DAT. GetUpdateTangenData merges the stored
 * rows with master rows for each gakki code. UpdateTangenData passes that result to
 * SetUpdateTangenData, which deletes the scoped rows, inserts the new ones and ends by calling
 * RemoveAllDataOfTangen to clear the class's score tables. SetInitlDataOfAll empties twenty tables
 * across two data contexts, and the two PutWeight methods run scores through GetValidValueOfOmomi.
 * Failures are logged; GetUpdateTangenData rethrows them, while the other data methods return
 * false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;

namespace jalleNo.Common.Logics
{
    using Data = zaltaZo.Data;

    /// <summary>
    /// 共通のベースビジネスロジッククラス
    /// </summary>
    public partial class BaseLogic : IBaseLogic, IBLLogic
    {
        /// <summary>
        /// 端データから更新データリストを返す。
        /// </summary>
        /// <param name="orgTangenData">端元データリスト</param>
        /// <param name="testSettingData">テスト設定データリスト</param>
        /// <param name="isInit">初期化か否か</param>
        /// <param name="setting">対象設定データ</param>
        /// <returns>更新データリスト</returns>
        public List<Data.Entities.TangenData> GetUpdateTangenData(List<Data.Entities.TangenData> orgTangenData,
            List<Data.Entities.TestSettingData> testSettingData, bool isInit, CurrentSettingValues setting)
        {
            // Collects rows across every gakki pass in order; later passes check this list so that
            // a TANGEN_CD already added is not added again.
            List<Data.Entities.TangenData> ret = new List<Data.Entities.TangenData>();
            try
            {
                // Running order number shared by all gakki passes, so ORDERNO keeps counting
                // instead of restarting; e.g. three kept rows in the first gakki and two in the
                // second get 1 to 3 and 4 to 5. It only advances in the non-init branch, and
                // master rows added further down keep their own ORDERNO.
                int count = 0;
                // Gakki codes to process, derived by GetListGakkiCode from the gakki system and
                // the selected gakki; the passes share only ret and count.
                int[] gakkis = this.GetListGakkiCode(setting.GakkiseiCd, setting.GakkiCd);
                List<Data.Entities.TangenData> curTangens = new List<Data.Entities.TangenData>();
                List<Data.Entities.TangenSetumonData> curSetumons = new List<Data.Entities.TangenSetumonData>();
                // Master rows for the test settings, looked up below by TANGEN_CD whatever their
                // GAKKI_CD.
                List<Data.Entities.TangenData> orgMasters
                        = this.GetTangenMasterDataByTestSettingData(testSettingData, setting);
                List<Data.Entities.TangenData> cacheDuplicate = new List<Data.Entities.TangenData>();

                foreach (int gakkiCd in gakkis.ToList())
                {
                    // 端重複キャッシュデータ
                    cacheDuplicate = this.GetCahcekTangenDataOfDuplicate(orgTangenData, gakkiCd, setting);

                    // 現在のテスト設定データ
                    Data.Entities.TestSettingData currentTestSettingData = this.GetCurrentTsetSettingData(testSettingData, gakkiCd, setting);

                    // A gakki code with no matching test setting contributes nothing to the
                    // result.
                    if (currentTestSettingData != null)
                    {
                        // マスタ用リスト
                        List<string> otherGakkiTangen = orgMasters.Where(q => q.GAKKI_CD != gakkiCd)
                            .Select(q => q.TANGEN_CD).ToList<string>();

                        // 重複除外リスト
                        List<string> escapeTangenCdList = new List<string>();

                        // 学期指定の端名リストを先に作成（追加分対応）
                        if (!isInit)
                        {
                            // The ternary binds loosest, so the filter reads: if the row's
                            // JYUNKYO_CD or TEST_TYPE_CD differs from the current test setting and
                            // JISAKU is not 1, keep it only when its TANGEN_CD is a master code of
                            // another gakki; otherwise keep it. Rows matching the current setting,
                            // or with JISAKU 1, pass this filter.
                            var selectedByGakkiCdList = orgTangenData.Where(q => q.GAKKI_CD == gakkiCd
                                     && q.KYOKA_CD == setting.KyokaCd
                                     && q.TEST_OTHER_CD == setting.TestOtherCd)
                                    .Where(q => (q.JYUNKYO_CD != currentTestSettingData.JYUNKYO_CD
                                            || q.TEST_TYPE_CD != currentTestSettingData.TEST_TYPE_CD)
                                            && q.JISAKU != 1 ? otherGakkiTangen.ToList<string>().Contains(q.TANGEN_CD) : true
                                            ).ToList<Data.Entities.TangenData>();

                            // Each kept stored row produces exactly one output row, either rebuilt
                            // from its master or copied as it is.
                            foreach (Data.Entities.TangenData curTangen in selectedByGakkiCdList.ToList())
                            {
                                count++;
                                Data.Entities.TangenData mstTangen
                                    = orgMasters.FirstOrDefault(q => q.TANGEN_CD == curTangen.TANGEN_CD);

                                // A code found in the masters is recorded even when JISAKU is 1,
                                // so the master pass below does not add it again for this gakki.
                                if (mstTangen != null)
                                {
                                    escapeTangenCdList.Add(mstTangen.TANGEN_CD);
                                }

                                // A non-JISAKU row with a master takes the master's fields but
                                // keeps its own GAKKI_CD, IS_SYUKEI and OMOMI, and gets the
                                // running order number.
                                if (mstTangen != null && curTangen.JISAKU != 1)
                                {
                                    // 前学期、前テスト（選択されてない教科・試験）のデータが存在する場合も更新する
                                    // マスタデータがある場合は上書きする
                                    Data.Entities.TangenData data = mstTangen.DeepCopy();
                                    data.GAKKI_CD = curTangen.GAKKI_CD;
                                    data.IS_SYUKEI = curTangen.IS_SYUKEI;
                                    data.OMOMI = curTangen.OMOMI;
                                    data.ORDERNO = count;
                                    data.IS_MASTER = true;
                                    ret.Add(data);
                                }
                                else
                                {
                                    // IS_MASTER is set on the caller's object before the copy, so
                                    // the input list changes as well as the result;
                                    // SetUpdateTangenData treats IS_MASTER false as the cue to
                                    // restore sub-questions from its own snapshot.
                                    curTangen.IS_MASTER = false;
                                    // マスタデータがない場合は現在のデータをそのまま追加する
                                    ret.Add(curTangen.DeepCopy());
                                }
                            }
                        }

                        // 学期指定があるマスタリストを追加
                        foreach (Data.Entities.TangenData mstTangen in orgMasters.Where(q => q.GAKKI_CD == gakkiCd
                            && !escapeTangenCdList.Contains(q.TANGEN_CD)).ToList())
                        {
                            // This pass runs in both modes; in init mode every master of this
                            // gakki that is not in the exclusion list is added with only IS_MASTER
                            // changed.
                            Data.Entities.TangenData data = mstTangen.DeepCopy();

                            // In merge mode a master is skipped when the duplicate cache holds its
                            // code, or when the loop above or an earlier gakki pass already put
                            // that code in ret.
                            if (!isInit)
                            {
                                // 初期化ではない場合はマージ
                                // 登録分・キャッシュの更新分は対象外
                                if (cacheDuplicate.Where(q => q.TANGEN_CD == mstTangen.TANGEN_CD).Count() > 0)
                                {
                                    continue;
                                }

                                if (ret.Where(q => q.TANGEN_CD == mstTangen.TANGEN_CD).Count() > 0)
                                {
                                    continue;
                                }

                                // 新規登録分のテスト設定で上書き
                                Data.Entities.TangenData curTangen
                                    = orgTangenData.FirstOrDefault(q => q.KYOKA_CD == setting.KyokaCd && q.TANGEN_CD == mstTangen.TANGEN_CD);

                                // When a stored row of the subject has this code, from any gakki,
                                // its GAKKI_CD, IS_SYUKEI and OMOMI replace the master's; ORDERNO
                                // stays as in the master.
                                if (curTangen != null)
                                {
                                    data.GAKKI_CD = curTangen.GAKKI_CD;
                                    data.IS_SYUKEI = curTangen.IS_SYUKEI;
                                    data.OMOMI = curTangen.OMOMI;
                                }
                            }

                            // Master rows get IS_MASTER true in both modes, which makes
                            // SetUpdateTangenData take their sub-questions from the master table.
                            data.IS_MASTER = true;
                            ret.Add(data.DeepCopy());
                        }
                    }
                }
            }


            catch (Exception ex)
            {
                // Exceptions are logged and passed on: a partial list would be saved in place
                // of all the stored units.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                throw;
            }
            // Returns an empty list when no gakki code has a matching test setting.
            return ret;
        }

        /// <summary>
        /// 端データを更新する。
        /// </summary>
        /// <param name="dc">ShukeiDataContext</param>
        /// <param name="orgTangenData">元端リスト</param>
        /// <param name="testSettingData">テスト設定データリスト</param>
        /// <param name="setting">現在設定値</param>
        /// <returns>処理結果</returns>
        public bool UpdateTangenData(Data.Models.ShukeiDataContext dc,
            List<Data.Entities.TangenData> orgTangenData, List<Data.Entities.TestSettingData> testSettingData, CurrentSettingValues setting)
        {
            bool ret = true;

            try
            {
                // Always merge mode (isInit false): stored rows are kept and masters are added
                // around them.
                List<Data.Entities.TangenData> updData = this.GetUpdateTangenData(orgTangenData, testSettingData, false, setting);

                // A false from the save step is passed on; an exception rethrown by
                // GetUpdateTangenData is caught below and also becomes false.
                if (! this.SetUpdateTangenData(dc, updData, false, setting))
                {
                    return false;
                }
            }

            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                ret = false;
            }

            return ret;
        }


        /// <summary>
        /// 端データ、端用DBに値をセットし更新する。
        /// </summary>
        /// <param name="dc">ShukeiDataContext</param>
        /// <param name="tangenData">元端データ</param>
        /// <param name="isInit">初期化か否か</param>
        /// <param name="setting">対象設定値</param>
        /// <returns>処理結果</returns>
        public bool SetUpdateTangenData(Data.Models.ShukeiDataContext dc,
            List<Data.Entities.TangenData> tangenData, bool isInit, CurrentSettingValues setting)
        {
            // Returns
            bool ret = true;

            try
            {
                // 端小設問データ
                List<Data.Models.TANGEN_SYOSETUMON_DAT> dmSyoSetumons
                    = dc.TANGEN_SYOSETUMON_DAT.FindLlstByClassCd(setting.ClassCd);

                // The subject's TANGEN_SYOSETUMON_DAT rows are copied into new objects before the
                // delete below removes them from the database, so non-master rows can be written
                // back with their existing SYOSETUMON_DATA.
                List<Data.Models.TANGEN_SYOSETUMON_DAT> curSyoSetumons = new List<Data.Models.TANGEN_SYOSETUMON_DAT>();

                // 端小設問データ-Copy
                foreach (Data.Models.TANGEN_SYOSETUMON_DAT setumon
                    in dmSyoSetumons.Where(q => q.KYOKA_CD == setting.KyokaCd).ToList<Data.Models.TANGEN_SYOSETUMON_DAT>())
                {
                    Data.Models.TANGEN_SYOSETUMON_DAT dmSetumon = new Data.Models.TANGEN_SYOSETUMON_DAT();
                    dmSetumon.TANGEN_CD = setumon.TANGEN_CD;
                    dmSetumon.CLASS_CD = setumon.CLASS_CD;
                    dmSetumon.KYOKA_CD = setumon.KYOKA_CD;
                    dmSetumon.SYOSETUMON_DATA = setumon.SYOSETUMON_DATA;
                    curSyoSetumons.Add(dmSetumon);
                }

                // Init mode first clears the score, kanten and sub-question score rows tied to the
                // current TANGEN_DAT rows of this scope; those rows must be read before TANGEN_DAT
                // itself is deleted a few steps later.
                if (isInit)
                {
                    // 初期化
                    // 選択された教科、学期、テストに紐づく端の得点、小問、間テン割を必ず削除する※登録済み端がキャンセルになった場合に必要
                    List<Data.Models.TANGEN_DAT> curTangens
                        = dc.TANGEN_DAT.FindLlstByClassCdAndGakkiCdAndKyokaCdAndTestOtherCd
                        (setting.ClassCd, setting.GakkiCd, setting.KyokaCd, setting.TestOtherCd);

                    // 得点DAT削除
                    if (!dc.TOKUTEN_DAT.DeleteByClassCdAndTangen<Data.Models.TOKUTEN_DAT>(setting.ClassCd, curTangens))
                    {
                        return false;
                    }

                    // 間テン割DAT削除
                    if (!dc.TOKUTEN_KANITAI_DAT.DeleteByClassCdAndTangen<Data.Models.TOKUTEN_KANITAI_DAT>(setting.ClassCd, curTangens))
                    {
                        return false;
                    }

                    // 小設問DAT削除
                    if (!dc.TOKUTEN_SYOSETUMON_DAT.DeleteByClassCdAndTangen<Data.Models.TOKUTEN_SYOSETUMON_DAT>(setting.ClassCd, curTangens))
                    {
                        return false;
                    }
                }

                // 端小設問DAT削除
                if (!dc.TANGEN_SYOSETUMON_DAT.DeleteByClassCdAndKyokaCdAndGakkiCdAndTestOtherCdOfTangen
                    (setting.ClassCd, setting.KyokaCd, setting.GakkiCd, setting.TestOtherCd))
                {
                    return false;
                }

                // 端DAT削除
                if (!dc.TANGEN_DAT.Delete(setting.ClassCd, setting.KyokaCd, setting.GakkiCd, setting.TestOtherCd))
                {
                    return false;
                }

                // The scoped TANGEN_SYOSETUMON_DAT and TANGEN_DAT rows are already deleted here,
                // so an empty tangenData leaves the scope with no rows.
                if (tangenData.Count > 0)
                {
                    // 端DAT格納
                    dc.TANGEN_DAT.SetPrepareOfInsert();

                    // Each row is inserted with CLASS_CD from the setting rather than from the
                    // row, and IS_USE fixed at 1.
                    foreach (Data.Entities.TangenData tangen in tangenData.ToList())
                    {
                        Data.Models.TANGEN_DAT dmTangen = new Data.Models.TANGEN_DAT();
                        string tangenCd = tangen.TANGEN_CD;
                        dmTangen.TANGEN_CD = tangenCd;
                        dmTangen.TANGEN_JYUNKYO_CD = tangen.TANGEN_JYUNKYO_CD;
                        dmTangen.TANGEN_NAME = tangen.TANGEN_NAME;
                        dmTangen.CLASS_CD = setting.ClassCd;
                        dmTangen.GAKUNEN_CD = tangen.GAKUNEN_CD;
                        dmTangen.GAKKI_CD = tangen.GAKKI_CD;
                        dmTangen.KYOKA_CD = tangen.KYOKA_CD;
                        dmTangen.JYUNKYO_CD = tangen.JYUNKYO_CD;
                        dmTangen.HAKKO_CD = tangen.HAKKO_CD;
                        dmTangen.TEST_TYPE_CD = tangen.TEST_TYPE_CD;
                        dmTangen.TEST_OTHER_CD = tangen.TEST_OTHER_CD;
                        // KAISU and ORDERNO both come from ORDERNO. Calling .Value on a null
                        // ORDERNO, KANTEN_BUNKATU, JISAKU or OMOMI throws
                        // InvalidOperationException, which ends the loop and makes the method
                        // return false.
                        dmTangen.KAISU = tangen.ORDERNO.Value;

                        // Each point entry is set by its key; keys absent from HaitenList are not
                        // set here.
                        foreach (int key in tangen.HaitenList.Keys.ToList())
                        {
                            dmTangen.SetHaiten(key, tangen.HaitenList[key]);
                        }

                        dmTangen.HAITEN_GOKEI = tangen.HAITEN_GOKEI;
                        dmTangen.KANTEN_BUNKATU = tangen.KANTEN_BUNKATU.Value;
                        dmTangen.JISAKU = tangen.JISAKU.Value;
                        dmTangen.OMOMI = tangen.OMOMI.Value;
                        dmTangen.ORDERNO = tangen.ORDERNO.Value;
                        dmTangen.KAISU = tangen.ORDERNO.Value;
                        dmTangen.IS_SYUKEI = tangen.IS_SYUKEI;
                        dmTangen.IS_USE = 1;
                        dmTangen.DOWNLOAD_CD = tangen.DOWNLOAD_CD;

                        // KANTEN_ORDER elements are joined with no separator, e.g. [1, 3, 2]
                        // becomes "132"; when it is null, KANTEN_WARIATE is not set.
                        if (tangen.KANTEN_ORDER != null)
                        {
                            dmTangen.KANTEN_WARIATE
                                = string.Join("", tangen.KANTEN_ORDER.Select(k => k.ToString()).ToArray());
                        }

                        // A failed insert stops at once; rows already inserted and deletes already
                        // done are not undone by this method.
                        if (!dc.TANGEN_DAT.ExecuteParametrerOfInsert(dmTangen))
                        {
                            return false;
                        }
                    }

                    // 端小設問マスタを取得
                    if (setting.TestOtherCd == 1)
                    {
                        // Sub-question rows are written only when TestOtherCd is 1; for any other
                        // value, the rows deleted above are not written back.
                        List<Data.Models.TANGEN_SYOSETUMON_MST> mstSyoSetumons
                            = this.GetTangenSyosetumonMasterByGakunen(setting.GakunenCd).ToList<Data.Models.TANGEN_SYOSETUMON_MST>();

                        // 端小設問DAT格納
                        dc.TANGEN_SYOSETUMON_DAT.SetPrepareOfInsert();

                        foreach (Data.Entities.TangenData tangen in tangenData.ToList())
                        {
                            // Master rows take their sub-questions from the master table for the
                            // grade, and other rows take them from the snapshot made at the start.
                            if (tangen.IS_MASTER)
                            {
                                // マスタ
                                bool isAValue = tangen.TANGEN_CD.StartsWith("A");
                                // Replace changes every "A" in the code, not just the first; e.g.
                                // "A05" is looked up as "M05".
                                string tangenCd = tangen.TANGEN_CD.Replace("A", "M");
                                Data.Models.TANGEN_SYOSETUMON_MST mstSyoSetumon = mstSyoSetumons.FirstOrDefault(q => q.TANGEN_CD == tangenCd
                                        && q.KYOKA_CD == tangen.KYOKA_CD);
                                // A master row with no matching sub-question master gets no
                                // TANGEN_SYOSETUMON_DAT row.
                                if (mstSyoSetumon == null)
                                {
                                    continue;
                                }

                                Data.Models.TANGEN_SYOSETUMON_DAT dmMstSyoSetumon = new Data.Models.TANGEN_SYOSETUMON_DAT();
                                // Codes that began with "A" are written back with "M" turned into
                                // "A", so "A05" found as "M05" is stored as "A05"; other codes
                                // keep the master's code.
                                dmMstSyoSetumon.TANGEN_CD = !isAValue ? mstSyoSetumon.TANGEN_CD : mstSyoSetumon.TANGEN_CD.Replace("M", "A");
                                dmMstSyoSetumon.CLASS_CD = setting.ClassCd;
                                dmMstSyoSetumon.KYOKA_CD = mstSyoSetumon.KYOKA_CD;
                                dmMstSyoSetumon.SYOSETUMON_DATA = mstSyoSetumon.SYOSETUMON_DATA;

                                if (!dc.TANGEN_SYOSETUMON_DAT.ExecuteParametrerOfInsert(dmMstSyoSetumon))
                                {
                                    return false;
                                }

                                continue;
                            }

                            // 端小設問DAT
                            Data.Models.TANGEN_SYOSETUMON_DAT dtSyoSetumon
                                = curSyoSetumons.FirstOrDefault(q => q.TANGEN_CD == tangen.TANGEN_CD && q.KYOKA_CD == tangen.KYOKA_CD);

                            // A non-master row with no snapshot entry gets no sub-question row.
                            if (dtSyoSetumon != null)
                            {
                                Data.Models.TANGEN_SYOSETUMON_DAT dmSyoSetumon = new Data.Models.TANGEN_SYOSETUMON_DAT();
                                dmSyoSetumon.TANGEN_CD = dtSyoSetumon.TANGEN_CD;
                                dmSyoSetumon.CLASS_CD = setting.ClassCd;
                                dmSyoSetumon.KYOKA_CD = dtSyoSetumon.KYOKA_CD;
                                dmSyoSetumon.SYOSETUMON_DATA = dtSyoSetumon.SYOSETUMON_DATA;

                                if (!dc.TANGEN_SYOSETUMON_DAT.ExecuteParametrerOfInsert(dmSyoSetumon))
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }

                // 得点、小問、間テンの全削除
                if (!this.RemoveAllDataOfTangen(dc, setting))
                {
                    // Score clearing runs after every save that got this far, even when tangenData
                    // is empty, and a failure there alone makes the whole method return false.
                    return false;
                }
            }

            catch (Exception ex)
            {
                // Exceptions, including the .Value failures above, are logged and reported as
                // false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 端取込用DBの得点、小問、間テンの全削除する。
        /// </summary>
        /// <param name="dc">ShukeiDataContext</param>
        /// <param name="setting">対象設定値</param>
        /// <returns>処理結果</returns>
        public bool RemoveAllDataOfTangen(Data.Models.ShukeiDataContext dc, CurrentSettingValues setting)
        {
            bool ret = true;
            // TANGEN_DAT rows read for the class by GetCaheDataByClassOfTangen are passed to each
            // delete, run in the order TOKUTEN_DAT, TOKUTEN_SYOSETUMON_DAT, TOKUTEN_KANITAI_DAT;
            // the first false stops the rest.
            try
            {
                // 得点、小問、間テンDATを削除する

                List<Data.Models.TANGEN_DAT> cacheData = this.GetCaheDataByClassOfTangen(dc, setting.ClassCd);

                // 得点DAT削除
                if (!dc.TOKUTEN_DAT.Delete<Data.Models.TOKUTEN_DAT>(setting.ClassCd, cacheData))
                {
                    return false;
                }

                // 小問DAT削除
                if (!dc.TOKUTEN_SYOSETUMON_DAT.Delete<Data.Models.TOKUTEN_SYOSETUMON_DAT>(setting.ClassCd, cacheData))
                {
                    return false;
                }

                // 間テン割DAT削除
                if (!dc.TOKUTEN_KANITAI_DAT.Delete<Data.Models.TOKUTEN_KANITAI_DAT>(setting.ClassCd, cacheData))
                {
                    return false;
                }
            }

            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 個別帳票、評価管理帳票の登録データをすべて削除
        /// </summary>
        public bool SetInitlDataOfAll(Data.Models.ShukeiDataContext dcS, Data.Models.TsuchihyoDataContext dcT)
        {
            bool ret = true;
            // Empties ten tables of the ShukeiDataContext and then ten of the TsuchihyoDataContext
            // in fixed order; the first false return stops the sequence, so earlier tables are
            // already emptied and later ones are left as they were.
            try
            {
                // 評価基準DAT削除
                if (!dcS.HYOKA_KIJYUN_DAT.DeleteAll<Data.Models.HYOKA_KIJYUN_DAT>())
                    return false;

                // 観点評価DAT削除
                if (!dcS.KANITAI_HYOKA_DAT.DeleteAll<Data.Models.KANITAI_HYOKA_DAT>())
                    return false;

                // 診断文観点DAT削除
                if (!dcS.SINDANBUN_KANTEN_DAT.DeleteAll<Data.Models.SINDANBUN_KANTEN_DAT>())
                    return false;

                // 身体計測DAT削除
                if (!dcS.SINTAI_DAT.DeleteAll<Data.Models.SINTAI_DAT>())
                    return false;

                // 体力テストDAT削除
                if (!dcS.SPORTS_TEST_DAT.DeleteAll<Data.Models.SPORTS_TEST_DAT>())
                    return false;

                // 端DAT削除
                if (!dcS.TANGEN_DAT.DeleteAll<Data.Models.TANGEN_DAT>())
                    return false;

                // 端小設問DAT削除
                if (!dcS.TANGEN_SYOSETUMON_DAT.DeleteAll<Data.Models.TANGEN_SYOSETUMON_DAT>())
                    return false;

                // 得点DAT削除
                if (!dcS.TOKUTEN_DAT.DeleteAll<Data.Models.TOKUTEN_DAT>())
                    return false;

                // 間テン割DAT削除
                if (!dcS.TOKUTEN_KANITAI_DAT.DeleteAll<Data.Models.TOKUTEN_KANITAI_DAT>())
                    return false;

                // 小設問DAT削除
                if (!dcS.TOKUTEN_SYOSETUMON_DAT.DeleteAll<Data.Models.TOKUTEN_SYOSETUMON_DAT>())
                    return false;

                // 通知項目DAT削除
                if (!dcT.CUSTOM_TUUTI_KOMOKU_DAT.DeleteAll<Data.Models.CUSTOM_TUUTI_KOMOKU_DAT>())
                    return false;

                // 外国語活動DAT削除
                if (!dcT.GAIKOKUGO_KATUDO_DAT.DeleteAll<Data.Models.GAIKOKUGO_KATUDO_DAT>())
                    return false;

                // 学習DAT削除
                if (!dcT.GAKUSYU_DAT.DeleteAll<Data.Models.GAKUSYU_DAT>())
                    return false;

                // 評定評価基準DAT削除
                if (!dcT.HYOTEI_KIJYUN_DAT.DeleteAll<Data.Models.HYOTEI_KIJYUN_DAT>())
                    return false;

                // 行動DAT削除
                if (!dcT.KODO_DAT.DeleteAll<Data.Models.KODO_DAT>())
                    return false;

                // 総合学習時間DAT削除
                if (!dcT.SOGO_GAKUSYU_JIKAN_DAT.DeleteAll<Data.Models.SOGO_GAKUSYU_JIKAN_DAT>())
                    return false;

                // 総合所見DAT削除
                if (!dcT.SOGO_SYOKEN_DAT.DeleteAll<Data.Models.SOGO_SYOKEN_DAT>())
                    return false;

                // 出欠DAT削除
                if (!dcT.SYUKKETU_DAT.DeleteAll<Data.Models.SYUKKETU_DAT>())
                    return false;

                // 特別活動DAT削除
                if (!dcT.TOKUBETU_KATUDO_DAT.DeleteAll<Data.Models.TOKUBETU_KATUDO_DAT>())
                    return false;

                // 要録評価基準DAT削除
                if (!dcT.YOUROKU_HYOKA_KIJYUN_DAT.DeleteAll<Data.Models.YOUROKU_HYOKA_KIJYUN_DAT>())
                    return false;

            }
            catch (Exception ex)
            {
                // An exception after some tables were emptied is logged and reported as false, the
                // same as a failed step.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 得点にウエイト付けしたリストを返す。
        /// </summary>
        /// <param name="list">得点リスト</param>
        /// <param name="omomi">ウエイト値</param>
        /// <returns>割合付けした得点データ</returns>
        public Dictionary<int, int?> PutWeightToList(Dictionary<int, int?> list, int omomi)
        {
            // Keys are kept unchanged; each value is passed as both the first and second argument
            // with true as the flag, whereas PutWeightToTokuten passes the point value and false.
            // An empty input yields an empty dictionary.
            Dictionary<int, int?> ret = new Dictionary<int, int?>();

            foreach (KeyValuePair<int, int?> item in list)
            {
                ret.Add(item.Key, this.GetValidValueOfOmomi(item.Value, item.Value, omomi, true));
            }

            return ret;
        }

        /// <summary>
        /// 得点にウエイト付けしたリストを返す。
        /// </summary>
        /// <param name="haitenList">端配点リスト</param>
        /// <param name="tokuten">得点</param>
        /// <param name="omomi">ウエイト値</param>
        /// <returns>割合付けした得点データ</returns>
        public Data.Models.TOKUTEN_DAT PutWeightToTokuten(Dictionary<int, int?> haitenList, 
            Data.Models.TOKUTEN_DAT tokuten, int omomi)
        {
            // Weighted values go into the copy made by Copy, while the reads below still use the
            // fields of the passed tokuten.
            Data.Models.TOKUTEN_DAT ret = tokuten.Copy();

            // haitenList must hold keys 1 to 8, and each TOKUTEN_n is paired with haitenList[n]; a
            // missing key throws KeyNotFoundException, which this method does not catch.
            ret.TOKUTEN_1 = this.GetValidValueOfOmomi(haitenList[1], tokuten.TOKUTEN_1, omomi, false);
            ret.TOKUTEN_2 = this.GetValidValueOfOmomi(haitenList[2], tokuten.TOKUTEN_2, omomi, false);
            ret.TOKUTEN_3 = this.GetValidValueOfOmomi(haitenList[3], tokuten.TOKUTEN_3, omomi, false);
            ret.TOKUTEN_4 = this.GetValidValueOfOmomi(haitenList[4], tokuten.TOKUTEN_4, omomi, false);
            ret.TOKUTEN_5 = this.GetValidValueOfOmomi(haitenList[5], tokuten.TOKUTEN_5, omomi, false);
            ret.TOKUTEN_6 = this.GetValidValueOfOmomi(haitenList[6], tokuten.TOKUTEN_6, omomi, false);
            ret.TOKUTEN_7 = this.GetValidValueOfOmomi(haitenList[7], tokuten.TOKUTEN_7, omomi, false);
            ret.TOKUTEN_8 = this.GetValidValueOfOmomi(haitenList[8], tokuten.TOKUTEN_8, omomi, false);

            return ret;
        }
    }
}
