/*
 * Wraps a left-navigation business-logic object that a factory creates from a BLCLSID and forwards
 * every call to it unchanged. Most methods take a caller-owned data context and a classCd and
 * return the rows of one table for that class. There are three kinds of context:
 * ConfigDataContext, ShukeiDataContext and TsuchihyoDataContext. The wrapper neither opens nor
 * disposes any of them. Two row types also have converters here: JIDO_DAT rows go through
 * GetJidoDataOfCache and TANGEN_DAT rows through GetTangenDataOfCache. This lets a caller read
 * once and convert later, while GetJidoDataByClass returns JidoData straight from a context.
 */
using System.Collections.Generic;
using quateto.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Common.Logics;

namespace quateto.Common.Logics
{
    /// <summary>
    /// 左ナビゲーション用Logicクラス
    /// </summary>
    public class LeftNaviLogic
    {
        #region Fields

        /// <summary>
        /// 左ナビゲーションLogicBL
        /// </summary>
        private ILeftNaviLogic leftNaviLogicBl = null;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logicId"></param>
        /// <returns>なし</returns>
        public LeftNaviLogic(BLCLSID logicId)
        {
            // Same factory pattern as the other logic wrappers in this namespace: the cast fails
            // at construction if the object made for logicId does not implement ILeftNaviLogic.
            leftNaviLogicBl = (ILeftNaviLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// 教科リストの取得
        /// </summary>
        /// <param name="kyokaData">教科データ</param>
        /// <param name="classAssignData">学級設定データ</param>
        /// <param name="classCd">クラスコード</param>
        /// <param name="kyokaUseType">教科使用区分</param>
        /// <returns>data.教科データリスト</returns>
        public List<KyokaData> GetKyokaList(List<KyokaData> kyokaData, List<ClassAssignData> classAssignData, int classCd, KYOKA_USE_TYPE kyokaUseType)
        {
            // All four arguments pass through unchanged; which entries come back for classCd and
            // kyokaUseType is decided by the implementation, not here.
            return leftNaviLogicBl.GetKyokaList(kyokaData, classAssignData, classCd, kyokaUseType);
        }
        #region 自動文章生成 2019/01/09

        /// <summary>
        /// 自動文章生成で使用するデータの取得
        /// </summary>
        public List<JidoData> GetJidoDataByClass(ConfigDataContext dc, int classCd)
        {
            // Returns JidoData directly from dc. GetCaheDataByClassOfJido followed by
            // GetJidoDataOfCache also ends in a List<JidoData>, but splits the work into a read
            // and a later conversion.
            return leftNaviLogicBl.GetJidoDataByClass(dc, classCd);
        }
        #endregion

        /// <summary>
        /// 学年リストデータの取得
        /// </summary>
        /// <param name="classSetting">学級編制画面(クラス数)</param>
        /// <param name="classCd">クラスコード</param>
        /// <returns>学年区分</returns>
        public int GetGakunenCode(List<ClassAssignData> classSetting, int classCd)
        {
            // Maps a classCd to a gakunen code; GetClassCode below goes the other way, from a
            // gakunenCd back to a class code, over the same kind of list.
            return leftNaviLogicBl.GetGakunenCode(classSetting, classCd);
        }

        /// <summary>
        /// 組リストデータの取得
        /// </summary>
        /// <param name="classSetting">学級編制画面(クラス数)</param>
        /// <param name="gakunenCd">学年区分</param>
        /// <returns></returns>
        public int GetClassCode(List<ClassAssignData> classSetting, int gakunenCd)
        {
            return leftNaviLogicBl.GetClassCode(classSetting, gakunenCd);
        }

        /// <summary>
        /// ClassAssignListの組名、学級名を変更した値
        /// </summary>
        /// <param name="classAssignData">学級編制画面(クラス数)</param>
        public List<ClassAssignData> GetRenameListOfClassAssign(List<ClassAssignData> classAssignData)
        {
            // The list is forwarded as is, and the renamed values come back as the returned list.
            return leftNaviLogicBl.GetRenameListOfClassAssign(classAssignData);
        }


        #region 自動文章生成
        /// <summary>
        /// Reads the JIDO_DAT rows for classCd from a ConfigDataContext the caller owns. The
        /// wrapper neither creates nor disposes dc, so the caller must keep it open for the call.
        /// </summary>
        public List<JIDO_DAT> GetCaheDataByClassOfJido(ConfigDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfJido(dc, classCd);
        }
        /// <summary>
        /// Converts rows such as those returned by GetCaheDataByClassOfJido, so no context is
        /// needed at this step.
        /// </summary>
        public List<JidoData> GetJidoDataOfCache(List<JIDO_DAT> cacheData)
        {
            return leftNaviLogicBl.GetJidoDataOfCache(cacheData);
        }
        #endregion

        #region 総合評価のキャッシュ取得
        /// <summary>
        /// This region and the two below repeat one shape: a caller-owned ShukeiDataContext or
        /// TsuchihyoDataContext plus classCd go in, and the rows of one table for that class come
        /// out.
        /// </summary>
        public List<TANGEN_DAT> GetCaheDataByClassOfTangen(ShukeiDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfTangen(dc, classCd);
        }
        public List<TOKUTEN_DAT> GetCaheDataByClassOfTokuten(ShukeiDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfTokuten(dc, classCd);
        }
        public List<HYOKA_KIJYUN_DAT> GetCaheDataByClassOfHyokakijyun(ShukeiDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfHyokakijyun(dc, classCd);
        }
        public List<TOKUTEN_KANITAI_DAT> GetCaheDataByClassOfTokutenKanitai(ShukeiDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfTokutenKanitai(dc, classCd);
        }
        public List<TOKUTEN_SYOSETUMON_DAT> GetCaheDataByClassOfTokutenSyosetumon(ShukeiDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfTokutenSyosetumon(dc, classCd);
        }
        public List<TANGEN_SYOSETUMON_DAT> GetCaheDataByClassOfTangenSyosetumon(ShukeiDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfTangenSyosetumon(dc, classCd);
        }
        public List<KANITAI_HYOKA_DAT> GetCaheDataByClassOfKanitaiHyoka(ShukeiDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfKanitaiHyoka(dc, classCd);
        }
        public List<SINTAI_DAT> GetCaheDataByClassOfSintai(ShukeiDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfSintai(dc, classCd);
        }
        public List<SPORTS_TEST_DAT> GetCaheDataByClassOfSportsTest(ShukeiDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfSportsTest(dc, classCd);
        }
        #endregion

        #region 出欠の記録のキャッシュ取得
        /// <summary>
        /// Both reads in this region take a ShukeiDataContext, like the region above, and differ
        /// only in the row type returned.
        /// </summary>
        public List<JIDO_SHUSEKI_DAT> GetCaheDataByClassOfShusekibo(ShukeiDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfShusekibo(dc, classCd);
        }
        public List<MONTHLY_JIDO_SHUSEKI_DAT> GetCaheDataByClassOfMonthlyJidoShusekibo(ShukeiDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfMonthlyJidoShusekibo(dc, classCd);
        }
        #endregion

        #region 通知表のキャッシュ取得
        /// <summary>
        /// From here on each read takes a TsuchihyoDataContext instead, so a caller filling this
        /// group needs that context rather than ShukeiDataContext.
        /// </summary>
        public List<CUSTOM_TUUTI_KOMOKU_DAT> GetCaheDataByClassOfCustomTuutiKomoku(TsuchihyoDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfCustomTuutiKomoku(dc, classCd);
        }
        public List<DOUTOKU_DAT> GetCaheDataByClassOfDoutoku(TsuchihyoDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfDoutoku(dc, classCd);
        }
        public List<GAIKOKUGO_KATUDO_DAT> GetCaheDataByClassOfGaikokugoKatudo(TsuchihyoDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfGaikokugoKatudo(dc, classCd);
        }
        public List<SOGO_GAKUSYU_JIKAN_DAT> GetCaheDataByClassOfSogoGakusyuJikan(TsuchihyoDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfSogoGakusyuJikan(dc, classCd);
        }
        public List<GAKUSYU_DAT> GetCaheDataByClassOfGakusyu(TsuchihyoDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfGakusyu(dc, classCd);
        }
        public List<TOKUBETU_KATUDO_DAT> GetCaheDataByClassOfTokubetuKatudo(TsuchihyoDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfTokubetuKatudo(dc, classCd);
        }
        public List<KODO_DAT> GetCaheDataByClassOfKodo(TsuchihyoDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfKodo(dc, classCd);
        }
        public List<SOGO_SYOKEN_DAT> GetCaheDataByClassOfSogoSyoken(TsuchihyoDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfSogoSyoken(dc, classCd);
        }
        public List<SYUKKETU_DAT> GetCaheDataByClassOfSyukketu(TsuchihyoDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfSyukketu(dc, classCd);
        }
        public List<HYOTEI_KIJYUN_DAT> GetCaheDataByClassOfHyoteikijyun(TsuchihyoDataContext dc, int classCd)
        {
            return leftNaviLogicBl.GetCaheDataByClassOfHyoteikijyun(dc, classCd);
        }
        public List<YOUROKU_HYOKA_KIJYUN_DAT> GetCaheDataByClassOfYourokuHyokakijyun(TsuchihyoDataContext dc, int classCd)
        {
            // The interface method called here is named GetCaheDataByClassOfYourokuHyokajyun, not
            // the wrapper's own name, so searching the interface for the wrapper's name will not
            // find it.
            return leftNaviLogicBl.GetCaheDataByClassOfYourokuHyokajyun(dc, classCd);
        }
        #endregion

        /// <summary>
        /// Converts TANGEN_DAT rows, such as those from GetCaheDataByClassOfTangen, into
        /// TangenData. gakkiseiCd is passed through, and its effect is decided by the
        /// implementation.
        /// </summary>
        public List<TangenData> GetTangenDataOfCache(List<TANGEN_DAT> cacheData, int gakkiseiCd)
        {
            return leftNaviLogicBl.GetTangenDataOfCache(cacheData, gakkiseiCd);
        }
        #endregion Public Methods

        /// <summary>
        /// Takes no arguments, unlike GetKyokaList, and sits outside the Public Methods region even
        /// though it is public.
        /// </summary>
        public List<KyokaData> GetKyokaEachOfGakunen()
        {
            return leftNaviLogicBl.GetKyokaEachOfGakunen();
        }
    }
}
