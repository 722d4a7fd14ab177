/*
 * Pairs a MONTH label string with its integer code.
 */
namespace zaltaZo.Data.Entities
{
    public class MonthData
    {
        public string MONTH { get; set; }
        public int MONTH_CODE { get; set; }
    }
}
