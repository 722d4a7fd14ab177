/*
 * Describes one target file by grade, class, term, subject and TANGEN codes. It also has flags for
 * read, existing-data, absence and delete handling, and the JIDO_DAT list used for absence
 * imports.
 */
using zaltaZo.Data.Models;
using System.Collections.Generic;

namespace zaltaZo.Data.Entities
{
    public class SaitenFileNameData
    {
        public int GakunenCd { get; set; }

        public int ClassCd { get; set; }

        public int ClassId { get; set; }

        public int GakkiCd { get; set; }

        public int KyokaCd { get; set; }

        public string TangenCd { get; set; }

        public string TangenName { get; set; }

        public bool IsRead { get; set; }

        public bool ExistsData { get; set; }

        public bool IsAbsenceProc { get; set; } 

        public List<JIDO_DAT> ImportTargetOfAbsence { get; set; }

        public bool IsDelete { get; set; }

        public string GetFileName()
        {
            // ClassId, not ClassCd, goes into the name. For example, GakunenCd 3, ClassId 2,
            // GakkiCd 1, KyokaCd 4 and TangenCd "A01" give "3_2_1_4_A01_はなまる.xls"; a null TangenCd
            // leaves that segment empty.
            return string.Format("{0}_{1}_{2}_{3}_{4}_はなまる.xls", this.GakunenCd, this.ClassId, this.GakkiCd, this.KyokaCd, this.TangenCd);
        }
    }
}
