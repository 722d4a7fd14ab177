using System.Drawing;

namespace quateto.Bunseki.Controls.Main.Sub
{
    /// <summary>
    /// Row model for one test in the analysis view; the three point values are held as strings, so
    /// no numeric range or format is enforced here.
    /// </summary>
    public class TestData
    {
        /// <summary>
        /// 試験名称
        /// </summary>
        public string HEAD_TANGEN_JYUNKYO_NAME { get; set; }

        /// <summary>
        /// 配点1
        /// </summary>
        public string HAITEN_1 { get; set; }

        /// <summary>
        /// 配点2
        /// </summary>
        public string HAITEN_2 { get; set; }
        
        /// <summary>
        /// 配点3
        /// </summary>
        public string HAITEN_3 { get; set; }

        /// <summary>
        /// グラフ
        /// </summary>
        public Image TANGEN_GRAPH { get; set; }

    }
}
