/*
 * Groups three column settings, Kanten, Hyotei and Syoken. The constructor fills each with a new
 * AddGridColumnSetting, so none is null on a fresh instance.
 */
using zaltaZo.Common.Misc;

namespace zaltaZo.TsuchihyoInput.Logics
{
    public class C4thColumnProperties
    {
        public C4thColumnProperties()
        {
            Kanten = new AddGridColumnSetting();
            Hyotei = new AddGridColumnSetting();
            Syoken = new AddGridColumnSetting();
        }
        public AddGridColumnSetting Kanten { get; set; }
        public AddGridColumnSetting Hyotei { get; set; }
        public AddGridColumnSetting Syoken { get; set; }
    }
}
