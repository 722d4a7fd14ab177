/*
 * One NAIYO text for a JIDO_CD, GAKKI_CD, PAGE_CD and ITEM_CD.
 */
namespace zaltaZo.TsuchihyoOutput.Logics
{
    public class ShokenNaiyoDataOfJido
    {
        public int JIDO_CD { get; set; }
        public int GAKKI_CD { get; set; }
        public string PAGE_CD { get; set; }
        public int ITEM_CD { get; set; }
        public string NAIYO { get; set; }
    }
}
