/*
 * Holds the message body: JIDO rows as lists of strings under "jidos", and SendTangenData entries
 * under "tangens".
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace zaltaZo.Data.Entities
{
    [DataContract]
    public class SendJidoData {
        [DataMember (Name = "jidos")]
        public List<List<string>> Jidos { get; set; }

        [DataMember (Name = "tangens")]
        public List<SendTangenData> Tangens { get; set; }
    }
}
