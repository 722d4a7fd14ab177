/*
 * Holds one monthly record for a JIDO_CD within a class and term. It has the month as an integer,
 * a separate integer count for each category and a free-text BIKOU note; no count is derived from
 * the others here.
 */
namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 月別出席データを管理します
    /// </summary>
    public class MonthlyShusekiData
    {
        public int CLASS_CD { get; set; }
        public int GAKKI_CD { get; set; }
        public int JIDO_CD { get; set; }
        public int MONTH { get; set; }
        public int JUGYO_NISSU { get; set; }
        public int SHUSEKI_TEISHI { get; set; }
        public int KIBIKI { get; set; }
        public int YOU_SHUSEKI { get; set; }
        public int BYOUKETSU { get; set; }
        public int JIKOKETSU { get; set; }
        public int SHUSEKI { get; set; }
        public int TIKOKU { get; set; }
        public int SOUTAI { get; set; }
        public string BIKOU { get; set; }
    }
}
