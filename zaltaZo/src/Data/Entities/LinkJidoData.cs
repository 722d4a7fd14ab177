/*
 * Ties one ExcelWrap file to an order number, a JidoName and the MeiboData entries that go with
 * it.
 */
using zaltaZo.Common.Utils;
using System.Collections.Generic;

namespace zaltaZo.Data.Entities
{
    public class LinkJidoData
    {
        public ExcelWrap File { get; set; }
        public int OrderNum { get; set; }
        public string JidoName { get; set; }
        public List<MeiboData> GakkyuList { get; set; }
    }
}
