/*
 * Builds the record-book behaviour-evaluation list grid. It asks a BL object for column
 * definitions, adds them to an Infragistics UltraGridBand through
 * FormCommonLogic.AddUnboundGridColumn, and then sets the band's default row height to the BL's
 * DEFAULT_HEIGHT times a count returned with the columns. The BL object is the base class's
 * hyokaKodoItiranLogicBl, cast once in the constructor to IHyokaKodoYourokuItiranLogic, so all
 * calls share that one instance. The term, student, grid-row, save and lock-list methods pass
 * their calls to it unchanged. A protected table of seven term entries is exposed to subclasses:
 * record-book plus terms 1–3 under GAKKI_TYPE_CD 3, and record-book plus codes 4 and 5 under type
 * 2.
 */
using Infragistics.Win.UltraWinGrid;
using System.Collections.Generic;
using System.Data;
using quateto.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.TsuchihyoInput.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using Infragistics.Win;
using zaltaZo.Data.Constants;

namespace quateto.TsuchihyoInput.Logics
{
    /// <summary>
    /// HyokaKodoYourokuItiranLogicクラス
    /// </summary>
    public class HyokaKodoYourokuItiranLogic : HyokaKodoItiranLogic
    {
        //専用コンテキスト設定
        private IHyokaKodoYourokuItiranLogic hyokaKodoYourokuItiranLogicBl;
        /// <summary>
        /// ：要録の学期データ
        /// </summary>
        protected GakkiData[] gakkiList =
            {
                new GakkiData { GAKKI_TYPE_CD = 3, GAKKI_CD = Constants.GakkiCdYouroku, GAKKI_NAME =  "要録" },
                new GakkiData { GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期"},
                new GakkiData { GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期"},
                new GakkiData { GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期"},
                new GakkiData { GAKKI_TYPE_CD = 2, GAKKI_CD = Constants.GakkiCdYouroku, GAKKI_NAME = "要録" },
                new GakkiData { GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期"},
                new GakkiData { GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期"}
            };


        /// <summary>
        /// HyokaKodoYourokuItiranLogicコンストラクタ
        /// </summary>
        /// <param name="logicId">BlLogicId</param>
        public HyokaKodoYourokuItiranLogic(BLCLSID logicId) : base(logicId)
        {
            //専用コンテキスト設定
            hyokaKodoYourokuItiranLogicBl = (IHyokaKodoYourokuItiranLogic)hyokaKodoItiranLogicBl;
        }

        /// <summary>
        /// グリッドカラム追加
        /// </summary>
        /// <param name="band">UltraGridBand</param>
        /// <param name="rightAdjust">右寄せのAppearance情報と件数取得方法</param>
        /// <param name="isTotal">件数取得の方法</param>
        /// <param name="light">色付きの列を作るためのフラグ</param>
        public void AddDataColumn(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<UserCustomKomokuData> kodoTypeData, CurrentSettingValues setting)
        {
            // maxKomokuCount is an out argument, so the BL call always overwrites the 1 set here.
            // The columns are added to the band first, and then each row is made DEFAULT_HEIGHT
            // times that count tall; for example, a DEFAULT_HEIGHT of 20 with three items gives
            // rows 60 high. light is passed both as is and negated, so those two
            // AddUnboundGridColumn flags are always opposite.
            int maxKomokuCount = 1;
            //addGridColumnSettingにグリッドのカラム設定を入れて返す
            List<AddGridColumnSetting> addGridColumnSetting = hyokaKodoYourokuItiranLogicBl.AddDataColumn(kodoTypeData, setting, out maxKomokuCount);
            //BLロジックからグリッドカラム設定のカラムを追加
            FormCommonLogic.AddUnboundGridColumn(addGridColumnSetting, band, rightAdjust, !light, isTotal, light);

            //カラム設定に合わせて、行部分のサイズを変更する処理
            band.Override.DefaultRowHeight = hyokaKodoYourokuItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT * maxKomokuCount;
        }

        /// <summary>
        /// グリッドカラム追加(右側)
        /// </summary>
        /// <param name="band">UltraGridBand</param>
        /// <param name="rightAdjust">右寄せのAppearance情報と件数取得方法</param>
        /// <param name="isTotal">件数取得の方法</param>
        /// <param name="light">色付きの列を作るためのフラグ</param>
        /// <param name="kodoTypeData">ユーザー定義の行動評価項目名取得</param>
        /// <param name="setting">現在の設定値</param>
        public void AddDataColumnRight(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<UserCustomKomokuData> kodoTypeData, CurrentSettingValues setting)
        {
            // This local gakkiList hides the protected field of the same name, so the row height
            // comes from the term list the BL hands back, not from the seven fixed entries. Rows
            // become DEFAULT_HEIGHT times its Count tall: four returned terms at a height of 20
            // give 80, and an empty list gives a height of 0.
            List<GakkiData> gakkiList;
            //addGridColumnSettingにグリッドのカラム設定を入れて返す
            List<AddGridColumnSetting> addGridColumnSetting = hyokaKodoYourokuItiranLogicBl.AddDataColumnRight(kodoTypeData, setting, out gakkiList);
            //BLロジックからグリッドカラム設定のカラムを追加
            FormCommonLogic.AddUnboundGridColumn(addGridColumnSetting, band, rightAdjust, !light, isTotal, light);

            //カラム設定に合わせて、行部分のサイズを変更する処理
            band.Override.DefaultRowHeight = hyokaKodoYourokuItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT * gakkiList.Count;
        }

        /// <summary>
        /// グリッドカラム追加
        /// </summary>
        /// <param name="band">UltraGridBand</param>
        /// <param name="rightAdjust">右寄せのAppearance情報と件数取得方法</param>
        /// <param name="isTotal">件数取得の方法</param>
        /// <param name="light">色付きの列を作るためのフラグ</param>
        public override void AddDataColumnExcel(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<UserCustomKomokuData> kodoTypeData, CurrentSettingValues setting)
        {
            // As the override of the base Excel column method, this runs even when the layout is
            // built through a base-typed reference. It follows the same steps as
            // AddDataColumnRight but asks the BL for the Excel column set. Again the local term
            // list, not the protected field, sets the row height as DEFAULT_HEIGHT times its
            // Count.
            List<GakkiData> gakkiList;
            //addGridColumnSettingにグリッドのカラム設定を入れて返す
            List<AddGridColumnSetting> addGridColumnSetting = hyokaKodoYourokuItiranLogicBl.AddDataColumnExcel(kodoTypeData, setting, out gakkiList);
            //BLロジックからグリッドカラム設定のカラムを追加
            FormCommonLogic.AddUnboundGridColumn(addGridColumnSetting, band, rightAdjust, !light, isTotal, light);

            //カラム設定に合わせて、行部分のサイズを変更する処理
            band.Override.DefaultRowHeight = hyokaKodoYourokuItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT * gakkiList.Count;
        }

        /// <summary>
        /// 学期リストの取得
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>学期List</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            // The term table comes from the BL object; the protected gakkiList field is not read
            // here.
            return hyokaKodoYourokuItiranLogicBl.GetGakkiListData(setting);
        }

        /// <summary>
        /// 行動の児童情報取得
        /// </summary>
        /// <param name="jidoData">児童生徒情報</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>行動用児童情報</returns>
        public DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // The BL turns the caller's student list into a DataTable for the behaviour grid; this
            // wrapper adds nothing.
            return hyokaKodoYourokuItiranLogicBl.GetJidoData(jidoData, setting);

        }

        /// <summary>
        /// サブフォームの表示データを作成
        /// </summary>
        /// <param name="cacheData">評価時の児童生徒数分のキャッシュデータ</param>
        /// <param name="kodoTypeData">ユーザー定義の行動評価項目名取得</param>
        /// <param name="jidoData">児童生徒情報</param>
        /// <param name="setting">現在の設定値</param>
        /// <param name="isJidoAll">初期化フラグ（機能説明：値はfalseならば、通知表所見一覧から選択された生徒のみを表示する。値はtrueならば、クラスに存在する全生徒を表示する）</param>
        /// <returns>グリッド表示用データ</returns>
        public DataTable CreateKodoForGridData(List<KODO_DAT> cacheData, List<UserCustomKomokuData> kodoTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            // Builds the grid rows from cached KODO_DAT rows; the overload below reads through a
            // data context instead. isJidoAll is passed through unchanged.
            return hyokaKodoYourokuItiranLogicBl.CreateKodoForGridData(cacheData, kodoTypeData, jidoData, setting, isJidoAll);

        }

        /// <summary>
        /// サブフォームの表示データを作成
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="kodoTypeData">ユーザー定義の行動評価項目名取得</param>
        /// <param name="jidoData">児童生徒情報</param>
        /// <param name="setting">現在の設定値</param>
        /// <param name="isJidoAll">初期化フラグ（機能説明：値がfalseならば、通知表所見一覧から選択された生徒のみを表示する。値がtrueならば、クラスに存在する全生徒を表示する）</param>
        /// <returns>グリッド表示用データ</returns>
        public DataTable CreateKodoForGridData(TsuchihyoDataContext dc, List<UserCustomKomokuData> kodoTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            // Same grid build, but the BL is given the data context dc in place of a cache list.
            return hyokaKodoYourokuItiranLogicBl.CreateKodoForGridData(dc, kodoTypeData, jidoData, setting, isJidoAll);

        }

        /// <summary>
        /// 行動評価情報の保存
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="jidoHyokaData">評価の児童生徒数分の画面入力値</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>boolean（ture：成功、false：失敗）</returns>
        public override bool SetHyokaData(TsuchihyoDataContext dc, DataTable jidoHyokaData, CurrentSettingValues setting)
        {
            // This overrides the base save, so code holding this object as a HyokaKodoItiranLogic
            // still saves through the IHyokaKodoYourokuItiranLogic view of the shared BL object.
            return hyokaKodoYourokuItiranLogicBl.SetHyokaData(dc, jidoHyokaData, setting);

        }

        /// <summary>
        /// データロック学期リスト出力
        /// </summary>
        /// <param name="dataLock">データロック</param>
        /// <returns>データロック用リスト</returns>
        public List<DataLockData> GetDataLockList(string dataLock)
        {
            // The BL turns the dataLock string into the list of lock entries; no parsing happens
            // in this wrapper.
            return hyokaKodoYourokuItiranLogicBl.GetDataLockList(dataLock);
        }
    }
}
