using System.Collections.Generic;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Common.Misc;
using System.Data;

namespace zaltaZo.ShukeiOutput.Logics
{
    /// <summary>
    /// Contract for the summary list of scores per subject or per viewpoint, split into a left grid
    /// of fixed student columns and a right grid of score columns. The list built by
    /// GetKantenEachOfKyoka is the one expected by both AddDataColumnRight and
    /// CreateTokutenForGridData, so the headings and the grid data stay in step.
    /// </summary>
    public interface IOutputSeisekiItiranLogic : IBaseLogic
    {
         /// <summary>
         /// 見出し（左グリッド）を取得する。
         /// </summary>
         /// <param name="setting">現在画面の設定</param>
         /// <returns>見出し</returns>
        List<AddGridColumnSetting> AddDataColumnLeft(CurrentSettingValues setting);

         /// <summary>
         /// 見出し（右グリッド）を取得する。
         /// </summary>
         /// <param name="kantenEachOfKyoka">単元毎または観点毎のデータリスト</param>
         /// <param name="setting">現在画面の設定</param>
         /// <returns>見出し</returns>
        List<AddGridColumnSetting> AddDataColumnRight(List<TangenOrKantenEachOfOther> kantenEachOfKyoka, CurrentSettingValues setting);
        /// <summary>
        /// 単元毎または観点毎の実際に表示するデータを取得
        /// </summary>
        /// <param name="kyokaData"></param>
        /// <param name="kantenData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        List<TangenOrKantenEachOfOther> GetKantenEachOfKyoka(List<KyokaData> kyokaData, List<KantenData> kantenData, CurrentSettingValues setting);

        /// <summary>
         /// データテーブルから取得した値を表示用データテーブルに登録する。
         /// </summary>
         /// <param name="kantenEachOfKyoka"></param>
         /// <param name="gakkiData"></param>
         /// <param name="jidoTokutenData"></param>
         /// <param name="jidoKanitaiData"></param>
         /// <param name="jidoData"></param>
         /// <param name="hyokaKijyunData"></param>
         /// <param name="setting"></param>
         /// <returns></returns>
        DataTable CreateTokutenForGridData(List<TangenOrKantenEachOfOther> kantenEachOfKyoka, List<GakkiData> gakkiData, List<JidoTokutenData> jidoTokutenData
                                                            , List<JidoTokutenData> jidoKanitaiData, List<JidoData> jidoData, List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting);
        /// <summary>
        /// 左グリッドの値取得
        /// </summary>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        /// <remarks>2017/10/31 mod 左グリッドの値取得方法変更対応</remarks>
        DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting);
    }
}
