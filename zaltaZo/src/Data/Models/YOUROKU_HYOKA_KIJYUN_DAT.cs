/*
 * Row shape for YOUROKU_HYOKA_KIJYUN_DAT, used as the type argument by YourokuHyokaKijyunDatModel;
 * tagged with DbName ShukeiData.
 */
namespace zaltaZo.Data.Models
{
    [DbTableAttr(DbName = "ShukeiData")]
    public class YOUROKU_HYOKA_KIJYUN_DAT
    {
        public int MODE { get; set; }
        public int CLASS_CD { get; set; }
        public string HYOKA_KEY { get; set; }
        public int HYOKA_KIJYUN { get; set; }
        public int ORDERNO { get; set; }
        public string SCREEN_KEY { get; set; }
    }
}
