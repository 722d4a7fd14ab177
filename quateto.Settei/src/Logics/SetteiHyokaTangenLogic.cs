/*
 * Forwards every call of the evaluation and unit settings screen to a business-logic object that
 * the plugin loader builds from a logic id, so this class keeps no state beyond that one
 * reference. The signatures let results feed one another. GetSettingXML yields the XElement that
 * GetKyokaHasKantenData takes. GetJidoTokutenOfOmomiData yields the JidoTokutenData list that
 * ArrengeGakusyuList turns into GAKUSYU_DAT rows, and SetTangenHyoka accepts such rows. Arguments
 * and results pass through unchanged, so validation, null handling and database work all belong to
 * the loaded implementation.
 */
using System.Collections.Generic;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using System.Xml.Linq;

using quateto.Common.Logics;
using zaltaZo.Settei.Logics;
using zaltaZo.Data.Enums;

using zaltaZo.Common.Logics;



namespace quateto.Settei.Logics
{
    /// <summary>
    /// 評価・単元設定画面のロジック
    /// </summary>
    /// <remarks></remarks>
    public class SetteiHyokaTangenLogic
    {
        /// <summary>
        /// Assigned only in the constructor and dereferenced by every method. Because the
        /// constructor uses an explicit cast, an id whose object does not implement
        /// ISetteiHyokaTangenLogic throws InvalidCastException at construction rather than at the
        /// first call.
        /// </summary>
        private ISetteiHyokaTangenLogic setteiHyokaTangenLogicBl;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <remarks></remarks>
        public SetteiHyokaTangenLogic(BLCLSID logicId)
        {
            // プラグインロードクラスでロジックを取得させる
            this.setteiHyokaTangenLogicBl = (ISetteiHyokaTangenLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        #region[評価観点リストの取得を行なうメソッド]

        /// <summary>
        /// 教科に応じた評価観点リストの取得を行なう
        /// </summary>
        /// <param name="kantenList">教科別評価観点のリスト</param>
        /// <param name="currentKyokaName">選択中の教科名</param>
        /// <returns>教科に応じた評価観点一覧</returns>
        /// <remarks></remarks>
        public List<KantenData> GetKyokaHasKantenListData(List<KyokaHasKantenData> kantenList, string currentKyokaName)
        {

            // The loaded implementation decides which KantenData entries match currentKyokaName.
            // This wrapper neither filters kantenList nor builds a new list around the result.
            return setteiHyokaTangenLogicBl.GetKyokaHasKantenListData(kantenList, currentKyokaName);
        }

        #endregion

        #region[評価単元リストの取得を行なうメソッド]
        /// <summary>
        /// 教科に応じた評価単元リストの取得を行なう
        /// </summary>
        /// <returns>教科に応じた単元一覧</returns>
        /// <remarks></remarks>
        public List<TangenData> GetKyokaHasTangenListData(List<TangenData> tangenList, int currentKyokaCD, int currentGakkiCD)
        {
            // Selection by currentKyokaCD and currentGakkiCD happens entirely in the
            // implementation, and the returned list comes straight from it.
            return setteiHyokaTangenLogicBl.GetKyokaHasTangenListData(tangenList, currentKyokaCD, currentGakkiCD);
        }
        #endregion
        #region[教科別評価観点データの取得を行なうメソッド]
        /// <summary>
        /// 教科別評価観点データの取得を行なう
        /// </summary>
        /// <param name="xelm">XElement</param>
        /// <returns>教科別評価観点データ</returns>
        /// <remarks></remarks>
        public List<KyokaHasKantenData> GetKyokaHasKantenData(XElement xelm, List<KyokaData> kyokaData, List<KantenData> kantenData, CurrentSettingValues setting, bool isGengoMode)
        {
            // The caller supplies xelm, for example the element returned by GetSettingXML. setting
            // and isGengoMode are handed through untouched, so how they change the result is
            // decided elsewhere.
            return setteiHyokaTangenLogicBl.GetKyokaHasKantenData(xelm, kyokaData, kantenData, setting, isGengoMode);
        }
        #endregion


        #region [評価観点のXMLファイルを取得する]

        /// <summary>
        /// 評価観点のXMLファイルを取得する
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>[string]Stringのデータ</returns>
        public string GetKantenSettingXML(string fileName)
        {
            // No path handling or file access happens here. The string returned is whatever the
            // implementation produces for fileName.
            return setteiHyokaTangenLogicBl.GetKantenSettingXML(fileName);
        }

        #endregion

        #region [校務支援のXMLファイルを取得する]

        /// <summary>
        /// 校務支援のXMLファイルを取得する
        /// </summary>
        /// <param name="path">パス</param>
        /// <returns>[XElement]XElementのデータ</returns>
        /// <remarks></remarks>
        public XElement GetSettingXML(string path)
        {
            // Reading and parse failures, if any, surface from the implementation, because nothing
            // here catches exceptions.
            return setteiHyokaTangenLogicBl.GetSettingXML(path);
        }

        #endregion

        #region [学年毎に児童マスタのデータを取得する]

        /// <summary>
        /// 学年毎に児童マスタのデータを取得する
        /// </summary>
        /// <param name="dc">ConfigDataContext</param>
        /// <param name="setting">使用する値クラス</param>
        /// <returns>[List(Of JidoData)]学年毎の児童マスタ</returns>
        /// <remarks></remarks>
        public virtual List<JidoData> GetJidoDataByGakunen(ConfigDataContext dc, CurrentSettingValues setting)
        {
            // This is the only virtual member. The forwarding field is private, so a subclass
            // override must call the base method to reach the loaded logic.
            return setteiHyokaTangenLogicBl.GetJidoDataByGakunen(dc, setting);
        }

        #endregion

        #region [学籍成績キャッシュデータをJidoDataに変換する]

        /// <summary>
        /// 学籍成績キャッシュデータをJidoDataに変換する
        /// </summary>
        /// <param name="cacheData">児童マスタのListデータ</param>
        /// <returns>変換が行われた児童マスタ</returns>
        /// <remarks></remarks>
        public List<JidoData> GetJidoDataOfCache(List<JIDO_DAT> cacheData)
        {
            // The conversion from JIDO_DAT cache rows to JidoData is done by the implementation,
            // and cacheData is passed as given.
            return setteiHyokaTangenLogicBl.GetJidoDataOfCache(cacheData);
        }

        #endregion

        #region [重み付けの児童得点データを取得する]

        /// <summary>
        /// 重み付けの児童得点データを取得する
        /// </summary>
        /// <param name="tokutenData">Tokutenのリスト</param>
        /// <param name="tangenData">Tangenのリスト</param>
        /// <param name="jidoData">Jidoのリスト</param>
        /// <returns>[List(Of JidoTokutenData)]児童得点取得成績キャッシュ</returns>
        /// <remarks></remarks>
        public List<JidoTokutenData> GetJidoTokutenOfOmomiData(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Weighting of the scores in tokutenData, using tangenData and jidoData, is computed
            // by the implementation. The resulting list is returned as is.
            return setteiHyokaTangenLogicBl.GetJidoTokutenOfOmomiData(tokutenData, tangenData, jidoData, setting);
        }

        #endregion

        #region [学習情報の登録を行う]

        /// <summary>
        /// 学習情報の登録を行う
        /// </summary>
        /// <param name="dc">TsuchihyoDataContext</param>
        /// <param name="tokutenlist">学習情報リスト</param>
        /// <param name="setting">使用する値クラス</param>
        /// <returns>[Boolean]</returns>
        /// <remarks></remarks>
        public bool SetTangenHyoka(TsuchihyoDataContext dc, List<GAKUSYU_DAT> tokutenlist, CurrentSettingValues setting)
        {
            // The Boolean result is what the implementation reports. This wrapper catches nothing,
            // so exceptions from the implementation or from dc reach the caller directly.
            return setteiHyokaTangenLogicBl.SetTangenHyoka(dc, tokutenlist, setting);
        }

        #endregion

        #region [学習情報を成績キャッシュ用に加工する]

        /// <summary>
        /// 学習情報を成績キャッシュ用に加工する
        /// </summary>
        /// <param name="piarComboBox">ピアソンコードとピアソン教科コードを格納したリスト</param>
        /// <param name="jidoTokutenData">児童得点データ</param>
        /// <param name="_dcOfShukei">集計データベースのデータコンテキスト</param>
        /// <param name="currentSetting"></param>
        /// <param name="tangenList"></param>
        /// <returns>学習情報キャッシュ</returns>
        /// <remarks></remarks>
        public List<GAKUSYU_DAT> ArrengeGakusyuList(List<KeyValuePair<string, string>> piarComboBox, List<JidoTokutenData> jidoTokutenData, ShukeiDataContext _dcOfShukei, CurrentSettingValues currentSetting, List<TangenData> tangenList)
        {
            // piarComboBox is a list of string key/value pairs. It, the ShukeiDataContext and both
            // data lists go to the implementation unchanged.
            return setteiHyokaTangenLogicBl.ArrengeGakusyuList(piarComboBox, jidoTokutenData, _dcOfShukei, currentSetting, tangenList);
        }

        #endregion

        #region [学習情報キャッシュを取得する]

        /// <summary>
        /// 学習情報キャッシュを取得する
        /// </summary>
        /// <param name="dc">通知表データベースのデータコンテキスト</param>
        /// <param name="classCd">クラスコード</param>
        /// <returns>学習情報</returns>
        /// <remarks></remarks>
        public List<GAKUSYU_DAT> GetCaheDataByClassOfGakusyu(TsuchihyoDataContext dc, int classCd)
        {
            // classCd is forwarded without range checks. What happens for a class with no rows
            // depends on the implementation.
            return setteiHyokaTangenLogicBl.GetCaheDataByClassOfGakusyu(dc, classCd);
        }

        #endregion

    }
}
