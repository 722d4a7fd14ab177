/*
 * Holds one row keyed by HYOKA_KEY with MODE, GAKKI_TYPE_CD, a text HYOKA_KIJYUN, display strings
 * for a condition and five gakki slots, a DEFAULT_VALUE and ORDERNO. HYOKA_KIJYUN is text here but
 * an int in YOUROKU_HYOKA_KIJYUN_DAT, so moving values between them needs conversion.
 */
using zaltaZo.Data.Enums;

namespace zaltaZo.Settei.Logics
{
    public class AutoYourokuHyokaData
    {
        public int MODE { get; set; }
        public int GAKKI_TYPE_CD { get; set; }
        public string HYOKA_KEY { get; set; }
        public string HYOKA_KIJYUN { get; set; }
        public string DISP_HYOKA_CONDITION { get; set; }
        public string DISP_HYOKA_GAKKI_1 { get; set; }
        public string DISP_HYOKA_GAKKI_2 { get; set; }
        public string DISP_HYOKA_GAKKI_3 { get; set; }
        public string DISP_HYOKA_GAKKI_4 { get; set; }
        public string DISP_HYOKA_GAKKI_5 { get; set; }
        public string DEFAULT_VALUE { get; set; }
        public int ORDERNO { get; set; }
    }
}
