/*
 * Supplies example-sentence data in several forms: a fixed table of use types with their display
 * names, a name lookup against the current setting, the master rows filtered to the current grade
 * and use type, the distinct item keys of such a list, and a default weight for a unit code.
 * GetBunreiUseTypeName searches the table that GetBunreiUseTypeData builds, and GetBunreiKeyList
 * takes the same TuutiBunreiData list that GetTuutiBunreiData returns. No instance state is kept
 * between calls. Apart from GetBunreiUseTypeData, each method logs any exception through
 * LoggerWrap and rethrows it wrapped in an ApplicationException.
 */
using jalleNo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace jalleNo.Common.Logics
{
    /// <summary>
    /// 通知票評価Logic
    /// </summary>
    public class CommonTuutiBunreiLogic : BaseLogic, zaltaZo.Common.Logics.ICommonTuutiBunreiLogic, zaltaZo.TsuchihyoOutput.Logics.ITuutiBunreiLogic
    {
        /// <summary>
        /// 文例使用機能一覧を取得する
        /// </summary>
        /// <returns></returns>
        public List<BunreiUseTypeData> GetBunreiUseTypeData()
        {
            // A new array is built on each call, so callers can change the returned list without
            // affecting later calls. Entries come back in the order written here, and the last
            // entry uses the literal 9 as its type value instead of an enum member.
            BunreiUseTypeData[] bunreiTypeArry = {
                    new BunreiUseTypeData() { BUNREI_USE_TYPE= (int)BUNREI_USE_TYPE.GAIKOKUGO, BUNREI_USE_TYPE_NAME = "外国語活動の記録" },
                    new BunreiUseTypeData() { BUNREI_USE_TYPE= (int)BUNREI_USE_TYPE.GAKUSYU, BUNREI_USE_TYPE_NAME = "総合的な学習の時間の記録" },
                    new BunreiUseTypeData() { BUNREI_USE_TYPE= (int)BUNREI_USE_TYPE.TOKUBETU_KATUDO, BUNREI_USE_TYPE_NAME = "特別活動の記録" },
                    new BunreiUseTypeData() { BUNREI_USE_TYPE= (int)BUNREI_USE_TYPE.SOGO_SYOKEN , BUNREI_USE_TYPE_NAME = "総合所見" },
                    new BunreiUseTypeData() { BUNREI_USE_TYPE= (int)BUNREI_USE_TYPE.DOUTOKU , BUNREI_USE_TYPE_NAME = "道徳" },
                    new BunreiUseTypeData() { BUNREI_USE_TYPE= 9, BUNREI_USE_TYPE_NAME = "カスタム項目" }
                    };

            return bunreiTypeArry.ToList();
        }

        /// <summary>
        /// 文例使用機能名称を取得する
        /// </summary>
        /// <param name="setting">設定値Entity</param>
        /// <returns></returns>
        public string GetBunreiUseTypeName(CurrentSettingValues setting)
        {
            string StrReturn = string.Empty;

            try
            {
                List<BunreiUseTypeData> lstBunRype = GetBunreiUseTypeData();
                // The setting's enum value is cast to int and compared with each entry, and the
                // first match wins. When nothing matches, bunType stays null and an empty string
                // is returned. A null setting throws inside the try and comes out as an
                // ApplicationException.
                BunreiUseTypeData bunType = lstBunRype.FirstOrDefault(q => q.BUNREI_USE_TYPE == (int)setting.BunreiUserType);

                if (bunType != null)
                {
                    StrReturn = bunType.BUNREI_USE_TYPE_NAME;
                }
            }
            catch (Exception ex)
            {
                // ログ出力
                LoggerWrap.Error(ex.Message, ex.StackTrace);

                // ダイアログ表示
                throw new ApplicationException("教科ごとの観点データ情報の取得処理に失敗しました。", ex);
            }
            return StrReturn;
        }

        /// <summary>
        /// 文例データ一覧を取得する
        /// </summary>
        /// <returns></returns>
        public List<TuutiBunreiData> GetTuutiBunreiData(CurrentSettingValues setting)
        {
            List<TuutiBunreiData> newTuutiBunreiData = new List<TuutiBunreiData>();
            try
            {
                List<SYOKENBUNREI_MST> syokenbunreiMst = GetSyokenbunreiMaster();
                // Rows must match setting.GakunenCd. When the setting's use type is CUSTOM_KOMOKU,
                // the use-type test is skipped and every row of that grade passes; otherwise only
                // rows of that use type pass. For example, rows of one grade with types GAKUSYU
                // and DOUTOKU and ORDERNO 2 and 1 give just the GAKUSYU row for GAKUSYU, but both
                // rows, DOUTOKU first, for CUSTOM_KOMOKU. OrderBy is stable, so equal ORDERNO
                // values keep master order.
                List<SYOKENBUNREI_MST> orders =
                                    syokenbunreiMst.Where(o => o.GAKUNEN_CD == setting.GakunenCd
                                                            && (setting.BunreiUserType == BUNREI_USE_TYPE.CUSTOM_KOMOKU
                                                                || o.BUNREI_USE_TYPE == (int)setting.BunreiUserType))
                                                   .OrderBy(o => o.ORDERNO)
                                                   .ToList();


                TuutiBunreiData tuutiBunreiObj = null;

                // 文例データをセットする
                foreach (SYOKENBUNREI_MST tuutiBun in orders.ToList())
                {
                    tuutiBunreiObj = new TuutiBunreiData();
                    tuutiBunreiObj.BUNREI_USE_TYPE = tuutiBun.BUNREI_USE_TYPE;
                    tuutiBunreiObj.BUNREI_KOMOKU_KEY = tuutiBun.BUNREI_KOMOKU_KEY;
                    tuutiBunreiObj.BUNREI_COMMENT = tuutiBun.BUNREI_COMMENT;
                    // IS_JISAKU is 0 for every row produced here, because all of them are copied
                    // from the master list.
                    tuutiBunreiObj.IS_JISAKU = 0;

                    newTuutiBunreiData.Add(tuutiBunreiObj);
                }
            }
            catch (Exception ex)
            {
                // ログ出力
                LoggerWrap.Error(ex.Message, ex.StackTrace);

                // ダイアログ表示
                throw new ApplicationException("文例データ情報の取得処理に失敗しました。", ex);
            }
            return newTuutiBunreiData;
        }
        /// <summary>
        /// 文例項目キーの一覧を重複なしで取得する
        /// </summary>
        /// <param name="tuutiBunreiData">文例データ</param>
        /// <returns></returns>
        public List<TuutiBunreiData> GetBunreiKeyList(List<TuutiBunreiData> tuutiBunreiData)
        {
            List<TuutiBunreiData> listBunreiKey = new List<TuutiBunreiData>();

            try
            {
                // Grouping on an anonymous type compares BUNREI_KOMOKU_KEY by value, and groups
                // appear in the order each key first occurs, so keys A, B, A give A then B. An
                // empty input gives an empty list, and a null input is logged and rethrown.
                var distinct = tuutiBunreiData.GroupBy(item => new { item.BUNREI_KOMOKU_KEY })
                                                      .Select(gp => new { gp.Key.BUNREI_KOMOKU_KEY });

                TuutiBunreiData bunreiKey = null;

                foreach (var info in distinct.ToList())
                {
                    bunreiKey = new TuutiBunreiData();
                    bunreiKey.BUNREI_KOMOKU_KEY = info.BUNREI_KOMOKU_KEY;
                    // The name is filled with the key itself, because only the key is carried over
                    // from the input rows.
                    bunreiKey.BUNREI_KOMOKU_NAME = info.BUNREI_KOMOKU_KEY;

                    listBunreiKey.Add(bunreiKey);
                }
            }
            catch (Exception ex)
            {
                // ログ出力
                LoggerWrap.Error(ex.Message, ex.StackTrace);

                // ダイアログ表示
                throw new ApplicationException("文例キーデータ情報の取得処理に失敗しました。", ex);
            }
            return listBunreiKey;
        }

        /// <summary>
        /// 指定した単元コードのおもみ初期値を返却
        /// </summary>
        /// <param name="omomiData">単元情報</param>
        /// <param name="tangenCd">単元コード</param>
        /// <returns>おもみ初期値</returns>
        public int GetInitOmomiValue(List<TangenData> omomiData, string tangenCd)
        {
            int? omomiVal = 100;
            try
            {
                // The first unit with a matching code is used, and with no match the weight
                // defaults to 100. A matching unit whose OMOMI is null makes .Value throw, which
                // surfaces as an ApplicationException.
                TangenData omomi = omomiData.FirstOrDefault(q => q.TANGEN_CD == tangenCd);

                omomiVal = omomi != null ? (omomi.OMOMI.Value) : 100;
            }
            catch (Exception ex)
            {
                // ログ出力
                LoggerWrap.Error(ex.Message, ex.StackTrace);

                // ダイアログ表示
                throw new ApplicationException("教科ごとの観点データ情報の取得処理に失敗しました。", ex);
            }
            // omomiVal always holds a value here, so .Value cannot throw.
            return omomiVal.Value;
        }
    }

}
