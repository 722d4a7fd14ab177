using System;

namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// Holds one term's start date, end date and week count; nothing here ties SYU_COUNT to the
    /// span between START_DATE and END_DATE.
    /// </summary>
    public class GakkiStartEndData
    {
        #region プロパティ

        /// <summary>
        /// 学期コードを取得または設定する。
        /// </summary>        
        public int GAKKI_CD { get; set; }

        /// <summary>
        /// 学期開始日を取得または設定する。
        /// </summary>
        public DateTime START_DATE { get; set; }

        /// <summary>
        /// 学期終了日を取得または設定する。
        /// </summary>
        public DateTime END_DATE { get; set; }

        /// <summary>
        /// 週数を取得または設定する。
        /// </summary>
        public int SYU_COUNT { get; set; }      

        #endregion
    }
}
