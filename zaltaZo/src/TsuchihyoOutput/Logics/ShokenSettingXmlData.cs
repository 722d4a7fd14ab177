/*
 * Pairs an int SETTING_CD with a SETTING_XML_FILE string.
 */
namespace zaltaZo.TsuchihyoOutput.Logics
{
    public class ShokenSettingXmlData
    {
        public int SETTING_CD { get; set; }
        public string SETTING_XML_FILE { get; set; }
    }
}
