namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 名簿データを表します。
    /// </summary>
    public class MeiboData
    {
        /// <summary>
        /// One roster entry: child, grade, class and attendance number.
        /// </summary>
        public int JidoCd { get; set; }     // 児童コード
        public int GakunenCd { get; set; }  // 学年コード
        public int ClassId { get; set; }    // クラスID
        public int SyussekiBango { get; set; } //出席番号
    }
}
