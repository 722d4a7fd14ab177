using zaltaZo.Common;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 単元小設問データ
    /// </summary>
    [DbTableAttr(DbName = "ShukeiData")]
    public class TANGEN_SYOSETUMON_DAT
    {
        /// <summary>
        /// 単元コード
        /// </summary>
        public string TANGEN_CD { get; set; }
        /// <summary>
        /// クラスコード
        /// </summary>
        public int CLASS_CD { get; set; }
        /// <summary>
        /// 科目コード
        /// </summary>
        public int KYOKA_CD { get; set; }
        /// <summary>
        /// 小設問データ
        /// </summary>
        public string SYOSETUMON_DATA { get; set; }
    }
}
