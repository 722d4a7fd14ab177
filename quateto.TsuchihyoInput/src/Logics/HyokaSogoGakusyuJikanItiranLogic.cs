/*
 * Backs the integrated-study list screen. It creates its own BL object from a BLCLSID and passes
 * every call to it. Its column-layout methods take column definitions and a Size from the BL, add
 * the columns to an UltraGridBand with FormCommonLogic.AddUnboundGridColumn, and use only the
 * Size's Height as the default row height; a Size of 300 by 45 gives rows 45 high. The types let
 * data flow in this order: load SOGO_GAKUSYU_JIKAN_DAT rows by class, turn them into
 * JidoSidoTuutiData, build the grid DataTable from those together with the custom item names and
 * students, and save that table back through a data context. The BL field is protected, so a
 * subclass can recast the same object to a wider interface.
 */
using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;
using quateto.Common.Logics;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.TsuchihyoInput.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using System.Drawing;

namespace quateto.TsuchihyoInput.Logics
{
    /// <summary>
    /// HyokaSogoGakusyuJikanItiranLogicクラス
    /// </summary>
    public class HyokaSogoGakusyuJikanItiranLogic
    {
        //専用コンテキスト設定
        protected IHyokaSogoGakusyuJikanItiranLogic hyokaSogoGakusyuJikanItiranLogicBl;
        /// <summary>
        /// HyokaSogoGakusyuJikanItiranLogicコンストラクタ
        /// </summary>
        /// <param name="logicId">BlLogicId</param>
        public HyokaSogoGakusyuJikanItiranLogic(BLCLSID logicId)
        {
            // The factory picks the concrete BL class from logicId. The cast throws
            // InvalidCastException if the created object does not implement
            // IHyokaSogoGakusyuJikanItiranLogic. HyokaSogoGakusyuJikanJidoLogic depends on this
            // same object also implementing its own interface.
            IBlClassFactory blLogicLoader = BLLogicLoader.GetBLFactory();
            //専用コンテキスト設定
            hyokaSogoGakusyuJikanItiranLogicBl = (IHyokaSogoGakusyuJikanItiranLogic)blLogicLoader.CreateObject(logicId);
        }

        /// <summary>
        /// ユーザー定義の項目からグリッドの列幅等の調整
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Nothing is returned, so any change the scale adjustment makes stays inside the BL
            // object held by this instance.
            hyokaSogoGakusyuJikanItiranLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// ユーザー定義情報（全教科情報）設定データ取得
        /// </summary>
        /// <returns>999_ユーザー定義情報（全教科情報）設定</returns>
        public DefaultCustomSettingData GetDefaultSettingData()
        {
            //BLロジックからユーザー定義用の全教科情報取得
            return hyokaSogoGakusyuJikanItiranLogicBl.GetDefaultSettingData();
        }

        /// <summary>
        /// 各項目の入力データの入力規制（文字数）を取得
        /// </summary>
        /// <param name="xparams">ユーザー定義のxml情報</param>
        /// <param name="customType">ユーザー定義情報一覧</param>
        /// <returns>行動用文字数情報</returns>
        public List<ValidateData> GetValidateInputLength(XElement xparams ,List<UserCustomKomokuData> customType)
        {
            // This overload passes the custom item list along with the XML; the overload below
            // passes only the XML.
            return hyokaSogoGakusyuJikanItiranLogicBl.GetValidateInputLength(xparams, customType);
        }

        /// <summary>
        /// 入力規制用データを取得する
        /// </summary>
        /// <param name="xparams">ユーザー定義のxml情報</param>
        /// <returns>入力規制用データ</returns>
        public List<ValidateData> GetValidateInputLength(XElement xparams)
        {
            // Returns the BL's list as is; pair it with GetValidateValue to look up one entry by
            // key.
            return hyokaSogoGakusyuJikanItiranLogicBl.GetValidateInputLength(xparams);
        }

        /// <summary>
        /// 入力規制用データから欲しい情報を取り出す
        /// </summary>
        /// <param name="validateData">入力規制用データ</param>
        /// <param name="keyName">キー名</param>
        /// <returns>検索結果</returns>
        public ValidateData GetValidateValue(List<ValidateData> validateData, string keyName)
        {
            // Both the list and the key go to the BL, which finds the matching entry.
            return hyokaSogoGakusyuJikanItiranLogicBl.GetValidateValue(validateData, keyName);

        }

        /// <summary>
        /// グリッドカラム追加
        /// </summary>
        /// <param name="band">UltraGridBand</param>
        /// <param name="rightAdjust">右寄せのAppearance情報と件数取得方法</param>
        /// <param name="isTotal">件数取得の方法</param>
        /// <param name="light">色付きの列を作るためのフラグ</param>
        /// <param name="xelm">ユーザー定義の情報</param>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, XElement xelm)
        {
            //見た目調整用データ
            Size gridSize;
            //BLロジックからグリッドカラム設定のカラムを追加
            List<AddGridColumnSetting> addGridColumnSetting = hyokaSogoGakusyuJikanItiranLogicBl.AddDataColumnLeft(xelm, out gridSize);
            //BLロジックからグリッドカラム設定のカラムを追加
            FormCommonLogic.AddUnboundGridColumn(addGridColumnSetting, band, rightAdjust, !light, isTotal, light);

            //カラム設定に合わせて、行部分のサイズを変更する処理
            band.Override.DefaultRowHeight = gridSize.Height;
        }

        /// <summary>
        /// グリッドカラム追加（右側用）
        /// </summary>
        /// <param name="band">UltraGridBand</param>
        /// <param name="rightAdjust">右寄せのAppearance情報と件数取得方法</param>
        /// <param name="isTotal">件数取得の方法</param>
        /// <param name="light">色付きの列を作るためのフラグ</param>
        /// <param name="customType">ユーザー定義帯状況一覧</param>
        /// <param name="xelm">ユーザー定義の情報</param>
        public void AddDataColumnRight(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<UserCustomKomokuData> customType, XElement xelm)
        {
            //見た目調整用データ
            Size gridSize;
            //BLロジックからグリッドカラム設定のカラムを追加
            List<AddGridColumnSetting> addGridColumnSetting = hyokaSogoGakusyuJikanItiranLogicBl.AddDataColumnRight(customType, xelm, out gridSize);
            //BLロジックからグリッドカラム設定のカラムを追加
            FormCommonLogic.AddUnboundGridColumn(addGridColumnSetting, band, rightAdjust, !light, isTotal, light);

            //カラム設定に合わせて、行部分のサイズを変更する処理
            band.Override.DefaultRowHeight = gridSize.Height;
        }




        /// <summary>
        /// 児童通知の表示データを作成
        /// </summary>
        /// <param name="cacheData">総合学習時間のキャッシュデータ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>児童通知の表示データ</returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(List<SOGO_GAKUSYU_JIKAN_DAT> cacheData, CurrentSettingValues setting)
        {
            // Cache-based overload: it turns SOGO_GAKUSYU_JIKAN_DAT rows, such as those from
            // GetCaheDataByClassOfSogoGakusyuJikan, into the notice data that the grid builder
            // takes.
            return hyokaSogoGakusyuJikanItiranLogicBl.GetJidoSidoTuutiData(cacheData, setting);
        }

        /// <summary>
        /// 児童通知の表示データを作成
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>児童通知の表示データ</returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            // Context-based overload: the BL reads through dc instead of a cache list.
            return hyokaSogoGakusyuJikanItiranLogicBl.GetJidoSidoTuutiData(dc, setting);
        }

        /// <summary>
        /// サブフォームの表示データを作成
        /// </summary>
        /// <param name="jidoSidoTuutiData">児童通知の表示データ</param>
        /// <param name="customTypeData">ユーザー定義の項目名取得</param>
        /// <param name="jidoData">児童生徒情報</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>サブフォームの表示データを作成</returns>
        public DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> customTypeData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // The JidoSidoTuutiData from either overload above is combined here with the custom
            // item names and the student list to build the grid DataTable.
            return hyokaSogoGakusyuJikanItiranLogicBl.CreateCustomTuutiKomokuForGridData(jidoSidoTuutiData, customTypeData, jidoData, setting);
        }

        /// <summary>
        /// 総合学習情報を保存する
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="customGridData">グリッドの表示時に使用したデータ（カスタム項目文作成済み）</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>boolean（ture：成功、false：失敗）</returns>
        public ResultEnumStatus SetSogoGakusyuJikanData(TsuchihyoDataContext dc, DataTable customGridData, CurrentSettingValues setting)
        {
            // The BL's ResultEnumStatus is handed back unchanged. The Jido subclass hides this
            // method with new, so which body runs depends on the declared type of the reference.
            return hyokaSogoGakusyuJikanItiranLogicBl.SetSogoGakusyuJikanData(dc, customGridData, setting);
        }

        /// <summary>
        /// カスタムレポート設定情報取得
        /// </summary>
        /// <param name="pageCode">サブフォームのページID</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>カスタムレポートXML情報</returns>
        public XElement GetCustomReportSettingXML(string pageCode, CurrentSettingValues setting)
        {
            // pageCode selects which custom report settings the BL returns as XML.
            return hyokaSogoGakusyuJikanItiranLogicBl.GetCustomReportSettingXML(pageCode, setting);
        }

        /// <summary>
        /// データをロックしているか
        /// </summary>
        /// <returns>true:ロック中、false:ロックされていない</returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting)
        {
            // Only setting is passed here, unlike the subclass overload, which also takes a term
            // number.
            return hyokaSogoGakusyuJikanItiranLogicBl.IsDataLockOfGakki(setting);
        }

        /// <summary>
        /// 引数で渡したboolにデータロックしているかどうかで判定を行う
        /// </summary>
        /// <param name="flag">データロックしているかどうか</param>
        public void SetBoolIsDataLock(bool flag)
        {
            // Nothing comes back; the flag is handed to the BL object, and any lock state it keeps
            // is held there, not in this wrapper.
            hyokaSogoGakusyuJikanItiranLogicBl.SetBoolIsDataLock(flag);
        }

        /// <summary>
        /// クラスのデータを取得する
        /// </summary>
        /// <returns>クラスキャッシュ</returns>
        public List<SOGO_GAKUSYU_JIKAN_DAT> GetCaheDataByClassOfSogoGakusyuJikan(TsuchihyoDataContext dc ,int classCd)
        {
            // The returned rows can be passed to the cache-based GetJidoSidoTuutiData overload.
            return hyokaSogoGakusyuJikanItiranLogicBl.GetCaheDataByClassOfSogoGakusyuJikan(dc, classCd);
        }
    }
}
