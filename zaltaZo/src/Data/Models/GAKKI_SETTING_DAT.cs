using System;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 学期管理データ
    /// </summary>
    public class GAKKI_SETTING_DAT
    {
        /// <summary>
        /// 学期コード
        /// </summary>
        public int GAKKI_CD { get; set; }
        /// <summary>
        /// 学期開始日
        /// </summary>
        public DateTime START_DATE { get; set; }
        /// <summary>
        /// 学期終了日
        /// </summary>
        public DateTime END_DATE { get; set; }

    }
}
