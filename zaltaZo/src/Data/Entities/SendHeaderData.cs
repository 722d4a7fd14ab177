/*
 * Defines the message header as a data contract. Each DataMember Name fixes the key the serializer
 * writes, such as gakunen_cd for GakunenCd, so renaming a property leaves the output unchanged,
 * but editing a Name changes the key. Every value, including counts and codes, is a string.
 */
using System.Runtime.Serialization;

namespace zaltaZo.Data.Entities
{
    [DataContract]
    public class SendHeaderData {
        [DataMember(Name = "version")]
        public string Version { get; set; }

        [DataMember(Name = "nendo")]
        public string Nendo { get; set; }

        [DataMember(Name = "gakunen_cd")]
        public string GakunenCd { get; set; }

        [DataMember(Name = "kyoka_cd")]
        public string KyokaCd { get; set; }

        [DataMember(Name = "tangen_count")]
        public string TangenCount { get; set; }

        [DataMember(Name = "prefecture_name")]
        public string PrefectureName { get; set; }

        [DataMember(Name = "city_name")]
        public string CityName { get; set; }

        [DataMember(Name = "gakko_name")]
        public string GakkoName { get; set; }

        [DataMember(Name = "class_name")]
        public string ClassName { get; set; }
    }
}
