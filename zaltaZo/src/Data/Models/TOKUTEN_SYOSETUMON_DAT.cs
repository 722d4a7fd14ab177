/*
 * Row shape for TOKUTEN_SYOSETUMON_DAT, passed as the type argument by TokutenSyosetumonDatModel;
 * TOKUTEN is nullable and IS_SYUKKETU is a byte.
 */
namespace zaltaZo.Data.Models
{
    [DbTableAttr(DbName = "ShukeiData")]
    public class TOKUTEN_SYOSETUMON_DAT
    {
        public string TANGEN_CD { get; set; }
        public int CLASS_CD { get; set; }
        public int JIDO_CD { get; set; }
        public int KYOKA_CD { get; set; }
        public int? TOKUTEN { get; set; }
        public int ORDERNO { get; set; }
        public byte IS_SYUKKETU { get; set; }
	}
}
