/*
 * Pairs a HIMITU_SITUMON code with its display text.
 */
namespace zaltaZo.Data.Entities
{
    public class PassHimituSitumonData
    {
        public int HIMITU_SITUMON_CD { get; set; }
        public string HIMITU_SITUMON_TEXT { get; set; }
    }
}
