/*
 * Holds one grid row of special-activity records for a child and term: the year, class, attendance
 * number, child code and name that identify it, then paired content (NAIYO_) and evaluation
 * (HYOKA_) text for class activities, club, children's assembly and events.
 */
namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 評価特別活動グリッド設定
    /// </summary>
    public class HyokaTokubetuKatudoGridData
    {

        public int NENDO { get; set; }
        /// <summary>
        /// 学級コードを取得または設定する。
        /// </summary>        
        public int CLASS_CD { get; set; }
        /// <summary>
        ///   出席番号を取得または設定する。
        /// </summary>        
        public int SYUSSEKI_BANGO { get; set; }
        /// <summary>
        /// 児童コードを取得または設定する。
        /// </summary>        
        public int JIDO_CD { get; set; }
        /// <summary>
        ///   児童名を取得または設定する。
        /// </summary>
        public string JIDO_NAME { get; set; }

        public int GAKKI_CD { get; set; }
        public string NAIYO_GAKKYU { get; set; }

        /// <summary>
        /// Evaluations are strings here, while JidoSidoTuutiData holds the matching HYOKA_ fields
        /// as nullable ints, so copying between them needs a conversion.
        /// </summary>
        public string HYOKA_GAKKYU { get; set; }

        public string NAIYO_CLUB { get; set; }

        public string HYOKA_CLUB { get; set; }
        public string HYOKA_JIDOKAI { get; set; }

        public string NAIYO_JIDOKAI { get; set; }

        public string HYOKA_GYOJI { get; set; }

        public string NAIYO_GYOJI { get; set; }

        public string NAIYO_YOSU { get; set; }
    }
}
