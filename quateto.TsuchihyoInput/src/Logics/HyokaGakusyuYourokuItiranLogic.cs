/*
 * Forwards grid building and data work to an IHyokaGakusyuYourokuItiranLogic object, which the
 * constructor obtains by casting the base class's hyokaBaseLogicBl. Each column method follows one
 * pattern. The BL object returns a list of column settings, FormCommonLogic.AddUnboundGridColumn
 * adds them to the given band, and the band's default row height is set to the BL grid scale's
 * DEFAULT_HEIGHT times a multiplier. The data, total, update and lock methods pass their arguments
 * straight through. SetSelectCellAllOfGrid is the one method with its own logic: it filters the
 * fixed gakkiList table and builds cell keys from subject, viewpoint and term codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using quateto.Common.Logics;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Misc;
using Infragistics.Win.UltraWinGrid;
using zaltaZo.Data.Entities;
using zaltaZo.TsuchihyoInput.Logics;
using Infragistics.Win;
using System.Data;
using zaltaZo.Common.Utils;

using zaltaZo.Data.Models;
using zaltaZo.Data.Constants;

namespace quateto.TsuchihyoInput.Logics
{
    /// <summary>
    /// 観点別学習状況欄（指導要録記載用）一覧表のロジッククラス
    /// </summary>
    public class HyokaGakusyuYourokuItiranLogic : HyokaGakusyuItiranLogic
    {
        /// <summary>
        /// Set once in the constructor and read by every delegating method below; it refers to the
        /// same object as the base class's hyokaBaseLogicBl, seen through the narrower interface.
        /// </summary>
        private IHyokaGakusyuYourokuItiranLogic hyokaGakusyuYourokuItiranLogicBl;

        /// <summary>
        /// 学期データ
        /// </summary>
        protected GakkiData[] gakkiList = new GakkiData[] { 
            new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = Constants.GakkiCdYouroku, GAKKI_NAME = "要録"},
            new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期"},
            new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期"},
            new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期"},
            new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = Constants.GakkiCdYouroku, GAKKI_NAME = "要録"},
            new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期"},
            new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期"}
        };

        /// <summary>
        /// ロジッククラスのコンストラクタ
        /// </summary>
        /// <param name="logicId">BLCLSID</param>
        public HyokaGakusyuYourokuItiranLogic(BLCLSID logicId)
            : base(logicId)
        {
            // If hyokaBaseLogicBl is null, this field also ends up null. If that object does not
            // implement IHyokaGakusyuYourokuItiranLogic, the cast throws InvalidCastException and
            // construction fails.
            this.hyokaGakusyuYourokuItiranLogicBl = (IHyokaGakusyuYourokuItiranLogic)this.hyokaBaseLogicBl;
        }

        /// <summary>
        /// 観点別学習状況欄（指導要録記載用）一覧表の左側のグリッドに、列を追加する<br />
        /// （評定を足す必要があるため、親クラスのメソッドをオーバーロードで隠し）
        /// </summary>
        /// <param name="band">グリッドのUltraGridBand</param>
        /// <param name="rightAdjust">右寄せする場合はAppearance、左寄せの場合はnull</param>
        /// <param name="isTotal">合計列の場合はtrue</param>
        /// <param name="light">他の列と色を変えたい場合はtrue</param>
        /// <param name="setting">現在の設定値</param>
        public void AddDataColumnLeft(
            UltraGridBand band,
            Appearance rightAdjust,
            bool isTotal,
            bool light,
            CurrentSettingValues setting)
        {
            // Filled by the BL call and used as a row-height multiplier: with a grid scale
            // DEFAULT_HEIGHT of 20 and heightDm of 2, rows become 40 high.
            int heightDm;
            // 列の設定をリストで取得（グリッドの左側の差分はこの中で作っている．いいことではない）
            List<AddGridColumnSetting> lst = hyokaGakusyuYourokuItiranLogicBl.AddDataColumnLeft(setting, out heightDm);

            // The fourth argument is !light and the last is light, so those two flags always reach
            // AddUnboundGridColumn with opposite values; isTotal passes through unchanged.
            FormCommonLogic.AddUnboundGridColumn(lst, band, rightAdjust, !light, isTotal, light);
            // Row height is set after the columns are added and scales with heightDm, unlike
            // AddDataColumnLeftB, which uses a single DEFAULT_HEIGHT.
            band.Override.DefaultRowHeight = this.hyokaGakusyuYourokuItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT * heightDm;
        }

        /// <summary>
        /// 評定を追加（左側を見て）
        /// </summary>
        /// <param name="band"></param>
        /// <param name="rightAdjust"></param>
        /// <param name="isTotal"></param>
        /// <param name="light"></param>
        /// <param name="setting"></param>
        public override void AddDataColumnLeftB(
           UltraGridBand band,
           Appearance rightAdjust,
           bool isTotal,
           bool light,
           CurrentSettingValues setting)
        {
            // 列の設定をリストで取得（グリッドの左側の差分はこの中で作っている．いいことではない）
            List<AddGridColumnSetting> lst = hyokaGakusyuYourokuItiranLogicBl.AddDataColumnLeftB(setting);

            // Same column-adding step as AddDataColumnLeft, but the settings come from
            // AddDataColumnLeftB on the BL object, which returns no height multiplier.
            FormCommonLogic.AddUnboundGridColumn(lst, band, rightAdjust, !light, isTotal, light);
            // Rows get exactly one DEFAULT_HEIGHT here.
            band.Override.DefaultRowHeight = this.hyokaGakusyuYourokuItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 観点別学習状況欄（指導要録記載用）一覧表の右側のグリッドに、列を追加する<br />
        /// （<c>learning</c>欄もここで処理）<br />
        /// （評定を足すために、親クラスのメソッドをオーバーロードで隠し）
        /// </summary>
        /// <param name="band">グリッドのUltraGridBand</param>
        /// <param name="rightAdjust">右寄せする場合はAppearance、左寄せの場合はnull</param>
        /// <param name="isTotal">合計列の場合はtrue</param>
        /// <param name="light">他の列と色を変えたい場合はtrue</param>
        /// <param name="kyokaHasKantenData">現在の設定値、教科・コースと観点とを対応させたクラスのリスト</param>
        /// <param name="setting">現在の設定値</param>
        public void AddDataColumnRight(
            UltraGridBand band,
            Appearance rightAdjust,
            bool isTotal,
            bool light,
            List<KyokaHasKantenData> kyokaHasKantenData,
            CurrentSettingValues setting)
        {
            // Receives the term entries the BL object used to build the columns; only its Count is
            // read here, to size the rows.
            List<GakkiData> lstGakki;
            // 列の設定をリストで取得（グリッドの右側の差分はこの中で作っている．いいことではない．
            List<AddGridColumnSetting> lst = hyokaGakusyuYourokuItiranLogicBl.AddDataColumnRight(kyokaHasKantenData, setting, out lstGakki);

            FormCommonLogic.AddUnboundGridColumn(lst, band, rightAdjust, !light, isTotal, light);
            // Each row stacks one DEFAULT_HEIGHT per returned term: three terms and a
            // DEFAULT_HEIGHT of 20 give rows 60 high, and an empty term list gives a height of
            // zero.
            band.Override.DefaultRowHeight = (this.hyokaGakusyuYourokuItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT * lstGakki.Count);
        }

        /// <summary>
        /// 評定を追加（右側を見て）
        /// </summary>
        /// <param name="band"></param>
        /// <param name="rightAdjust"></param>
        /// <param name="isTotal"></param>
        /// <param name="light"></param>
        /// <param name="kyokaHasKantenData"></param>
        /// <param name="setting"></param>
        public void AddDataColumnRightB(
            UltraGridBand band,
            Appearance rightAdjust,
            bool isTotal,
            bool light,
            List<KyokaHasKantenData> kyokaHasKantenData,
            CurrentSettingValues setting,
            DataTable gakshuData
            )
        {
            // As in AddDataColumnRight, the term list only sets the row height; here the BL call
            // also receives gakshuData when it builds the columns.
            List<GakkiData> lstGakki;
            // 列の設定をリストで取得（グリッドの右側の差分はこの中で作っている．いいことではない．
            List<AddGridColumnSetting> lst = hyokaGakusyuYourokuItiranLogicBl.AddDataColumnRightB(kyokaHasKantenData, setting, out lstGakki, gakshuData);

            FormCommonLogic.AddUnboundGridColumn(lst, band, rightAdjust, !light, isTotal, light);
            // Same height rule as AddDataColumnRight: DEFAULT_HEIGHT times the number of terms the
            // BL call reported.
            band.Override.DefaultRowHeight = (this.hyokaGakusyuYourokuItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT * lstGakki.Count);

        }
        /// <summary>
        /// Builds the column set for the layout chosen by xlsType, adds it to the band, and sizes
        /// rows by the term count in the same way as AddDataColumnRight.
        /// </summary>
        public void AddDataColumnExcel(
            UltraGridBand band,
            Appearance rightAdjust,
            bool isTotal,
            bool light,
            List<KyokaHasKantenData> kyokaHasKantenData,
            CurrentSettingValues setting, EXCELOUTEPUT_TYPE xlsType
            )
        {
            // Filled by AddDataColumnExcel on the BL object; only its Count is read below.
            List<GakkiData> lstGakki;
            // 列の設定をリストで取得（グリッドの右側の差分はこの中で作っている．いいことではない．
            List<AddGridColumnSetting> lst = hyokaGakusyuYourokuItiranLogicBl.AddDataColumnExcel(kyokaHasKantenData, setting, xlsType, out lstGakki);

            // Same flag handling as the other column methods: !light and light are passed
            // together, so they are always opposite.
            FormCommonLogic.AddUnboundGridColumn(lst, band, rightAdjust, !light, isTotal, light);
            // Uses the same height formula as AddDataColumnRight, DEFAULT_HEIGHT times the term
            // count.
            band.Override.DefaultRowHeight = (this.hyokaGakusyuYourokuItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT * lstGakki.Count);
        }

        /// <summary>
        /// 学期、学年末、指導要録を集めたデータテーブルを作成
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>学期、学年末、指導要録を集めたデータテーブル</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            // Pure delegation; this method does not consult the class's own gakkiList.
            return hyokaGakusyuYourokuItiranLogicBl.GetGakkiListData(setting);
        }

        /// <summary>
        /// 学習状況の時専用のじどへの変換<br />
        /// つまりは「教科書の内容」を見る
        /// </summary>
        /// <param name="jidoData">自動データを保持している<c>List</c></param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>自動データが入っているデータテーブル、完全に教科ごとに分かれている</returns>
        public DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Forwards to the BL object; the returned DataTable is built there from jidoData and
            // setting.
            return hyokaGakusyuYourokuItiranLogicBl.GetJidoData(jidoData, setting);
        }

        /// <summary>
        /// 自動評価判定マスタを取得する
        /// </summary>
        /// <param name="dc">TsuchihyoDataContext</param>
        /// <param name="jidoData">自動データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>自動評価判定マスタ</returns>
        public override List<JidoTokutenData> GetJidoHyokaHanteiData(
            TsuchihyoDataContext dc,
            List<JidoData> jidoData,
            CurrentSettingValues setting)
        {
            // Overrides the base version so the lookup runs on the IHyokaGakusyuYourokuItiranLogic
            // object, even for callers holding the base type; dc is passed straight through.
            return hyokaGakusyuYourokuItiranLogicBl.GetJidoHyokaHanteiData(dc, jidoData, setting);
        }

        /// <summary>
        /// 右側のグリッドのうち必要な評定のセルを選択状態にするメソッド<br />
        /// 観点別学習状況欄（指導要録記載用）では，学習状況欄，学年末の評定の二つが対象
        /// </summary>
        /// <param name="grid">グリッドコントロール</param>
        /// <param name="setting">現在の設定値</param>
        /// <param name="kyokaHasKantenData">教科・コースと観点とを対応させたクラスのリスト</param>
        public void SetSelectCellAllOfGrid(ref UltraGrid grid, List<KyokaHasKantenData> kyokaHasKantenData, CurrentSettingValues setting)
        {
            // 学期、学年末、指導要録を集めたデータテーブル
            var lstGakki = (setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL) ?
                gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList() :
                gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

            // About lstGakki above: when DispGakkiAll equals GAKKI_ALL, only the entry with
            // GAKKI_CD equal to Constants.GakkiCdYouroku for the current GakkiseiCd is kept.
            // Otherwise every entry of that type is kept, so GakkiseiCd 2 yields that entry plus
            // codes 4 and 5. A GakkiseiCd that matches no GAKKI_TYPE_CD gives an empty list, and
            // no cells are selected.
            try
            {
                // Cells are gathered first and selected in a single AddRange call after all loops
                // finish, so an exception during gathering adds nothing to the grid's selection.
                var lstCell = new List<UltraGridCell>();
                // 行ループ
                for (int row = 0; row < grid.Rows.Count(); row++)
                {
                    // 評定の学期
                    foreach (var g in lstGakki.ToList())
                    {
                        // The term code uses a plain ToString, while the subject and viewpoint
                        // codes below use the "0" format string.
                        var gk = g.GAKKI_CD.ToString();
                        // 評定教科
                        foreach (var o in kyokaHasKantenData.ToList())
                        {
                            // ky is used twice: inside the viewpoint loop, and after it in the
                            // HANTEI_ key, which has no viewpoint part, for example HANTEI_1_4.
                            var ky = o.KYOKA_CD.ToString("0");
                            // A null KantenData makes the foreach below throw, and the catch then
                            // ends the whole selection.
                            List<KantenData> lstKd = o.KantenData; // 2か所あるミス修正
                            // 評定観点
                            foreach (var k in lstKd)
                            {
                                // Viewpoint codes are formatted the same way as subject codes, so
                                // both parts of the key are plain integers.
                                var ka = k.KANTEN_CD.ToString("0");
                                // The key shape is subject_viewpoint_term: subject 1, viewpoint 2
                                // and term 4 give "1_2_4", so the cells read are TOKUTEN_1_2_4 and
                                // HYOKA_1_2_4.
                                var key1 = ky + "_" + ka + "_" + gk;
                                // Both cells are looked up by column name, so the grid's column
                                // keys must follow this prefix-plus-key pattern for every subject,
                                // viewpoint and term combination.
                                lstCell.Add(grid.Rows[row].Cells["TOKUTEN_" + key1]);
                                lstCell.Add(grid.Rows[row].Cells["HYOKA_" + key1]);
                            }
                            // 評定教科
                            lstCell.Add(grid.Rows[row].Cells["HANTEI_" + ky + "_" + gk]);
                        }
                    }
                }
                // Cells are selected in the order they were gathered: row, then term, then
                // subject, then viewpoint.
                grid.Selected.Cells.AddRange(lstCell.ToArray());
                // The guard stops an empty list, such as one from a grid with no rows or no
                // matching terms, from indexing lstCell[-1]. The activated cell is the HANTEI_
                // cell of the last subject and last term in the last row.
                if (lstCell.Count > 0)
                {
                    // KEY操作を可能にするためには一番最後にActivateする必要がある
                    lstCell[lstCell.Count() - 1].Activate();
                }
            }
            catch (Exception ex)
            {
                // Only the message and stack trace are logged at warning level and nothing is
                // rethrown, so callers never see a failure from this method.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 表示するためのデータを作る<br />
        /// 学習状況欄なので，観点１～５，評定，教科ごと
        /// </summary>
        /// <param name="kyokaHasKantenData">教科・コースと観点とを対応させたクラスのリスト</param>
        /// <param name="jidoTotatudoData">自動とうたつ度データ</param>
        /// <param name="jidoKanitaiData">自動感得度データ</param>
        /// <param name="jidoHyokaHanteiData">自動評価判定データ</param>
        /// <param name="hyokaKijyunData">評価基準データ</param>
        /// <param name="jidoData">自動データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <param name="isTotalCount">自動合計をする場合はtrue</param>
        /// <returns></returns>
        public DataTable CreateHanteiForGridData(
            List<KyokaHasKantenData> kyokaHasKantenData,
            List<JidoTokutenData> jidoTotatudoData, List<JidoTokutenData> jidoKanitaiData,
            List<JidoTokutenData> jidoHyokaHanteiData, List<HyokakijyunData> hyokaKijyunData,
            List<JidoData> jidoData, CurrentSettingValues setting, bool isTotalCount)
        {

            // Forwards all eight arguments in their original order, with isTotalCount in the last
            // position.
            return hyokaGakusyuYourokuItiranLogicBl.CreateHanteiForGridData(kyokaHasKantenData,
                jidoTotatudoData, jidoKanitaiData, jidoHyokaHanteiData, hyokaKijyunData, jidoData, setting, isTotalCount);
        }

        /// <summary>
        /// 自動で挿入されたところについてもIntegerの合計値に含める<br />
        /// 学習状況欄だけ
        /// </summary>
        /// <param name="gaksyuData"></param>
        public override void ReTotalCountEachOfJido(DataTable gaksyuData)
        {
            // Overrides the base method so the recount runs on the IHyokaGakusyuYourokuItiranLogic
            // object; nothing is returned, so any result reaches the caller through gaksyuData or
            // the BL object.
            this.hyokaGakusyuYourokuItiranLogicBl.ReTotalCountEachOfJido(gaksyuData);
        }

        /// <summary>
        /// 画面上のデータを更新する。存在しない行や列がある場合は自動で追加してくれる
        /// </summary>
        /// <param name="gakushuData">更新を行うデータ</param>
        /// <returns>更新された画面表示用のデータ</returns>
        public DataTable UpdateGridData(DataTable gakushuData)
        {
            // The caller receives the table the BL call returns; this wrapper does not touch
            // gakushuData itself.
            return hyokaGakusyuYourokuItiranLogicBl.UpdateGridData(gakushuData);
        }

        /// <summary>
        /// 評価欄の一括変更を行う<br />
        /// 観点別学習状況欄（指導要録記載用）一覧表専用で，学習状況欄の「5」「4」「3」「2」「1」「．」「ｘ」を一括変更して，更新を行う<br />
        /// 知識・技能や思考・判断・表現は一括変更機能がない<br />
        /// 
        /// </summary>
        /// <param name="dc">TsuchihyoDataContext</param>
        /// <param name="jidoHyokaHanteiData">自動評価判定マスタ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>後処理への受け渡し用の変数</returns>
        public bool SetHyokaHanteiData(
            TsuchihyoDataContext dc,
            DataTable jidoHyokaHanteiData,
            CurrentSettingValues setting)
        {
            // The bool from the BL call is returned as is; dc and setting pass through unchanged.
            return hyokaGakusyuYourokuItiranLogicBl.SetHyokaHanteiData(dc, jidoHyokaHanteiData, setting);
        }

        /// <summary>
        /// データロック情報を取得する
        /// </summary>
        /// <param name="dataLock">DATA_LOCK列の中身（16桁）</param>
        /// <returns>データロック情報のリスト（20件、０始まり）</returns>
        public List<DataLockData> GetDataLockList(string dataLock)
        {
            // Delegates directly; dataLock is neither checked nor parsed here.
            return this.hyokaGakusyuYourokuItiranLogicBl.GetDataLockList(dataLock);
        }
    }
}
