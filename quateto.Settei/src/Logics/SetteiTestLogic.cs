/*
 * Wraps the business logic for the evaluation-area registration screen, which the BL factory
 * creates from a BLCLSID in the constructor. Most methods pass their arguments to that object and
 * return its result. The two column-adding methods place the returned column definitions on an
 * Infragistics band and then set a row height. SetValueLists is the one method that does its own
 * work, building per-subject combo lists directly from kantenData. Grid rows, Excel rows, export
 * text and imports all go through the same Bl object, with reads and writes made through a
 * ShukeiDataContext and the current settings.
 */
using System.Collections.Generic;
using System.Linq;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;

using quateto.Common.Logics;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
//使用しているbl
using zaltaZo.Settei.Logics;

namespace quateto.Settei.Logics
{
    /// <summary>
    /// 評価領域登録画面Logicクラス
    /// </summary>
    public class SetteiTestLogic
    {
        /// <summary>
        /// グリッドのセル高さ
        /// </summary>
        private const int GridCellDefHeight = 30;

        /// <summary>
        /// 評価領域登録画面Blクラス
        /// </summary>
        private ISetteiTestLogic setteiTestLogicBl;

        /// <summary>
        /// 評価領域登録画面Logicコンストラクタ
        /// </summary>
        public SetteiTestLogic(BLCLSID logicId)
        {
            // The cast throws InvalidCastException if the object built for logicId does not
            // implement ISetteiTestLogic. Every method below depends on this field.
            setteiTestLogicBl = (ISetteiTestLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// 発行個所リストの取得
        /// </summary>
        /// <returns></returns>
        public List<HakkoData> GetHakkoListData()
        {
            // Returns the Bl object's issue-location list unchanged.
            return setteiTestLogicBl.GetHakkoListData();
        }

        /// <summary>
        /// グリッドのスケール対応設定
        /// </summary>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // This only forwards the setting. AddDataColumnLeft later reads its row height back
            // from the Bl object's scale data.
            setteiTestLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// 評定文章（選択式）用の左データ列の追加
        /// </summary>
        /// <param name="band"></param>
        /// <param name="rightAdjust"></param>
        /// <param name="isTotal"></param>
        /// <param name="light"></param>
        /// <returns></returns>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light)
        {
            // The Bl object supplies the column definitions for the selection-type grid, so no
            // arguments are needed.
            var resultList = setteiTestLogicBl.AddDataColumnLeft();

            // The fourth argument is always !light, so the last two flags are opposite in every
            // call.
            FormCommonLogic.AddUnboundGridColumn(resultList, band, rightAdjust, !light, isTotal, light);

            //デフォルトの高さ
            band.Override.DefaultRowHeight = setteiTestLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        /// <summary>
        /// 評定文章（Excelコンパイル）用の左データ列の追加
        /// </summary>
        /// <param name="band"></param>
        /// <param name="rightAdjust"></param>
        /// <param name="isTotal"></param>
        /// <param name="light"></param>
        /// <param name="kantenData"></param>
        /// <returns></returns>
        public void AddDataColumnExcel(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<KantenData> kantenData)
        {
            // The Excel column definitions are built by the Bl object with kantenData passed in.
            var resultList = setteiTestLogicBl.AddDataColumnExcel(kantenData);

            // This uses the same flag pattern as the selection-type columns: !light fourth and
            // light last.
            FormCommonLogic.AddUnboundGridColumn(resultList, band, rightAdjust, !light, isTotal, light);

            // This uses the fixed value 30 from GridCellDefHeight rather than the Bl scale data.
            // SetScaleOfGrid therefore has no effect on the height set here.
            band.Override.DefaultRowHeight = GridCellDefHeight;
        }

        /// <summary>
        /// 評定文章（選択式）用のグリッドデータの作成
        /// </summary>
        /// <param name="tangenDataTable"></param>
        /// <returns name="resultData"></returns>
        public List<SetteiTestGridData> CreateTangenDataForGrid(List<TangenData> tangenDataTable, List<TANGEN_SYOSETUMON_DAT> syosetumonData, CurrentSettingValues setting, bool isSkillBunkatsu, bool isThinkBunkatsu)
        {
            // Both bunkatsu flags are bool and are forwarded in this order, so keep
            // isSkillBunkatsu before isThinkBunkatsu when calling.
            return setteiTestLogicBl.CreateTangenDataForGrid(tangenDataTable, syosetumonData, setting, isSkillBunkatsu, isThinkBunkatsu);
        }


        /// <summary>
        /// 評定文章（Excelコンパイル）用のグリッドデータの作成
        /// </summary>
        /// <param name="tangenDataTable"></param>
        /// <param name="gakkiData"></param>
        /// <param name="setting"></param>
        /// <returns name="result"></returns>
        public List<SetteiTestGridDataForExcel> CreateTangenDataForExcel(List<TangenData> tangenDataTable, List<GakkiData> gakkiData, CurrentSettingValues setting)
        {
            // Builds the Excel-style grid rows from the tangen and gakki lists in a single Bl
            // call.
            return setteiTestLogicBl.CreateTangenDataForExcel(tangenDataTable, gakkiData, setting);
        }

        /// <summary>
        /// 評定文章を修正前に常設項目８に文字列が存在するか
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="jidoData">児童情報リスト</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>true:存在する</returns>
        public bool IsExistTokutenDataByTangen(ShukeiDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // The lookup is done by the Bl object through dc for the given jidoData and setting.
            // This wrapper only returns the result.
            return setteiTestLogicBl.IsExistTokutenDataByTangen(dc, jidoData, setting);
        }

        /// <summary>
        /// 評定情報の取得を行う
        /// </summary>
        /// <param name="cacheData"></param>
        /// <param name="setting"></param>
        public List<TangenData> GetTangenData(List<TangenData> cacheData, CurrentSettingValues setting)
        {
            // This overload works from an already loaded list, while the overload below reads
            // through the data context.
            return setteiTestLogicBl.GetTangenData(cacheData, setting);
        }
        /// <summary>
        /// Returns the same result type as the cached overload, but the data is read through dc.
        /// </summary>
        public List<TangenData> GetTangenData(ShukeiDataContext dc, CurrentSettingValues setting)
        {
            // Both overloads call a Bl method of the same name, and the argument type chooses
            // which one runs.
            return setteiTestLogicBl.GetTangenData(dc, setting);
        }

        /// <summary>
        /// 評定情報を更新する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="tangenGridData"></param>
        /// <param name="isDataIni"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool SetTangenData(ShukeiDataContext dc, List<SetteiTestGridData> tangenGridData, bool isDataIni, CurrentSettingValues setting)
        {
            // isDataIni and the grid rows are forwarded to the Bl object. The bool result comes
            // back unchanged, with no handling added here.
            return setteiTestLogicBl.SetTangenData(dc, tangenGridData, isDataIni, setting);
        }

        /// <summary>
        /// Grid内のコンボボックスを設定する
        /// </summary>
        /// <param name="kantenData"></param>
        /// <param name="ugd"></param>
        public void SetValueLists(List<KantenData> kantenData, UltraGrid ugd)
        {
            // Subject codes 1 to 10 are fixed here, and each one gets its own ValueList. A subject
            // code outside this range gets no list.
            var kyokaList = new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }.ToList();

            foreach (var kyokaCd in kyokaList)
            {
                // The code's decimal text becomes the list-name suffix, so code 3 gives the list
                // "KANTEN_3".
                string key = kyokaCd.ToString();
                IOrderedEnumerable<KantenData> query;

                // Only the subject equal to Constants.KyokaCdSociety excludes
                // BunkatuCd.KnowledgeAndSkillBunkatu, while every other subject excludes
                // BunkatuCd.KnowledgeAndSkillTotal instead. Both branches exclude ThinkingTotal.
                if(kyokaCd == Constants.KyokaCdSociety)
                {
                    // Keeps rows for this subject with HYOKA_TYPE 0, ordered by ORDERNO, which
                    // sets the order of the items in the combo.
                    query = from o in kantenData
                            where o.KYOKA_CD == kyokaCd
                            && o.HYOKA_TYPE == 0
                            && o.BUNKATU != BunkatuCd.KnowledgeAndSkillBunkatu
                            && o.BUNKATU != BunkatuCd.ThinkingTotal
                            orderby o.ORDERNO
                            select o;
                }
                else
                {
                    // This is the same filter and ordering as the branch above, apart from which
                    // BUNKATU value is excluded.
                    query = from o in kantenData
                            where o.KYOKA_CD == kyokaCd
                            && o.HYOKA_TYPE == 0
                            && o.BUNKATU != BunkatuCd.KnowledgeAndSkillTotal
                            && o.BUNKATU != BunkatuCd.ThinkingTotal
                            orderby o.ORDERNO
                            select o;
                }

                // ValueListのキーを追加
                ugd.DisplayLayout.ValueLists.Add("KANTEN_" + key);

                // ValueListを取得               
                // （先頭にnull値を追加）            
                ugd.DisplayLayout.ValueLists["KANTEN_" + key].ValueListItems.Add(null, string.Empty);

                // 科目別の観点の取得    
                foreach (var item in query.ToList())
                {                    
                    // Each item stores KANTEN_CD as its value and shows KANTEN_NAME as its text.
                    // If no row passes the filter, the list holds only the blank first item added
                    // above.
                    ugd.DisplayLayout.ValueLists["KANTEN_" + key].ValueListItems.Add(item.KANTEN_CD, item.KANTEN_NAME);
                }
            }
        }

        /// <summary>
        /// 評定文章（自作）のコードを取得
        /// </summary>
        public string GetJisakuTangenCode(List<TestSettingData> testSettingData, string orderNo, CurrentSettingValues setting)
        {
            // orderNo is a string here. The code comes back from the Bl object, which is given
            // testSettingData and setting.
            return setteiTestLogicBl.GetJisakuTangenCode(testSettingData, orderNo, setting);
        }

        /// <summary>
        /// 学期名称を取得
        /// </summary>
        /// <param name="gakkiData"></param>
        /// <param name="gakkiCd"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public string GetGakkiName(List<GakkiData> gakkiData, int gakkiCd, CurrentSettingValues setting)
        {
            // Looks up the name for gakkiCd with gakkiData and setting. GetGakkiNameOfValue
            // further down needs only the code.
            return setteiTestLogicBl.GetGakkiName(gakkiData, gakkiCd, setting);
        }

        /// <summary>
        /// 評定文章のエクスポートデータを作成する
        /// </summary>
        public string GetExportTangenData(List<TANGEN_SYOSETUMON_DAT> cacheData, List<TangenData> tangenData, CurrentSettingValues setting)
        {
            // Returns the export as one string, built from the cached text-master rows and
            // tangenData.
            return setteiTestLogicBl.GetExportTangenData(cacheData, tangenData, setting);
        }

        /// <summary>
        /// 評定文章のインポートデータを登録する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="sourceName"></param>
        /// <param name="tangenData"></param>
        /// <param name="testSettingData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public ResultEnumStatus SetImportTangenData(ShukeiDataContext dc, string sourceName, List<TangenData> tangenData, List<TestSettingData> testSettingData, CurrentSettingValues setting)
        {
            // The result is a ResultEnumStatus rather than a bool, so callers compare the status
            // value instead of testing for true or false. sourceName is passed through unchanged.
            return setteiTestLogicBl.SetImportTangenData(dc, sourceName, tangenData, testSettingData, setting);
        }

        /// <summary>
        /// 自作コードデータかどうかを調べる
        /// </summary>
        /// <param name="tangenData"></param>
        /// <returns></returns>
        public bool IsJisakuTangenData(List<TangenData> tangenData)
        {
            // Checks the whole tangenData list in one Bl call.
            return setteiTestLogicBl.IsJisakuTangenData(tangenData);
        }

        /// <summary>
        /// 評定文章情報
        /// </summary>
        /// <param name="dc"></param>
        /// <returns></returns>
        public List<TANGEN_DAT> GetCaheDataByClassOfTangen(ShukeiDataContext dc, int classCd)
        {
            // Reads through dc for classCd using the Bl method of the same name.
            return setteiTestLogicBl.GetCaheDataByClassOfTangen(dc, classCd);
        }

        /// <summary>
        /// 文章マスタ情報
        /// </summary>
        /// <param name="dc"></param>
        /// <returns></returns>
        public List<TANGEN_SYOSETUMON_DAT> GetCaheDataByClassOfTangenSyosetumon(ShukeiDataContext dc, int classCd)
        {
            // Like the method above, this reads through dc for one classCd, here for the
            // text-master rows.
            return setteiTestLogicBl.GetCaheDataByClassOfTangenSyosetumon(dc, classCd);
        }

        /// <summary>
        /// 常設項目７，８情報
        /// </summary>
        /// <param name="dc"></param>
        /// <returns></returns>
        public List<TOKUTEN_DAT> GetCaheDataByClassOfTokuten(ShukeiDataContext dc, int classCd)
        {
            // Reads the TOKUTEN_DAT rows for classCd through the same Bl object.
            return setteiTestLogicBl.GetCaheDataByClassOfTokuten(dc, classCd);
        }

        /// <summary>
        /// 常設項目７－ＸＸ情報
        /// </summary>
        /// <param name="dc"></param>
        /// <returns></returns>
        public List<TOKUTEN_KANITAI_DAT> GetCaheDataByClassOfTokutenKanitai(ShukeiDataContext dc, int classCd)
        {
            // Reads the TOKUTEN_KANITAI_DAT rows for classCd.
            return setteiTestLogicBl.GetCaheDataByClassOfTokutenKanitai(dc, classCd);
        }

        /// <summary>
        /// 常設項目８－ＸＸ情報
        /// </summary>
        /// <param name="dc"></param>
        /// <returns></returns>
        public List<TOKUTEN_SYOSETUMON_DAT> GetCaheDataByClassOfTokutenSyosetumon(ShukeiDataContext dc, int classCd)
        {
            // Reads the TOKUTEN_SYOSETUMON_DAT rows for classCd.
            return setteiTestLogicBl.GetCaheDataByClassOfTokutenSyosetumon(dc, classCd);
        }

        /// <summary>
        /// 学期名称を取得する
        /// </summary>
        /// <param name="gakkiCd"></param>
        /// <returns></returns>
        public string GetGakkiNameOfValue(int gakkiCd)
        {
            // Takes only the code, unlike GetGakkiName, which also needs the gakki list and
            // settings.
            return setteiTestLogicBl.GetGakkiNameOfValue(gakkiCd);
        }

        /// <summary>
        /// 評定文章情報の評定文章データを文章区分、校種、学年により更新する
        /// </summary>
        /// <param name="orgTangenData"></param>
        /// <param name="testSettingData"></param>
        /// <param name="isInit"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<TangenData> GetUpdateTangenData(List<TangenData> orgTangenData, List<TestSettingData> testSettingData, bool isInit, CurrentSettingValues setting)
        {
            // The original list, testSettingData and isInit go to the Bl object, and the updated
            // list it builds is returned.
            return setteiTestLogicBl.GetUpdateTangenData(orgTangenData, testSettingData, isInit, setting);
        }

        /// <summary>
        /// 設定画面で表示する学年科目のみ表示するかを取得する
        /// </summary>
        /// <returns></returns>
        public bool IsTestSettingByGakunenAndKyoka(List<TestSettingData> testSettingData, CurrentSettingValues setting)
        {
            // Returns the Bl object's answer for testSettingData and setting without change.
            return setteiTestLogicBl.IsTestSettingByGakunenAndKyoka(testSettingData, setting);
        }

        /// <summary>
        /// 教科を扱うか
        /// </summary>
        /// <param name="gakunenCd"></param>
        /// <param name="kyokaCd"></param>
        /// <returns></returns>
        public bool IsHandleKyoka(int gakunenCd, int kyokaCd)
        {
            // Forwards both codes and returns the Bl object's answer as it is.
            return setteiTestLogicBl.IsHandleKyoka(gakunenCd, kyokaCd);
        }
    }
}
