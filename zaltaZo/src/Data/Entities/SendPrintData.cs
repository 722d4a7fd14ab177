/*
 * Joins header and body into one message. The Order values make the serializer write "header"
 * before "data".
 */
using System.Runtime.Serialization;

namespace zaltaZo.Data.Entities
{
    [DataContract]
    public class SendPrintData {
        [DataMember (Name = "header", Order = 0)]
        public SendHeaderData Header { get; set; }

        [DataMember (Name = "data", Order = 1)]
        public SendJidoData SendJidoData { get; set; }
        
    }
}
