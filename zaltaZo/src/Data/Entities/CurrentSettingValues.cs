using zaltaZo.Data.Enums;
using System;
using System.Collections.Generic;

namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 現在使用中の設定値を保持するクラス
    /// </summary>
    public class CurrentSettingValues
    {
        #region プロパティ
        /// <summary>
        /// AppSettingDataを設定
        /// </summary>
        public AppSettingData AppSettingData { get; set; }

        /// <summary>
        /// 年度を取得または設定
        /// </summary>
        public int Nendo { get; set; }

        /// <summary>
        /// 先生コード
        /// </summary>
        public int TeacherCd { get; set; }

        /// <summary>
        /// 学期制コード
        /// </summary>
        public int GakkiseiCd { get; set; }

        /// <summary>
        /// 学級コード
        /// </summary>
        public int ClassCd { get; set; }

        /// <summary>
        /// 学級ＩＤ
        /// </summary>
        public int ClassId { get; set; }

        /// <summary>
        /// 学級名
        /// </summary>
        public string ClassName { get; set; }

        /// <summary>
        /// 学年コード
        /// </summary>
        public int GakunenCd { get; set; }

        /// <summary>
        /// 学年名
        /// </summary>
        public string GakunenName { get; set; }

        /// <summary>
        /// 学期コード
        /// </summary>
        public int GakkiCd { get; set; }

        /// <summary>
        /// 学期名
        /// </summary>
        public string GakkiName { get; set; }

        /// <summary>
        /// 教科コード
        /// </summary>
        public int KyokaCd { get; set; }

        /// <summary>
        /// 教科名
        /// </summary>
        public string KyokaName { get; set; }

        /// <summary>
        /// 児童コード
        /// </summary>
        public int JidoCd { get; set; }

        /// <summary>
        /// 児童名
        /// </summary>
        public string JidoName { get; set; }

        /// <summary>
        /// 単元コード
        /// </summary>
        public string TangenCd { get; set; }

        /// <summary>
        /// 単元名
        /// </summary>
        public string TangenName { get; set; }

        /// <summary>
        /// 単元順序コード
        /// </summary>
        public string TangenJyunkyoCd { get; set; }

        /// <summary>
        /// 学年末テスト種類コード
        /// </summary>
        public int GT_TestTypeCd { get; set; }

        /// <summary>
        /// 次観点に変わる時に児童選択状態を解除するか
        /// </summary>
        public BOOL_YES_NO DispJidoKanriCd { get; set; }

        /// <summary>
        /// 入力書式
        /// </summary>
        public int InputFormat { get; set; }

        /// <summary>
        /// カーソル移動
        /// </summary>
        public int CursorMove { get; set; }

        /// <summary>
        /// 観点表示設定順
        /// </summary>
        public int KantenDispOrder { get; set; }

        /// <summary>
        /// 教科表示設定順
        /// </summary>
        public DISP_KYOKA DispKyoka { get; set; }

        /// <summary>
        /// 言語の観点
        /// </summary>
        public int GengoKanten { get; set; }


        /// <summary>
        /// 児童表示順
        /// </summary>
        public DISP_ORDER DispJidoOrder { get; set; }

        /// <summary>
        /// 観点の合計を表示
        /// </summary>
        public BOOL_YES_NO DispKantenGokei { get; set; }

        /// <summary>
        /// 総括に加重はそのまま表示
        /// </summary>
        public BOOL_YES_NO DispKanitai { get; set; }

        /// <summary>
        /// 教科の平均を表示
        /// </summary>
        public BOOL_YES_NO DispClassAvg { get; set; }

        /// <summary>
        /// 観点を分割して表示
        /// </summary>
        public KANTEN_BUNKATU DispKantenBunkatu { get; set; }

        /// <summary>
        /// 思考・判断・表現観点の表示
        /// </summary>
        public KANTEN_BUNKATU DispKantenThinkBunkatu { get; set; }

        /// <summary>
        /// テスト種類 その他CD
        /// </summary>
        public int TestOtherCd { get; set; }

        /// <summary>
        /// 一覧画面の教科の表示方法
        /// </summary>
        public KYOKA_USE_TYPE KyokaUseType { get; set; }

        /// <summary>
        /// 側面の絞込み種類
        /// </summary>
        public TANGEN_TYPE TangenType { get; set; }

        /// <summary>
        /// 表示モード
        /// </summary>
        public DISP_MODE DispModeType { get; set; }

        /// <summary>
        /// 単元の絞込み種類
        /// </summary>
        public TANGEN_TYPE DispTangenType { get; set; }

        /// <summary>
        /// 「判定」を表示するか
        /// </summary>
        public BOOL_YES_NO DispHantei { get; set; }

        /// <summary>
        /// 「評定」を表示するか
        /// </summary>
        public BOOL_YES_NO DispHyotei { get; set; }

        /// <summary>
        /// 「学期と学年」を表示するか
        /// </summary>
        public DISP_GAKKI_ALL DispGakkiAll { get; set; }

        /// <summary>
        /// 「観点合計」を表示するか
        /// </summary>
        public BOOL_YES_NO DispItiranGoukei { get; set; }

        /// <summary>
        /// 「総括に加重そのまま」を表示するか
        /// </summary>
        public BOOL_YES_NO DispItiranKanitai { get; set; }

        /// <summary>
        /// 「学期」を表示するか
        /// </summary>
        public BOOL_YES_NO DispGakki_One { get; set; }

        /// <summary>
        /// 「前期」を表示するか
        /// </summary>
        public BOOL_YES_NO DispGakki_Two { get; set; }

        /// <summary>
        /// 「後期」を表示するか
        /// </summary>
        public BOOL_YES_NO DispGakki_Three { get; set; }

        /// <summary>
        /// 「年間」を表示するか
        /// </summary>
        public BOOL_YES_NO DispGakki_Nenkan { get; set; }

        /// <summary>
        /// 「所見記録総合評価」を表示するか
        /// </summary>
        public BOOL_YES_NO DispShukeiHantei { get; set; }

        /// <summary>
        /// 「所見記録到達度」を表示するか
        /// </summary>
        public BOOL_YES_NO DispShukeiToutatudo { get; set; }

        /// <summary>
        /// 「所見記録その他の項目」を表示するか
        /// </summary>
        public BOOL_YES_NO DispSonotaKomoku { get; set; }

        /// <summary>
        /// 「特別活動の記録」を表示するか
        /// </summary>
        public BOOL_YES_NO DispTokubetu { get; set; }

        /// <summary>
        /// 「年間のみ」を表示するか
        /// </summary>
        public BOOL_YES_NO DispNenkan { get; set; }

        /// <summary>
        /// 「通知表印刷」のテスト情報
        /// </summary>
        public string PrintTestInfo { get; set; }
        /// <summary>
        /// 「文例選択画面」の「文例使用」の設定情報
        /// </summary>
        public BUNREI_USE_TYPE BunreiUserType { get; set; }

        /// <summary>
        /// 連絡表教科コード
        /// </summary>
        public int TuutiKyokaCd { get; set; }

        /// <summary>
        /// 専科教員施設測定
        /// </summary>
        public DateTime SokuteiDate { get; set; }

        /// <summary>
        /// 連絡票印刷のPDFのテンプレート名
        /// </summary>
        public RPX_TEMPLATE_TYPE RpxType { get; set; }

        /// <summary>
        /// 複数選択された児童コードのリスト
        /// </summary>
        public List<int> JidoCdList { get; set; }

        /// <summary>
        /// データロックの状態
        /// </summary>
        public string DataLock { get; set; }

        /// <summary>
        /// 評価を表示するか
        /// </summary>
        public bool IsDispHyotei { get; set; }


        /// <summary>
        /// 評価を自動出力するか
        /// </summary>
        public bool IsAutoHyotei { get; set; }

        /// <summary>
        /// 要録の評価を自動出力するか
        /// </summary>
        public bool IsAutoHyoteiOfYouroku { get; set; }

        /// <summary>
        /// 要録評価モード
        /// { 1: "【1】学年累積の評価を表示かつ登録済の評価を自動出力", 2: "【2】2,4,6学年のみ学年累積の評価を表示かつ登録済の評価を自動出力"}
        /// </summary>
        public int YourokuHyokaMode { get; set; }

        /// <summary>
        /// 画面遷移
        /// </summary>
        public string TransitionsPageName { get; set; }

        /// <summary>
        /// 要録評価を自動出力するか
        /// </summary>
        public bool IsAutoYourokuHyoka { get; set; }

        /// <summary>
        /// AppRecodeData
        /// </summary>
        public AppRecodeData AppRecodeData { get; set; }

        /// <summary>
        /// 学校名
        /// </summary>
        public string GakkoName { get; set; }

        /// <summary>
        /// 学級名
        /// </summary>
        public string ClassBaseName { get; set; }

        /// <summary>
        /// 担任教員名（漢字）
        /// </summary>
        public string TeacherName { get; set; }

        /// <summary>
        /// 担任者名（フリガナ）
        /// </summary>
        public string TeacherFukuName { get; set; }

        /// <summary>
        /// 成績処理段階コード
        /// </summary>
        public int HyoteiStageCd { get; set; }

        /// <summary>
        /// 「成績・出欠タブ」のキビキとりこみ
        /// </summary>
        public BOOL_YES_NO MergeKibiki { get; set; }

        /// <summary>
        /// 「成績・出欠タブ」の欠席とりこみ
        /// </summary>
        public BOOL_YES_NO MergeKesseki { get; set; }

        /// <summary>
        /// 連絡表印刷かDBGridの印刷なのか
        /// </summary>
        public bool Preview_Mode { get; set; }

        /// <summary>
        /// 通知表印刷の縦書き標準かどうか
        /// </summary>
        public bool Tategaki_Syoujou { get; set; }
        #endregion
    }
}
