/*
 * Wraps one logic object, chosen at construction by a BLCLSID, and forwards each call for the
 * tangen output screen to it, returning its results unchanged. The four AddDataColumn methods are
 * the only ones that do more. Each gets column definitions from the logic object and passes them
 * to FormCommonLogic.AddUnboundGridColumn to build unbound columns on the given band. Each then
 * sets the band's default row height from the logic object's grid scale data. The wrapper keeps no
 * state of its own, so the settings handed over through SetScaleOfGrid and the scale data read
 * back later go to and come from the same instance.
 */
using quateto.Common.Logics;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.ShukeiOutput.Logics;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Collections.Generic;
using System.Data;

namespace quateto.ShukeiOutput.Logics {

    /// <summary>
    /// 集計結果出力のビジネスロジック
    /// </summary>
    public class OutputTangenLogic {

        /// <summary>
        /// This is the single implementation that every public method forwards to. It is assigned
        /// only in the constructor, so all calls on one wrapper share whatever state that object
        /// keeps.
        /// </summary>
        private IOutputTangenLogic outputTangenLogicBl;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OutputTangenLogic(BLCLSID logicId) {
            // The factory builds the object for logicId, and the explicit cast fixes its contract.
            // If the built object does not implement IOutputTangenLogic, the cast throws
            // InvalidCastException here. A null result passes the cast and only fails at the first
            // forwarded call.
            this.outputTangenLogicBl = (IOutputTangenLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// グリッドにスケール値を設定する
        /// </summary>
        /// <param name="setting">設定</param>
        public void SetScaleOfGrid(CurrentSettingValues setting) {
            // The settings go to the same logic object whose GetGridScaleData supplies the row
            // height that the AddDataColumn methods apply.
            this.outputTangenLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// データ列の追加（情報部分）
        /// </summary>
        /// <param name="band">グリッド</param>
        /// <param name="rightAdjust">右端調整</param>
        /// <param name="isTotal">集計列か?</param>
        /// <param name="light">簡易表示か?</param>
        /// <param name="tangenHasKantenData">短冊フラグ付き感点データ一覧</param>
        /// <param name="setting">設定値</param>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light,
            List<TangenHasKantenData> tangenHasKantenData, CurrentSettingValues setting) {
            // Gets the column definitions for the information part from the kanten list alone.
            var output = this.outputTangenLogicBl.AddDataColumnLeft(tangenHasKantenData);
            // Both flags come from light. The fourth argument gets its negation and the last gets
            // it as is, so a light display passes false then true, and a full display passes true
            // then false.
            FormCommonLogic.AddUnboundGridColumn(output, band, rightAdjust, !light, isTotal, light);
            // Runs after the columns are added. The band's default row height is taken from the
            // logic object's scale data as it stands at this call.
            band.Override.DefaultRowHeight = this.outputTangenLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// データ列の追加（情報部分）
        /// </summary>
        /// <param name="band">グリッド</param>
        /// <param name="rightAdjust">右端調整</param>
        /// <param name="isTotal">集計列か?</param>
        /// <param name="light">簡易表示か?</param>
        /// <param name="heikinTokuten">Ｂ層グリッド用の計算済み平均得点</param>
        public void AddDataColumnLeftB(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light,
            DataTable heikinTokuten) {
            // The B variant builds its information columns from the precomputed average table
            // instead of the kanten list.
            var output = this.outputTangenLogicBl.AddDataColumnLeftB(heikinTokuten);
            // Uses the same light flag pattern as AddDataColumnLeft: the negation goes fourth and
            // the value itself goes last.
            FormCommonLogic.AddUnboundGridColumn(output, band, rightAdjust, !light, isTotal, light);
            // Applies the row height from the shared scale data once the columns exist.
            band.Override.DefaultRowHeight = this.outputTangenLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// データ列の追加（集計部分）
        /// </summary>
        /// <param name="band">グリッド</param>
        /// <param name="rightAdjust">右端調整</param>
        /// <param name="isTotal">集計列か?</param>
        /// <param name="light">簡易表示か?</param>
        /// <param name="tangenHasKantenData">短冊フラグ付き感点データ一覧</param>
        /// <param name="setting">設定値</param>
        public void AddDataColumnRight(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light,
            List<TangenHasKantenData> tangenHasKantenData, CurrentSettingValues setting) {
            // Unlike the information part, the aggregate columns are built from the settings as
            // well as the kanten list.
            var output = this.outputTangenLogicBl.AddDataColumnRight(tangenHasKantenData, setting);
            // Same flag pattern: a light display passes false then true.
            FormCommonLogic.AddUnboundGridColumn(output, band, rightAdjust, !light, isTotal, light);
            // Gives the aggregate band the same default row height source as the information band.
            band.Override.DefaultRowHeight = this.outputTangenLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// データ列の追加（集計部分）
        /// </summary>
        /// <param name="band">グリッド</param>
        /// <param name="rightAdjust">右端調整</param>
        /// <param name="isTotal">集計列か?</param>
        /// <param name="light">簡易表示か?</param>
        /// <param name="tangenHasKantenData">短冊フラグ付き感点データ一覧</param>
        /// <param name="heikinTokuten">Ｂ層グリッド用の計算済み平均得点</param>
        /// <param name="setting">設定値</param>
        public void AddDataColumnRightB(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light,
            List<TangenHasKantenData> tangenHasKantenData, DataTable heikinTokuten, CurrentSettingValues setting) {
            // Builds the B-layer aggregate columns from the kanten list, the precomputed averages
            // and the settings together.
            var output = this.outputTangenLogicBl.AddDataColumnRightB(tangenHasKantenData, heikinTokuten, setting);
            FormCommonLogic.AddUnboundGridColumn(output, band, rightAdjust, !light, isTotal, light);
            band.Override.DefaultRowHeight = this.outputTangenLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 短冊を順序項目でソートする
        /// </summary>
        /// <param name="tangenData">短冊データ</param>
        /// <param name="setting">設定</param>
        /// <returns>ソート済み短冊</returns>
        public List<TangenData> GetTangenJyunkyoData(List<TangenData> tangenData, CurrentSettingValues setting) {
            // The result is whatever list the logic object returns. Whether the input list is
            // reordered in place or a separate list comes back is decided by the logic object.
            return this.outputTangenLogicBl.GetTangenJyunkyoData(tangenData, setting);
        }

        /// <summary>
        /// 得点修正（認定補正）を実施する
        /// </summary>
        /// <param name="tokutenData">加工済み得点</param>
        /// <param name="tangenData">短冊</param>
        /// <param name="jidoData">児童</param>
        /// <param name="setting">設定</param>
        /// <returns>児童修正得点</returns>
        public List<JidoTokutenData> GetJidoTokutenOfOmomiData(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting) {
            // This overload takes TOKUTEN_DAT rows that are already loaded and forwards them to
            // the matching overload on the logic object.
            return this.outputTangenLogicBl.GetJidoTokutenOfOmomiData(tokutenData, tangenData, jidoData, setting);
        }

        /// <summary>
        /// 得点修正（認定補正）を実施する
        /// </summary>
        /// <param name="dc">集計DataContext</param>
        /// <param name="tangenData">短冊</param>
        /// <param name="jidoData">児童</param>
        /// <param name="setting">設定</param>
        public List<JidoTokutenData> GetJidoTokutenOfOmomiData(ShukeiDataContext dc, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting) {
            // Here no score list is passed. The logic object receives the aggregate data context
            // dc along with the same tangen, jido and settings arguments.
            return this.outputTangenLogicBl.GetJidoTokutenOfOmomiData(dc, tangenData, jidoData, setting);
        }

        /// <summary>
        /// Bは割り切る前の児童得点(間で丸め処理をする)と認定漢字のみを得点化した得点
        /// (得点修正済みの状態)から「認定補正＋順位修正」を行う。
        /// </summary>
        /// <param name="tangenData">短冊</param>
        /// <param name="jidoData">児童</param>
        /// <param name="jidoTokutenData">加工済み得点</param>
        /// <param name="setting">設定</param>
        public List<JidoTokutenData> _GetJidoTokutenByJyunkyoOfOmomi(List<TangenData> tangenData, List<JidoData> jidoData, List<JidoTokutenData> jidoTokutenData, CurrentSettingValues setting) {
            // The leading underscore is part of the logic object's own member name. This wrapper
            // forwards to the method of the same name, passing jidoTokutenData as the starting
            // scores.
            return this.outputTangenLogicBl._GetJidoTokutenByJyunkyoOfOmomi(tangenData, jidoData, jidoTokutenData, setting);
        }

        /// <summary>
        /// 短冊単位の感点をリストにして返却する
        /// </summary>
        /// <param name="tangenData">短冊データ</param>
        /// <param name="kantenData">感点</param>
        /// <param name="setting">設定</param>
        public List<TangenHasKantenData> GetTangenHasKantenEachOfTangenData(List<TangenData> tangenData, List<KantenData> kantenData, CurrentSettingValues setting) {
            // The returned list has the type that the AddDataColumnLeft, AddDataColumnRight and
            // AddDataColumnRightB methods and CreateTokutenForGridData accept as
            // tangenHasKantenData.
            return this.outputTangenLogicBl.GetTangenHasKantenEachOfTangenData(tangenData, kantenData, setting);
        }

        /// <summary>
        /// 得点データグリッド表示用に得点の列のみのデータを作成する
        /// </summary>
        /// <param name="tangenHasKantenData">短冊フラグ付き感点データ</param>
        /// <param name="jidoKanitaiData">児童漢検データ</param>
        /// <param name="jidoTokutenData">児童得点データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="hyokaKijyunData">評価基準</param>
        /// <param name="setting">設定値</param>
        /// <returns>データ</returns>
        public DataTable CreateTokutenForGridData(List<TangenHasKantenData> tangenHasKantenData, List<JidoTokutenData> jidoKanitaiData,
            List<JidoTokutenData> jidoTokutenData, List<JidoData> jidoData, List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting) {
            // Takes two JidoTokutenData lists. jidoKanitaiData has the type GetJidoKanitaiData
            // returns, and jidoTokutenData has the type the GetJidoTokutenOfOmomiData overloads
            // return. Both are forwarded unchanged together with the kanten, jido, criteria and
            // settings.
            return this.outputTangenLogicBl.CreateTokutenForGridData(tangenHasKantenData, jidoKanitaiData, jidoTokutenData, jidoData, hyokaKijyunData, setting);
        }

        /// <summary>
        /// 得点データグリッド表示用に情報の列のみのデータを作成する
        /// </summary>
        /// <param name="jidoTokuten">得点データ</param>
        /// <returns>データ</returns>
        public DataTable GetJidoDataLeftGrid(DataTable jidoTokuten) {
            // Takes a score DataTable, such as one produced by CreateTokutenForGridData, and
            // returns the logic object's table for the information columns.
            return this.outputTangenLogicBl.GetJidoDataLeftGrid(jidoTokuten);
        }

        /// <summary>
        /// 得点データグリッド表示用に表示用の平均を作成する
        /// </summary>
        /// <param name="jidoTokuten">得点データ</param>
        /// <param name="setting">設定値</param>
        /// <returns>データ</returns>
        public DataTable CreateHeikinForGridData(DataTable jidoTokuten, CurrentSettingValues setting) {
            // The returned DataTable has the type that AddDataColumnLeftB and AddDataColumnRightB
            // accept as heikinTokuten.
            return this.outputTangenLogicBl.CreateHeikinForGridData(jidoTokuten, setting);
        }

        /// <summary>
        /// 児童漢検点をDB登録用の型に詰め替える
        /// </summary>
        /// <param name="tokutenData">漢検得点</param>
        /// <param name="tangenData">短冊</param>
        /// <param name="jidoData">児童</param>
        /// <param name="setting">設定</param>
        /// <returns>児童修正得点</returns>
        public List<JidoTokutenData> GetJidoKanitaiData(List<TOKUTEN_KANITAI_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting) {
            // Converts kanitai score rows into JidoTokutenData, the same element type that the
            // score-correction methods return.
            return this.outputTangenLogicBl.GetJidoKanitaiData(tokutenData, tangenData, jidoData, setting);
        }

        /// <summary>
        /// 総合判定条件に従ってカウントする
        /// </summary>
        /// <param name="jidoTokuten">得点データ</param>
        /// <param name="kijyunData">採用する評価基準</param>
        /// <param name="setting">採用する設定</param>
        public DataTable GetCountBySogoHantei(DataTable jidoTokuten, List<HyokakijyunData> kijyunData, CurrentSettingValues setting) {
            // The counting follows the evaluation criteria and settings passed in. The score table
            // is forwarded as is, and the counts come back as the DataTable the logic object
            // returns.
            return this.outputTangenLogicBl.GetCountBySogoHantei(jidoTokuten, kijyunData, setting);
        }
    }
}
