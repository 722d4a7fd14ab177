using System.Collections.Generic;
using zaltaZo.Data.Models;

namespace zaltaZo.Data.Entities {

    /// <summary>
    /// クラス単位での通知表データキャッシュ
    /// </summary>
    public class TuutiCacheDataOfClass {
        /// <summary>
        /// 通知表の各項目定義リスト
        /// </summary>
        public List<CUSTOM_TUUTI_KOMOKU_DAT> CacheOfCustomTuutiKomokuData { get; set; }

        /// <summary>
        /// 名簿情報リスト
        /// </summary>
        public List<MeiboData> CacheOfMeiboData { get; set; }

        /// <summary>
        /// 各クラスの児童の学習情報
        /// </summary>
        public List<GAKUSYU_DAT> CacheOfGakusyuData { get; set; }

        /// <summary>
        /// 各クラスの児童の道徳情報
        /// </summary>
        public List<DOUTOKU_DAT> CacheOfDoutokuData { get; set; }

        /// <summary>
        /// 各クラスの児童の外国語活動情報
        /// </summary>
        public List<GAIKOKUGO_KATUDO_DAT> CacheOfGaikokugoKatudoData { get; set; }

        /// <summary>
        /// 各クラスの児童の総合学習時間情報
        /// </summary>
        public List<SOGO_GAKUSYU_JIKAN_DAT> CacheOfSogoGakusyuJikanData { get; set; }

        /// <summary>
        /// 各クラスの児童の特別な活動情報
        /// </summary>
        public List<TOKUBETU_KATUDO_DAT> CacheOfTokubetuKatudoData { get; set; }

        /// <summary>
        /// 各クラスの児童の行動情報
        /// </summary>
        public List<KODO_DAT> CacheOfKodoData { get; set; }

        /// <summary>
        /// 各クラスの総合所見情報
        /// </summary>
        public List<SOGO_SYOKEN_DAT> CacheOfSogoSyokenData { get; set; }

        /// <summary>
        /// 各クラスの児童の出欠情報
        /// </summary>
        public List<SYUKKETU_DAT> CacheOfSyukketuData { get; set; }
    }
}
