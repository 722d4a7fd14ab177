using System;

namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 祝日情報を保持するクラス
    /// </summary>
    public class Holiday
    {
        /// <summary>
        /// 祝日を取得または設定
        /// </summary>
        public DateTime Day { get; set; }

        /// <summary>
        /// 国民の祝日であるかを取得または設定
        /// </summary>
        public bool IsNationalHoliday { get; set; }
    }
}
