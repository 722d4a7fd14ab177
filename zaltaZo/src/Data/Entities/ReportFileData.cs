/*
 * Marks one report FILENAME as in use or not.
 */
namespace zaltaZo.Data.Entities
{
    public class ReportFileData
    {
        public string FILENAME { get; set; }
        public bool IS_USE { get; set; }
    }
}
