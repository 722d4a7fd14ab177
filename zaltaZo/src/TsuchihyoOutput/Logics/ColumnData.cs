/*
 * Holds a column KEY, its NAME and an ORDERNO.
 */
namespace zaltaZo.TsuchihyoOutput.Logics
{
    public class ColumnData
    {
        public string KEY { get; set; }
        public string NAME { get; set; }
        public int ORDERNO { get; set; }
    }
}
