/*
 * Wraps an IHyokaKodoItiranLogic object, which the constructor creates from logicId through
 * BLLogicLoader's factory, and passes every call on to it. The column methods share one pattern:
 * the BL object returns column settings, FormCommonLogic.AddUnboundGridColumn adds them to the
 * band with !light and light as flags, and rows get a single DEFAULT_HEIGHT from the BL grid
 * scale. The other methods build display DataTables from cached rows or a data context, compute
 * totals, write changes, read or set the lock flag, and locate and load an XML settings file. This
 * class holds no field except the BL reference, so the grid scale and lock flag it passes on are
 * kept by that object.
 */
using System.Collections.Generic;
using zaltaZo.Data.Enums;
using quateto.Common.Logics;
using Infragistics.Win.UltraWinGrid;
using zaltaZo.Data.Entities;
using System.Data;
using zaltaZo.Data.Models;
using Infragistics.Win;

using zaltaZo.TsuchihyoInput.Logics;
using zaltaZo.Common.Misc;

using System.Xml.Linq;

namespace quateto.TsuchihyoInput.Logics
{
    /// <summary>
    /// 行動の観点評価欄一覧表のGUIクラス
    /// </summary>
    public class HyokaKodoItiranLogic
    {
        /// <summary>
        /// Blクラス IHyokaKodoItiranLogic
        /// </summary>
        protected IHyokaKodoItiranLogic hyokaKodoItiranLogicBl;

        /// <summary>
        /// HyokaKodoItiranLogicのコンストラクタ
        /// </summary>
        public HyokaKodoItiranLogic(BLCLSID logicId)
        {
            // The cast throws InvalidCastException if the factory's object does not implement
            // IHyokaKodoItiranLogic, so a mismatched logicId fails at construction rather than on
            // first use.
            this.hyokaKodoItiranLogicBl = (IHyokaKodoItiranLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// 行動の観点評価欄一覧表で使われるグリッドのスケールを決める
        /// </summary>
        /// <param name="setting">現在の設定値<c>CurrentSettingValues</c></param>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // The scale is handed to the BL object and no copy is kept here; the column methods
            // read DEFAULT_HEIGHT back from that same object through GetGridScaleData.
            this.hyokaKodoItiranLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// 行動の観点評価欄一覧表の左側のグリッドに、列を追加する
        /// </summary>
        /// <param name="band">グリッドのUltraGridBand</param>
        /// <param name="rightAdjust">右寄せする場合はAppearance、左寄せの場合はnull</param>
        /// <param name="isTotal">合計列の場合はtrue</param>
        /// <param name="light">他の列と色を変えたい場合はtrue</param>
        /// <param name="kodoTypeData">行動の学習カテゴリーに関するデータ</param>
        public void AddDataColumn(
            UltraGridBand band,
            Appearance rightAdjust,
            bool isTotal,
            bool light,
            List<UserCustomKomokuData> kodoTypeData)
        {
            // 列の設定をリストで取得（グリッドの左側の差分はこの中で作っている．いいことではない）
            List<AddGridColumnSetting> lst = hyokaKodoItiranLogicBl.AddDataColumn(kodoTypeData);

            // !light and light go in as the fourth and last arguments, so those two flags are
            // always opposite.
            FormCommonLogic.AddUnboundGridColumn(lst, band, rightAdjust, !light, isTotal, light);
            // Rows here are one DEFAULT_HEIGHT high, with no multiplier.
            band.Override.DefaultRowHeight = this.hyokaKodoItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 行動の観点評価欄一覧表の左側のグリッドに、列を追加する
        /// </summary>
        /// <param name="band">グリッドのUltraGridBand</param>
        /// <param name="rightAdjust">右寄せする場合はAppearance、左寄せの場合はnull</param>
        /// <param name="isTotal">合計列の場合はtrue</param>
        /// <param name="light">他の列と色を変えたい場合はtrue</param>
        /// <param name="kodoTypeData">行動の学習カテゴリーに関するデータ</param>
        public void AddDataColumnLeftB(
            UltraGridBand band,
            Appearance rightAdjust,
            bool isTotal,
            bool light,
            List<UserCustomKomokuData> kodoTypeData)
        {
            // 列の設定をリストで取得（グリッドの左側の差分はこの中で作っている．いいことではない）
            List<AddGridColumnSetting> lst = hyokaKodoItiranLogicBl.AddDataColumnLeftB(kodoTypeData);

            // Same steps as AddDataColumn, with the settings taken from AddDataColumnLeftB.
            FormCommonLogic.AddUnboundGridColumn(lst, band, rightAdjust, !light, isTotal, light);
            band.Override.DefaultRowHeight = this.hyokaKodoItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 行動の観点評価欄一覧表の右側のグリッドに、列を追加する
        /// </summary>
        /// <param name="band">グリッドのUltraGridBand</param>
        /// <param name="rightAdjust">右寄せする場合はAppearance、左寄せの場合はnull</param>
        /// <param name="isTotal">合計列の場合はtrue</param>
        /// <param name="light">他の列と色を変えたい場合はtrue</param>
        /// <param name="kodoTypeData">行動の学習カテゴリーに関するデータ</param>
        /// <param name="isItiran">一覧表に出す場合はfromNET2010にて加わった引数</param>
        public void AddDataColumnRight(
            UltraGridBand band,
            Appearance rightAdjust,
            bool isTotal,
            bool light,
            List<UserCustomKomokuData> kodoTypeData,
            bool isItiran = false)
        {
            // 列の設定をリストで取得（グリッドの右側の差分はこの中で作っている．いいことではない）
            List<AddGridColumnSetting> lst = hyokaKodoItiranLogicBl.AddDataColumnRight(kodoTypeData, isItiran);

            // isItiran defaults to false, so callers that omit it get the BL call made with false.
            FormCommonLogic.AddUnboundGridColumn(lst, band, rightAdjust, !light, isTotal, light);
            band.Override.DefaultRowHeight = this.hyokaKodoItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 行動の観点評価欄一覧表の右側のグリッドに、列を追加する
        /// </summary>
        /// <param name="band">グリッドのUltraGridBand</param>
        /// <param name="rightAdjust">右寄せする場合はAppearance、左寄せの場合はnull</param>
        /// <param name="isTotal">合計列の場合はtrue</param>
        /// <param name="light">他の列と色を変えたい場合はtrue</param>
        /// <param name="kodoTypeData">行動の学習カテゴリーに関するデータ</param>
        /// <param name="kodoDataTable">カテゴリーのデータ</param>
        public void AddDataColumnRightB(
            UltraGridBand band,
            Appearance rightAdjust,
            bool isTotal,
            bool light,
            List<UserCustomKomokuData> kodoTypeData,
            DataTable kodoDataTable)
        {
            // 列の設定をリストで取得（グリッドの右側の差分はこの中で作っている．いいことではない）
            List<AddGridColumnSetting> lst = hyokaKodoItiranLogicBl.AddDataColumnRightB(kodoTypeData, kodoDataTable);

            // kodoTypeData and kodoDataTable are only handed to the BL object for building the
            // columns; this method does not read them itself.
            FormCommonLogic.AddUnboundGridColumn(lst, band, rightAdjust, !light, isTotal, light);
            band.Override.DefaultRowHeight = this.hyokaKodoItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// Virtual, so a subclass can replace the whole column step. This version forwards
        /// kodoTypeData and setting and sizes rows the same way as the other column methods.
        /// </summary>
        public virtual void AddDataColumnExcel(
            UltraGridBand band,
            Appearance rightAdjust,
            bool isTotal,
            bool light,
            List<UserCustomKomokuData> kodoTypeData,
            CurrentSettingValues setting)
        {
            // 列の設定をリストで取得（グリッドの右側の差分はこの中で作っている．いいことではない）
            List<AddGridColumnSetting> lst = hyokaKodoItiranLogicBl.AddDataColumnExcel(kodoTypeData, setting);

            // Unlike the left and right variants, the BL call here also receives setting.
            FormCommonLogic.AddUnboundGridColumn(lst, band, rightAdjust, !light, isTotal, light);
            band.Override.DefaultRowHeight = this.hyokaKodoItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 表示するためのデータを作る
        /// </summary>
        /// <param name="cacheData">入力対象テーブルのデータ</param>
        /// <param name="kodoTypeData">行動の学習カテゴリーに関するデータ</param>
        /// <param name="jidoData">自動データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>自動テーブル展開用の値</returns>
        public DataTable CreateKodoForGridData(
            List<KODO_DAT> cacheData,
            List<UserCustomKomokuData> kodoTypeData,
            List<JidoData> jidoData,
            CurrentSettingValues setting)
        {
            // This overload takes cached KODO_DAT rows; the overload below takes a data context
            // instead.
            return this.hyokaKodoItiranLogicBl.CreateKodoForGridData(cacheData, kodoTypeData, jidoData, setting);
        }

        /// <summary>
        /// 表示するためのデータを作る
        /// </summary>
        /// <param name="dc">TsuchihyoDataContext</param>
        /// <param name="kodoTypeData">行動の学習カテゴリーに関するデータ</param>
        /// <param name="jidoData">自動データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>自動テーブル展開用の値</returns>
        public DataTable CreateKodoForGridData(
            TsuchihyoDataContext dc,
            List<UserCustomKomokuData> kodoTypeData,
            List<JidoData> jidoData,
            CurrentSettingValues setting)
        {
            // Returns the same kind of table as the cache overload; dc is handed to the BL object
            // unchanged.
            return this.hyokaKodoItiranLogicBl.CreateKodoForGridData(dc, kodoTypeData, jidoData, setting);
        }

        /// <summary>
        /// 観点学習カテゴリーごとの合計値を計算する
        /// </summary>
        /// <param name="kodoData">行動の観点評価欄用テーブルを作成したもの</param>
        /// <returns>観点ごとの合計を保存しているリスト</returns>
        public List<int[]> GetTotalCountEachOfKanten(DataTable kodoData)
        {
            // Each int[] in the result comes straight from the BL object; no summing is done here.
            return this.hyokaKodoItiranLogicBl.GetTotalCountEachOfKanten(kodoData);
        }

        /// <summary>
        /// 自動データを更新する（専用のメソッド）
        /// </summary>
        /// <param name="kodoDataTable">テーブルのコピー</param>
        /// <param name="kodoTypeData">観点学習カテゴリーのデータ</param>
        /// <returns>引数と同じデータテーブル</returns>
        public DataTable UpdataDataTableOfJido(DataTable kodoDataTable, List<UserCustomKomokuData> kodoTypeData)
        {
            // Returns exactly what the BL call returns; this wrapper does not read kodoDataTable
            // itself.
            return hyokaKodoItiranLogicBl.UpdataDataTableOfJido(kodoDataTable, kodoTypeData);
        }

        /// <summary>
        /// 行動の観点評価欄一覧表で，データベースへの更新を行う<br />
        /// </summary>
        /// <param name="dc">TsuchihyoDataContext</param>
        /// <param name="jidoHyokaData">自動評価データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>後処理への受け渡し用の変数</returns>
        public virtual bool SetHyokaData(
            TsuchihyoDataContext dc,
            DataTable jidoHyokaData,
            CurrentSettingValues setting)
        {
            // Virtual, so a subclass may replace the database update; this version returns the BL
            // call's bool unchanged.
            return this.hyokaKodoItiranLogicBl.SetHyokaData(dc, jidoHyokaData, setting);
        }

        /// <summary>
        /// データベースの値がロックがかかっているかどうかを返す
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>ロックがかかっている場合はtrue</returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting)
        {
            // Takes only setting, unlike the learning-status logic's IsDataLockOfGakki, which also
            // takes a term.
            return this.hyokaKodoItiranLogicBl.IsDataLockOfGakki(setting);
        }

        /// <summary>
        /// 行動の観点評価欄一覧表用のメンバ変数isDataLockを外部から変更するためのメソッド
        /// </summary>
        /// <param name="flag">trueの場合はロックされる</param>
        public void SetBoolIsDataLock(bool flag)
        {
            // The flag is stored by the BL object; this class keeps no copy of it.
            this.hyokaKodoItiranLogicBl.SetBoolIsDataLock(flag);
        }

        /// <summary>
        /// 教科ごとにキャッシュから指定した要素を抜きとるためのメソッド
        /// </summary>
        /// <param name="dc">TsuchihyoDataContext</param>
        /// <param name="classCd">学年列の中身</param>
        /// <returns>キャッシュから抜きとったデータのリスト</returns>
        public List<KODO_DAT> GetCaheDataByClassOfKodo(TsuchihyoDataContext dc, int classCd)
        {
            // Delegates to the BL object; classCd is passed on unchecked.
            return this.hyokaKodoItiranLogicBl.GetCaheDataByClassOfKodo(dc, classCd);
        }

        /// <summary>
        /// Internal, so only code in the same assembly can ask for the settings path; fileName is
        /// forwarded unchanged.
        /// </summary>
        internal string GetXMLPathOfYourokuExcelOutputItemSetting(string fileName)
        {
            return this.hyokaKodoItiranLogicBl.GetXMLPathOfYourokuExcelOutputItemSetting(fileName);
        }

        /// <summary>
        /// Loads the XML through the BL object; a path such as the one returned by
        /// GetXMLPathOfYourokuExcelOutputItemSetting can be passed here.
        /// </summary>
        public XElement GetSettingXML(string path)
        {
            return this.hyokaKodoItiranLogicBl.GetSettingXML(path);
        }
    }
}
