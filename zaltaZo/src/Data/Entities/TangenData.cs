using System.Collections.Generic;

using zaltaZo.Data.Models;

namespace zaltaZo.Data.Entities {

    /// <summary>
    /// 単元情報
    /// </summary>
    public class TangenData {

        /// <summary>
        /// 初期化
        /// </summary>
        public TangenData() {
            // Keys 1 through 8 are always present, so indexing by viewpoint number never throws; a
            // null value means no score for that viewpoint.
            HaitenList = new Dictionary<int, int?>() {
                { 1, null },
                { 2, null },
                { 3, null },
                { 4, null },
                { 5, null },
                { 6, null },
                { 7, null },
                { 8, null }
            };
        }

        /// <summary>
        /// 単元データより初期化
        /// </summary>
        /// <param name="tangen">単元データ(課題)</param>
        public TangenData(TANGEN_DAT tangen) {
            // Same fixed keys 1 through 8, each starting null, before copying scores from the unit
            // data.
            HaitenList = new Dictionary<int, int?>() {
                { 1, null },
                { 2, null },
                { 3, null },
                { 4, null },
                { 5, null },
                { 6, null },
                { 7, null },
                { 8, null }
            };

            // Only viewpoints 1 to KantenCount are filled; keys above that stay null. If
            // KantenCount exceeds 8, the indexer adds the extra keys instead of failing.
            for (int i = 1; i <= Constants.Constants.KantenCount; i++) {
                // GetHaiten may return null, which is stored as is and means the viewpoint has no
                // score.
                HaitenList[i] = tangen.GetHaiten(i);
            }
        }

        /// <summary>
        /// 単元マスタデータより初期化
        /// </summary>
        /// <param name="tangen">単元データ(マスタ)</param>
        public TangenData(TANGEN_MST tangen) {
            // Same fixed keys 1 through 8 as the other constructors, so every TangenData has the
            // same dictionary shape whatever its source.
            HaitenList = new Dictionary<int, int?>() {
                { 1, null },
                { 2, null },
                { 3, null },
                { 4, null },
                { 5, null },
                { 6, null },
                { 7, null },
                { 8, null }
            };

            // Copies master scores for viewpoints 1 to KantenCount; the rest remain null.
            for (int i = 1; i <= Constants.Constants.KantenCount; i++) {
                // A null from GetHaiten is kept as null rather than zero, so it stays distinct
                // from a score of zero.
                HaitenList[i] = tangen.GetHaiten(i);
            }
        }

        /// <summary>
        /// 単元コード
        /// </summary>
        public string TANGEN_CD { get; set; }

        /// <summary>
        /// 単元テストコード
        /// </summary>
        public string TANGEN_TEST_CD { get; set; }

        /// <summary>
        /// 単元順教用コード
        /// </summary>
        public string TANGEN_JYUNKYO_CD { get; set; }

        /// <summary>
        /// 単元名
        /// </summary>
        public string TANGEN_NAME { get; set; }

        /// <summary>
        /// 単元順教用名
        /// </summary>
        public string TANGEN_JYUNKYO_NAME { get; set; }

        /// <summary>
        /// 年度
        /// </summary>
        public int NENDO { get; set; }

        /// <summary>
        /// クラスコード
        /// </summary>
        public int CLASS_CD { get; set; }

        /// <summary>
        /// 学年コード
        /// </summary>
        public int GAKUNEN_CD { get; set; }

        /// <summary>
        /// 学期コード
        /// </summary>
        public int GAKKI_CD { get; set; }

        /// <summary>
        /// 教科コード
        /// </summary>
        public int KYOKA_CD { get; set; }

        /// <summary>
        /// 順教用コード
        /// </summary>
        public int JYUNKYO_CD { get; set; }

        /// <summary>
        /// 発行単位コード
        /// </summary>
        public int HAKKO_CD { get; set; }

        /// <summary>
        /// テスト種別コード
        /// </summary>
        public int TEST_TYPE_CD { get; set; }

        /// <summary>
        /// テスト対象外単元コード
        /// </summary>
        public int TEST_OTHER_CD { get; set; }

        /// <summary>
        /// 回数
        /// </summary>
        public int? KAISU { get; set; }

        /// <summary>
        /// 観点別配点
        /// </summary>
        public Dictionary<int, int?> HaitenList { get; set; }

        /// <summary>
        /// 配点合計
        /// </summary>
        public int? HAITEN_GOKEI { get; set; }

        /// <summary>
        /// 観点分割
        /// </summary>
        public byte? KANTEN_BUNKATU { get; set; }

        /// <summary>
        /// 重み
        /// </summary>
        public int? OMOMI { get; set; }

        /// <summary>
        /// 自作フラグ
        /// </summary>
        public byte? JISAKU { get; set; }

        /// <summary>
        /// 使用フラグ
        /// </summary>
        public byte IS_USE { get; set; }

        /// <summary>
        /// 集計フラグ
        /// </summary>
        public byte IS_SYUKEI { get; set; }

        /// <summary>
        /// 表示順
        /// </summary>
        public int? ORDERNO { get; set; }

        /// <summary>
        /// 観点表示順
        /// </summary>
        public string KANTEN_ORDER { get; set; }

        /// <summary>
        /// テスト種別名
        /// </summary>
        public string TEST_TYPE_NAME { get; set; }

        /// <summary>
        /// ダウンロードコード
        /// </summary>
        public string DOWNLOAD_CD { get; set; }

        /// <summary>
        /// マスタフラグ
        /// </summary>
        public bool IS_MASTER { get; set; }
    }
}
