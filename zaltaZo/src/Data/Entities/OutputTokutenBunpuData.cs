/*
 * Carries the header texts for one printed output plus its graph Image. Every header field,
 * including CREATEDATE and HYOKACOUNT, is a string, so values must be formatted before they are
 * set.
 */
using System.Drawing;

namespace zaltaZo.Data.Entities {
    public class OutputTokutenBunpuData {
        public string TITLE { get; set; }
        public string GAKKI { get; set; }
        public string KYOKA { get; set; }
        public string CLASS { get; set; }
        public string TANGEN { get; set; }
        public string CREATEDATE { get; set; }
        public string HYOKACOUNT { get; set; }
        public Image GRAPH_IMAGE { get; set; }
    }
}
