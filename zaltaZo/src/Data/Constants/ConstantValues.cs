/*
 * Gathers fixed values in static classes: Constants holds colors, mark symbols, code-to-text
 * arrays, viewpoint and subject codes, graph sizes and other numbers; SetteiOmomiLogicProperty
 * holds three test labels; ErrorMessageConst holds user-facing error texts. The conversion arrays
 * turn a code into text by position, with a blank entry at index 0, so an array's length bounds
 * the codes a caller may pass. The viewpoint codes 4 and 5 each appear under three names, so a
 * comparison cannot tell those names apart. Static readonly values are fixed when the class is
 * first used, whereas const messages are compiled into each caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using zaltaZo.Properties;

namespace zaltaZo.Data.Constants
{
    /// <summary>
    /// 定数値の定義
    /// 使用する際は
    /// using zaltaZo.
    /// Data.Constants;
    /// を利用すること
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// NEXT_YEAR below is computed from Settings.Default.Nendo, not from this string, so the
        /// two are independent. NEXT_YEAR is read once when the class is first touched, so a later
        /// change to the setting does not update it.
        /// </summary>
        public static readonly string CURRENT_NENDO = "2023";
        /// <summary>
        /// 来年度(数値)
        /// </summary>
        public static readonly int NEXT_YEAR = Settings.Default.Nendo + 1;
        /// <summary>
        /// 選択行背景色
        /// </summary>
        public static readonly Color INPUT_SENTAKU_BACKCOLOR = Color.MistyRose;
        /// <summary>
        /// 選択行文字色
        /// </summary>
        public static readonly Color INPUT_SENTAKU_ROW_CHARACTER = Color.Black;
        /// <summary>
        /// パスワードの秘密の質問
        /// </summary>
        public static readonly string[] PASS_HIMITU_SITUMON = new string[] { "卒業した小学校は？", "勤務先の電話番号は？", "昔呼ばれていたアダナは？", "母親の旧姓は?", "あなたの出身地は?" };
        /// <summary>
        /// マルの記号
        /// </summary>
        public static readonly string MARU_KIGO = "○";
        /// <summary>
        /// バツの記号
        /// </summary>
        public static readonly string BATU_KIGO = "×";
        /// <summary>
        /// サンカクの記号
        /// </summary>
        public static readonly string SANKAKU_KIGO = "△";
        /// <summary>
        /// ケッケツの記号
        /// </summary>
        public static readonly string KESSEKI_KIGO = "欠";

        /// <summary>
        /// ○×の値に変換するための記号類。
        /// ○×データソースのtype_cdをk_marubatu.type_cdのindexに用いる。
        /// 通知系返し値はこれに準ずること。
        /// </summary>
        public static readonly string[] MARUBATU_TYPE_NAME = new string[] {
                                                                            string.Empty,
                                                                            MARU_KIGO,      // 1:丸
                                                                            BATU_KIGO,      // 2:バツ
                                                                            SANKAKU_KIGO,   // 3:三角
                                                                            MARU_KIGO,      // 4:丸
                                                                            BATU_KIGO,      // 5:バツ
                                                                            MARU_KIGO,      // 6:丸
                                                                            MARU_KIGO,      // 7:丸
                                                                            SANKAKU_KIGO,   // 8:三角
                                                                        };

        /// <summary>
        /// 観点達成値CD名からA・B・Cへの変換リスト
        /// </summary>
        public static readonly string[] KANITAI_TYPE_NAME = new string[] {   
                                                                             "",
                                                                            "C",
                                                                            "B",
                                                                            "A",
                                                                            "A",
                                                                            "C",
                                                                            
                                                                        };
        /// <summary>
        /// 特別活動領域評価CD名からA・B・Cへの変換リスト
        /// </summary>
        public static readonly string[] HYOKA_TYPE_NAME = new string[] {   
                                                                             "",
                                                                            "C",
                                                                            "B",
                                                                            "A",
                                                                            "A",
                                                                            "C",
                    "B"
                                                                        };

        /// <summary>
        /// 評価判定CDから観点達成値CD名への変換リスト（ex.SetHyokaHanteiText参照）
        /// </summary>
        public static readonly string[] HANTEI_TYPE_NAME = new string[] {
                                                                             "",
                                                                            "1",
                                                                            "2",
                                                                            "3",
                                                                            "3",
                                                                            "1",
                    "2"
                                                                        };
        /// <summary>
        /// Report-card symbol lookup indexed by evaluation code 0 to 5: 1 gives △, 2 gives ○, 3
        /// gives ◎, and 4 and 5 are blank. The sibling arrays below use the same positions, so code
        /// 2 reads ○ here, Ｂ or B in the letter arrays and ２ or 2 in the digit arrays.
        /// </summary>
        public static readonly string[] TUUTI_HYOKA_NAME_KIGO = new string[] {   
                                                                            "",     // 0
                                                                            "△",    // 1
                                                                            "○",    // 2
                                                                            "◎",    // 3
                                                                            "",     // 4
                                                                            ""      // 5
                                                                        };
        /// <summary>
        /// Has only indices 0 to 3, so codes 4 or 5 throw IndexOutOfRangeException here. Compared
        /// with TUUTI_HYOKA_NAME_KIGO, code 2 becomes blank and code 3 becomes ○ instead of ◎,
        /// which leaves only two visible marks.
        /// </summary>
        public static readonly string[] TUUTI_HYOKA_NAME_KIGO_BLK = new string[] {   
                                                                            "",     // 0
                                                                            "△",    // 1
                                                                            "",     // 2
                                                                            "○"     // 3
                                                                        };
        /// <summary>
        /// Full-width letters where a higher code gives a better letter: 1 gives Ｃ, 2 gives Ｂ, 3
        /// gives Ａ. Unlike KANITAI_TYPE_NAME above, codes 4 and 5 are blank here rather than A and
        /// C, so the same number can read differently depending on which array is used.
        /// </summary>
        public static readonly string[] TUUTI_HYOKA_NAME_ALPHA = new string[] {   
                                                                            "",     // 0
                                                                            "Ｃ",    // 1
                                                                            "Ｂ",    // 2
                                                                            "Ａ",    // 3
                                                                            "",     // 4
                                                                            ""      // 5
                                                                        };
        /// <summary>
        /// Half-width counterpart of the previous array, with identical positions. The choice
        /// between the two affects only character width, not meaning.
        /// </summary>
        public static readonly string[] TUUTI_HYOKA_NAME_SALPHA = new string[] {   
                                                                            "",     // 0
                                                                            "C",    // 1
                                                                            "B",    // 2
                                                                            "A",    // 3
                                                                            "",     // 4
                                                                            ""      // 5
                                                                        };
        /// <summary>
        /// Full-width digits where each code shows as itself and 0 is blank, so all six positions
        /// are filled, unlike the letter and symbol arrays, which leave 4 and 5 blank.
        /// </summary>
        public static readonly string[] TUUTI_HYOKA_NAME_NUM = new string[] {   
                                                                            "",     // 0
                                                                            "１",    // 1
                                                                            "２",    // 2
                                                                            "３",    // 3
                                                                            "４",    // 4
                                                                            "５"     // 5
                                                                        };
        /// <summary>
        /// Half-width digit counterpart of the previous array; for example, code 5 gives "5".
        /// </summary>
        public static readonly string[] TUUTI_HYOKA_NAME_SNUM = new string[] {   
                                                                            "",     // 0
                                                                            "1",    // 1
                                                                            "2",    // 2
                                                                            "3",    // 3
                                                                            "4",    // 4
                                                                            "5"     // 5
                                                                        };
        /// <summary>
        /// Four entries like TUUTI_HYOKA_NAME_KIGO_BLK, but only code 3 shows ○, while 1 and 2 stay
        /// blank. Codes above 3 fall outside the array.
        /// </summary>
        public static readonly string[] TUUTI_HYOKA_NAME_MARU_BLK = new string[] {   
                                                                            "",     // 0
                                                                            "",     // 1
                                                                            "",     // 2
                                                                            "○"     // 3
                                                                        };

        /// <summary>
        /// FromArgb with three arguments sets alpha to 255, so this is an opaque light gray with
        /// each channel at 235 of 255.
        /// </summary>
        public static readonly Color DATALOCK_COLOR = Color.FromArgb(235, 235, 235);

        /// <summary>
        /// 所見無効化記号（-）
        /// </summary>
        public static readonly string REPORT_INVALID_SIGN = "-";
        /// <summary>
        /// 所見無効化記号（/）
        /// </summary>
        public static readonly string REPORT_INVALID_SIGN2 = "/";

        /// <summary>
        /// XAicherでの利用可能なツールをリスト化
        /// Viwerコントロールのインスタンス作成時にツールボタンを制限するために利用
        /// 利用したいボタン名称を指定してください
        /// 以下の名称も指定可能
        /// tsSep5
        /// tsbZoomOut
        /// tsbZoomIn
        /// tstbCurrentZoom
        /// tsbZoomTo
        /// tsSep2	
        /// tsbSinglePage
        /// tsbContinuousMode
        /// tsbMultiPageMode
        /// tstbCurrent
        /// tsbPrevPage
        /// tsbNextPage
        /// tsSep8
        /// </summary>
        public static readonly List<string> USE_VIEWER_TOOLS_TEMES = new List<string>() { "tsbPrint", "tsSep5", "tsbZoomOut", "tsbZoomIn", "tstbCurrentZoom", "tsSep2", "tsbSinglePage", "tsbContinuousMode", "tsbMultiPageMode", "tstbCurrent", "tsbPrevPage", "tsbNextPage", "tsSep8" };

        /// <summary>
        /// ログイン画面用mutexの固有名
        /// </summary>
        public static readonly string HANAMARU_LOGIN_MUTEX = "HanamaruLogin2023";

        /// <summary>
        /// 児童名暗号化エラーメッセージ
        /// </summary>
        public static readonly string JIDO_NAME_ENCRYPTION_ERROR_MESSAGE = $"この操作は無効です。{Environment.NewLine}児童名暗号化設定でデータの入力が保護されています。";
        
        /// <summary>
        /// 評価テスト観点の評価欄カンー表示数
        /// </summary>
        public static readonly int  KantenCount = 8; 

        /// <summary>
        /// 評価テスト観点の主体的に学習に取り組む態度観点コード
        /// </summary>
        public static readonly int KantenCdAttitude = 3;

        /// <summary>
        /// 評価テスト観点の知識・技能観点コード
        /// </summary>
        public static readonly int KantenCdKnowledgeAndSkill = 1;

        /// <summary>
        /// 評価テスト観点の思考判断観点コード
        /// </summary>
        public static readonly int KantenCdThinking = 2;

        /// <summary>
        /// 評価テスト観点の知識・技能-1観点コード
        /// </summary>
        public static readonly int KantenCdKnowledgeAndSkill_1 = 4;


        /// <summary>
        /// 評価テスト観点の知識・技能-2観点コード
        /// </summary>
        public static readonly int KantenCdKnowledgeAndSkill_2 = 5;

        /// <summary>
        /// 評価テスト観点の話す・聞く観点コード
        /// </summary>
        public static readonly int KantenCdTalk = 6;

        /// <summary>
        /// 評価テスト観点の書く観点コード
        /// </summary>
        public static readonly int KantenCdWrite = 7;

        /// <summary>
        /// 評価テスト観点の読む観点コード
        /// </summary>
        public static readonly int KantenCdRead = 8;

        /// <summary>
        /// 評価テスト観点の言語についての知識・理解・技能観点コード
        /// </summary>
        public static readonly int KantenCdWord = 5;

        /// <summary>
        /// 評価テスト観点の漢字についての知識・理解・技能観点コード
        /// </summary>
        public static readonly int KantenCdKanji = 4;

        /// <summary>
        /// 評価テスト観点の知識・技能の列番号　言語についての知識・理解・技能観点コード
        /// </summary>
        public static readonly int KantenCdSkill_1 = 5;

        /// <summary>
        /// 評価テスト観点の知識・技能の列番号　漢字についての知識・理解・技能観点コード
        /// </summary>
        public static readonly int KantenCdSkill_2 = 4;
        /// <summary>
        /// 評価テスト観点の総合評価欄観点コード
        /// </summary>
        public static readonly int KantenCdRating = 9;
        /// <summary>
        /// 国語教科コード
        /// </summary>
        public static readonly int KyokaCdJapanese = 1;

        /// <summary>
        /// 社会教科コード
        /// </summary>
        public static readonly int KyokaCdSociety = 2;

        /// <summary>
        /// 算数教科コード
        /// </summary>
        public static readonly int KyokaCdMath = 3;

        /// <summary>
        /// 理科教科コード
        /// </summary>
        public static readonly int KyokaCdScience = 4;

        /// <summary>
        /// 外国語活動コード
        /// </summary>
        public static readonly int KyokaCdForeignLanguage = 10;

        /// <summary>
        /// その他教科コード
        /// </summary>
        public static readonly int KyokaCdOther = 11;

        /// <summary>
        /// 主体的に学習に取り組む態度の表示数
        /// </summary>
        public static readonly int MaxInputAttitude = 4;

        /// <summary>
        /// 分析グラフのサイズ（X幅）
        /// </summary>
        public static readonly int AttitudeGraphSizeX = 700;
        /// <summary>
        /// 分析グラフのサイズ（Y幅）
        /// </summary>
        public static readonly int AttitudeGraphSizeY = 340;

        /// <summary>
        /// Larger counterpart of AttitudeGraphSizeX and AttitudeGraphSizeY: 950 by 400 against 700
        /// by 340. The width-to-height ratios differ (about 2.4 against 2.1), so one size is not a
        /// uniform scaling of the other.
        /// </summary>
        public static readonly int AttitudeLargeGraphSizeX = 950;
        /// <summary>
        /// Paired with AttitudeLargeGraphSizeX; changing one without the other alters the large
        /// graph's proportions.
        /// </summary>
        public static readonly int AttitudeLargeGraphSizeY = 400;

        /// <summary>
        /// 合計を表す単元コードのキー
        /// </summary>
        public static readonly string TangenCdOfTotal = "tangenCdOfTotal";

        /// <summary>
        /// 主体的態度と成績
        /// </summary>
        public static readonly string BUNSEKI_ATTITUDE_AND_RESULT_TITLE = "主体的態度と成績相関グラフ";

        /// <summary>
        /// 主体的態度と成績（年間）
        /// </summary>
        public static readonly string BUNSEKI_ATTITUDE_AND_RESULT_NENKAN_TITLE = "主体的態度と成績年間推移表";

        /// <summary>
        /// 年間指導要録、年間要録
        /// </summary>
        public static readonly int XmlGakkiCdNenkan = 0;

        /// <summary>
        /// デフォルト観点コード
        /// </summary>
        public static readonly int DefaultKantenCd = 1;
        /// <summary>
        /// デフォルト観点順番
        /// </summary>
        public static readonly int DefaultKantenOrderNumber = 1;

        /// <summary>
        /// シフト幅
        /// </summary>
        public static readonly int RightShiftWidth = 3;

        /// <summary>
        /// 観点数
        /// </summary>
        public static readonly int KantenCountOfTest = 3;

        /// <summary>
        /// 採点基準フォルダの候補。
        /// </summary>
        public static readonly string FixedSaitenFolderPath = "サンプル商会";

        /// <summary>
        /// 学年数。
        /// </summary>
        public static readonly int GakunenCount = 6;
        /// <summary>
        /// 要録の学期コード。
        /// </summary>
        public static readonly int GakkiCdYouroku = 99;

    }
    /// <summary>
    /// Separate holder outside Constants, reached as SetteiOmomiLogicProperty.TEST_OTHER_NAME.
    /// </summary>
    public static class SetteiOmomiLogicProperty
    {
        /// <summary>
        /// Three labels at indices 0 to 2. Readonly fixes only the array reference, and its
        /// elements are shared by every user of the array.
        /// </summary>
        public static readonly string[] TEST_OTHER_NAME = new string[] { "テスト", "プレ", "達成" };
    }

    /// <summary>
    /// エラーメッセージ時の表記をまとめた定数。
    /// </summary>
    public static class ErrorMessageConst
    {
        /// <summary>
        /// 学期マスタ取得失敗時。
        /// </summary>
        public const string ErrorGetGakkiData = "学期データの取得に失敗しました。";
        /// <summary>
        /// 事前ロード初期化失敗時。
        /// </summary>
        public const string ErrorInitializePreLoadData = "事前ロードの初期化に失敗しました。";
        /// <summary>
        /// グリッドのバインディングソース初期化失敗時。
        /// </summary>
        public const string ErrorInitializeGridBindingSource = "グリッドのバインディングソースの初期化に失敗しました。";
        /// <summary>
        /// 読込んだデータ数とDB上のデータ数が一致しない場合。
        /// </summary>
        public static readonly string ErrorCompareDbAndReadData = "読み込んだデータ数がデータベース上のものと一致しません。";
        /// <summary>
        /// 登録前チェック処理で例外発生時。
        /// </summary>
        public const string ErrorValidateSaveData = "登録前チェックで例外が発生しました。";
        /// <summary>
        /// 要録データに上書きできない故のメッセージ。
        /// </summary>
        public const string ErrorInvalidOperation = "この操作は無効です\n要録以外の内容を変更することはできません";
        /// <summary>
        /// Excelファイルを保存できない場合。
        /// </summary>
        public const string ErrorSaveExcelFile = "Excelファイルとして保存できませんでした\n同名のファイルが既に開かれている可能性があります";
        /// <summary>
        /// 観点データ取得失敗時。
        /// </summary>
        public static readonly string ErrorGetKyokaHasKanten = "観点データの取得に失敗しました。\n詳細はログファイルをご確認下さい。";
        /// <summary>
        /// xml読込失敗時。
        /// </summary>
        public const string ErrorLoadDataFromXml = "XMLの設定に問題があります。\n設定内容をご確認下さい。";
        /// <summary>
        /// 警告非対応のため処理を変更。
        /// </summary>
        public const string ErrorIncompatible = "finally 対応未確定 警告非対応";
        /// <summary>
        /// 道徳グリッドデータの初期化失敗時。
        /// </summary>
        public const string ErrorInitializeDoutokuGridData = "道徳グリッドデータの初期化に失敗しました。";
        /// <summary>
        /// 道徳のデータ取得失敗時（単数）。
        /// </summary>
        public const string ErrorGetJidoDoutokuData = "児童の道徳のデータ取得に失敗しました。";
        /// <summary>
        /// 道徳のデータ取得失敗時（複数）
        /// </summary>
        public const string ErrorGetDoutokuData = "道徳のデータ取得に失敗しました。";
        /// <summary>
        /// 読み込み対象のエクセルが使用されていて、Interopで開くとエラーが発生
        /// </summary>
        public readonly static string ErrorReadTokutenFile = "読み込み対象のエクセルが使用されているため、\n○×データの読み込みに失敗しました。\n\nファイルを閉じてからもう一度お試し下さい。";

    }
}
