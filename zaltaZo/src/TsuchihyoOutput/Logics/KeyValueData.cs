/*
 * An int Key paired with a string Value.
 */
namespace zaltaZo.TsuchihyoOutput.Logics
{
    public class KeyValueData
    {
        public int Key { get; set; }
        public string Value { get; set; }
    }
}
