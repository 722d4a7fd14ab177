/*
 * Fills an Infragistics grid's dropdown lists for teaching-material, issuer and test-name columns,
 * and applies per-city adoption settings read from an XML file to one subject row of that grid.
 * The constructor creates the business-logic object from a logic ID and loads two masters through
 * it; most public methods just forward to that object. SetValueLists builds keyed ValueLists from
 * the two cached masters, and GetkyokaJyunkyoValueList and SetConfigValues later look those lists
 * up by key, so SetValueLists must run on the same grid first. GetPrefectureList, GetCityList and
 * GetTestSetting read the prefecture → city → setting hierarchy of the XML file. SetConfigValues
 * turns names into codes, checks each code against the cell's ValueList and writes the result into
 * one to three semester column groups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using quateto.Common.Logics;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;

namespace quateto.Settei.Logics
{
    /// <summary>
    /// 教研授業採用設定発行で使用しているサービスです。
    /// </summary>
    public class SetteiJyunkyoHakkoLogic
    {
        /// <summary>
        /// 教研授業マスタファイル名
        /// </summary>
        protected const string MasterfileJyunkyoMst = "JyunkyoMaster.dat";

        /// <summary>
        /// 発行所コード（発行元）
        /// </summary>
        protected const int MimetixHakkoCd = 6;

        /// <summary>
        /// 未選択コード
        /// </summary>
        private const int UnselectedCd = -1;

        /// <summary>
        /// 他社、自作コード
        /// </summary>
        private const int OtherOrHandmadeCd = 99;

        /// <summary>
        /// 未選択
        /// </summary>
        private const string Unselected = "未選択";

        /// <summary>
        /// 発行元の発行所名
        /// </summary>
        private const string KyoikuMimetix = "教育同人社";

        /// <summary>
        /// 他社・自作
        /// </summary>
        private const string OtherOrHandmade = "他社・自作";

        /// <summary>
        /// 教科教研マスタファイル名
        /// </summary>
        private const string MasterfileKyokaJyunkyoMst = "KyokaJyunkyoMaster.dat";

        /// <summary>
        /// Rootタグのタグ名
        /// </summary>
        private const string RootTag = "prefectures";

        /// <summary>
        /// 県タグのタグ名
        /// </summary>
        private const string PrefectureTag = "prefecture";

        /// <summary>
        /// 市タグのタグ名
        /// </summary>
        private const string CityTag = "city";

        /// <summary>
        /// 設定タグのタグ名
        /// </summary>
        private const string SettingTag = "setting";

        /// <summary>
        /// 名前属性の属性名
        /// </summary>
        private const string PlaceAtt = "name";

        /// <summary>
        /// 教科属性の属性名
        /// </summary>
        private const string SubjectAtt = "subject";

        /// <summary>
        /// 教研教材属性の属性名
        /// </summary>
        private const string PublisherAtt = "textPublisher";

        /// <summary>
        /// 発行所属性の属性名
        /// </summary>
        private const string IssuerAtt = "testIssuer";

        /// <summary>
        /// テスト名属性の属性名
        /// </summary>
        private const string TypeAtt = "testType";

        /// <summary>
        /// チェックボックスの値
        /// </summary>
        private const string NotChecked = "0";

        /// <summary>
        /// 取扱可能な科目の数
        /// </summary>
        private const int NumberOfSubjects = 10;

        /// <summary>
        /// 教科コード保持箇所
        /// </summary>
        private const int SubjectCodeHolderCell = 2;

        /// <summary>
        /// チェックボックス判定箇所
        /// </summary>
        private const int CheckBoxJudgeCell = 11;

        /// <summary>
        /// 学期制CD（３学期制）
        /// </summary>
        private const int ThreeSemestersCd = 3;

        /// <summary>
        /// 学期CD（通年・１学期）
        /// </summary>
        private const int AllYearAndFirstSemesterCd = 1;

        /// <summary>
        /// 学期CD（２学期）
        /// </summary>
        private const int SecondSemesterCd = 2;

        /// <summary>
        /// 学期CD（３学期）
        /// </summary>
        private const int ThirdSemesterCd = 3;

        /// <summary>
        /// 学期CD（前期）
        /// </summary>
        private const int FormarSemesterCd = 4;

        /// <summary>
        /// 学期CD（後期）
        /// </summary>
        private const int LatterSemesterCd = 5;

        /// <summary>
        /// 未選択の教科のみ
        /// </summary>
        private const int OnlyUnselected = 1;

        /// <summary>
        /// 教研教材CD接頭辞
        /// </summary>
        private const string PublisherCodeOf = "JYUNKYO_CD_";

        /// <summary>
        /// 発行所CD接頭辞
        /// </summary>
        private const string IssuerCodeOf = "HAKKO_CD_";

        /// <summary>
        /// テスト名CD接頭辞
        /// </summary>
        private const string TypeCodeOf = "TEST_TYPE_CD_";

        /// <summary>
        /// 通年
        /// </summary>
        private const string AllYear = "通年";

        /// <summary>
        /// １学期
        /// </summary>
        private const string FirstSem = "1学期";

        /// <summary>
        /// ２学期
        /// </summary>
        private const string SecondSem = "2学期";

        /// <summary>
        /// ３学期
        /// </summary>
        private const string ThirdSem = "3学期";

        /// <summary>
        /// 前期
        /// </summary>
        private const string FormarSem = "前期";

        /// <summary>
        /// 後期
        /// </summary>
        private const string LatterSem = "後期";

        /// <summary>
        /// 外国語を設定対象とする学年の境界
        /// </summary>
        private const int ForeignLanguageBorderGrade = 5;

        /// <summary>
        /// 教研授業採用設定発行で使用しているサービスのフィールドです。
        /// </summary>
        private ISetteiJyunkyoHakkoLogic setteiJyunkyoHakkoLogicBl;

        /// <summary>
        /// 教研授業マスタです。
        /// </summary>
        private List<JYUNKYO_MST> jyunkyoMaster;

        /// <summary>
        /// 教科教研マスタです。
        /// </summary>
        private List<KYOKA_JYUNKYO_MST> kyokaJyunkyoMaster;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="logicId">ロジックID</param>
        public SetteiJyunkyoHakkoLogic(BLCLSID logicId)
        {
            // The factory result is cast to ISetteiJyunkyoHakkoLogic, so a logic ID whose object
            // does not implement it throws InvalidCastException here. This assignment must come
            // before the next two lines, because both master loads go through this object.
            setteiJyunkyoHakkoLogicBl = (ISetteiJyunkyoHakkoLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
            // Both masters are read once here and kept for the object's lifetime; SetValueLists,
            // GetkyokaJyunkyoValueList and ConvertToPublisherCode all use these cached copies, so
            // later changes to the sources are not seen.
            jyunkyoMaster = setteiJyunkyoHakkoLogicBl.GetJyunkyoMaster();
            kyokaJyunkyoMaster = GetBinaryMasterData<KYOKA_JYUNKYO_MST>(MasterfileKyokaJyunkyoMst);
        }

        /// <summary>
        /// グリッド幅を設定を実行します。
        /// </summary>
        /// <param name="setting">設定情報</param>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Forwards to the business-logic object; nothing is stored here.
            setteiJyunkyoHakkoLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// 指定されたグリッド、バンド、表示する列名リストを元に、表示対象項目列を追加する。
        /// </summary>
        /// <param name="band">対象グリッドのバンド</param>
        /// <param name="rightAdjust">数値を表示する際に列の右側に１文字分余白を空ける場合はtrue。</param>
        /// <param name="isTotal">列の文字列が合計行で最大幅を超えても全表示するか否か。</param>
        /// <param name="light">再計算処理（計算列）か否か</param>
        /// <param name="setting">設定情報</param>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, CurrentSettingValues setting)
        {
            // The business-logic object decides which columns exist from the setting;
            // FormCommonLogic then adds them to the band as unbound columns, with the inverse of
            // light as the fourth argument.
            List<AddGridColumnSetting> grids = setteiJyunkyoHakkoLogicBl.AddDataColumnLeft(setting);
            FormCommonLogic.AddUnboundGridColumn(
                    grids,
                    band,
                    rightAdjust,
                    !light,
                    isTotal,
                    light);

            // Rows are made three default heights tall, e.g. a DEFAULT_HEIGHT of 20 gives rows of
            // 60.
            band.Override.DefaultRowHeight = setteiJyunkyoHakkoLogicBl.GetGridScaleData().DEFAULT_HEIGHT * 3;
        }

        /// <summary>
        /// グリッドにバインドさせるテスト設定データテーブルを作成します。
        /// </summary>
        /// <param name="testSettingData">テスト設定データ</param>
        /// <param name="kyokaData">教科データ</param>
        /// <param name="setting">設定情報</param>
        /// <returns>テスト設定データテーブル</returns>
        public DataTable CreateTestSettinForGridData(List<TestSettingData> testSettingData, List<KyokaData> kyokaData, CurrentSettingValues setting)
        {
            // The table is built entirely by the business-logic object.
            return setteiJyunkyoHakkoLogicBl.CreateTestSettinForGridData(testSettingData, kyokaData, setting);
        }

        /// <summary>
        /// valuelistを設定します。
        /// </summary>
        /// <param name="ugd">グリッド</param>
        public void SetValueLists(UltraGrid ugd)
        {
            // Any exception while building the lists is logged as a warning and swallowed, so
            // lists added before the failure stay in the grid and the caller is not told.
            try
            {
                // Only subjects flagged IsDefault == 1 get a per-subject teaching-material list.
                List<KyokaData> kyokaDatum = GetKyokaData().Where(q => q.IsDefault == 1).ToList();

                // Valutlistをクリア
                ugd.DisplayLayout.ValueLists.Clear();

                // 教科毎の教研授業取扱中ValueListを作成
                foreach (var kyoka in kyokaDatum)
                {
                    // The list key is the subject code appended to a fixed prefix, e.g. code 3
                    // gives "JYUNKYO_KYOKA_3".
                    string strKyokaCd = kyoka.KYOKA_CD.ToString();

                    // Inner join: a subject–material pairing whose JYUNKYO_CD has no entry in
                    // jyunkyoMaster is dropped and never appears in a list. The query is deferred,
                    // so the join runs again for every subject.
                    var data =
                        from p in kyokaJyunkyoMaster
                        join j in jyunkyoMaster
                        on p.JYUNKYO_CD equals j.JYUNKYO_CD
                        select new
                        {
                            p,
                            j
                        };

                    // Keeps the pairings for the current subject only, in ORDERNO order, which
                    // becomes the dropdown order.
                    var conversion =
                        from c in data.Where(c => c.p.KYOKA_CD == kyoka.KYOKA_CD).OrderBy(c => c.p.ORDERNO)
                        select new
                        {
                            c.p.JYUNKYO_CD,
                            c.j.JYUNKYO_NAME
                        };

                    // Each list begins with the Unselected entry (-1), so a cell can always be
                    // reset to no selection.
                    ugd.DisplayLayout.ValueLists.Add("JYUNKYO_KYOKA_" + strKyokaCd);
                    ugd.DisplayLayout.ValueLists["JYUNKYO_KYOKA_" + strKyokaCd].ValueListItems.Add(UnselectedCd, Unselected);
                    foreach (var val in conversion)
                    {
                        // Value is the material code and display text is its name;
                        // GetkyokaJyunkyoValueList later finds the master row by this display
                        // name.
                        ugd.DisplayLayout.ValueLists["JYUNKYO_KYOKA_" + strKyokaCd].ValueListItems.Add(val.JYUNKYO_CD, val.JYUNKYO_NAME);
                    }
                }

                // 発行所ValueListを作成
                ugd.DisplayLayout.ValueLists.Add("HAKKO_JISAKU");
                // The full issuer list has three entries: -1 (unselected), 6 (the issuing house)
                // and 99 (other company or handmade).
                ugd.DisplayLayout.ValueLists["HAKKO_JISAKU"].ValueListItems.Add(UnselectedCd, Unselected);
                ugd.DisplayLayout.ValueLists["HAKKO_JISAKU"].ValueListItems.Add(MimetixHakkoCd, KyoikuMimetix);
                ugd.DisplayLayout.ValueLists["HAKKO_JISAKU"].ValueListItems.Add(OtherOrHandmadeCd, OtherOrHandmade);
                // This second list leaves out code 6; GetkyokaJyunkyoValueList hands it out when
                // the subject–material pairing cannot be issued by the issuing house.
                ugd.DisplayLayout.ValueLists.Add("HAKKO_JISAKU_ONLY");
                ugd.DisplayLayout.ValueLists["HAKKO_JISAKU_ONLY"].ValueListItems.Add(UnselectedCd, Unselected);
                ugd.DisplayLayout.ValueLists["HAKKO_JISAKU_ONLY"].ValueListItems.Add(OtherOrHandmadeCd, OtherOrHandmade);
            }
            catch (Exception ex)
            {
                // Logged only; the grid keeps whatever lists were created before the error.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// テスト名のValuelistを取得します。
        /// </summary>
        /// <param name="testTypeAssignData">テスト種別アサインマスタ</param>
        /// <param name="testTypeData">テスト種別マスタ</param>
        /// <param name="gakkiCd">学期ｺｰﾄﾞ</param>
        /// <param name="kyokaCd">教科ｺｰﾄﾞ</param>
        /// <param name="jyunkyoCd">教材発行者ｺｰﾄﾞ</param>
        /// <param name="hakkoCd">発行者ｺｰﾄﾞ</param>
        /// <returns>テスト名ValueList</returns>
        public ValueList GetTestTypeValueList(
            List<TEST_TYPE_ASSIGN_MST> testTypeAssignData, List<TEST_TYPE_MST> testTypeData, int gakkiCd,
            int kyokaCd, int jyunkyoCd, int hakkoCd)
        {
            // A new list is made on every call, so each cell gets its own instance.
            var valuelist = new ValueList();

            try
            {
                // Only the first assignment row for this semester, subject and material is used;
                // any later duplicates are ignored.
                var data = testTypeAssignData.FirstOrDefault(q => q.GAKKI_CD == gakkiCd && q.KYOKA_CD == kyokaCd && q.JYUNKYO_CD == jyunkyoCd); // データ取得

                if (data != null) // データが存在した場合
                {
                    // TEST_TYPE_LIST holds comma-separated numeric test-type codes, e.g. "5,1,3".
                    string[] testTypeCodeList = data.TEST_TYPE_LIST.Split(',');

                    // In every case where an assignment row exists, the list starts with
                    // Unselected (-1).
                    valuelist.ValueListItems.Add(UnselectedCd, Unselected);

                    // 発行者が他社・自作以外、もしくは教材発行者が他社・自作の場合
                    if (hakkoCd != OtherOrHandmadeCd || jyunkyoCd == OtherOrHandmadeCd)
                    {
                        // 選択値
                        foreach (string value in testTypeCodeList.OrderBy(x => { return int.Parse(x); }).ToList())
                        {
                            // The sort above parses every code with int.Parse outside this inner
                            // try, so a non-numeric code throws to the outer catch. Inside the
                            // try, a failure for one code is logged and only that code is skipped.
                            // This includes a code with no row in testTypeData, where
                            // FirstOrDefault returns null and reading the name throws.
                            try
                            {
                                // 選択值を数値に整形
                                int testTypeCd = int.Parse(value);

                                // 学期ごとの終業式,始業式,面談についてはスキップ
                                if (testTypeCd == 22 || testTypeCd == 23 || testTypeCd == 24)
                                {
                                    // Codes 22, 23 and 24 are never offered, whatever the
                                    // assignment list says.
                                    continue;
                                }

                                // 東灘区定着テスト、芦屋市定着テスト、標準テスト、標準カード、到達度テストについてはスキップ
                                if (testTypeCd == 2 || testTypeCd == 4 || testTypeCd == 6 || testTypeCd == 7 ||
                                    testTypeCd == 8 || testTypeCd == 26 || testTypeCd == 27 || testTypeCd == 28 || testTypeCd == 31 || testTypeCd == 32 || testTypeCd == 33 || testTypeCd == 34)
                                {
                                    // These codes are also never offered in this branch, even when
                                    // the assignment row lists them.
                                    continue;
                                }

                                // テスト名称を数値コードから文字列コードに変換
                                string testTypeName = testTypeData.FirstOrDefault(q => q.TEST_TYPE_CD == testTypeCd).TEST_TYPE_NAME;
                                // Example: a list of "5,1,3" with no code excluded yields -1, 1,
                                // 3, 5 in ascending order.
                                valuelist.ValueListItems.Add(testTypeCd, testTypeName);
                            }
                            catch (Exception ex)
                            {
                                // A warning only; the loop goes on with the next code.
                                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            }
                        }

                        // 発行者が他社・自作の場合は、自作を選択値に登録
                        if (hakkoCd == OtherOrHandmadeCd)
                        {
                            // Reached only when both issuer and material are 99, so "自作" (99) is
                            // appended after the sorted codes.
                            valuelist.ValueListItems.Add(OtherOrHandmadeCd, "自作");
                        }
                    }

                    // 発行者が他社・自作で、且つ教材発行者が他社・自作でない場合
                    else
                    {
                        // テスト名アサインマスタにデータが存在する場合のみ実施
                        if (testTypeCodeList.Length > 0)
                        {
                            // In this branch the list is neither sorted nor filtered by the skip
                            // rules above.
                            string testTypeName;
                            // Takes the first code as stored, not the smallest: "5,1" gives 5.
                            int testTypeCd = int.Parse(testTypeCodeList[0]);
                            // A code missing from testTypeData makes FirstOrDefault return null
                            // and throws, which the outer catch turns into an
                            // ApplicationException.
                            testTypeName = testTypeData.FirstOrDefault(q => q.TEST_TYPE_CD == testTypeCd).TEST_TYPE_NAME;

                            // Example: list "5,1" gives the items -1, 5 and, from the next line,
                            // 99.
                            valuelist.ValueListItems.Add(testTypeCd, testTypeName); ////選択値には先頭の要素を登録
                        }

                        // In this branch the handmade entry is always offered, after the single
                        // test-name entry.
                        valuelist.ValueListItems.Add(OtherOrHandmadeCd, "自作"); 
                    }
                }
                else
                {
                    // With no assignment row the list holds only Unselected, plus "自作" when the
                    // issuer is 99.
                    valuelist.ValueListItems.Add(UnselectedCd, Unselected);

                    if (hakkoCd == OtherOrHandmadeCd)
                    {
                        valuelist.ValueListItems.Add(OtherOrHandmadeCd, "自作");
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the inner per-code catch, failures here are logged as errors and not
                // swallowed.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Wrapped and rethrown, so the exception travels through SetCellsValue and out of
                // SetConfigValues, neither of which catches it.
                throw new ApplicationException("設定情報の取得処理に失敗しました。", ex);
            }            

            // The list is returned on every path that does not throw.
            return valuelist;
        }

        /// <summary>
        /// 選択された教材発行者、教科に紐づく発行所ValueListを取得します。
        /// </summary>
        /// <param name="valueDic">Valuelistディクショナリ</param>
        /// <param name="jyunkyoName">教研教材名</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <returns>ValueList</returns>
        public IValueList GetkyokaJyunkyoValueList(ValueListsCollection valueDic, string jyunkyoName, int kyokaCd)
        {
            // The material is matched by display name, first match only. An unknown name falls
            // through to the full issuer list.
            var jyunkyoData = jyunkyoMaster.FirstOrDefault(q => q.JYUNKYO_NAME == jyunkyoName);
            if (jyunkyoData != null)
            {
                // Looks up the pairing of this material code with the given subject code.
                var kyokaJyunkyoData = kyokaJyunkyoMaster.FirstOrDefault(q => q.JYUNKYO_CD == jyunkyoData.JYUNKYO_CD && q.KYOKA_CD == kyokaCd);
                if (kyokaJyunkyoData != null)
                {
                    // 発行元が発行できない場合は他社・自作のみを返す。
                    if (kyokaJyunkyoData.IS_DJN_ISSUE == false)
                    {
                        // A pairing marked as not issuable by the issuing house gets the list
                        // without code 6.
                        return valueDic["HAKKO_JISAKU_ONLY"];
                    }

                    // The keys used here are the ones created in SetValueLists, so that method
                    // must already have run on the same grid.
                    return valueDic["HAKKO_JISAKU"];
                }
            }
            
            // When no name or pairing matches, the full three-entry list is used.
            return valueDic["HAKKO_JISAKU"];
        }

        /// <summary>
        /// 教研授業採用設定情報を設定に登録します。
        /// </summary>
        /// <param name="dc">コンフィグデータコンテキスト</param>
        /// <param name="testSettingData">テスト設定データ</param>
        /// <param name="setting">設定情報</param>
        /// <returns>登録の成功の有無</returns>
        public bool SetJyunkyoHakkoSettingData(ConfigDataContext dc, DataTable testSettingData, CurrentSettingValues setting)
        {
            // Saving is done entirely by the business-logic object; its boolean is passed back
            // unchanged.
            return setteiJyunkyoHakkoLogicBl.SetJyunkyoHakkoSettingData(dc, testSettingData, setting);
        }

        /// <summary>
        /// テスト設定情報キャッシュデータを取得します。
        /// </summary>
        /// <param name="dc">コンフィグデータコンテキスト</param>
        /// <returns>テスト設定情報キャッシュデータ</returns>
        public List<TEST_SETTING_DAT> GetCaheDataOfTestSetting(ConfigDataContext dc)
        {
            // Forwards to the business-logic object with the same context.
            return setteiJyunkyoHakkoLogicBl.GetCaheDataOfTestSetting(dc);
        }

        /// <summary>
        /// テスト種別マスタを取得します。
        /// </summary>
        /// <returns>テスト種別マスタ</returns>
        public List<TEST_TYPE_MST> GetTestTypeMaster()
        {
            // SetConfigValues calls this again on each run instead of caching the result.
            return setteiJyunkyoHakkoLogicBl.GetTestTypeMaster();
        }

        /// <summary>
        /// 指定した学年のテスト種別ｱｻｲﾝﾏｽﾀを取得します。
        /// </summary>
        /// <param name="gakunenCd">学年ｺｰﾄﾞ</param>
        /// <returns>テスト種別ｱｻｲﾝﾏｽﾀのﾘｽﾄ</returns>
        public List<TEST_TYPE_ASSIGN_MST> GetTestTypeAssignMasterByGakunen(int gakunenCd)
        {
            // Forwards the grade code unchanged.
            return setteiJyunkyoHakkoLogicBl.GetTestTypeAssignMasterByGakunen(gakunenCd);
        }

        /// <summary>
        /// バイナリのマスタデータを取得する。
        /// </summary>
        /// <typeparam name="T">マスタモデル</typeparam>
        /// <param name="fileName">マスタデータファイル名</param>
        /// <returns>マスタデータ</returns>
        public List<T> GetBinaryMasterData<T>(string fileName) where T : new()
        {
            // The constructor uses this to load the subject–material master file; T must have a
            // public parameterless constructor.
            return setteiJyunkyoHakkoLogicBl.GetBinaryMasterData<T>(fileName);
        }

        /// <summary>
        /// 教科のデータのリストを取得する。
        /// </summary>
        /// <returns>教科のデータのリスト</returns>
        public List<KyokaData> GetKyokaData()
        {
            // SetValueLists and SetConfigValues each call this afresh, so each call gets the
            // business-logic object's current list.
            return setteiJyunkyoHakkoLogicBl.GetKyokaData();
        }

        /// <summary>
        /// 採用設定に必要な都道府県一覧情報を取得します。
        /// </summary>
        /// <param name="filePath">xml県一覧ファイルパス</param>
        /// <returns>currentPref 採用設定提示県リスト</returns>
        public List<string> GetPrefectureList(string filePath)
        {
            // Prefecture names in document order; the expected shape is <prefectures><prefecture
            // name="…"><city name="…"><setting …/>.
            var result = new List<string>();

            IEnumerable<XAttribute> prefListData = null;
            // If loading fails this empty document is kept. It has no root, so Element returns
            // null on the next step and NullReferenceException reaches the caller; the failure
            // does not produce an empty list.
            XDocument prefListDoc = new XDocument();

            // xmlドキュメント読み込み
            try
            {
                prefListDoc = XDocument.Load(filePath);
            }
            catch (Exception ex)
            {
                // 読み込みに失敗した場合はログを出して、処理を継続
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }

            // The Attributes extension returns only elements that have a name attribute, so a
            // prefecture element without one is skipped and does not throw.
            prefListData = prefListDoc.Element(RootTag).Elements(PrefectureTag).Attributes(PlaceAtt);

            //XMLから県一覧の取得
            foreach (var i in prefListData)
            {
                // Duplicate prefecture names are kept as separate entries.
                result.Add(i.Value.ToString());
            }

            return result;
        }

        /// <summary>
        /// 採用設定に必要な市区町村一覧情報を取得します。
        /// </summary>
        /// <param name="filePath">xml県一覧ファイルパス</param>
        /// <param name="chosePrefecture">選択した都道府県[chosePrefecture]</param>
        /// <returns>currentCity 採用設定提示市町村リスト</returns>
        public List<string> GetCityList(string filePath, string chosePrefecture)
        {
            // City names of the chosen prefecture, in document order.
            var result = new List<string>();

            XDocument prefListDoc = new XDocument();

            // xmlドキュメント読み込み
            try
            {
                // As in GetPrefectureList, a failed load leaves a rootless document, and the query
                // below then throws NullReferenceException.
                prefListDoc = XDocument.Load(filePath);
            }
            catch (Exception ex)
            {
                // 読み込みに失敗した場合はログを出して、処理を継続
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }

            // Reading p.Attribute(PlaceAtt).Value throws when a prefecture element lacks a name
            // attribute. An unknown prefecture gives an empty list, and several prefecture
            // elements with the same name have their cities concatenated.
            IEnumerable<XAttribute> cityListData = prefListDoc.Element(RootTag).Elements(PrefectureTag).
                                                                   Where(p => p.Attribute(PlaceAtt).Value.Equals(chosePrefecture)).
                                                                   Elements(CityTag).Attributes(PlaceAtt);

            //XMLから市一覧の取得
            foreach (var i in cityListData)
            {
                // City order follows the file.
                result.Add(i.Value.ToString());
            }

            return result;
        }

        /// <summary>
        ///  市町村ごとの採用設定を取得します。
        /// </summary>
        /// <param name="filePath">xml県一覧ファイルパス</param>
        /// <param name="currentPref">現在選択している都道府県名</param>
        /// <param name="currentCity">現在選択している市町村名</param>
        /// <returns>市町村ごとの採用設定</returns>
        public List<XElement> GetTestSetting(string filePath, string currentPref, string currentCity)
        {
            // Stays empty when the file cannot be loaded or nothing matches.
            List<XElement> settingList = new List<XElement>();
            // XElement.Load returns the root element itself, so unlike the two methods above the
            // root tag name is never checked.
            XElement xMLTextFilePrefList = null;

            try
            {
                // XMLテキストファイル呼び出し
                xMLTextFilePrefList = XElement.Load(filePath);
            }
            catch (Exception ex)
            {
                // 読み込みに失敗した場合はログを出して、処理を継続
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }

            // Only this method turns a load failure into an empty result instead of an exception.
            if (xMLTextFilePrefList != null)
            {
                /************************/
                /* 採用設定を取得      　*/
                /************************/

                //Rootの取得
                XElement prefListRoot = xMLTextFilePrefList;

                //選択した市の取得
                var testSettingData = prefListRoot.Elements(PrefectureTag).
                                      Where(p => p.Attribute(PlaceAtt).Value.Equals(currentPref)).
                                      Elements(CityTag).Where(c => c.Attribute(PlaceAtt).Value.Equals(currentCity)).
                                      Elements(SettingTag).Aggregate(string.Empty, (elem, x) =>
                                      {
                                          // Aggregate is used only to walk the sequence and add
                                          // each matching setting element; its string result is
                                          // discarded. Every setting of every same-named city in
                                          // every same-named prefecture is collected.
                                          settingList.Add(x);
                                          return elem;
                                      });
            }

            // The returned elements still belong to the loaded tree; their attributes are not read
            // here.
            return settingList;
        }

        /// <summary>
        /// コンフィグ情報を数値コードに変換し、グリッドのセルへ設定を行います。
        /// </summary>
        /// <param name="grid">グリッド</param>
        /// <param name="testTypeAssignMaster">テスト種別アサインマスタ</param>
        /// <param name="testTypeMaster">テスト種別マスタ</param>
        /// <param name="subject">科目</param>
        /// <param name="publisher">教研教材</param>
        /// <param name="issuer">発行所</param>
        /// <param name="type">テスト名</param>
        /// <param name="semesterTypeCode">学期種類コード</param>
        /// <param name="gakunenCode">学年ｺｰﾄﾞ</param>
        public void SetConfigValues(
            UltraGrid grid, List<TEST_TYPE_ASSIGN_MST> testTypeAssignMaster,
            List<TEST_TYPE_MST> testTypeMaster, string subject, string publisher,
            string issuer, string type, int semesterTypeCode, int gakunenCode)
        {
            // Subject and test-type masters are fetched anew from the business-logic object on
            // each call; the material master is the cached one.
            var subjectList = GetKyokaData();
            var typeMasterList = GetTestTypeMaster();
            // -1 is the default for every code and equals UnselectedCd, so a name that is not
            // found ends up as Unselected.
            int publisherCode = -1;
            int subjectCode = -1;
            int issuerCode = -1;
            int typeCode = -1;

            // Each name is matched exactly and the first hit wins.
            publisherCode = ConvertToPublisherCode(jyunkyoMaster, publisher);
            subjectCode = ConvertToSubjectCode(subjectList, subject);
            // Only the three fixed issuer names convert; any other string gives -1.
            issuerCode = ConvertToIssuerCode(issuer);
            typeCode = ConvertToTypeCode(typeMasterList, type);

            // The issuer list is chosen before the grade check and depends on ValueLists that
            // SetValueLists created.
            var kyokaJyunkyoValuelist = GetkyokaJyunkyoValueList(grid.DisplayLayout.ValueLists, publisher, subjectCode);

            // 外国語が選択され、対象学年未満の場合は終了
            if (subjectCode == Constants.KyokaCdForeignLanguage && gakunenCode < ForeignLanguageBorderGrade)
            {
                // Example: a foreign-language subject at grade 4 leaves the grid untouched; from
                // grade 5 it is set like any other subject.
                return;
            }

            // Only the first row whose subject cell matches is updated, because of the break
            // below.
            foreach (var row in grid.Rows)
            {
                // object.Equals on a boxed int is true only for an int of the same value, so the
                // cell must hold an int subject code.
                if (row.Cells[SubjectCodeHolderCell].Value.Equals(subjectCode))
                {
                    // 通年が設定されている場合
                    if (row.Cells[CheckBoxJudgeCell].Text.Equals(NotChecked))
                    {
                        // A check cell of "0" writes only the year-round column group, with
                        // semester code 1, and the semester type is not consulted.
                        SetCellsValue(row.Cells, testTypeAssignMaster, testTypeMaster, kyokaJyunkyoValuelist, AllYear, AllYearAndFirstSemesterCd, publisherCode, issuerCode, subjectCode, typeCode);
                    }

                    // ３学期制の場合
                    else if (semesterTypeCode == ThreeSemestersCd)
                    {
                        // １学期　設定
                        SetCellsValue(row.Cells, testTypeAssignMaster, testTypeMaster, kyokaJyunkyoValuelist, FirstSem, AllYearAndFirstSemesterCd, publisherCode, issuerCode, subjectCode, typeCode);

                        // ２学期　設定
                        SetCellsValue(row.Cells, testTypeAssignMaster, testTypeMaster, kyokaJyunkyoValuelist, SecondSem, SecondSemesterCd, publisherCode, issuerCode, subjectCode, typeCode);

                        // ３学期　設定
                        SetCellsValue(row.Cells, testTypeAssignMaster, testTypeMaster, kyokaJyunkyoValuelist, ThirdSem, ThirdSemesterCd, publisherCode, issuerCode, subjectCode, typeCode);
                    }

                    // ２学期制の場合
                    else
                    {
                        // 前期　設定
                        SetCellsValue(row.Cells, testTypeAssignMaster, testTypeMaster, kyokaJyunkyoValuelist, FormarSem, FormarSemesterCd, publisherCode, issuerCode, subjectCode, typeCode);

                        // 後期　設定
                        SetCellsValue(row.Cells, testTypeAssignMaster, testTypeMaster, kyokaJyunkyoValuelist, LatterSem, LatterSemesterCd, publisherCode, issuerCode, subjectCode, typeCode);
                    }

                    // Stops after the first matching row, so later rows with the same subject keep
                    // their values.
                    break;
                }
            }
        }

        /// <summary>
        /// 発行所を数値へ変換する。
        /// </summary>
        /// <param name="issuer">発行所</param>
        /// <returns>発行所コード</returns>
        public int ConvertToIssuerCode(string issuer)
        {
            // Any string other than the three known names, null included, leaves -1.
            int issuerCode = -1;
            switch (issuer)
            {
                case Unselected:
                    issuerCode = UnselectedCd;
                    break;
                case KyoikuMimetix:
                    issuerCode = MimetixHakkoCd;
                    break;
                case OtherOrHandmade:
                    issuerCode = OtherOrHandmadeCd;
                    break;
            }

            return issuerCode;
        }

        /// <summary>
        /// 教研教材コードを数値へ変換する。
        /// </summary>
        /// <param name="publisherMasterList">教研教材マスタ</param>
        /// <param name="publisher">教研教材名</param>
        /// <returns>教研教材コード</returns>
        public int ConvertToPublisherCode(List<JYUNKYO_MST> publisherMasterList, string publisher)
        {
            // The first master row whose name matches exactly (ordinal, case-sensitive) gives the
            // code; -1 if none does.
            int publisherCode = -1;
            var query = from pub in publisherMasterList
                        where pub.JYUNKYO_NAME.Equals(publisher)
                        select pub.JYUNKYO_CD;

            // The loop reads only the first query result and then stops.
            foreach (int elem in query)
            {
                publisherCode = elem;
                break;
            }

            return publisherCode;
        }

        /// <summary>
        /// 科目コードを数値へ変換する。
        /// </summary>
        /// <param name="subjectDataList">科目マスタ</param>
        /// <param name="subject">科目名</param>
        /// <returns>科目コード</returns>
        public int ConvertToSubjectCode(List<KyokaData> subjectDataList, string subject)
        {
            // Same first-exact-match rule as ConvertToPublisherCode, over subject names.
            int subjectCode = -1;
            var query = from sub in subjectDataList
                        where sub.KYOKA_NAME.Equals(subject)
                        select sub.KYOKA_CD;

            // Later subjects with the same name are ignored.
            foreach (int elem in query)
            {
                subjectCode = elem;
                break;
            }

            return subjectCode;
        }

        /// <summary>
        /// テスト名を数値へ変換する。
        /// </summary>
        /// <param name="typeMasterList">テスト名マスタ</param>
        /// <param name="type">テスト名</param>
        /// <returns>テスト名コード</returns>
        public int ConvertToTypeCode(List<TEST_TYPE_MST> typeMasterList, string type)
        {
            // Same first-exact-match rule over test-type names; -1 if none matches.
            int typeCode = -1;
            var query = from typ in typeMasterList
                        where typ.TEST_TYPE_NAME.Equals(type)
                        select typ.TEST_TYPE_CD;

            // Only the first matching test type is used.
            foreach (int elem in query)
            {
                typeCode = elem;
                break;
            }

            return typeCode;
        }

        /// <summary>
        /// 与えられたコードとセルのValueListを比較し、不正なコードであれば未選択を返す
        /// </summary>
        /// <param name="cells">対象のセル</param>
        /// <param name="cellTitle">対象のセルのタイトル</param>
        /// <param name="code">比較対象コード</param>
        /// <returns>ValueListと比較したコード</returns>
        private int CheckAndSetCode(CellsCollection cells, string cellTitle, int code)
        {
            // Collects the data value of every item in the cell's current ValueList.
            List<object> codeList = new List<object>();
            for (int i = 0; i < cells[cellTitle].ValueList.ItemCount; i++)
            {
                codeList.Add(cells[cellTitle].ValueList.GetValue(i));
            }

            // 受け取った数値が範囲外であれば未選択を設定
            if (!codeList.Contains(code))
            {
                // Contains compares with object.Equals, so only an int item with the same value
                // counts. Example: code 6 against the list without code 6 gives -1.
                return UnselectedCd;
            }

            // A code that is in the list is written unchanged.
            return code;
        }

        /// <summary>
        /// グリッドに値をセットする。
        /// </summary>
        /// <param name="cells">グリッドの行</param>
        /// <param name="testTypeAssignMaster">テスト種別アサインマスタ</param>
        /// <param name="testTypeMaster">テスト種別マスタ</param>
        /// <param name="kyokaJyunkyoValuelist">教科教研Valuelist</param>
        /// <param name="semesterName">学期名称</param>
        /// <param name="SemesterCd">学期コード</param>
        /// <param name="publisherCode">教材発行者CD</param>
        /// <param name="issuerCode">発行所CD</param>
        /// <param name="subjectCode">教科CD</param>
        /// <param name="typeCode">テスト名CD</param>
        private void SetCellsValue(
            CellsCollection cells, List<TEST_TYPE_ASSIGN_MST> testTypeAssignMaster,
            List<TEST_TYPE_MST> testTypeMaster, IValueList kyokaJyunkyoValuelist,
            string semesterName, int SemesterCd, int publisherCode, int issuerCode, int subjectCode, int typeCode)
        {
            /* 教研教材 */
            string publisherCodeKey = string.Format("{0}{1}", PublisherCodeOf, semesterName);
            // Column keys are prefix plus semester name, e.g. "JYUNKYO_CD_1学期". The material code
            // is checked against whatever ValueList that column already has.
            cells[publisherCodeKey].Value = CheckAndSetCode(cells, publisherCodeKey, publisherCode);

            /* 発行所 */
            string hakkoCodeKey = string.Format("{0}{1}", IssuerCodeOf, semesterName);
            // The list is assigned before the check on the next line, so the issuer code is
            // checked against this subject-specific list.
            cells[hakkoCodeKey].ValueList = kyokaJyunkyoValuelist;
            // An issuer of 6 on a pairing that cannot be issued becomes -1 here.
            cells[hakkoCodeKey].Value = CheckAndSetCode(cells, hakkoCodeKey, issuerCode);

            /* テスト名 */
            string typeCodeKey = string.Format("{0}{1}", TypeCodeOf, semesterName);
            // The test-name list is built from the raw publisherCode and issuerCode given to this
            // method, not from the possibly reset values just written above.
            cells[typeCodeKey].ValueList = GetTestTypeValueList(testTypeAssignMaster, testTypeMaster, SemesterCd, subjectCode, publisherCode, issuerCode);
            // The test type is checked against the freshly built list, so an excluded code or one
            // missing for this semester becomes -1.
            cells[typeCodeKey].Value = CheckAndSetCode(cells, typeCodeKey, typeCode);

            /* 期末・チャレンジシートの設定 */
            cells["IS_KIMATSU_" + semesterName].Value = true;
            // Every time a setting is applied, the 期末 flag becomes true and the challenge-sheet
            // flag false. Both flags become editable and are coloured light pink, whatever they
            // held before.
            cells["IS_CHALLENGESEAT_" + semesterName].Value = false;
            cells["IS_KIMATSU_" + semesterName].Activation = Activation.AllowEdit;
            cells["IS_CHALLENGESEAT_" + semesterName].Activation = Activation.AllowEdit;
            cells["IS_KIMATSU_" + semesterName].Appearance.BackColor = Color.LightPink;
            cells["IS_CHALLENGESEAT_" + semesterName].Appearance.BackColor = Color.LightPink;
        }
    }
}
