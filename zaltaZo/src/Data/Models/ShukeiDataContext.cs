/*
 * Owns one DbSource for the ShukeiData2023.sdf database file and exposes one model object per
 * table, each built around that same source. The constructor creates and configures the source
 * only if _ds is still null, reading the folder from the AppCache singleton. It then builds all
 * thirteen models, so queries and inserts made through any of them share one source. Callers reach
 * a table through its public field, for example context.SHUSEKI_DAT.FindLlstByAll().
 */
using System.Data.SqlServerCe;
using zaltaZo.Common.Utils;
namespace zaltaZo.Data.Models
{
    public class ShukeiDataContext : BaseDataContext
    {
        /// <summary>
        /// データベース名
        /// </summary>
        public const string DBNAME = "ShukeiData2023.sdf";

        /// <summary>
        /// TANGEN_DATテーブルのModel
        /// </summary>
        public TangenDatModel TANGEN_DAT;

        /// <summary>
        /// TANGEN_SYOSETUMON_DATテーブル
        /// </summary>
        public TangenSyosetumonDatModel TANGEN_SYOSETUMON_DAT;

        /// <summary>
        /// SINDANBUN_KANTEN_DATテーブル
        /// </summary>
        public SindanbunKantenDatModel SINDANBUN_KANTEN_DAT;

        /// <summary>
        /// HYOKA_KIJYUN_DATテーブル
        /// </summary>
        public HyokaKijyunDatModel HYOKA_KIJYUN_DAT;

        /// <summary>
        /// KANITAI_HYOKA_DATテーブル
        /// </summary>
        public KanitaiHyokaDatModel KANITAI_HYOKA_DAT;

        /// <summary>
        /// TOKUTEN_DATテーブル
        /// </summary>
        public TokutenDatModel TOKUTEN_DAT;

        /// <summary>
        /// TOKUTEN_SYOSETUMON_DATテーブル
        /// </summary>
        public TokutenSyosetumonDatModel TOKUTEN_SYOSETUMON_DAT;

        /// <summary>
        /// TOKUTEN_KANITAI_DATテーブル
        /// </summary>
        public TokutenKanitaiDatModel TOKUTEN_KANITAI_DAT;

        /// <summary>
        /// SINTAI_DATテーブル
        /// </summary>
        public SintaiDatModel SINTAI_DAT;

        /// <summary>
        /// SPORTS_TEST_DAT
        /// </summary>
        public SportsTestDatModel SPORTS_TEST_DAT;


        /// <summary>
        /// JIDO_SHUSEKI_DATテーブル
        /// </summary>
        public JidoShusekiDatModel JIDO_SHUSEKI_DAT;

        /// <summary>
        /// MONTHLY_JIDO_SHUSEKI_DATテーブル
        /// </summary>
        public MonthlyJidoShusekiDatModel MONTHLY_JIDO_SHUSEKI_DAT;

        /// <summary>
        /// SHUSEKI_DATテーブル
        /// </summary>
        public ShusekiDatModel SHUSEKI_DAT;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ShukeiDataContext()
        {
            // _ds comes from BaseDataContext; when it is already set, the existing source is
            // reused and no new connection string is built.
            if (_ds == null)
            {
                var dbPath = AppCache.GetInstance().BaseDbPath;
                _ds = new DbSource(DBNAME, dbPath);
                // Configures the new source before it is handed to the models below.
                _ds.SetConnectionString();
            }
            //全てのテーブルModelのインスタンスを生成する
            TANGEN_DAT = new TangenDatModel(_ds);
            // Each model stores the reference it is given, so all of them act on the source chosen
            // above.
            TANGEN_SYOSETUMON_DAT = new TangenSyosetumonDatModel(_ds);
            SINDANBUN_KANTEN_DAT = new SindanbunKantenDatModel(_ds);
            HYOKA_KIJYUN_DAT = new HyokaKijyunDatModel(_ds);
            KANITAI_HYOKA_DAT = new KanitaiHyokaDatModel(_ds);
            TOKUTEN_DAT = new TokutenDatModel(_ds);
            TOKUTEN_SYOSETUMON_DAT = new TokutenSyosetumonDatModel(_ds);
            TOKUTEN_KANITAI_DAT = new TokutenKanitaiDatModel(_ds);
            SINTAI_DAT = new SintaiDatModel(_ds);
            SPORTS_TEST_DAT = new SportsTestDatModel(_ds);
            JIDO_SHUSEKI_DAT = new JidoShusekiDatModel(_ds);
            MONTHLY_JIDO_SHUSEKI_DAT = new MonthlyJidoShusekiDatModel(_ds);
            SHUSEKI_DAT = new ShusekiDatModel(_ds);
        }

        /// <summary>
        /// 出欠データベースを移行する
        /// </summary>
        public void MigrationDbTable()
        {
            // Uses the same file name and folder as the constructor. Because the constructor
            // already fills _ds, a new source is made here only if _ds has become null since then,
            // and models built earlier keep the source they were given.
            if (_ds == null)
            {
                var dbPath = AppCache.GetInstance().BaseDbPath;
                _ds = new DbSource(DBNAME, dbPath);
                _ds.SetConnectionString();
            }
        }
    }
}
