/*
 * Carries one result row pairing a KANTEN_CD value with a TOKUTEN value that may be null.
 */
using System;


namespace quateto.ShukeiInput.Controls.Main.Sub
{
    //---------------------------------------------
    // 観点毎得点の検索結果格納クラス
    //---------------------------------------------
    public class KantenGoukei
    {
        public int KANTEN_CD {get; set;}
        /// <summary>
        /// Being nullable, a missing score stays null instead of defaulting to zero.
        /// </summary>
        public Nullable<int> TOKUTEN {get; set;}
    }
}
