/*
 * One shokenbun entry with a code, a name, a list of UserCustomKomokuData items and an IS_USE
 * flag.
 */
using zaltaZo.Data.Entities;
using System.Collections.Generic;

namespace zaltaZo.TsuchihyoOutput.Logics
{
    public class ShokenbunItiranData
    {
        public string SHOKENBUN_CD { get; set; }
        public string SHOKENBUN_NAME { get; set; }
        public List<UserCustomKomokuData> SHOKENBUN_ITEM_DATA { get; set; }
        public bool IS_USE { get; set; }
    }
}
