using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using System.Collections.Generic;
using System.Linq;
using zaltaZo.Data.Models;


namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// アプリケーションで扱うデータ
    /// </summary>
    public class AppRecodeData
    {
        /// <summary>
        /// 科目データセット
        /// </summary>
        public List<KyokaData> KyokaData { get; set; }

        #region 担任クラスの科目データセット

        /// <summary>
        /// 学年毎の科目データセット（挨拶文の科目を取得するのに利用）
        /// </summary>
        public List<KyokaData> KyokaDataEachOfGakunen { get; set; }

        #endregion

        /// <summary>
        /// 自動コメント見出しデータセット
        /// </summary>
        public List<JIDO_DAT> JidoData { get; set; }

        /// <summary>
        /// 観点データセット
        /// </summary>
        public List<KantenData> KantenData { get; set; }
        /// <summary>
        /// CONFIG_INFO_DATテーブルの中身 データセット
        /// </summary>
        public List<CONFIG_INFO_DAT> ConfigInfoData { get; set; }
        /// <summary>
        /// 学期設定データ
        /// </summary>
        public List<GAKKI_SETTING_DAT> GakkiSettingData { get; set; }
        /// <summary>
        /// テスト設定データ
        /// </summary>
        public List<TEST_SETTING_DAT> TestSettingData { get; set; }
        /// <summary>
        /// クラス指定データ
        /// </summary>
        public List<CLASS_ASSIGN_DAT> ClassAssignData { get; set; }
        /// <summary>
        /// 担任クラスの自動コメント見出しデータセット
        /// </summary>
        public List<JIDO_DAT> InChargeJidoData { get; set; }
        /// <summary>
        /// 担任クラスの短コメント単元データセット
        /// </summary>
        public List<TANGEN_DAT> InChargeTangenData { get; set; }
        /// <summary>
        /// 担任クラスの短コメント単元詳説文データセット
        /// </summary>
        public List<TANGEN_SYOSETUMON_DAT> InChargeSyosetumonData { get; set; }
        /// <summary>
        /// 評価基準データセット
        /// </summary>
        public List<HYOKA_KIJYUN_DAT> HyokakijyunData { get; set; }
        /// <summary>
        /// 短コメント単元データセット
        /// </summary>
        public List<TANGEN_DAT> TangenData { get; set; }
        /// <summary>
        /// 短コメント単元詳説文章データセット
        /// </summary>
        public List<TANGEN_SYOSETUMON_DAT> TangenSyosetumonData { get; set; }
        /// <summary>
        /// 観点評価データ
        /// </summary>
        public List<KANITAI_HYOKA_DAT> KanitaiHyokaData { get; set; }
        /// <summary>
        /// 特記取込項目データ
        /// </summary>
        public List<TOKUTEN_DAT> TokutenData { get; set; }
        /// <summary>
        /// 特記取込項目データ詳説文章データ
        /// </summary>
        public List<TOKUTEN_SYOSETUMON_DAT> TokutenSyosetumonData { get; set; }
        /// <summary>
        /// 特記評価入力項目（観点評価）
        /// </summary>
        public List<TOKUTEN_KANITAI_DAT> TokutenKanitaiData { get; set; }
        /// <summary>
        /// カスタム通知表項目データ
        /// </summary>
        public List<CUSTOM_TUUTI_KOMOKU_DAT> CustomTuutiKomokuData { get; set; }
        /// <summary>
        /// 特記事項（通常）データ
        /// </summary>
        public List<DOUTOKU_DAT> DoutokuData { get; set; }
        /// <summary>
        /// 外国語活動データ
        /// </summary>
        public List<GAIKOKUGO_KATUDO_DAT> GaikokugoKatudoData { get; set; }
        /// <summary>
        /// 総合学習時間データ
        /// </summary>
        public List<SOGO_GAKUSYU_JIKAN_DAT> SogoGakusyuJikanData { get; set; }
        /// <summary>
        /// 学級活動データ
        /// </summary>
        public List<GAKUSYU_DAT> GakusyuData { get; set; }
        /// <summary>
        /// 行動データ
        /// </summary>
        public List<KODO_DAT> KodoData { get; set; }
        /// <summary>
        /// 特別活動データ
        /// </summary>
        public List<TOKUBETU_KATUDO_DAT> TokubetuKatudoData { get; set; }
        /// <summary>
        /// 総合所見
        /// </summary>
        public List<SOGO_SYOKEN_DAT> SogoSyokenData { get; set; }
        /// <summary>
        /// 出欠データ
        /// </summary>
        public List<SYUKKETU_DAT> SyukketuData { get; set; }
        /// <summary>
        /// 評定基準
        /// </summary>
        public List<HYOTEI_KIJYUN_DAT> HyoteikijyunData { get; set; }
        /// <summary>
        /// 要録評価基準
        /// </summary>
        public List<YOUROKU_HYOKA_KIJYUN_DAT> YourokuHyokakijyunData { get; set; }
        /// <summary>
        /// 身体の発育データ
        /// </summary>
        public List<SINTAI_DAT> SintaiData { get; set; }
        /// <summary>
        /// 運動能力テストデータ
        /// </summary>
        public List<SPORTS_TEST_DAT> SportsTestData { get; set; }
        /// <summary>
        /// J-CAN出力の自動コメント用見出しデータセット
        /// </summary>
        public List<JIDO_SHUSEKI_DAT> JidoShusekiData { get; set; }
        /// <summary>
        /// J-CAN出力の月別出席日数データセット
        /// </summary>
        public List<MONTHLY_JIDO_SHUSEKI_DAT> MonthlyShusekiData { get; set; }

        /// <summary>
        /// 通知表などの文字サイズの問題回避（フォント拡大縮小）するか？
        /// </summary>
        public bool IsInitLargeFontChange { get; set; }
        /// <summary>
        /// 通知表などの文字サイズを指定されたサイズでフォント拡大縮小するか？
        /// </summary>
        public bool IsLargeFontMode { get; set; }
        /// <summary>
        /// ブックマークページのデータ
        /// </summary>
        public List<BookmarkPage> MyBookmarkPage { get; set; }
        /// <summary>
        /// クラス評価欄の文章の自動作成モード
        /// </summary>
        public AUTO_HYOTEI_TYPE AutoHyoteiType { get; set; }
        /// <summary>
        /// 初期化しておきたい変数などはここで
        /// </summary>
        public AppRecodeData()
        {
            // Every list property stays null until it is assigned, so callers must load the data
            // before using the helpers below.
            this.IsLargeFontMode = false;
        }

        /// <summary>
        /// 科目名を取得する
        /// </summary>
        /// <param name="kyokaCd">科目コード</param>
        /// <returns>科目名</returns>
        public string GetKyokaName(int kyokaCd)
        {
            // kyokaCd must exist in KyokaData. FirstOrDefault gives null when nothing matches, and
            // the next line would then throw a NullReferenceException. With duplicate codes, the
            // first match wins.
            KyokaData retDat = this.KyokaData.FirstOrDefault(dat => dat.KYOKA_CD == kyokaCd);
            return retDat.KYOKA_NAME;
        }

        /// <summary>
        /// 担任クラスのデータを更新
        /// </summary>
        /// <param name="jidoList">自動コメントデータ</param>
        /// <param name="tangenList">短コメ単元名データ</param>
        /// <param name="syosetumonList">短コメ詳説文章データ</param>
        /// <param name="teacherCd">教員コード</param>
        public void UpdataInChargeData(
            List<JIDO_DAT> jidoList,
            List<TANGEN_DAT> tangenList,
            List<TANGEN_SYOSETUMON_DAT> syosetumonList,
            int? teacherCd)
        {
            // The three lists are replaced rather than appended to, so calling this again never
            // piles up rows from an earlier call.
            this.InChargeJidoData = new List<JIDO_DAT>();
            this.InChargeTangenData = new List<TANGEN_DAT>();
            this.InChargeSyosetumonData = new List<TANGEN_SYOSETUMON_DAT>();

            // クラス指定の担任しているクラス分繰り返す
            IEnumerable<CLASS_ASSIGN_DAT> inChargeClass = this.ClassAssignData.Where(dat => dat.TEACHER_CD == teacherCd);
            // Only classes whose TEACHER_CD equals teacherCd are used. A class listed twice for
            // the same teacher adds its rows twice.
            foreach (var classDat in inChargeClass)
            {
                // The input lists are never changed; the matching rows are copied into the
                // in-charge lists.
                this.InChargeJidoData.AddRange(jidoList.Where(dat => dat.CLASS_CD == classDat.CLASS_CD).ToList());
                this.InChargeTangenData.AddRange(tangenList.Where(dat => dat.CLASS_CD == classDat.CLASS_CD).ToList());
                this.InChargeSyosetumonData.AddRange(syosetumonList.Where(dat => dat.CLASS_CD == classDat.CLASS_CD).ToList());
            }
        }

        /// <summary>
        /// 担任クラスのデータを更新（短コメ詳説文のヘッダ文字列取得用）
        /// </summary>
        /// <param name="tangenList">短コメ単元名データ</param>
        /// <param name="syosetumonList">短コメ詳説文章データ</param>
        /// <param name="teacherCd">教員コード</param>
        public void UpdataInChargeData(
            List<TANGEN_DAT> tangenList,
            List<TANGEN_SYOSETUMON_DAT> syosetumonList,
            int? teacherCd)
        {
            // 担任クラスの単元、詳説文のデータを保持する(短コメ取込時の0件抑止などで使用する予定)
            this.InChargeTangenData = new List<TANGEN_DAT>();
            // Like the first overload, only classes whose TEACHER_CD equals teacherCd are used.
            this.InChargeSyosetumonData = new List<TANGEN_SYOSETUMON_DAT>();

            // クラス指定の担任しているクラス分繰り返す
            foreach (var classDat in this.ClassAssignData.Where(dat => dat.TEACHER_CD == teacherCd))
            {
                // ClassAssignData must already be loaded, or the loop throws. If it is empty, both
                // lists end up empty.
                this.InChargeTangenData.AddRange(tangenList.Where(dat => dat.CLASS_CD == classDat.CLASS_CD).ToList());
                this.InChargeSyosetumonData.AddRange(syosetumonList.Where(dat => dat.CLASS_CD == classDat.CLASS_CD).ToList());
            }
        }

        /// <summary>
        /// 担任クラスのデータを更新（自動コメ作成用）
        /// </summary>
        /// <param name="jidoList">自動コメントデータ</param>
        /// <param name="teacherCd">教員コード</param>
        public void UpdataInChargeData(List<JIDO_DAT> jidoList, int? teacherCd)
        {
            // 担任クラスのデータを保持する
            this.InChargeJidoData = new List<JIDO_DAT>();

            // クラス指定の担任しているクラス分繰り返す
            foreach (var classDat in this.ClassAssignData.Where(dat => dat.TEACHER_CD == teacherCd))
            {
                // Only classes whose TEACHER_CD equals teacherCd are used, so InChargeJidoData
                // covers just that teacher's classes.
                this.InChargeJidoData.AddRange(jidoList.Where(dat => dat.CLASS_CD == classDat.CLASS_CD).ToList());
            }
        }

        /// <summary>
        /// 担任クラスのデータを更新（短コメ単元名取得用）
        /// </summary>
        /// <param name="tangenList">短コメ単元名データ</param>
        /// <param name="teacherCd">教員コード</param>
        public void UpdataInChargeData(List<TANGEN_DAT> tangenList, int? teacherCd)
        {
            // 担任クラスの単元のデータを保持する
            this.InChargeTangenData = new List<TANGEN_DAT>();

            // クラス指定の担任しているクラス分繰り返す
            foreach (var classDat in this.ClassAssignData.Where(dat => dat.TEACHER_CD == teacherCd))
            {
                // Only InChargeTangenData is rebuilt. InChargeSyosetumonData keeps what the last
                // call set, so the two can get out of step.
                this.InChargeTangenData.AddRange(tangenList.Where(dat => dat.CLASS_CD == classDat.CLASS_CD).ToList());
            }
        }
    }
}
