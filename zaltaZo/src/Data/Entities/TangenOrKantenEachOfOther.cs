/*
 * Groups a list of KantenData under one subject code, name and display order; the list starts null
 * until assigned.
 */
using System.Collections.Generic;

namespace zaltaZo.Data.Entities {

    /// <summary>
    /// 単元もしくは観点の集まりのデータ
    /// </summary>
    public class TangenOrKantenEachOfOther {
        public int KYOKA_CD { get; set; }
        public string KYOKA_NAME { get; set; }
        public int ORDERNO { get; set; }

        public List<KantenData> KantenData { get; set; }
    }
}
