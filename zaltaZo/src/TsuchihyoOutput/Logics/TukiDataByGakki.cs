/*
 * Links a TUKI_CD and TUKI_NAME to a GAKKI_CD within a GAKKI_TYPE_CD.
 */
namespace zaltaZo.TsuchihyoOutput.Logics
{
    public class TukiDataByGakki
    {
        public int GAKKI_TYPE_CD { get; set; }
        public int GAKKI_CD { get; set; }
        public int TUKI_CD { get; set; }
        public string TUKI_NAME { get; set; }
    }
}
