/*
 * Builds the data table behind the report card layouts: one row per student, filled from the
 * class's cached records and from the current settings. The first step reads every layout XML file
 * in `fileNames` and collects each `Control` element's `DataField` attribute as a string column,
 * so the table has all fields any layout asks for. For each student, the row is filled with header
 * fields, then the subjects, moral education, foreign-language activity, integrated study, special
 * activities, conduct, general remarks, attendance and custom items for each term of the
 * configured term system, and last for term code 9. Keys are built by formatting the term (through
 * `ConvgakkiCd`), item and level codes into column names. Each value goes through `SetTuutiData`
 * with the table and the row by reference. Exceptions inside one block are logged as warnings so
 * the rest of the row is still filled. Any other exception is logged as an error and rethrown as
 * an `ApplicationException`.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using jalleNo.Common;
using jalleNo.Common.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoOutput.Logics;
using System.Xml.Linq;
using Microsoft.VisualBasic;
using Constants = zaltaZo.Data.Constants.Constants;

namespace jalleNo.TsuchihyoOutput.Logics
{
    /// <summary>
    /// 通知表出力機能で利用する通知表データ取得用ロジッククラスです。
    /// </summary>
    public partial class TuutiSidoLogic : BaseLogic, ITuutiSidoLogic
    {
        /// <summary>
        /// 通知表に出力する児童ごとのデータを取得します。
        /// </summary>
        /// <param name="tuutiCacheData">クラスのキャッシュデータ</param>
        /// <param name="fileNames">通知表レイアウトファイル名</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="tuutiSetteiData">通知表設定データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>通知表データ</returns>
        public DataTable GetTuutiData(TuutiCacheDataOfClass tuutiCacheData, string[] fileNames, List<JidoData> jidoData, TuutiSetteiData tuutiSetteiData, CurrentSettingValues setting)
        {
            // The table is created before the try block so the column set built from the layouts
            // and the student rows all go into one instance, which is returned as a whole.
            var dt = new DataTable();
            // Written into all five level columns of a learning-record cell whose judgement is -1.
            string invalidSign = Constants.REPORT_INVALID_SIGN;
            // Full-width slash written into all five level columns of a learning-record cell whose
            // judgement is -2.
            string slash = "／";

            // Any exception that escapes the inner per-block try/catch lands in the outer catch,
            // which discards the partly built table and rethrows.
            try
            {
                // The cache lists hold rows for every student in the class. Each list is narrowed
                // to one student inside the student loop below.
                var gakusyuData = tuutiCacheData.CacheOfGakusyuData;
                var doutokuData = tuutiCacheData.CacheOfDoutokuData;
                var sogoSyokenData = tuutiCacheData.CacheOfSogoSyokenData;
                var sogoGakusyuJikanData = tuutiCacheData.CacheOfSogoGakusyuJikanData;
                var gaikokugoKatudoData = tuutiCacheData.CacheOfGaikokugoKatudoData;
                var kodoData = tuutiCacheData.CacheOfKodoData;
                // Conduct item names come from the settings rather than the class cache. They are
                // written to `KODO_TYPE_*` columns after the term loop.
                var kodoTypeData = GetKodoTypeData(setting);
                var tokubetuKatudoData = tuutiCacheData.CacheOfTokubetuKatudoData;
                // Only attendance rows with `IS_USE` equal to 1 take part. Excluded rows are
                // missing from the monthly values, the term totals and the yearly sums alike.
                var syukketuData = tuutiCacheData.CacheOfSyukketuData.Where(q => q.IS_USE == 1).ToList();
                var customTuutiKomokuData = tuutiCacheData.CacheOfCustomTuutiKomokuData;
                // Texts for the learning-record viewpoints, picked by grade from this settings
                // file. They fill the `GAKUSYU_KANTEN_TEXT_{kyoka}_{type}` columns.
                var gakusyuKantenTextData = GetGakusyuKantenTextDataByGakunen("setting_gakusyukanten.xml", setting);

                // Term range walked by the term loop. The three-term system uses codes 1 to 3.
                // Every other `GakkiseiCd` uses 4 to 5.
                int startGakki;
                int endGakki;
                if (setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3)
                {
                    startGakki = 1;
                    endGakki = 3;
                }
                else
                {
                    startGakki = 4;
                    endGakki = 5;
                }

                // Term codes whose attendance rows are summed into the yearly figures. They match
                // the start and end range chosen just above.
                int[] useGakkis;
                if (setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3)
                {
                    useGakkis = new[] { 1, 2, 3 };
                }
                else
                {
                    useGakkis = new[] { 4, 5 };
                }

                // These two columns are typed int. Every column taken from the layouts is a string
                // column.
                dt.Columns.Add("JIDO_CD", typeof(int));
                dt.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                // Several layouts may share field names, and a name may already match `JIDO_CD` or
                // `SYUSSEKI_BANGO`. Each name is therefore added once, because
                // `DataColumnCollection.Add` throws `DuplicateNameException` on a repeated name.
                foreach (var fileName in fileNames)
                {
                    XDocument xdoc;
                    // DTD declarations are skipped and no external resource resolver is set while
                    // loading each layout file.
                    var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                    using (var reader = XmlReader.Create(fileName, readerSettings))
                    {
                        xdoc = XDocument.Load(reader);
                    }
                    // Only `Control` elements at any depth that carry a `DataField` attribute give
                    // columns. Controls without that attribute are left out of the table.
                    var controls = xdoc.Descendants("Control")
                        .Where(c => c.Attributes("DataField").Any())
                        .Select(c => new { DataField = c.Attribute("DataField").Value });
                    foreach (var control in controls)
                    {
                        string dataField = control.DataField;
                        // The existence check is what keeps a repeated field name from throwing on
                        // `Columns.Add`.
                        if (!IsExistColumName(dt, dataField))
                        {
                            dt.Columns.Add(dataField, typeof(string));
                        }
                    }
                }

                // One row per entry in `jidoData`, in that order. An empty list returns a table
                // with columns but no rows.
                foreach (var jidoDat in jidoData)
                {
                    DataRow dr = dt.NewRow();
                    // Each cache is filtered to the current student once. The many
                    // `FirstOrDefault` lookups below then scan only that student's rows.
                    var jidoGakusyuData = gakusyuData.Where(q => q.JIDO_CD == jidoDat.JIDO_CD).ToList();
                    var jidoDoutokuData = doutokuData.Where(q => q.JIDO_CD == jidoDat.JIDO_CD).ToList();
                    var jidoSogoSyokenData = sogoSyokenData.Where(q => q.JIDO_CD == jidoDat.JIDO_CD).ToList();
                    var jidoSogoGakusyuJikanData = sogoGakusyuJikanData.Where(q => q.JIDO_CD == jidoDat.JIDO_CD).ToList();
                    var jidoGaikokugoKatudoData = gaikokugoKatudoData.Where(q => q.JIDO_CD == jidoDat.JIDO_CD).ToList();
                    var jidoKodoData = kodoData.Where(q => q.JIDO_CD == jidoDat.JIDO_CD).ToList();
                    var jidoTokubetuKatudoData = tokubetuKatudoData.Where(q => q.JIDO_CD == jidoDat.JIDO_CD).ToList();
                    var jidoSyukketuData = syukketuData.Where(q => q.JIDO_CD == jidoDat.JIDO_CD).ToList();
                    var jidoCustomTuutiKomokuData = customTuutiKomokuData.Where(q => q.JIDO_CD == jidoDat.JIDO_CD).ToList();

                    // Header fields that do not depend on the term. Several are taken straight
                    // from the settings and report card settings, so they are identical on every
                    // student's row.
                    SetTuutiData("JIDO_CD", jidoDat.JIDO_CD, dt, ref dr);
                    SetTuutiData("JIDO_NAME", jidoDat.JIDO_NAME, dt, ref dr);
                    // The attendance number is written under two spellings, `SYUSSEKI_NO` and
                    // `SHUSSEKI_NO`, so layouts using either name receive it.
                    SetTuutiData("SYUSSEKI_NO", jidoDat.SYUSSEKI_BANGO.ToNullOrString(true), dt, ref dr);
                    SetTuutiData("SHUSSEKI_NO", jidoDat.SYUSSEKI_BANGO.ToNullOrString(true), dt, ref dr);
                    SetTuutiData("SYUSSEKI_BANGO", jidoDat.SYUSSEKI_BANGO, dt, ref dr);
                    SetTuutiData("JIDO_BIRTHDAY", jidoDat.BIRTHDAY, dt, ref dr);
                    SetTuutiData("GAKUNEN_CD", setting.GakunenCd.ToNullOrString(true), dt, ref dr);
                    // `zenkakuNum` is indexed by the grade code. A code outside its range throws
                    // here, which goes to the outer catch and fails the whole table.
                    SetTuutiData("GAKUNEN_CD_ZEN", zenkakuNum[setting.GakunenCd], dt, ref dr);
                    SetTuutiData("TEACHER_NAME", setting.TeacherName, dt, ref dr);
                    SetTuutiData("TEACHER_FUKU_NAME", setting.TeacherFukuName, dt, ref dr);
                    // The same class base name goes into `CLASS_NO` with `VbStrConv.Narrow` and
                    // into `CLASS_NO_ZEN` with `VbStrConv.Wide`.
                    SetTuutiData("CLASS_NO", convZenOrHan(setting.ClassBaseName, VbStrConv.Narrow), dt, ref dr);
                    SetTuutiData("CLASS_NO_ZEN", convZenOrHan(setting.ClassBaseName, VbStrConv.Wide), dt, ref dr);
                    SetTuutiData("CLASS_NAME", setting.ClassName, dt, ref dr);
                    SetTuutiData("CLASS_NAME2", setting.ClassBaseName, dt, ref dr);
                    // Era name, era year and the literal " 年度" are concatenated into one display
                    // string.
                    SetTuutiData("NENDO_NAME", tuutiSetteiData.NENDO_GENGOU + tuutiSetteiData.NENDO_WAREKI + " 年度", dt, ref dr);
                    SetTuutiData("TITLE_NAME", tuutiSetteiData.TUUTI_TITLE, dt, ref dr);
                    SetTuutiData("KOCYO_NAME", tuutiSetteiData.KOCYO_NAME, dt, ref dr);
                    SetTuutiData("GAKKO_NAME", tuutiSetteiData.GAKKO_NAME, dt, ref dr);
                    SetTuutiData("NENDO_GENGOU", tuutiSetteiData.NENDO_GENGOU, dt, ref dr);
                    SetTuutiData("NENDO_WAREKI", tuutiSetteiData.NENDO_WAREKI, dt, ref dr);
                    SetTuutiData("SYURYO_YEAR", tuutiSetteiData.SYURYO_YEAR, dt, ref dr);
                    SetTuutiData("SYURYO_MONTH", tuutiSetteiData.SYURYO_MONTH, dt, ref dr);
                    SetTuutiData("SYURYO_DAY", tuutiSetteiData.SYURYO_DAY, dt, ref dr);
                    // `hankakuGakki` and `zenkakuGakki` are indexed by the current term code from
                    // the settings, not by the term being looped below.
                    SetTuutiData("GAKKI_NAME", hankakuGakki[setting.GakkiCd], dt, ref dr);
                    SetTuutiData("GAKKI_NAME_ZEN", zenkakuGakki[setting.GakkiCd], dt, ref dr);

                    // 学習の観点テキスト
                    foreach (var kantenText in gakusyuKantenTextData.ToList())
                    {
                        // Viewpoint texts do not vary by term, so they are written once per
                        // student before the term loop.
                        int kyokaCd = kantenText.KYOKA_CD;
                        int customTypeCd = kantenText.CUSTOM_TYPE_CD;
                        // Worked example: subject 2, type 1 gives the column
                        // `GAKUSYU_KANTEN_TEXT_2_1`.
                        string kantenSuffix = string.Format("_{0}_{1}", kyokaCd, customTypeCd);
                        SetTuutiData("GAKUSYU_KANTEN_TEXT" + kantenSuffix, kantenText.CUSTOM_TYPE_TEXT, dt, ref dr);
                    }

                    // Trace for the two-term system: start 4, end 5. Terms 4 and 5 are processed,
                    // 6 to 8 are skipped by the check below, and 9 is processed. For three terms
                    // the loop covers 1, 2, 3 and 9. Term 9 is looked up in every section like any
                    // other term code.
                    for (int gakki = startGakki; gakki <= 9; gakki++)
                    {
                        // Skips codes between the last real term and 9, so 9 is always visited
                        // after the real terms.
                        if (gakki > endGakki && gakki != 9)
                        {
                            continue;
                        }

                        // 学習の記録
                        for (int kyoka = 1; kyoka <= 12; kyoka++)
                        {
                            // Subjects 1 to 12 are crossed with every viewpoint code in
                            // `kantenLists`. Combinations with no record for this term are
                            // skipped.
                            foreach (var kanten in kantenLists.ToList())
                            {
                                // If the student has several records with the same term, subject
                                // and viewpoint, only the first one is used.
                                var gakusyu = jidoGakusyuData.FirstOrDefault(q => q.GAKKI_CD == gakki && q.KYOKA_CD == kyoka && q.KANTEN_CD == kanten);
                                if (gakusyu == null)
                                {
                                    continue;
                                }

                                // The suffix `_{term}_{subject}_{viewpoint}` is shared by the five
                                // notation columns written below.
                                string gakusyuSuffix = string.Format("_{0}_{1}_{2}", ConvgakkiCd(gakki), kyoka, kanten);
                                try
                                {
                                    // A null judgement writes nothing, so all learning-record
                                    // columns for that cell keep their default value.
                                    if (gakusyu.HYOKA_HANTEI.HasValue)
                                    {
                                        int hantei = gakusyu.HYOKA_HANTEI.Value;
                                        // Values of 0 and above index the five name tables
                                        // directly. Values of -1 and below go to `GetInvalidSign`
                                        // instead. A value past the end of a table throws, is
                                        // logged as a warning, and the later notations for that
                                        // cell are skipped.
                                        SetTuutiData("GAKUSYU" + gakusyuSuffix, hantei <= -1 ? GetInvalidSign(hantei) : Constants.TUUTI_HYOKA_NAME_KIGO[hantei], dt, ref dr);
                                        SetTuutiData("GAKUSYU_ABC" + gakusyuSuffix, hantei <= -1 ? GetInvalidSign(hantei) : Constants.TUUTI_HYOKA_NAME_ALPHA[hantei], dt, ref dr);
                                        SetTuutiData("GAKUSYU_SABC" + gakusyuSuffix, hantei <= -1 ? GetInvalidSign(hantei) : Constants.TUUTI_HYOKA_NAME_SALPHA[hantei], dt, ref dr);
                                        SetTuutiData("GAKUSYU_NUM" + gakusyuSuffix, hantei <= -1 ? GetInvalidSign(hantei) : Constants.TUUTI_HYOKA_NAME_NUM[hantei], dt, ref dr);
                                        SetTuutiData("GAKUSYU_SNUM" + gakusyuSuffix, hantei <= -1 ? GetInvalidSign(hantei) : Constants.TUUTI_HYOKA_NAME_SNUM[hantei], dt, ref dr);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                                }

                                // Kept in a separate try so a failed notation lookup above does
                                // not stop the circle or fill marks below.
                                try
                                {
                                    if (gakusyu.HYOKA_HANTEI.HasValue)
                                    {
                                        int hantei = gakusyu.HYOKA_HANTEI.Value;
                                        // A valid judgement marks exactly one level column with ○.
                                        // Example: judgement 3 for subject 2, viewpoint k sets
                                        // `GAKUSYU_{term}_2_k_3`. Judgement 0 marks the `_0`
                                        // column.
                                        if (hantei > -1)
                                        {
                                            string maruKey = string.Format("GAKUSYU_{0}_{1}_{2}_{3}", ConvgakkiCd(gakki), kyoka, kanten, hantei);
                                            SetTuutiData(maruKey, "○", dt, ref dr);
                                        }
                                        else if (hantei == -1)
                                        {
                                            // -1 fills level columns 1 to 5 with the invalid sign.
                                            // Judgements below -2 mark no level column.
                                            for (int hyoka = 1; hyoka <= 5; hyoka++)
                                            {
                                                string invalidKey = string.Format("GAKUSYU_{0}_{1}_{2}_{3}", ConvgakkiCd(gakki), kyoka, kanten, hyoka);
                                                SetTuutiData(invalidKey, invalidSign, dt, ref dr);
                                            }
                                        }
                                        else if (hantei == -2)
                                        {
                                            // -2 fills level columns 1 to 5 with the full-width
                                            // slash instead of a single mark.
                                            for (int hyoka = 1; hyoka <= 5; hyoka++)
                                            {
                                                string slashKey = string.Format("GAKUSYU_{0}_{1}_{2}_{3}", ConvgakkiCd(gakki), kyoka, kanten, hyoka);
                                                SetTuutiData(slashKey, slash, dt, ref dr);
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                                }
                            }
                        }

                        // 道徳
                        var doutoku = jidoDoutokuData.FirstOrDefault(q => q.GAKKI_CD == gakki);
                        // Only the first moral education record of the term is used. Its text goes
                        // to `DOUTOKU_{term}` as is, null included.
                        if (doutoku != null)
                        {
                            string doutokuKey = string.Format("DOUTOKU_{0}", ConvgakkiCd(gakki));
                            try
                            {
                                SetTuutiData(doutokuKey, doutoku.NAIYO, dt, ref dr);
                            }
                            catch (Exception ex)
                            {
                                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            }
                        }

                        // 外国語活動
                        for (int customType = 1; customType <= 20; customType++)
                        {
                            // Types 1 to 20 are tried. Records with other type codes never reach
                            // the table.
                            var gaikokugo = jidoGaikokugoKatudoData.FirstOrDefault(q => q.GAKKI_CD == gakki && q.GAIKOKUGO_KATUDO_TYPE_CD == customType);
                            if (gaikokugo == null)
                            {
                                continue;
                            }

                            // The middle index is fixed at 0 and the type is shifted to start at
                            // 0. For example, type 3 gives `GAIKOKU_{term}_0_2`.
                            string gaikokuKey = string.Format("GAIKOKU_{0}_{1}_{2}", ConvgakkiCd(gakki), 0, customType - 1);
                            try
                            {
                                if (gaikokugo.NAIYO != null)
                                {
                                    SetTuutiData(gaikokuKey, gaikokugo.NAIYO, dt, ref dr);
                                }
                            }
                            catch (Exception ex)
                            {
                                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            }
                        }

                        // 総合的な学習の時間
                        string[] sogoKomoku = { "GAKUSYU", "KANTEN", "HYOKA" };
                        // Types 1 to 3 are written under the names `GAKUSYU`, `KANTEN` and
                        // `HYOKA`, indexed by type minus one.
                        for (int customType = 1; customType <= sogoKomoku.Length; customType++)
                        {
                            var sogo = jidoSogoGakusyuJikanData.FirstOrDefault(q => q.GAKKI_CD == gakki && q.SOGO_GAKUSYU_JIKAN_TYPE_CD == customType);
                            if (sogo == null)
                            {
                                continue;
                            }

                            // Example: type 2 gives `SOGO_{term}_KANTEN`. The second loop below
                            // writes the same record again as `SOGO_{term}_2`.
                            string sogoKey = string.Format("SOGO_{0}_{1}", ConvgakkiCd(gakki), sogoKomoku[customType - 1]);
                            try
                            {
                                if (sogo.NAIYO != null)
                                {
                                    SetTuutiData(sogoKey, sogo.NAIYO, dt, ref dr);
                                }
                            }
                            catch (Exception ex)
                            {
                                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            }
                        }

                        // Numeric keys for types 1 to 20, so types 1 to 3 land both under a name
                        // and under a number.
                        for (int customType = 1; customType <= 20; customType++)
                        {
                            var sogo = jidoSogoGakusyuJikanData.FirstOrDefault(q => q.GAKKI_CD == gakki && q.SOGO_GAKUSYU_JIKAN_TYPE_CD == customType);
                            if (sogo == null)
                            {
                                continue;
                            }

                            // A null `NAIYO` writes nothing, unlike moral education and general
                            // remarks, which pass the value through.
                            string sogoKey = string.Format("SOGO_{0}_{1}", ConvgakkiCd(gakki), customType);
                            try
                            {
                                if (sogo.NAIYO != null)
                                {
                                    SetTuutiData(sogoKey, sogo.NAIYO, dt, ref dr);
                                }
                            }
                            catch (Exception ex)
                            {
                                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            }
                        }

                        // 特別活動
                        foreach (var tokubetuKatudoType in tokubetuKatudoTypeLists.ToList())
                        {
                            // The key strings are built before the null check. A missing record
                            // simply writes nothing.
                            var tokubetu = jidoTokubetuKatudoData.FirstOrDefault(q => q.GAKKI_CD == gakki && q.TOKUBETU_KATUDO_TYPE_CD == tokubetuKatudoType);
                            string tokubetuKey = string.Format("TOKUBETU_{0}_{1}", tokubetuKatudoType, ConvgakkiCd(gakki));
                            string tokubetuKantenKey = string.Format("TOKUBETU_{0}_KANTEN_{1}", tokubetuKatudoType, ConvgakkiCd(gakki));
                            string tokubetuSuffix = string.Format("_{0}_{1}", tokubetuKatudoType, ConvgakkiCd(gakki));
                            // Indexed by type minus one, so types 1 to 4 map in order to `GAKKYU`,
                            // `CLUB`, `JIDOKAI` and `GYOJI`.
                            string[] tokubetuHyokaFormats = { "TOKUBETU_GAKKYU_{0}", "TOKUBETU_CLUB_{0}", "TOKUBETU_JIDOKAI_{0}", "TOKUBETU_GYOJI_{0}" };
                            string[] tokubetuKantenFormats = { "TOKUBETU_GAKKYU_KANTEN_{0}", "TOKUBETU_CLUB_KANTEN_{0}", "TOKUBETU_JIDOKAI_KANTEN_{0}", "TOKUBETU_GYOJI_KANTEN_{0}" };
                            try
                            {
                                if (tokubetu != null)
                                {
                                    if (tokubetu.HYOKA.HasValue)
                                    {
                                        int hyoka = tokubetu.HYOKA.Value;
                                        // The evaluation indexes the name tables directly with no
                                        // check for negative values. An index outside a table
                                        // throws and is logged, and the rest of this type's values
                                        // are skipped.
                                        SetTuutiData(tokubetuKey, Constants.TUUTI_HYOKA_NAME_KIGO[hyoka], dt, ref dr);
                                        SetTuutiData("TOKUBETU_MARU" + tokubetuSuffix, Constants.TUUTI_HYOKA_NAME_MARU_BLK[hyoka], dt, ref dr);
                                        SetTuutiData("TOKUBETU_BLK" + tokubetuSuffix, Constants.TUUTI_HYOKA_NAME_KIGO_BLK[hyoka], dt, ref dr);
                                        SetTuutiData("TOKUBETU_NUM" + tokubetuSuffix, Constants.TUUTI_HYOKA_NAME_NUM[hyoka], dt, ref dr);
                                        SetTuutiData("TOKUBETU_SNUM" + tokubetuSuffix, Constants.TUUTI_HYOKA_NAME_SNUM[hyoka], dt, ref dr);
                                        SetTuutiData("TOKUBETU_ABC" + tokubetuSuffix, Constants.TUUTI_HYOKA_NAME_ALPHA[hyoka], dt, ref dr);
                                        SetTuutiData("TOKUBETU_SABC" + tokubetuSuffix, Constants.TUUTI_HYOKA_NAME_SALPHA[hyoka], dt, ref dr);
                                        // Types 1 to 4 also get a per-activity column whose name
                                        // holds only the term.
                                        if (tokubetuKatudoType <= 4)
                                        {
                                            string hyokaKey = string.Format(tokubetuHyokaFormats[tokubetuKatudoType - 1], ConvgakkiCd(gakki));
                                            SetTuutiData(hyokaKey, Constants.TUUTI_HYOKA_NAME_KIGO_BLK[hyoka], dt, ref dr);
                                        }
                                    }

                                    // The text goes into the generic viewpoint column. For types 1
                                    // to 4 it also goes into the named activity column, and for
                                    // type 99 into `TOKUBETU_YOSU_KANTEN_{term}`.
                                    if (tokubetu.NAIYO != null)
                                    {
                                        SetTuutiData(tokubetuKantenKey, tokubetu.NAIYO, dt, ref dr);
                                        if (tokubetuKatudoType <= 4)
                                        {
                                            string kantenKey = string.Format(tokubetuKantenFormats[tokubetuKatudoType - 1], ConvgakkiCd(gakki));
                                            SetTuutiData(kantenKey, tokubetu.NAIYO, dt, ref dr);
                                        }
                                        else if (tokubetuKatudoType == 99)
                                        {
                                            string yosuKey = string.Format("TOKUBETU_YOSU_KANTEN_{0}", ConvgakkiCd(gakki));
                                            SetTuutiData(yosuKey, tokubetu.NAIYO, dt, ref dr);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            }
                        }

                        // 行動の記録
                        for (int kodo = 1; kodo <= 30; kodo++)
                        {
                            // Conduct items 1 to 30 are tried. Each item found writes seven
                            // notation columns plus one ○ column.
                            var kodoDat = jidoKodoData.FirstOrDefault(q => q.GAKKI_CD == gakki && q.KODO_TYPE_CD == kodo);
                            if (kodoDat == null)
                            {
                                continue;
                            }

                            // Unlike the learning record, the suffix puts the item before the
                            // term: `_{item}_{term}`.
                            string kodoSuffix = string.Format("_{0}_{1}", kodo, ConvgakkiCd(gakki));
                            try
                            {
                                if (kodoDat.HYOKA.HasValue)
                                {
                                    int hyoka = kodoDat.HYOKA.Value;
                                    // The evaluation is used as the index into each name table. A
                                    // failure is logged and skips the remaining notations but not
                                    // the ○ mark below.
                                    SetTuutiData("KODO" + kodoSuffix, Constants.TUUTI_HYOKA_NAME_KIGO[hyoka], dt, ref dr);
                                    SetTuutiData("KODO_BLK" + kodoSuffix, Constants.TUUTI_HYOKA_NAME_KIGO_BLK[hyoka], dt, ref dr);
                                    SetTuutiData("KODO_NUM" + kodoSuffix, Constants.TUUTI_HYOKA_NAME_NUM[hyoka], dt, ref dr);
                                    SetTuutiData("KODO_SNUM" + kodoSuffix, Constants.TUUTI_HYOKA_NAME_SNUM[hyoka], dt, ref dr);
                                    SetTuutiData("KODO_ABC" + kodoSuffix, Constants.TUUTI_HYOKA_NAME_ALPHA[hyoka], dt, ref dr);
                                    SetTuutiData("KODO_SABC" + kodoSuffix, Constants.TUUTI_HYOKA_NAME_SALPHA[hyoka], dt, ref dr);
                                    SetTuutiData("KODO_MARU" + kodoSuffix, Constants.TUUTI_HYOKA_NAME_MARU_BLK[hyoka], dt, ref dr);
                                }
                            }
                            catch (Exception ex)
                            {
                                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            }

                            if (kodoDat.HYOKA.HasValue)
                            {
                                // Example: item 5 with evaluation 2 sets `KODO_5_{term}_2` to ○.
                                string kodoKey = string.Format("KODO_{0}_{1}_{2}", kodo, ConvgakkiCd(gakki), kodoDat.HYOKA);
                                try
                                {
                                    SetTuutiData(kodoKey, "○", dt, ref dr);
                                }
                                catch (Exception ex)
                                {
                                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                                }
                            }
                        }

                        // 総合所見
                        var sogoSyoken = jidoSogoSyokenData.FirstOrDefault(q => q.GAKKI_CD == gakki);
                        // Only the first general-remarks record of the term is used. Its text is
                        // written as is, null included.
                        if (sogoSyoken != null)
                        {
                            string sogoSyokenKey = string.Format("SOGOSYOKEN_{0}", ConvgakkiCd(gakki));
                            try
                            {
                                SetTuutiData(sogoSyokenKey, sogoSyoken.NAIYO, dt, ref dr);
                            }
                            catch (Exception ex)
                            {
                                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            }
                        }

                        // 出欠の記録（月別）
                        for (int tuki = 1; tuki <= 12; tuki++)
                        {
                            // Months 1 to 12 each read their own row. Month code 99 is handled
                            // separately as the term total.
                            var syukketuDat = jidoSyukketuData.FirstOrDefault(q => q.GAKKI_CD == gakki && q.TUKI_CD == tuki);
                            if (syukketuDat == null)
                            {
                                continue;
                            }

                            // Monthly keys add the month after the term, for example
                            // `SYUKKETU_JYUGYO_{term}_4` for month 4. The term-total keys below
                            // leave the month off.
                            string tukiJyugyoKey = string.Format("SYUKKETU_JYUGYO_{0}_{1}", ConvgakkiCd(gakki), tuki.ToString());
                            string tukiTeisiKibikiKey = string.Format("SYUKKETU_TEISI_KIBIKI_{0}_{1}", ConvgakkiCd(gakki), tuki.ToString());
                            string tukiTeisiKey = string.Format("SYUKKETU_TEISI_{0}_{1}", ConvgakkiCd(gakki), tuki.ToString());
                            string tukiKibikiKey = string.Format("SYUKKETU_KIBIKI_{0}_{1}", ConvgakkiCd(gakki), tuki.ToString());
                            string tukiYoSyussekiKey = string.Format("SYUKKETU_YO_SYUSSEKI_{0}_{1}", ConvgakkiCd(gakki), tuki.ToString());
                            string tukiKessekiKey = string.Format("SYUKKETU_KESSEKI_{0}_{1}", ConvgakkiCd(gakki), tuki.ToString());
                            string tukiKessekiKegaKey = string.Format("SYUKKETU_KESSEKI_KEGA_{0}_{1}", ConvgakkiCd(gakki), tuki.ToString());
                            string tukiKessekiByokiKey = string.Format("SYUKKETU_KESSEKI_BYOKI_{0}_{1}", ConvgakkiCd(gakki), tuki.ToString());
                            string tukiSyussekiKey = string.Format("SYUKKETU_SYUSSEKI_{0}_{1}", ConvgakkiCd(gakki), tuki.ToString());
                            string tukiTikokuKey = string.Format("SYUKKETU_TIKOKU_{0}_{1}", ConvgakkiCd(gakki), tuki.ToString());
                            string tukiSotaiKey = string.Format("SYUKKETU_SOTAI_{0}_{1}", ConvgakkiCd(gakki), tuki.ToString());
                            try
                            {
                                // The `TEISI_KIBIKI` and `KESSEKI` columns are derived with
                                // `valuePlus` from their two component day counts. The components
                                // are also written in their own columns.
                                int? teisiKibiki = valuePlus(syukketuDat.TEISI_DAYS, syukketuDat.KIBIKI_DAYS);
                                int? kesseki = valuePlus(syukketuDat.KESSEKI_KEGA_DAYS, syukketuDat.KESSEKI_BYOKI_DAYS);
                                SetTuutiData(tukiJyugyoKey, syukketuDat.JYUGYO_DAYS.ToNullOrString(false), dt, ref dr);
                                SetTuutiData(tukiTeisiKibikiKey, teisiKibiki.ToNullOrString(false), dt, ref dr);
                                SetTuutiData(tukiTeisiKey, syukketuDat.TEISI_DAYS.ToNullOrString(false), dt, ref dr);
                                SetTuutiData(tukiKibikiKey, syukketuDat.KIBIKI_DAYS.ToNullOrString(false), dt, ref dr);
                                SetTuutiData(tukiYoSyussekiKey, syukketuDat.YO_SYUSSEKI_DAYS.ToNullOrString(false), dt, ref dr);
                                SetTuutiData(tukiKessekiKey, kesseki.ToNullOrString(false), dt, ref dr);
                                SetTuutiData(tukiKessekiKegaKey, syukketuDat.KESSEKI_KEGA_DAYS.ToNullOrString(false), dt, ref dr);
                                SetTuutiData(tukiKessekiByokiKey, syukketuDat.KESSEKI_BYOKI_DAYS.ToNullOrString(false), dt, ref dr);
                                SetTuutiData(tukiSyussekiKey, syukketuDat.SYUSSEKI_DAYS.ToNullOrString(false), dt, ref dr);
                                SetTuutiData(tukiTikokuKey, syukketuDat.TIKOKU_DAYS.ToNullOrString(false), dt, ref dr);
                                SetTuutiData(tukiSotaiKey, syukketuDat.SOTAI_DAYS.ToNullOrString(false), dt, ref dr);
                            }
                            catch (Exception ex)
                            {
                                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            }
                        }

                        // 出欠の記録（学期計）
                        string jyugyoKey = string.Format("SYUKKETU_JYUGYO_{0}", ConvgakkiCd(gakki));
                        // The term-total keys are built here. For term 9 the same keys receive the
                        // yearly figures instead.
                        string teisiKibikiKey = string.Format("SYUKKETU_TEISI_KIBIKI_{0}", ConvgakkiCd(gakki));
                        string teisiKey = string.Format("SYUKKETU_TEISI_{0}", ConvgakkiCd(gakki));
                        string kibikiKey = string.Format("SYUKKETU_KIBIKI_{0}", ConvgakkiCd(gakki));
                        string yoSyussekiKey = string.Format("SYUKKETU_YO_SYUSSEKI_{0}", ConvgakkiCd(gakki));
                        string kessekiKey = string.Format("SYUKKETU_KESSEKI_{0}", ConvgakkiCd(gakki));
                        string kessekiKegaKey = string.Format("SYUKKETU_KESSEKI_KEGA_{0}", ConvgakkiCd(gakki));
                        string kessekiByokiKey = string.Format("SYUKKETU_KESSEKI_BYOKI_{0}", ConvgakkiCd(gakki));
                        string syussekiKey = string.Format("SYUKKETU_SYUSSEKI_{0}", ConvgakkiCd(gakki));
                        string tikokuKey = string.Format("SYUKKETU_TIKOKU_{0}", ConvgakkiCd(gakki));
                        string sotaiKey = string.Format("SYUKKETU_SOTAI_{0}", ConvgakkiCd(gakki));
                        string syukketuNaiyoKey = string.Format("SYUKKETU_NAIYO_{0}", ConvgakkiCd(gakki));
                        // For a real term, the total is the stored row with month code 99, and its
                        // `NAIYO` is written with it. Term 9 has no stored total and is computed
                        // instead.
                        if (gakki < 9)
                        {
                            // Only the first month-99 row for the term is used.
                            var gakkiTotal = jidoSyukketuData.FirstOrDefault(q => q.GAKKI_CD == gakki && q.TUKI_CD == 99);
                            if (gakkiTotal != null)
                            {
                                try
                                {
                                    int? teisiKibiki = valuePlus(gakkiTotal.TEISI_DAYS, gakkiTotal.KIBIKI_DAYS);
                                    int? kesseki = valuePlus(gakkiTotal.KESSEKI_KEGA_DAYS, gakkiTotal.KESSEKI_BYOKI_DAYS);
                                    SetTuutiData(jyugyoKey, gakkiTotal.JYUGYO_DAYS.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData(teisiKibikiKey, teisiKibiki.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData(teisiKey, gakkiTotal.TEISI_DAYS.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData(kibikiKey, gakkiTotal.KIBIKI_DAYS.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData(yoSyussekiKey, gakkiTotal.YO_SYUSSEKI_DAYS.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData(kessekiKey, kesseki.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData(kessekiKegaKey, gakkiTotal.KESSEKI_KEGA_DAYS.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData(kessekiByokiKey, gakkiTotal.KESSEKI_BYOKI_DAYS.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData(syussekiKey, gakkiTotal.SYUSSEKI_DAYS.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData(tikokuKey, gakkiTotal.TIKOKU_DAYS.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData(sotaiKey, gakkiTotal.SOTAI_DAYS.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData(syukketuNaiyoKey, gakkiTotal.NAIYO.ToNullOrString(false), dt, ref dr);
                                }
                                catch (Exception ex)
                                {
                                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                                }
                            }
                        }
                        else
                        {
                            // 年間計
                            var nenkanTotal = jidoSyukketuData.Where(q => useGakkis.Contains(q.GAKKI_CD)).ToList()
                                .GroupBy(syukketu => new { syukketu.CLASS_CD, syukketu.JIDO_CD, syukketu.TUKI_CD })
                                .Select(gp => new
                                {
                                    gp.Key.CLASS_CD,
                                    gp.Key.JIDO_CD,
                                    gp.Key.TUKI_CD,
                                    JYUGYO_DAYS = gp.Sum(p => p.JYUGYO_DAYS),
                                    IS_JYUGYO_DAYS = gp.Sum(p => p.JYUGYO_DAYS.HasValue ? 1 : 0),
                                    TEISI_DAYS = gp.Sum(p => p.TEISI_DAYS),
                                    IS_TEISI_DAYS = gp.Sum(p => p.TEISI_DAYS.HasValue ? 1 : 0),
                                    KIBIKI_DAYS = gp.Sum(p => p.KIBIKI_DAYS),
                                    IS_KIBIKI_DAYS = gp.Sum(p => p.KIBIKI_DAYS.HasValue ? 1 : 0),
                                    YO_SYUSSEKI_DAYS = gp.Sum(p => p.YO_SYUSSEKI_DAYS),
                                    IS_YO_SYUSSEKI_DAYS = gp.Sum(p => p.YO_SYUSSEKI_DAYS.HasValue ? 1 : 0),
                                    KESSEKI_KEGA_DAYS = gp.Sum(p => p.KESSEKI_KEGA_DAYS),
                                    IS_KESSEKI_KEGA_DAYS = gp.Sum(p => p.KESSEKI_KEGA_DAYS.HasValue ? 1 : 0),
                                    KESSEKI_BYOKI_DAYS = gp.Sum(p => p.KESSEKI_BYOKI_DAYS),
                                    IS_KESSEKI_BYOKI_DAYS = gp.Sum(p => p.KESSEKI_BYOKI_DAYS.HasValue ? 1 : 0),
                                    SYUSSEKI_DAYS = gp.Sum(p => p.SYUSSEKI_DAYS),
                                    IS_SYUSSEKI_DAYS = gp.Sum(p => p.SYUSSEKI_DAYS.HasValue ? 1 : 0),
                                    TIKOKU_DAYS = gp.Sum(p => p.TIKOKU_DAYS),
                                    IS_TIKOKU_DAYS = gp.Sum(p => p.TIKOKU_DAYS.HasValue ? 1 : 0),
                                    SOTAI_DAYS = gp.Sum(p => p.SOTAI_DAYS),
                                    IS_SOTAI_DAYS = gp.Sum(p => p.SOTAI_DAYS.HasValue ? 1 : 0)
                                })
                                .FirstOrDefault(q => q.TUKI_CD == 99);
                            // `nenkanTotal` is the first group with month code 99 from the
                            // per-month grouping of all rows whose term is in `useGakkis`. Each
                            // field is summed across terms, and the `IS_` fields count how many
                            // terms had a non-null value.
                            if (nenkanTotal != null)
                            {
                                try
                                {
                                    // `Enumerable.Sum` over nullable ints skips nulls and returns
                                    // 0 when all are null. The `IS_` count restores null so that
                                    // no value stays distinct from zero. Example: `TEISI_DAYS`
                                    // values 2 and null give sum 2 with count 1, so 2 is written.
                                    // Null and null give sum 0 with count 0, so null is written.
                                    int? jyugyo = nenkanTotal.IS_JYUGYO_DAYS > 0 ? nenkanTotal.JYUGYO_DAYS : null;
                                    int? teisi = nenkanTotal.IS_TEISI_DAYS > 0 ? nenkanTotal.TEISI_DAYS : null;
                                    int? kibiki = nenkanTotal.IS_KIBIKI_DAYS > 0 ? nenkanTotal.KIBIKI_DAYS : null;
                                    int? kessekiKega = nenkanTotal.IS_KESSEKI_KEGA_DAYS > 0 ? nenkanTotal.KESSEKI_KEGA_DAYS : null;
                                    int? kessekiByoki = nenkanTotal.IS_KESSEKI_BYOKI_DAYS > 0 ? nenkanTotal.KESSEKI_BYOKI_DAYS : null;
                                    int? tikoku = nenkanTotal.IS_TIKOKU_DAYS > 0 ? nenkanTotal.TIKOKU_DAYS : null;
                                    int? sotai = nenkanTotal.IS_SOTAI_DAYS > 0 ? nenkanTotal.SOTAI_DAYS : null;
                                    // Derived columns are combined after the null restoration, so
                                    // each side is null when no term had that value.
                                    int? teisiKibiki = valuePlus(teisi, kibiki);
                                    int? yoSyusseki = nenkanTotal.IS_YO_SYUSSEKI_DAYS > 0 ? nenkanTotal.YO_SYUSSEKI_DAYS : null;
                                    int? kesseki = valuePlus(kessekiKega, kessekiByoki);
                                    int? syusseki = nenkanTotal.IS_SYUSSEKI_DAYS > 0 ? nenkanTotal.SYUSSEKI_DAYS : null;
                                    SetTuutiData(jyugyoKey, jyugyo.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData(teisiKibikiKey, teisiKibiki.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData(teisiKey, teisi.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData(kibikiKey, kibiki.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData(yoSyussekiKey, yoSyusseki.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData(kessekiKey, kesseki.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData(kessekiKegaKey, kessekiKega.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData(kessekiByokiKey, kessekiByoki.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData(syussekiKey, syusseki.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData(tikokuKey, tikoku.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData(sotaiKey, sotai.ToNullOrString(false), dt, ref dr);
                                }
                                catch (Exception ex)
                                {
                                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                                }
                            }

                            // The yearly remark is not summed. It comes from a separate row with
                            // term `GAKKI_TYPE.NENKAN` and month 99, and a missing row leaves the
                            // column untouched.
                            var nenkanSyukketu = jidoSyukketuData.FirstOrDefault(q => q.GAKKI_CD == (int)GAKKI_TYPE.NENKAN && q.TUKI_CD == 99);
                            try
                            {
                                if (nenkanSyukketu != null)
                                {
                                    SetTuutiData(syukketuNaiyoKey, nenkanSyukketu.NAIYO.ToNullOrString(false), dt, ref dr);
                                }
                            }
                            catch (Exception ex)
                            {
                                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            }
                        }

                        // 出欠の記録（年間の月別計）
                        if (new[] { 1, 4 }.Contains(gakki))
                        {
                            // Runs only on term code 1 or 4, the first term of either system, so
                            // the yearly monthly columns are filled once per student. The grouping
                            // sums each month across the terms in `useGakkis`.
                            var tukiTotals = jidoSyukketuData.Where(q => useGakkis.Contains(q.GAKKI_CD)).ToList()
                                .GroupBy(syukketu => new { syukketu.CLASS_CD, syukketu.JIDO_CD, syukketu.TUKI_CD })
                                .Select(gp => new
                                {
                                    gp.Key.CLASS_CD,
                                    gp.Key.JIDO_CD,
                                    gp.Key.TUKI_CD,
                                    JYUGYO_DAYS = gp.Sum(p => p.JYUGYO_DAYS),
                                    IS_JYUGYO_DAYS = gp.Sum(p => p.JYUGYO_DAYS.HasValue ? 1 : 0),
                                    TEISI_DAYS = gp.Sum(p => p.TEISI_DAYS),
                                    IS_TEISI_DAYS = gp.Sum(p => p.TEISI_DAYS.HasValue ? 1 : 0),
                                    KIBIKI_DAYS = gp.Sum(p => p.KIBIKI_DAYS),
                                    IS_KIBIKI_DAYS = gp.Sum(p => p.KIBIKI_DAYS.HasValue ? 1 : 0),
                                    YO_SYUSSEKI_DAYS = gp.Sum(p => p.YO_SYUSSEKI_DAYS),
                                    IS_YO_SYUSSEKI_DAYS = gp.Sum(p => p.YO_SYUSSEKI_DAYS.HasValue ? 1 : 0),
                                    KESSEKI_KEGA_DAYS = gp.Sum(p => p.KESSEKI_KEGA_DAYS),
                                    IS_KESSEKI_KEGA_DAYS = gp.Sum(p => p.KESSEKI_KEGA_DAYS.HasValue ? 1 : 0),
                                    KESSEKI_BYOKI_DAYS = gp.Sum(p => p.KESSEKI_BYOKI_DAYS),
                                    IS_KESSEKI_BYOKI_DAYS = gp.Sum(p => p.KESSEKI_BYOKI_DAYS.HasValue ? 1 : 0),
                                    SYUSSEKI_DAYS = gp.Sum(p => p.SYUSSEKI_DAYS),
                                    IS_SYUSSEKI_DAYS = gp.Sum(p => p.SYUSSEKI_DAYS.HasValue ? 1 : 0),
                                    TIKOKU_DAYS = gp.Sum(p => p.TIKOKU_DAYS),
                                    IS_TIKOKU_DAYS = gp.Sum(p => p.TIKOKU_DAYS.HasValue ? 1 : 0),
                                    SOTAI_DAYS = gp.Sum(p => p.SOTAI_DAYS),
                                    IS_SOTAI_DAYS = gp.Sum(p => p.SOTAI_DAYS.HasValue ? 1 : 0)
                                });
                            // Only months 1 to 12 are read. The month-99 group produced by the
                            // same grouping is ignored here.
                            for (int tuki = 1; tuki <= 12; tuki++)
                            {
                                // If the same month appears under more than one class code, only
                                // the first group is taken.
                                var tukiTotal = tukiTotals.FirstOrDefault(q => q.TUKI_CD == tuki);
                                if (tukiTotal == null)
                                {
                                    continue;
                                }

                                try
                                {
                                    // Here the sums are used without consulting the `IS_` counts,
                                    // so a month whose values are null in every term yields 0 from
                                    // `Enumerable.Sum`.
                                    int? teisiKibiki = valuePlus(tukiTotal.TEISI_DAYS, tukiTotal.KIBIKI_DAYS);
                                    int? kesseki = valuePlus(tukiTotal.KESSEKI_KEGA_DAYS, tukiTotal.KESSEKI_BYOKI_DAYS);
                                    string tukiStr = tuki.ToString();
                                    // These keys use a literal 9 for the term part rather than
                                    // `ConvgakkiCd`. Example: month 4 gives `SYUKKETU_JYUGYO_9_4`.
                                    SetTuutiData("SYUKKETU_JYUGYO_9_" + tukiStr, tukiTotal.JYUGYO_DAYS.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData("SYUKKETU_TEISI_KIBIKI_9_" + tukiStr, teisiKibiki.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData("SYUKKETU_TEISI_9_" + tukiStr, tukiTotal.TEISI_DAYS.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData("SYUKKETU_KIBIKI_9_" + tukiStr, tukiTotal.KIBIKI_DAYS.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData("SYUKKETU_YO_SYUSSEKI_9_" + tukiStr, tukiTotal.YO_SYUSSEKI_DAYS.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData("SYUKKETU_KESSEKI_9_" + tukiStr, kesseki.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData("SYUKKETU_KESSEKI_KEGA_9_" + tukiStr, tukiTotal.KESSEKI_KEGA_DAYS.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData("SYUKKETU_KESSEKI_BYOKI_9_" + tukiStr, tukiTotal.KESSEKI_BYOKI_DAYS.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData("SYUKKETU_SYUSSEKI_9_" + tukiStr, tukiTotal.SYUSSEKI_DAYS.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData("SYUKKETU_TIKOKU_9_" + tukiStr, tukiTotal.TIKOKU_DAYS.ToNullOrString(false), dt, ref dr);
                                    SetTuutiData("SYUKKETU_SOTAI_9_" + tukiStr, tukiTotal.SOTAI_DAYS.ToNullOrString(false), dt, ref dr);
                                }
                                catch (Exception ex)
                                {
                                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                                }
                            }
                        }

                        // カスタム項目
                        for (int customType = 1; customType <= 40; customType++)
                        {
                            // Custom items 1 to 40 are tried for each term. Only the first record
                            // per term and type is used.
                            var custom = jidoCustomTuutiKomokuData.FirstOrDefault(q => q.GAKKI_CD == gakki && q.CUSTOM_TYPE_CD == customType);
                            if (custom == null)
                            {
                                continue;
                            }

                            // Both keys put the item type before the term, for example
                            // `CUSTOM_NAIYO_3_{term}`.
                            string customNaiyoKey = string.Format("CUSTOM_NAIYO_{0}_{1}", customType, ConvgakkiCd(gakki));
                            string customHyokaSuffix = string.Format("_HYOKA_{0}_{1}", customType, ConvgakkiCd(gakki));
                            try
                            {
                                // A failed name lookup here also skips the content write below,
                                // because both sit in the same try.
                                if (custom.HYOKA_CUSTOM.HasValue)
                                {
                                    int hyoka = custom.HYOKA_CUSTOM.Value;
                                    SetTuutiData("CUSTOM" + customHyokaSuffix, Constants.TUUTI_HYOKA_NAME_KIGO[hyoka], dt, ref dr);
                                    SetTuutiData("CUSTOM_NUM" + customHyokaSuffix, Constants.TUUTI_HYOKA_NAME_NUM[hyoka], dt, ref dr);
                                    SetTuutiData("CUSTOM_SNUM" + customHyokaSuffix, Constants.TUUTI_HYOKA_NAME_SNUM[hyoka], dt, ref dr);
                                    SetTuutiData("CUSTOM_ABC" + customHyokaSuffix, Constants.TUUTI_HYOKA_NAME_ALPHA[hyoka], dt, ref dr);
                                    SetTuutiData("CUSTOM_SABC" + customHyokaSuffix, Constants.TUUTI_HYOKA_NAME_SALPHA[hyoka], dt, ref dr);
                                }
                                // The content is written whether or not an evaluation exists.
                                SetTuutiData(customNaiyoKey, custom.NAIYO_CUSTOM, dt, ref dr);
                            }
                            catch (Exception ex)
                            {
                                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            }

                            try
                            {
                                // Separate try, so a failed lookup above still lets the ○ column
                                // be set.
                                if (custom.HYOKA_CUSTOM.HasValue)
                                {
                                    // Example: type 3 with evaluation 2 sets
                                    // `CUSTOM_HYOKA_3_{term}_2` to ○.
                                    string customHyokaKey = string.Format("CUSTOM_HYOKA_{0}_{1}_{2}", customType, ConvgakkiCd(gakki), custom.HYOKA_CUSTOM);
                                    SetTuutiData(customHyokaKey, "○", dt, ref dr);
                                }
                            }
                            catch (Exception ex)
                            {
                                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            }
                        }
                    }

                    // 行動の記録の項目名
                    foreach (var kodoType in kodoTypeData.ToList())
                    {
                        // Conduct item names come from the settings, so they are the same on every
                        // row. They are written after the term loop.
                        string kodoTypeKey = string.Format("KODO_TYPE_{0}", kodoType.KODO_TYPE_CD.ToString());
                        try
                        {
                            SetTuutiData(kodoTypeKey, kodoType.KODO_TYPE_NAME, dt, ref dr);
                        }
                        catch (Exception ex)
                        {
                            LoggerWrap.Warning(ex.Message, ex.StackTrace);
                        }
                    }

                    // The row joins the table only after every section has been filled.
                    dt.Rows.Add(dr);
                }

                // Columns that no record touched keep their default value.
                return dt;
            }
            catch (Exception ex)
            {
                // Errors outside the inner blocks, such as a failed layout load or a header index
                // out of range, end the whole call. The original exception is kept as the inner
                // exception.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("通知表のデータの取得処理に失敗しました。", ex);
            }
        }
    }
}
