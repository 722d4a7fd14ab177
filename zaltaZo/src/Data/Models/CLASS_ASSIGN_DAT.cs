/*
 * Holds one row of the CLASS_ASSIGN_DAT table, and ClassAssignDatModel passes this type to the
 * data source both to build the SELECT field list and to fill lists from query results. The twelve
 * IS_KYOKA flags are nullable bytes, so each one can also hold no value at all.
 */
using System;


using zaltaZo;
using zaltaZo.Common.Utils;
using zaltaZo.Data;

namespace zaltaZo.Data.Models
{
    public class CLASS_ASSIGN_DAT
    {
        public int CLASS_CD { get; set; }
        public string CLASS_NAME { get; set; }
        public int TEACHER_CD { get; set; }
        public int GAKUNEN_CD { get; set; }
        /// <summary>
        /// FindLlstByGakunenCdAndClassId matches its classCd argument against this column, not
        /// against CLASS_CD.
        /// </summary>
        public int CLASS_ID { get; set; }
        public byte CLASS_TYPE_CD { get; set; }

        public Nullable<byte> IS_KYOKA_1 { get; set; }

        public Nullable<byte> IS_KYOKA_2 { get; set; }

        public Nullable<byte> IS_KYOKA_3 { get; set; }

        public Nullable<byte> IS_KYOKA_4 { get; set; }

        public Nullable<byte> IS_KYOKA_5 { get; set; }

        public Nullable<byte> IS_KYOKA_6 { get; set; }

        public Nullable<byte> IS_KYOKA_7 { get; set; }

        public Nullable<byte> IS_KYOKA_8 { get; set; }

        public Nullable<byte> IS_KYOKA_9 { get; set; }

        public Nullable<byte> IS_KYOKA_10 { get; set; }

        public Nullable<byte> IS_KYOKA_11 { get; set; }

        public Nullable<byte> IS_KYOKA_12 { get; set; }
    }
}
