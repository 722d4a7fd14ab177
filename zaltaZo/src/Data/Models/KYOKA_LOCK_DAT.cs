/*
 * Holds one lock flag keyed by teacher, subject, term and class, built either blank or as a copy
 * of another lock.
 */
using Ionic.Zip;

namespace zaltaZo.Data.Models {
    /// <summary>
    /// 更新ロック管理データモデル
    /// </summary>
    [DbTableAttr(DbName = "ConfigData")]
    public class KYOKA_LOCK_DAT {

        #region コンストラクタ

        /// <summary>
        /// Every code starts at -1 and LOCK at false, so an unset code reads -1 rather than 0.
        /// </summary>
        public KYOKA_LOCK_DAT() {
            this.TEACHER_CD = -1;
            this.KYOKA_CD = -1;
            this.GAKKI_CD = -1;
            this.CLASS_CD = -1;
            this.LOCK = false;
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="Lock">コピー元</param>
        public KYOKA_LOCK_DAT(KYOKA_LOCK_DAT Lock) {
            // Copies all five values, so later changes to the copy leave the source unchanged; a
            // null source throws on this first read.
            this.TEACHER_CD = Lock.TEACHER_CD;
            this.KYOKA_CD = Lock.KYOKA_CD;
            this.GAKKI_CD = Lock.GAKKI_CD;
            this.CLASS_CD = Lock.CLASS_CD;
            this.LOCK = Lock.LOCK;
        }

        #endregion
        /// <summary>
        /// 先生番号
        /// </summary>
        public int TEACHER_CD { get; set; }
        /// <summary>
        /// 教科コード
        /// </summary>
        public int KYOKA_CD { get; set; }
        /// <summary>
        /// 学期コード
        /// </summary>
        public int GAKKI_CD { get; set; }
        /// <summary>
        /// クラスコード
        /// </summary>
        public int CLASS_CD { get; set; }
        /// <summary>
        /// ロックフラグ
        /// </summary>
        public bool LOCK { get; set; }
    }
}
