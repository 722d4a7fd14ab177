/*
 * Pairs a symbolKey string with a symbolValue string.
 */
using zaltaZo.Data.Enums;

namespace zaltaZo.TsuchihyoInput.Logics
{
    public class HyokaSymbolData
    {
        public string symbolKey { get; set; }
        public string symbolValue { get; set; }
    }
}
