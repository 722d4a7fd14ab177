using zaltaZo.Data.Enums;
using System.Collections.Generic;

namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 観点のデータを格納します。
    /// </summary>
    public class KantenData
    {
        /// <summary>
        /// 観点コードを取得、設定を行います。
        /// </summary>
        public int KANTEN_CD { get; set; }

        /// <summary>
        /// 教科コードを取得、設定を行います。
        /// </summary>
        public int KYOKA_CD { get; set; }

        /// <summary>
        /// 観点名を取得、設定を行います。
        /// </summary>
        public string KANTEN_NAME { get; set; }

        /// <summary>
        /// 観点略称名を取得、設定を行います。
        /// </summary>
        public string KANTEN_SMALL_NAME { get; set; }

        /// <summary>
        /// 配点を取得、設定を行います。
        /// </summary>
        public int? HAITEN { get; set; }

        /// <summary>
        /// 分割タイプを取得、設定を行います。
        /// </summary>
        public BunkatuCd BUNKATU { get; set; }

        /// <summary>
        /// 評価方式を取得、設定を行います。
        /// </summary>
        public int HYOKA_TYPE { get; set; }

        /// <summary>
        /// 表示オーダーを取得、設定を行います。
        /// </summary>
        public int ORDERNO { get; set; }

        /// <summary>
        /// 学期のコードを取得、設定を行います。
        /// </summary>
        public int GAKKI_CD { get; set; }

        /// <summary>
        /// Free-text comment carried with the viewpoint. It is stored as given, and nothing in this
        /// class formats or checks it.
        /// </summary>
        public string SINDAN_COMMENT { get; set; }

        /// <summary>
        /// KANTEN_SMALL and KANTEN_HAITEN sit beside KANTEN_SMALL_NAME and HAITEN as separate
        /// properties. Setting one never updates the other, so callers must fill whichever pair the
        /// screen reads.
        /// </summary>
        public string KANTEN_SMALL { get; set; }
        /// <summary>
        /// A null score means no score is set. This is not the same as zero, so keep the value
        /// nullable when mapping from queries.
        /// </summary>
        public int? KANTEN_HAITEN { get; set; }
        /// <summary>
        /// Holds a total that the caller supplies. Nothing here adds up the per-test scores.
        /// </summary>
        public int KANTEN_HAITEN_GOKEI { get; set; }
        public int KANTEN_BUNKATU { get; set; }
        public int YOROKU_ORDERNO { get; set; }
        public int TEST_ORDERNO { get; set; }
        /// <summary>
        /// Weighted score for this viewpoint. The weighting itself is applied outside this class.
        /// </summary>
        public int KANTEN_OMOMI_HAITEN { get; set; }
        /// <summary>
        /// Display flag for this viewpoint.
        /// </summary>
        public bool DISP_FLG { get; set; }
        public string KANTEN_TUUTI_TEXT { get; set; }

        /// <summary>
        /// Alternate display name for this viewpoint. It is independent of KANTEN_NAME.
        /// </summary>
        public string KANTEN_C4TH_NAME { get; set; }
    }

    /// <summary>
    /// 観点情報と単元別の観点情報を取得時に使用します。
    /// </summary>
    public class KantenHasTangenEachOfKantenData
    {
        /// <summary>
        /// 観点コードを取得、設定を行います
        /// </summary>
        public int KANTEN_CD { get; set; }

        /// <summary>
        /// 教科コードを取得、設定を行います。
        /// </summary>
        public int KYOKA_CD { get; set; }

        /// <summary>
        /// 観点名を取得、設定を行います。
        /// </summary>
        public string KANTEN_NAME { get; set; }

        /// <summary>
        /// 観点略称名を取得、設定を行います。
        /// </summary>
        public string KANTEN_SMALL_NAME { get; set; }

        /// <summary>
        /// 分割タイプを取得、設定を行います。
        /// </summary>
        public BunkatuCd BUNKATU { get; set; }

        /// <summary>
        /// 評価方式を取得、設定を行います。
        /// </summary>
        public int HYOKA_TYPE { get; set; }

        /// <summary>
        /// オーダーを取得、設定を行います。
        /// </summary>
        public int ORDERNO { get; set; }

        /// <summary>
        /// 各観点に紐づく単元別観点リストを取得、設定を行います。
        /// </summary>
        public List<TangenEachOfKantenData> TangenEachOfKantenData { get; set; }
    }
}
