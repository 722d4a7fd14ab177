/*
 * Describes one TANGEN entry in the message: its code, JYUNKYO code and SYOMON count, three KANTEN
 * codes, and the answers as a list of string lists, all as strings. Only three KANTEN slots exist,
 * so sending more would need new members.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace zaltaZo.Data.Entities
{
    [DataContract]
    public class SendTangenData {
        [DataMember (Name = "tangen_cd")]
        public string TangenCd { get; set; }

        [DataMember (Name = "jyunkyo_cd")]
        public string JyunkyoCd { get; set; }

        [DataMember (Name = "syomon_count")]
        public string SyomonCount { get; set; }

        [DataMember (Name = "kanten_cd_1")]
        public string KantenCd1 { get; set; }

        [DataMember (Name = "kanten_cd_2")]
        public string KantenCd2 { get; set; }

        [DataMember (Name = "kanten_cd_3")]
        public string KantenCd3 { get; set; }

        [DataMember (Name = "answers")]
        public List<List<string>> Answers { get; set; }
    }
}
