/*
 * Bundles the inputs for one TuutiSyoshiki setting: the current settings, the term list with the
 * chosen term code, top and left positions, the layout data, subjects with their KANTEN lists, and
 * four lists of user-defined items. No list is created here, so each one starts null.
 */
using System.Collections.Generic;

namespace zaltaZo.Data.Entities
{
    public class RptTuutiSyoshikiSettingData
    {
        public CurrentSettingValues SettingData { get; set; }
        public List<GakkiData> GakkiData { get; set; }
        public int SelGakkiCd { get; set; }
        public float TopPos { get; set; }
        public float LeftPos { get; set; }

        public TuutiSyoshikiData TuutiSyoshikiData { get; set; }
        public List<KyokaHasKantenData> GakusyuKyokaHasKantenData { get; set; }
        public List<UserCustomKomokuData> KodoTypeData { get; set; }
        public List<UserCustomKomokuData> GaikokugoKatudoTypeData { get; set; }
        public List<UserCustomKomokuData> SogoGakusyuJikanTypeData { get; set; }
        public List<UserCustomKomokuData> TokubetuKatudoTypeData { get; set; }
    }
}
