/*
 * Turns stored school data rows into entity lists for the UI and logic layers: class assignments,
 * configuration entries, per-class evaluation criteria and parsed data-lock flags. Class
 * assignments come either from a list the caller already holds or straight from a
 * ConfigDataContext, and both paths sort by GAKUNEN_CD, then CLASS_ID, before copying fields one
 * by one. Small switch helpers widen a term or test code into the set of codes a query should
 * match. The data-lock string is a comma-separated list of flags whose positions map to term codes
 * 1, 2, 3, 4, 5 and 9. A group of thin accessors returns whole tables, or one class's rows, from
 * the Config, Shukei and Tsuchihyo contexts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Base.Extensions;
using zaltaZo.Data.Models;
using ent = zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using System.IO;
using System.Xml.Linq;

namespace jalleNo.Common.Logics
{
    /// <summary>
    /// ロジック機能の基底クラスです。
    /// </summary>
    public partial class BaseLogic : IBaseLogic, IBLLogic
    {
        #region IBLLogic のメンバ

        /// <summary>
        /// クラス設定リストを取得します。
        /// </summary>
        public List<ent.ClassAssignData> GetClassAssignDataByAll(List<CLASS_ASSIGN_DAT> cacheData)
        {
            // The list is created outside the try block, so an empty input gives an empty list
            // rather than an exception.
            var resLst = new List<ent.ClassAssignData>();
            try
            {
                // Sorting happens before the copy, so the result is ordered by grade, then class
                // id, whatever order the cached rows were in; ties keep their input order because
                // LINQ's OrderBy is stable.
                var assignLst = cacheData.OrderBy(o => o.GAKUNEN_CD)
                                         .ThenBy(o => o.CLASS_ID)
                                         .ToList();
                foreach (var data in assignLst)
                {
                    var entity = new ent.ClassAssignData();
                    entity.CLASS_CD = data.CLASS_CD;
                    entity.CLASS_NAME = data.CLASS_NAME;
                    // CLASS_NAME_ONLY receives the same CLASS_NAME value as CLASS_NAME, so the two
                    // fields start out equal in every returned entity.
                    entity.CLASS_NAME_ONLY = data.CLASS_NAME;
                    entity.TEACHER_CD = data.TEACHER_CD;
                    entity.GAKUNEN_CD = data.GAKUNEN_CD;
                    entity.CLASS_ID = data.CLASS_ID;
                    entity.CLASS_TYPE_CD = data.CLASS_TYPE_CD;
                    entity.IS_KYOKA_1 = data.IS_KYOKA_1;
                    entity.IS_KYOKA_2 = data.IS_KYOKA_2;
                    entity.IS_KYOKA_3 = data.IS_KYOKA_3;
                    entity.IS_KYOKA_4 = data.IS_KYOKA_4;
                    entity.IS_KYOKA_5 = data.IS_KYOKA_5;
                    entity.IS_KYOKA_6 = data.IS_KYOKA_6;
                    entity.IS_KYOKA_7 = data.IS_KYOKA_7;
                    entity.IS_KYOKA_8 = data.IS_KYOKA_8;
                    entity.IS_KYOKA_9 = data.IS_KYOKA_9;
                    entity.IS_KYOKA_10 = data.IS_KYOKA_10;
                    entity.IS_KYOKA_11 = data.IS_KYOKA_11;
                    resLst.Add(entity);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a null cacheData that makes OrderBy throw
                // ArgumentNullException, is logged and then raised again wrapped in
                // ApplicationException, so callers see one exception type with the original kept
                // as InnerException.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("クラス設定の取得処理に失敗しました。", ex);
            }
            return resLst;
        }

        /// <summary>
        /// クラス設定リストを取得します。
        /// </summary>
        public List<ent.ClassAssignData> GetClassAssignDataByTeacher(List<CLASS_ASSIGN_DAT> cacheData, int teacherCd)
        {
            var resLst = new List<ent.ClassAssignData>();
            try
            {
                // Same as the all-classes version, except rows are first kept only when TEACHER_CD
                // equals teacherCd; a teacher with no assignments gets an empty list, not an
                // error.
                var assignLst = cacheData.Where(q => q.TEACHER_CD == teacherCd)
                                         .OrderBy(o => o.GAKUNEN_CD)
                                         .ThenBy(o => o.CLASS_ID)
                                         .ToList();
                foreach (var data in assignLst)
                {
                    var entity = new ent.ClassAssignData();
                    entity.CLASS_CD = data.CLASS_CD;
                    entity.CLASS_NAME = data.CLASS_NAME;
                    entity.CLASS_NAME_ONLY = data.CLASS_NAME;
                    entity.TEACHER_CD = data.TEACHER_CD;
                    entity.GAKUNEN_CD = data.GAKUNEN_CD;
                    entity.CLASS_ID = data.CLASS_ID;
                    entity.CLASS_TYPE_CD = data.CLASS_TYPE_CD;
                    entity.IS_KYOKA_1 = data.IS_KYOKA_1;
                    entity.IS_KYOKA_2 = data.IS_KYOKA_2;
                    entity.IS_KYOKA_3 = data.IS_KYOKA_3;
                    entity.IS_KYOKA_4 = data.IS_KYOKA_4;
                    entity.IS_KYOKA_5 = data.IS_KYOKA_5;
                    entity.IS_KYOKA_6 = data.IS_KYOKA_6;
                    entity.IS_KYOKA_7 = data.IS_KYOKA_7;
                    entity.IS_KYOKA_8 = data.IS_KYOKA_8;
                    entity.IS_KYOKA_9 = data.IS_KYOKA_9;
                    entity.IS_KYOKA_10 = data.IS_KYOKA_10;
                    entity.IS_KYOKA_11 = data.IS_KYOKA_11;
                    resLst.Add(entity);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("クラス設定の取得処理に失敗しました。", ex);
            }
            return resLst;
        }

        /// <summary>
        /// クラス設定リストを取得します。
        /// </summary>
        public List<ent.ClassAssignData> GetClassAssignDataByTeacher(ConfigDataContext dc, int teacherCd)
        {
            var resLst = new List<ent.ClassAssignData>();
            try
            {
                // This overload queries the context table for the teacher instead of filtering a
                // list in memory, then applies the same sort and field copy as the list-based
                // overloads.
                var assignLst = dc.CLASS_ASSIGN_DAT.FindLlstByTeacherCd(teacherCd)
                                                   .OrderBy(o => o.GAKUNEN_CD)
                                                   .ThenBy(o => o.CLASS_ID)
                                                   .ToList();
                foreach (var data in assignLst)
                {
                    var entity = new ent.ClassAssignData();
                    entity.CLASS_CD = data.CLASS_CD;
                    entity.CLASS_NAME = data.CLASS_NAME;
                    entity.CLASS_NAME_ONLY = data.CLASS_NAME;
                    entity.TEACHER_CD = data.TEACHER_CD;
                    entity.GAKUNEN_CD = data.GAKUNEN_CD;
                    entity.CLASS_ID = data.CLASS_ID;
                    entity.CLASS_TYPE_CD = data.CLASS_TYPE_CD;
                    entity.IS_KYOKA_1 = data.IS_KYOKA_1;
                    entity.IS_KYOKA_2 = data.IS_KYOKA_2;
                    entity.IS_KYOKA_3 = data.IS_KYOKA_3;
                    entity.IS_KYOKA_4 = data.IS_KYOKA_4;
                    entity.IS_KYOKA_5 = data.IS_KYOKA_5;
                    entity.IS_KYOKA_6 = data.IS_KYOKA_6;
                    entity.IS_KYOKA_7 = data.IS_KYOKA_7;
                    entity.IS_KYOKA_8 = data.IS_KYOKA_8;
                    entity.IS_KYOKA_9 = data.IS_KYOKA_9;
                    entity.IS_KYOKA_10 = data.IS_KYOKA_10;
                    entity.IS_KYOKA_11 = data.IS_KYOKA_11;
                    resLst.Add(entity);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("クラス設定の取得処理に失敗しました。", ex);
            }
            return resLst;
        }

        /// <summary>
        /// テスト種別リストを取得する。
        /// </summary>
        /// <param name="testOtherCd">テスト区分</param>
        /// <param name="testTypeCd">テスト種別コード</param>
        /// <returns>テスト種別リスト</returns>
        protected int[] GetTestTypeList(int testOtherCd, int testTypeCd)
        {
            // Maps a test category to the test type codes a query should match; the result can
            // hold one code, or be empty when nothing applies.
            switch (testOtherCd)
            {
                case (int)TEST_OTHER_TYPE.NORMAL:
                    return new int[] { testTypeCd };
                case (int)TEST_OTHER_TYPE.PRETEST:
                    // For the pretest category, each listed type code maps to a single fixed code.
                    // For example, testTypeCd 7 is in the first set and yields { 23 }, and 16 is
                    // in the second set and yields { 24 }.
                    if (new int[] { 3, 7, 15, 19, 27, 33 }.Contains(testTypeCd)) return new int[] { 23 };
                    if (new int[] { 4, 8, 16, 20, 28, 34 }.Contains(testTypeCd)) return new int[] { 24 };
                    // A pretest type code that is in neither set yields an empty array, so a
                    // Contains filter built from it matches no rows.
                    return new int[] { };
                case (int)TEST_OTHER_TYPE.TASSEI:
                    return new int[] { 22 };
                default:
                    // Categories with no case of their own fall back to the same result as NORMAL,
                    // the given type code alone.
                    return new int[] { testTypeCd };
            }
        }

        /// <summary>
        /// 表示領域のサイズを調整します。
        /// </summary>
        /// <param name="setting">現在値</param>
        public virtual void SetScaleOfGrid(ent.CurrentSettingValues setting)
        {
        }

        /// <summary>
        /// アプリ設定情報リストを取得します。
        /// </summary>
        /// <param name="dc">コンテキスト</param>
        /// <param name="type">区分／学年／クラス／個人</param>
        /// <param name="cd">学年／クラス／個人コード</param>
        /// <returns>アプリ設定情報リスト</returns>
        public List<ent.ConfigInfoData> GetAppSettingDataByType(ConfigDataContext dc, CONFIG_INFO_TYPE type, int? cd)
        {
            var resLst = new List<ent.ConfigInfoData>();
            try
            {
                // The DEFAULT type always looks up code 99, so callers may pass null for cd in
                // that case; any other type with a null cd makes cd.Value throw
                // InvalidOperationException, which is caught below.
                if (type == CONFIG_INFO_TYPE.DEFAULT) cd = 99;
                var setLst = dc.CONFIG_INFO_DAT.FindLlstByType(type, cd.Value);
                foreach (var data in setLst)
                {
                    var entity = new ent.ConfigInfoData();
                    entity.TYPE_CD = data.TYPE_CD;
                    entity.TEACHER_CD = data.TEACHER_CD;
                    entity.GAKUNEN_CD = data.GAKUNEN_CD;
                    entity.CLASS_CD = data.CLASS_CD;
                    entity.KEY_NAME = data.KEY_NAME;
                    entity.KEY_VALUE = data.KEY_VALUE;
                    resLst.Add(entity);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged as warnings and not rethrown, so the caller gets an empty
                // list, or the entries copied before the failure, instead of an exception.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return resLst;
        }

        /// <summary>
        /// 学期絞込みリストを取得する。
        /// </summary>
        protected int[] GetListGakkiCode(int gakkiType, int gakkiCd)
        {
            // Expands a term code into the codes to filter on under the given term system. Code 9
            // means all terms of that system: { 1, 2, 3 } for the three-term system and { 4, 5 }
            // for the two-term system.
            switch (gakkiType)
            {
                case (int)GAKKISEI_TYPE.GAKKI_TYPE_3:
                    if (gakkiCd == 9)
                    {
                        return new int[] { 1, 2, 3 };
                    }
                    else
                    {
                        // Any code other than 9 is passed through unchanged, without checking that
                        // it belongs to the selected term system.
                        return new int[] { gakkiCd };
                    }
                case (int)GAKKISEI_TYPE.GAKKI_TYPE_2:
                    if (gakkiCd == 9)
                    {
                        return new int[] { 4, 5 };
                    }
                    else
                    {
                        return new int[] { gakkiCd };
                    }
                default:
                    // An unknown term system yields an empty array, so a filter built from it
                    // matches nothing.
                    return new int[] { };
            }
        }

        /// <summary>
        /// データロックリストを取得する。
        /// </summary>
        public List<ent.DataLockData> GetDataLockList(string dataLock)
        {
            var resLst = new List<ent.DataLockData>();
            // The position of each flag in the comma-separated string picks its term code from
            // this table. For example, "0,1,0,0,0,1" marks term 2 and code 9 as locked and the
            // rest as unlocked.
            var gakkiCd = new int[] { 1, 2, 3, 4, 5, 9 };
            try
            {
                int i = 0;
                foreach (var str in dataLock.Split(',').ToList())
                {
                    var entity = new ent.DataLockData();
                    // Only a value that parses to 1 means locked, and any other integer means
                    // unlocked; int.Parse allows spaces around the digits, so " 1" also counts as
                    // locked.
                    bool isLock = int.Parse(str) == 1 ? true : false;
                    // A seventh flag would index past this six-entry table, and a non-numeric flag
                    // makes int.Parse throw; both exceptions are caught below.
                    entity.GAKKI_CD = gakkiCd[i];
                    entity.IS_LOCK = isLock;
                    resLst.Add(entity);
                    i++;
                }
            }
            catch (Exception ex)
            {
                // A failure only logs a warning, and the entries parsed before it are still
                // returned, so a malformed string can give a shorter list.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return resLst;
        }

        /// <summary>
        /// 指定された学期はデータがロック状態であるか判断する。
        /// </summary>
        /// <param name="setting">現在値</param>
        public bool IsDataLockOfGakki(ent.CurrentSettingValues setting)
        {
            // Uses the term currently selected in the settings and delegates to the overload that
            // takes an explicit term code.
            var gakki = setting.GakkiCd;

            return this.IsDataLockOfGakki(setting, gakki);
        }

        /// <summary>
        /// 指定された学期はデータがロック状態であるか判断する。
        /// </summary>
        /// <param name="setting">現在値</param>
        /// <param name="gakki">学期コード</param>
        public bool IsDataLockOfGakki(ent.CurrentSettingValues setting, int gakki)
        {
            // The lock string is parsed again on every call, so a change to setting.DataLock is
            // reflected immediately.
            List<ent.DataLockData> lockLst = this.GetDataLockList(setting.DataLock);
            ent.DataLockData lockLstOfGakki = lockLst.FirstOrDefault(q => q.GAKKI_CD == gakki);
            // A term code missing from the parsed list, such as 99, or from a string cut short by
            // a parse error, counts as not locked here.
            if (lockLstOfGakki.IsNullValue()) return false;
            return lockLstOfGakki.IS_LOCK;
        }

        /// <summary>
        /// データロックのフラグを設定する。
        /// </summary>
        public void SetBoolIsDataLock(bool flag)
        {
            // Only stores the flag on this instance; none of the lock checks here read it, since
            // they all work from the lock string.
            this.isDataLock = flag;
        }

        /// <summary>
        /// Reads a single position of the lock string directly without building entities. Codes 9
        /// and 99 both map to the sixth position, and any other code n maps to position n - 1, so
        /// code 4 reads index 3.
        /// </summary>
        public bool IsDataLockOfGakki(string dataLock, int gakki)
        {
            string[] lockLst = dataLock.Split(',');
            int idx;
            // Unlike the overload that takes settings, this one has no try/catch: a code of 0, a
            // code above 6 other than 9 and 99, or a string with too few flags makes the index
            // lookup throw IndexOutOfRangeException to the caller.
            if (gakki == 9 || gakki == 99)
            {
                idx = 5;
            }
            else
            {
                idx = gakki - 1;
            }

            // This is an exact string comparison, so " 1" counts as unlocked here even though
            // int.Parse in the other methods accepts it as 1.
            return lockLst[idx] == "1";
        }

        /// <summary>
        /// いずれかの学期にロックされているデータがあるか判定する。
        /// </summary>
        public bool IsDataLockInGakkiAll(string dataLock)
        {
            bool flag = false;
            // Returns true at the first flag equal to 1 and stops reading. An empty string splits
            // into one empty entry and makes int.Parse throw FormatException, which is not caught
            // here.
            foreach (var str in dataLock.Split(',').ToList())
            {
                if (int.Parse(str) == 1)
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// 学期コードに対応する学期名を返します。
        /// </summary>
        /// <param name="gakkiCd">学期コード</param>
        public string GetGakkiNameOfValue(int gakkiCd)
        {
            var gakkiName = string.Empty;
            try
            {
                // Codes that match no GAKKI_TYPE case leave the name as string.Empty rather than
                // raising an error.
                switch (gakkiCd)
                {
                    case (int)GAKKI_TYPE.GAKKI_1:
                        gakkiName = "１学期";
                        break;
                    case (int)GAKKI_TYPE.GAKKI_2:
                        gakkiName = "２学期";
                        break;
                    case (int)GAKKI_TYPE.GAKKI_3:
                        gakkiName = "３学期";
                        break;
                    case (int)GAKKI_TYPE.GAKKI_4:
                        gakkiName = "前期";
                        break;
                    case (int)GAKKI_TYPE.GAKKI_5:
                        gakkiName = "後期";
                        break;
                    case (int)GAKKI_TYPE.NENKAN:
                        gakkiName = "年間";
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("学期名称の取得処理に失敗しました。", ex);
            }
            return gakkiName;
        }

        /// <summary>
        /// テストのパターンが取得できるか判定する
        /// </summary>
        public bool IsTestSettingByGakunenAndKyoka(List<ent.TestSettingData> testSettingData
                                                        , ent.CurrentSettingValues setting)
        {
            bool res = true;

            try
            {
                // The term checked is the first term of the selected system: GAKKI_1 for the
                // three-term system and GAKKI_4 for any other system.
                int defGakkiCd = setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3 ? (int)GAKKI_TYPE.GAKKI_1 : (int)GAKKI_TYPE.GAKKI_4;
                // True when at least one test setting matches the current grade, subject and that
                // first term; settings for later terms alone do not count.
                res = testSettingData.Count(q => q.GAKUNEN_CD == setting.GakunenCd
                                                    && q.KYOKA_CD == setting.KyokaCd
                                                    && q.GAKKI_CD == defGakkiCd
                                            ) > 0;
            }
            catch (Exception ex)
            {
                // On an exception, such as a null list, the warning is logged and res keeps its
                // starting value true, so the check passes.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return res;
        }

        /// <summary>
        /// 集計関連の必要なキャッシュデータをまとめて取得する
        /// </summary>
        /// <param name="dc">コンテキスト</param>
        /// <param name="classCd">クラスコード</param>
        /// <returns>キャッシュデータ</returns>
        public List<JIDO_DAT> GetCaheDataByClassOfJido(ConfigDataContext dc, int classCd)
        {
            // These accessors return query results from the given context without their own error
            // handling, so any data-access exception reaches the caller unchanged.
            return dc.JIDO_DAT.FindLlstByClassCd(classCd);
        }

        /// <summary>
        /// Returns a single teacher row instead of a list; what it returns when no row matches is
        /// decided by FindFirstByTeacherCd.
        /// </summary>
        public TEACHER_DAT GetCaheDataOfTeacher(ConfigDataContext dc, int teacherCd)
        {
            return dc.TEACHER_DAT.FindFirstByTeacherCd(teacherCd);
        }
        public List<CONFIG_INFO_DAT> GetCaheDataOfConfigInfo(ConfigDataContext dc)
        {
            return dc.CONFIG_INFO_DAT.FindLlstByAll();
        }
        public List<GAKKI_SETTING_DAT> GetCaheDataOfGakkiSetting(ConfigDataContext dc)
        {
            return dc.GAKKI_SETTING_DAT.FindLlstByAll();
        }
        public List<TEST_SETTING_DAT> GetCaheDataOfTestSetting(ConfigDataContext dc)
        {
            return dc.TEST_SETTING_DAT.FindLlstByAll();
        }
        public List<CLASS_ASSIGN_DAT> GetCaheDataOfClassAssign(ConfigDataContext dc)
        {
            return dc.CLASS_ASSIGN_DAT.FindLlstByAll();
        }
        /// <summary>
        /// From here on, the per-class accessors use ShukeiDataContext; the Tsuchihyo accessors
        /// further down take a TsuchihyoDataContext instead.
        /// </summary>
        public List<TANGEN_DAT> GetCaheDataByClassOfTangen(ShukeiDataContext dc, int classCd)
        {
            return dc.TANGEN_DAT.FindLlstByClassCd(classCd);
        }
        public List<TANGEN_SYOSETUMON_DAT> GetCaheDataByClassOfTangenSyosetumon(ShukeiDataContext dc, int classCd)
        {
            return dc.TANGEN_SYOSETUMON_DAT.FindLlstByClassCd(classCd);
        }
        public List<KANITAI_HYOKA_DAT> GetCaheDataByClassOfKanitaiHyoka(ShukeiDataContext dc, int classCd)
        {
            return dc.KANITAI_HYOKA_DAT.FindLlstByClassCd(classCd);
        }
        public List<TOKUTEN_DAT> GetCaheDataByClassOfTokuten(ShukeiDataContext dc, int classCd)
        {
            return dc.TOKUTEN_DAT.FindListByClassCd(classCd);
        }
        public List<TOKUTEN_SYOSETUMON_DAT> GetCaheDataByClassOfTokutenSyosetumon(ShukeiDataContext dc, int classCd)
        {
            return dc.TOKUTEN_SYOSETUMON_DAT.FindListByClassCd(classCd);
        }
        public List<TOKUTEN_KANITAI_DAT> GetCaheDataByClassOfTokutenKanitai(ShukeiDataContext dc, int classCd)
        {
            return dc.TOKUTEN_KANITAI_DAT.FindListByClassCd(classCd);
        }
        public List<HYOKA_KIJYUN_DAT> GetCaheDataByClassOfHyokakijyun(ShukeiDataContext dc, int classCd)
        {
            return dc.HYOKA_KIJYUN_DAT.FindListByClassCd(classCd);
        }
        public List<SINTAI_DAT> GetCaheDataByClassOfSintai(ShukeiDataContext dc, int classCd)
        {
            return dc.SINTAI_DAT.FindLlstByClassCd(classCd);
        }
        public List<SPORTS_TEST_DAT> GetCaheDataByClassOfSportsTest(ShukeiDataContext dc, int classCd)
        {
            return dc.SPORTS_TEST_DAT.FindLlstByClassCd(classCd);
        }
        public List<JIDO_SHUSEKI_DAT> GetCaheDataByClassOfShusekibo(ShukeiDataContext dc, int classCd)
        {
            return dc.JIDO_SHUSEKI_DAT.FindLlstByClassCd(classCd);
        }
        public List<MONTHLY_JIDO_SHUSEKI_DAT> GetCaheDataByClassOfMonthlyJidoShusekibo(ShukeiDataContext dc, int classCd)
        {
            return dc.MONTHLY_JIDO_SHUSEKI_DAT.FindLlstByClassCd(classCd);
        }
        public List<CUSTOM_TUUTI_KOMOKU_DAT> GetCaheDataByClassOfCustomTuutiKomoku(TsuchihyoDataContext dc, int classCd)
        {
            return dc.CUSTOM_TUUTI_KOMOKU_DAT.FindLlstByClassCd(classCd);
        }
        public List<DOUTOKU_DAT> GetCaheDataByClassOfDoutoku(TsuchihyoDataContext dc, int classCd)
        {
            return dc.DOUTOKU_DAT.FindLlstByClassCd(classCd);
        }
        public List<GAIKOKUGO_KATUDO_DAT> GetCaheDataByClassOfGaikokugoKatudo(TsuchihyoDataContext dc, int classCd)
        {
            return dc.GAIKOKUGO_KATUDO_DAT.FindLlstByClassCd(classCd);
        }
        public List<SOGO_GAKUSYU_JIKAN_DAT> GetCaheDataByClassOfSogoGakusyuJikan(TsuchihyoDataContext dc, int classCd)
        {
            return dc.SOGO_GAKUSYU_JIKAN_DAT.FindLlstByClassCd(classCd);
        }
        public List<GAKUSYU_DAT> GetCaheDataByClassOfGakusyu(TsuchihyoDataContext dc, int classCd)
        {
            return dc.GAKUSYU_DAT.FindLlstByClassCd(classCd);
        }
        public List<TOKUBETU_KATUDO_DAT> GetCaheDataByClassOfTokubetuKatudo(TsuchihyoDataContext dc, int classCd)
        {
            return dc.TOKUBETU_KATUDO_DAT.FindLlstByClassCd(classCd);
        }
        public List<KODO_DAT> GetCaheDataByClassOfKodo(TsuchihyoDataContext dc, int classCd)
        {
            return dc.KODO_DAT.FindLlstByClassCd(classCd);
        }
        public List<SOGO_SYOKEN_DAT> GetCaheDataByClassOfSogoSyoken(TsuchihyoDataContext dc, int classCd)
        {
            return dc.SOGO_SYOKEN_DAT.FindLlstByClassCd(classCd);
        }
        public List<SYUKKETU_DAT> GetCaheDataByClassOfSyukketu(TsuchihyoDataContext dc, int classCd)
        {
            return dc.SYUKKETU_DAT.FindLlstByClassCd(classCd);
        }
        public List<HYOTEI_KIJYUN_DAT> GetCaheDataByClassOfHyoteikijyun(TsuchihyoDataContext dc, int classCd)
        {
            return dc.HYOTEI_KIJYUN_DAT.FindLlstByClassCd(classCd);
        }
        public List<YOUROKU_HYOKA_KIJYUN_DAT> GetCaheDataByClassOfYourokuHyokajyun(TsuchihyoDataContext dc, int classCd)
        {
            return dc.YOUROKU_HYOKA_KIJYUN_DAT.FindLlstByClassCd(classCd);
        }

        /// <summary>
        /// 教科別評価基準データを取得します。
        /// </summary>
        /// <param name="setting">現在値</param>
        /// <returns>評価項目リスト</returns>
        public List<ent.HyokakijyunData> GetHyokaKijyunData(ShukeiDataContext dc, ent.CurrentSettingValues setting)
        {
            var hyokaKijyunLst = new List<ent.HyokakijyunData>();
            try
            {
                //クラスコードで絞込
                var datLst = dc.HYOKA_KIJYUN_DAT.FindLlst(setting.ClassCd).ToList();

                // Every criterion row of the class is returned for all terms and subjects; only
                // the class code from the settings is used as a filter.
                foreach (var dat in datLst)
                {
                    //取得データのセットアップ
                    var data = new ent.HyokakijyunData();
                    data.CLASS_CD = dat.CLASS_CD;
                    data.GAKKI_CD = dat.GAKKI_CD;
                    data.KYOKA_CD = dat.KYOKA_CD;
                    data.KANTEN_CD = dat.KANTEN_CD;
                    data.HYOKA_KIJYUN_A = dat.HYOKA_KIJYUN_A;
                    data.HYOKA_KIJYUN_B = dat.HYOKA_KIJYUN_B;
                    hyokaKijyunLst.Add(data);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("教科別評価基準の取得処理に失敗しました。", ex);
            }
            return hyokaKijyunLst;
        }

        #region SettingXML用メソッド

        public XElement GetSettingXML(string path)
        {
            XElement doc = null;
            try
            {
                // A missing file is not an error: the caller gets a new, empty element named root,
                // which can be filled and saved later.
                if (File.Exists(path))
                {
                    doc = XElement.Load(path);
                }
                else
                {
                    doc = new XElement("root");
                }
            }
            catch (Exception ex)
            {
                // Load or parse errors are logged and then raised again, so callers must handle
                // the exception themselves.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw ex;
            }
            return doc;
        }

        /// <summary>
        /// Looks only at the direct child elements named Properity and returns the first whose Name
        /// attribute equals attr, or null if none matches or xelm is null.
        /// </summary>
        public XElement GetValueOfCustomReportSetting(XElement xelm, string attr)
        {
            try
            {
                if (xelm != null)
                {
                    // Casting a missing attribute to string gives null, so elements without a Name
                    // attribute never match a non-null attr.
                    return xelm.Elements("Properity")
                               .Where(p => (string)p.Attribute("Name") == attr)
                               .FirstOrDefault();
                }
                return null;
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 評価項目設定用のXMLファイルパスを取得します。
        /// </summary>
        /// <param name="fileName">ファイル名（BaseFileNames.REP_EVALITEM_XML）</param>
        /// <returns>XMLファイルパス</returns>
        public string GetXMLPathOfHyokaItemSetting(string fileName)
        {
            // If path resolution throws, pathXml stays null after the warning, so callers should
            // check for null before loading the file.
            string pathXml = null;
            try
            {
                //指定されたパスが存在しない場合、共通ファイルを取得する。（カスタム優先）
                pathXml = Util.GetXMLPathDefaultOrCustom(
                           "\\reports\\dat\\",
                           "\\reports\\custom\\dat\\", 
                           fileName);

            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return pathXml;
        }

        #endregion

        #endregion
    }
}
