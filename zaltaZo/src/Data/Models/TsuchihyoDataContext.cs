/*
 * Sets up the context for the DBNAME database file. When no DbSource exists yet, it creates one
 * from DBNAME and the cached BaseDbPath and sets its connection string. It then gives that single
 * source to eleven table models.
 */
namespace zaltaZo.Data.Models
{
    public class TsuchihyoDataContext : BaseDataContext
    {        
        public const string DBNAME = "TsuchihyoData2023.sdf";

        public GakusyuDatModel GAKUSYU_DAT;
        public DoutokuDatModel DOUTOKU_DAT;
        public GaikokugoKatudoDatModel GAIKOKUGO_KATUDO_DAT;
        public SogoGakusyuJikanDatModel SOGO_GAKUSYU_JIKAN_DAT;
        public TokubetuKatudoDatModel TOKUBETU_KATUDO_DAT;
        public KodoDatModel KODO_DAT;
        public SogoSyokenDatModel SOGO_SYOKEN_DAT;
        public SyukketuDatModel SYUKKETU_DAT;
        public CustomTuutiKomokuDatModel CUSTOM_TUUTI_KOMOKU_DAT;
        
        public HyoteiKijyunDatModel HYOTEI_KIJYUN_DAT;
        public YourokuHyokaKijyunDatModel YOUROKU_HYOKA_KIJYUN_DAT;

        /// <summary>
        /// 通知表で使用するデータベースの構造定義
        /// </summary>
        public TsuchihyoDataContext()
        {
            // _ds comes from BaseDataContext; if it is already set, it is reused as is and
            // SetConnectionString is not called again.
            if (_ds == null)
            {
                var dbFilePath = AppCache.GetInstance().BaseDbPath;
                _ds = new DbSource(DBNAME, dbFilePath);
                _ds.SetConnectionString();
            }

            // Every model below receives the same _ds reference, so all of them work over one
            // source.
            GAKUSYU_DAT = new GakusyuDatModel(_ds);
            DOUTOKU_DAT = new DoutokuDatModel(_ds);
            GAIKOKUGO_KATUDO_DAT = new GaikokugoKatudoDatModel(_ds);
            SOGO_GAKUSYU_JIKAN_DAT = new SogoGakusyuJikanDatModel(_ds);
            TOKUBETU_KATUDO_DAT = new TokubetuKatudoDatModel(_ds);
            KODO_DAT = new KodoDatModel(_ds);
            SOGO_SYOKEN_DAT = new SogoSyokenDatModel(_ds);
            SYUKKETU_DAT = new SyukketuDatModel(_ds);
            CUSTOM_TUUTI_KOMOKU_DAT = new CustomTuutiKomokuDatModel(_ds);

            HYOTEI_KIJYUN_DAT = new HyoteiKijyunDatModel(_ds);
            YOUROKU_HYOKA_KIJYUN_DAT = new YourokuHyokaKijyunDatModel(_ds);
        }
    }
}
