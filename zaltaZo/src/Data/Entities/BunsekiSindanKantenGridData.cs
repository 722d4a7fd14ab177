/*
 * Plain settable row with no logic: identifying codes and names, an Image, and five numbered slots
 * for each of KANTEN_NAME, HYOKA, TOTATU, SINDAN and ORG_SINDAN, read and written by whatever
 * fills or binds it.
 */
using System.Drawing;

namespace zaltaZo.Data.Entities
{
    public class BunsekiSindanKantenGridData
    {
        public int GAKKI_CD { get; set; }
        public int KYOKA_CD { get; set; }
        public string KYOKA_NAME { get; set; }
        public int SYUSSEKI_BANGO { get; set; }
        public int JIDO_CD { get; set; }
        public string JIDO_NAME { get; set; }
        /// <summary>
        /// Holds an Image reference only; nothing in this class creates or disposes it.
        /// </summary>
        public Image RADER_IMAGE { get; set; }

        /// <summary>
        /// Each group has exactly five slots, suffixed 1 to 5 in the same way as the other groups.
        /// </summary>
        public string KANTEN_NAME_1 { get; set; }
        public string KANTEN_NAME_2 { get; set; }
        public string KANTEN_NAME_3 { get; set; }
        public string KANTEN_NAME_4 { get; set; }
        public string KANTEN_NAME_5 { get; set; }
        public string HYOKA_1 { get; set; }
        public string HYOKA_2 { get; set; }
        public string HYOKA_3 { get; set; }
        public string HYOKA_4 { get; set; }
        public string HYOKA_5 { get; set; }
        public string TOTATU_1 { get; set; }
        public string TOTATU_2 { get; set; }
        public string TOTATU_3 { get; set; }
        public string TOTATU_4 { get; set; }
        public string TOTATU_5 { get; set; }
        public string SINDAN_1 { get; set; }
        public string SINDAN_2 { get; set; }
        public string SINDAN_3 { get; set; }
        public string SINDAN_4 { get; set; }
        public string SINDAN_5 { get; set; }
        /// <summary>
        /// ORG_SINDAN_n is a separate string beside SINDAN_n; the class keeps no link between the
        /// two.
        /// </summary>
        public string ORG_SINDAN_1 { get; set; }
        public string ORG_SINDAN_2 { get; set; }
        public string ORG_SINDAN_3 { get; set; }
        public string ORG_SINDAN_4 { get; set; }
        public string ORG_SINDAN_5 { get; set; }
    }
}
