using System.Collections.Generic;
using System.Xml.Linq;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using tTokutenData = zaltaZo.Data.Models.TOKUTEN_DAT;
using tGakusyuData = zaltaZo.Data.Models.GAKUSYU_DAT;

namespace zaltaZo.Settei.Logics
{
    /// <summary>
    /// 評価単元処理用のLogic
    /// </summary>
    /// <remarks>作成：2010/05/26</remarks>
    public interface ISetteiHyokaTangenLogic : IBaseLogic, IBLLogic
    {
        /// <summary>
        /// 教科に紐付いて観点リストを取得する
        /// </summary>
        /// <param name="kantenList">観点リスト</param>
        /// <param name="currentKyokaName">現在選択されている教科名</param>
        /// <remarks>作成：2010/05/26</remarks>
        List<KantenData> GetKyokaHasKantenListData(List<KyokaHasKantenData> kantenList, string currentKyokaName);

        /// <summary>
        /// 教科に紐付いた単元を取得する
        /// </summary>
        /// <param name="tangenList">単元リスト</param>
        /// <param name="currentKyokaCD">現在選択されている教科CD</param>
        /// <param name="currentGakkiCD">現在選択されている学期名CD</param>
        /// <remarks>作成：2010/05/26</remarks>
        List<TangenData> GetKyokaHasTangenListData(List<TangenData> tangenList, int currentKyokaCD, int currentGakkiCD);

        /// <summary>
        /// kanten.XMLファイルから教科に所属する観点データを取得し、設定データに追加する
        /// </summary>
        /// <param name="xelm">観点データ</param>
        /// <param name="kyokaData">教科データ</param>
        /// <param name="kantenData">観点データ</param>
        /// <param name="setting">教科名</param>
        /// <param name="isGengoMode">元号モード＝TRUE</param>
        /// <remarks>作成：2010/05/26</remarks>
        List<KyokaHasKantenData> GetKyokaHasKantenData(XElement xelm, List<KyokaData> kyokaData, // Modified 2013/12/24 差し込み印刷
            List<KantenData> kantenData, CurrentSettingValues setting, bool isGengoMode);

        /// <summary>
        /// kanten.xmlを元に、一求の情報を取得する
        /// 最低でも、データの実体が1以上あることを保障して取得できる
        /// </summary>
        /// <param name="fileName">相対パス</param>
        /// <remarks>作成：2011/05/08</remarks>
        string GetKantenSettingXML(string fileName);

        /// <summary>
        /// 自動特徴文取得テキストキー（教科書用）
        /// </summary>
        /// <param name="tokutenData">テーブル「TOKUTEN_DAT」から取得した生データ</param>
        /// <param name="tangenData">単元データ（教科、学期に紐づいた単元）</param>
        /// <param name="jidoData">テーブル「JIDO_DAT」から取得した生データ</param>
        /// <param name="setting">現在の設定</param>
        /// <remarks>作成：2010/05/26</remarks>
        List<JidoTokutenData> GetJidoTokutenOfOmomiData(List<tTokutenData> tokutenData, // Modified 2013/12/24 差し込み印刷
            List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// 保存データ作成
        /// 現在の画面状態をDB登録用データに変換
        /// 評価単元登録と自動特徴文の設定値に分けて返却
        /// </summary>
        /// <param name="tokutenlist">学習データ</param>
        /// <param name="setting">現在の設定状況</param>
        /// <returns>処理成功=true</returns>
        /// <remarks>作成：2010/05/26</remarks>
        bool SetTangenHyoka(zaltaZo.Data.Models.TsuchihyoDataContext dc, List<tGakusyuData> tokutenlist, CurrentSettingValues setting);

        /// <summary>
        /// 単元ヘッダに似合わせて学習リストを作成する
        /// </summary>
        /// <param name="piarComboBox">単元のKVデータ</param>
        /// <param name="jidoTokutenData">IDJO対応のKVデータ</param>
        /// <param name="_dcOfShukei">集計データ</param>
        /// <param name="currentSetting">現在の設定状況</param>
        /// <remarks>作成：2010/05/26</remarks>
        List<tGakusyuData> ArrengeGakusyuList(List<KeyValuePair<string, string>> piarComboBox,
            List<JidoTokutenData> jidoTokutenData, zaltaZo.Data.Models.ShukeiDataContext _dcOfShukei, zaltaZo.Data.Entities.CurrentSettingValues currentSetting, List<zaltaZo.Data.Entities.TangenData> tangeList);
    }
}
