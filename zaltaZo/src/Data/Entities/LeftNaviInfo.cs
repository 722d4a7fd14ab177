using System.Collections.Generic;

namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// The current selection in the left navigation pane. Both the Index and the CD/NAME forms are
    /// held, and they are set separately, so update both when the selection changes.
    /// </summary>
    public class LeftNaviInfo
    {
        /// <summary>
        /// These PascalCase index properties duplicate the upper-case *_INDEX properties below.
        /// Each is its own storage, so writing one does not change the other.
        /// </summary>
        public int ClassIndex { get; set; }
        public int GakkiIndex { get; set; }
        public int KyokaIndex { get; set; }
        public int TangenIndex { get; set; }
        public int JidoIndex { get; set; }

        /// <summary>
        /// クラスコードを取得、設定を行います。
        /// </summary>
        public int CLASS_CD { get; set; }

        /// <summary>
        /// クラスインデックスを取得、設定を行います。
        /// </summary>
        public int CLASS_INDEX { get; set; }

        /// <summary>
        /// クラスIDを取得、設定を行います。
        /// </summary>
        public int CLASS_ID { get; set; }

        /// <summary>
        /// クラス名を取得、設定を行います。
        /// </summary>
        public string CLASS_NAME { get; set; }

        /// <summary>
        /// クラス名いれないを取得、設定を行います。
        /// </summary>
        public string CLASS_NAME_ONLY { get; set; }

        /// <summary>
        /// 学期のコードを取得、設定を行います。
        /// </summary>
        public int GAKKI_CD { get; set; }

        /// <summary>
        /// 学期のインデックスを取得、設定を行います。
        /// </summary>
        public int GAKKI_INDEX { get; set; }

        /// <summary>
        /// 学期名を取得、設定を行います。
        /// </summary>
        public string GAKKI_NAME { get; set; }

        /// <summary>
        /// 教科コードを取得、設定を行います。
        /// </summary>
        public int KYOKA_CD { get; set; }

        /// <summary>
        /// 教科のインデックスを取得、設定を行います。
        /// </summary>
        public int KYOKA_INDEX { get; set; }

        /// <summary>
        /// 教科名を取得、設定を行います。
        /// </summary>
        public string KYOKA_NAME { get; set; }

        /// <summary>
        /// 通知表教科コードを取得、設定を行います。
        /// </summary>
        public int TUUTI_KYOKA_CD { get; set; }

        /// <summary>
        /// 通知表教科のインデックスを取得、設定を行います。
        /// </summary>
        public int TUUTI_KYOKA_INDEX { get; set; }

        /// <summary>
        /// 通知表教科名を取得、設定を行います。
        /// </summary>
        public string TUUTI_KYOKA_NAME { get; set; }

        /// <summary>
        /// 単元コードを取得、設定を行います。
        /// </summary>
        public string TANGEN_CD { get; set; }

        /// <summary>
        /// 単元順序コードを取得、設定を行います。
        /// </summary>
        public string TANGEN_JYUNKYO_CD { get; set; }

        /// <summary>
        /// 単元インデックスを取得、設定を行います。
        /// </summary>
        public int TANGEN_INDEX { get; set; }

        /// <summary>
        /// 単元表示名を取得、設定を行います。
        /// </summary>
        public string TANGEN_NAME { get; set; }

        /// <summary>
        /// 児童コードを取得、設定を行います。
        /// </summary>
        public int JIDO_CD { get; set; }

        /// <summary>
        /// 児童インデックスを取得、設定を行います。
        /// </summary>
        public int JIDO_INDEX { get; set; }

        /// <summary>
        /// 児童名を取得、設定を行います。
        /// </summary>
        public string JIDO_NAME { get; set; }

        /// <summary>
        /// 学年コードを取得、設定を行います。
        /// </summary>
        public int GAKUNEN_CD { get; set; }

        /// <summary>
        /// 学年名を取得、設定を行います。
        /// </summary>
        public string GAKUNEN_NAME { get; set; }
        /// <summary>
        /// Cached unit and term lists for the current selection. They stay null until they are
        /// assigned.
        /// </summary>
        public List<TangenData> TangenList { get; set; }
        public List<GakkiData> GakkiList { get; set; }
        /// <summary>
        /// 学年・学期・観点別評価判定時の現在の選択状態　各テストの表示・非表示切り替え
        /// </summary>
        public byte GENGO_BUNKATU { get; set; }
        /// <summary>
        /// 学年・学期・観点別評価判定時でかつ複数児童が選択されてる際の選択児童保存用
        /// </summary>
        public List<int> MULTI_JIDO_CD { get; set; }
        /// <summary>
        /// 学年・学期・観点別評価判定時でかつチェック児童選択されてる際のチェック児童コードリストの保存用
        /// </summary>
        public List<int> CHK_JIDO_CD { get; set; }
        /// <summary>
        /// 画面設定：データロック
        ///         0:オフ(デフォルト）
        ///         1:オン
        /// </summary>
        public string SETTING_DATALOCK { get; set; }
        /// <summary>
        /// 画面設定：パフォーマンス-表示設定-自動評定設定
        ///         0:オフ
        ///         1:オン(デフォルト）
        /// </summary>
        public byte? SETTING_AUTO_HYOTEI { get; set; }
        /// <summary>
        /// 画面設定：パフォーマンス-表示設定-スペース入力-自動評定設定
        ///         0:オフ
        ///         1:オン(デフォルト）
        /// </summary>
        public byte? SETTING_AUTO_HYOTEI_OF_YOUROKU { get; set; }
        /// <summary>
        /// 画面設定：パフォーマンス-表示設定-自動要録評価設定
        ///         0:オフ
        ///         1:オン(デフォルト）
        /// </summary>
        public byte? SETTING_AUTO_YOUROKU_HYOKA { get; set; }
        /// <summary>
        /// 評定ソフト用単元テストインデックス
        /// </summary>
        public int GT_TEST_TYPE_INDEX { get; set; }
        /// <summary>
        /// Code and name for the test type whose index is GT_TEST_TYPE_INDEX. All three values must
        /// be kept in step by the caller.
        /// </summary>
        public int GT_TEST_TYPE_CD { get; set; }
        public string GT_TEST_TYPE_NAME { get; set; }

        /// <summary>
        /// The month as both display text and a code, in the same way MonthData does.
        /// </summary>
        public string MONTH { get; set; }
        public int MONTH_CD { get; set; }
    }
}
