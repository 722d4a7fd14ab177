/*
 * Groups a subject's code and name with its list of KantenData entries. The list is never created
 * here, so it starts null.
 */
using System.Collections.Generic;

namespace zaltaZo.Data.Entities
{
    public class KyokaHasKantenData
    {
        /// <summary>
        /// 教科コードを取得、設定を行います。
        /// </summary>
        public int KYOKA_CD { get; set; }

        /// <summary>
        /// 教科名を取得、設定を行います。
        /// </summary>
        public string KYOKA_NAME { get; set; }
        public List<KantenData> KantenData { get; set; }
    }
}
