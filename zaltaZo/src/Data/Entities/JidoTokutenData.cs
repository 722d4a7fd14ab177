/*
 * Carries one child's scores for a test unit, with full marks, scores and attainment kept in
 * dictionaries keyed 1 to 8, alongside totals and year-end test fields. The parameterless
 * constructor starts from an empty JidoData with every slot null. The TOKUTEN_DAT constructor
 * fills the unit code, the child code and the scores for the given keys, and sums those scores
 * into TOKUTEN_GOKEI. GetHaitenGokeiForTokuten reads TokutenList, HaitenList and KYOKA_CD together
 * and treats each key as a viewpoint code, so KYOKA_CD and HaitenList must be set before it is
 * called.
 */
using zaltaZo.Data.Models;
using System.Collections.Generic;
using System.Linq;

namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 児童得点情報を保持するクラス
    /// </summary>
    public class JidoTokutenData
    {
        /// <summary>
        /// データ処理の利便のため引数無しの
        /// </summary>
        public JidoTokutenData()
        {
            // A fresh JidoData lets callers set JidoData fields right away without a null check.
            JidoData = new JidoData();
            // All eight keys are seeded with null so reading any key from 1 to 8 never throws
            // KeyNotFoundException; null means no value yet.
            HaitenList = new Dictionary<int, int?>()
                    {
                        { 1 , null },
                        { 2 , null },
                        { 3 , null },
                        { 4 , null },
                        { 5 , null },
                        { 6 , null },
                        { 7 , null },
                        { 8 , null }
                    };
            // Same eight null slots; the other constructor writes scores into them.
            TokutenList = new Dictionary<int, int?>()
                    {
                        { 1 , null },
                        { 2 , null },
                        { 3 , null },
                        { 4 , null },
                        { 5 , null },
                        { 6 , null },
                        { 7 , null },
                        { 8 , null }
                    };
            // Attainment slots; neither constructor nor GetHaitenGokeiForTokuten writes them.
            TotatudoList = new Dictionary<int, int?>()
                    {
                        { 1 , null },
                        { 2 , null },
                        { 3 , null },
                        { 4 , null },
                        { 5 , null },
                        { 6 , null },
                        { 7 , null },
                        { 8 , null }
                    };
        }

        /// <summary>
        /// keyListは対象でKyokaCd
        /// </summary>
        /// <param name="keyList"></param>
        /// <param name="tokuten"></param>
        public JidoTokutenData(List<int> keyList, TOKUTEN_DAT tokuten)
        {
            // Only the unit code and child code come from the row; KYOKA_CD, GAKKI_CD and the rest
            // stay at their defaults until the caller sets them.
            TANGEN_CD = tokuten.TANGEN_CD;
            JidoData = new JidoData()
            {
                JIDO_CD = tokuten.JIDO_CD
            };
            // Full marks stay null here; GetHaitenGokeiForTokuten adds these values, so any
            // counted slot still null makes its result null.
            HaitenList = new Dictionary<int, int?>()
                    {
                        { 1 , null },
                        { 2 , null },
                        { 3 , null },
                        { 4 , null },
                        { 5 , null },
                        { 6 , null },
                        { 7 , null },
                        { 8 , null }
                    };
            TokutenList = new Dictionary<int, int?>()
                    {
                        { 1 , null },
                        { 2 , null },
                        { 3 , null },
                        { 4 , null },
                        { 5 , null },
                        { 6 , null },
                        { 7 , null },
                        { 8 , null }
                    };
            TotatudoList = new Dictionary<int, int?>()
                    {
                        { 1 , null },
                        { 2 , null },
                        { 3 , null },
                        { 4 , null },
                        { 5 , null },
                        { 6 , null },
                        { 7 , null },
                        { 8 , null }
                    };
            // The indexer setter adds keys outside 1 to 8 to TokutenList rather than rejecting
            // them; a repeated key is stored once but added to the total twice.
            foreach (var k in keyList)
            {
                TokutenList[k] = tokuten.GetTokuten(k);
                // TOKUTEN_GOKEI starts null, and ?? 0 lets the first add start from 0, with a
                // missing score counting as 0. Example: keys {1, 2} with scores 30 and null store
                // 30 and null and give a total of 30; an empty keyList leaves the total null.
                TOKUTEN_GOKEI = (TOKUTEN_GOKEI ?? 0) + (tokuten.GetTokuten(k) ?? 0);
            }
        }

        #region プロパティ

        /// <summary>
        /// 児童データを保持
        /// </summary>
        public JidoData JidoData { get; set; }

        /// <summary>
        /// 単元コード
        /// </summary>
        public string TANGEN_CD { get; set; }

        /// <summary>
        /// 単元順列コード
        /// </summary>
        public string TANGEN_JYUNKYO_CD { get; set; }

        /// <summary>
        /// 教科コード(KYOKA_CD)
        /// </summary>
        public int KYOKA_CD { get; set; }

        /// <summary>
        /// 学期コード
        /// </summary>
        public int GAKKI_CD { get; set; }

        /// <summary>
        /// テスト選択フラグを取得または設定する。
        /// </summary>        
        public bool SENTAKU_FLG { get; set; }

        /// <summary>
        /// 出欠情報
        /// </summary>        
        public byte SYUKKETU { get; set; }

        /// <summary>
        /// 配点
        /// </summary>        
        public Dictionary<int , int?> HaitenList { get; set; }

        /// <summary>
        /// 配点の合計
        /// </summary>
        public int? HAITEN_GOKEI { get; set; }

        /// <summary>
        /// 得点
        /// </summary>   
        public Dictionary<int , int?> TokutenList { get; set; }

        /// <summary>
        /// 得点の合計
        /// </summary>
        public int? TOKUTEN_GOKEI { get; set; }

        /// <summary>
        /// 到達度
        /// </summary>   
        public int? TOTATUDO { get; set; }

        /// <summary>
        /// Per-slot attainment, seeded with eight null keys by both constructors.
        /// </summary>
        public Dictionary<int , int?> TotatudoList { get; set; }

        public int? TOTATUDO_GOKEI { get; set; }

        /// <summary>
        /// 主な観点選択CDを取得または設定する。
        /// </summary>        
        public int? KANITAI_HYOKA_CD { get; set; }

        /// <summary>
        /// 評価
        /// </summary>   
        public int? HYOKA { get; set; }

        public string HYOKA_ABC { get; set; }

        public double? HyokaAverage { get; set; }

        /// <summary>
        /// 得点保守
        /// </summary>   
        public int? TOKUTEN { get; set; }

        /// <summary>
        /// 並び順を取得または設定する
        /// </summary>
        public int ORDERNO { get; set; }

        /// <summary>
        /// 観点コードを取得または設定する
        /// </summary>
        public int KANTEN_CD { get; set; }

        /// <summary>
        /// テスト種類コードを取得または設定する
        /// </summary>
        public int GT_TEST_TYPE_CD { get; set; }

        /// <summary>
        /// 学期末コードを取得または設定する。
        /// </summary>        
        public string GT_CD { get; set; }

        /// <summary>
        /// 学年コードを取得または設定する。
        /// </summary>        
        public int GT_GAKUNEN_CD { get; set; }

        /// <summary>
        /// 得点を取得または設定する。
        /// </summary>        
        public int? GT_TOKUTEN { get; set; }

        /// <summary>
        /// 到達度を取得または設定する。
        /// </summary>        
        public int? GT_TOTATUDO { get; set; }

        /// <summary>
        /// 配点を取得または設定する。
        /// </summary>        
        public int GT_HAITEN { get; set; }

        /// <summary>
        /// 並び順を取得または設定する。
        /// </summary>        
        public int GT_ORDERNO { get; set; }

        /// <summary>
        /// 項目コードを取得または設定する。
        /// </summary>        
        public int GT_ITEM_CD { get; set; }

        /// <summary>
        /// 項目分類コードを取得または設定する。
        /// </summary>        
        public int GT_BUNRUI_CD { get; set; }

        /// <summary>
        /// 項目種類コードを取得または設定する。
        /// </summary>        
        public int GT_RYOUIKI_CD { get; set; }

        /// <summary>
        /// 項目観点コードを取得または設定する。
        /// </summary>        
        public int GT_KANTEN_CD { get; set; }

        /// <summary>
        /// 項目形式コードを取得または設定する。
        /// </summary>        
        public int GT_KEISHIKI_CD { get; set; }

        /// <summary>
        /// 指定観点が教科の平均かどうか
        /// </summary>        
        public bool GT_IS_AVERAGE { get; set; }

        #endregion
        /// <summary>
        /// 得点簿での配点の計算
        /// </summary>
        /// <param name="kantenMst"></param>
        /// <returns></returns>
        public int? GetHaitenGokeiForTokuten( List<KantenData> kantenMst )
        {
            // Starting at 0 means that when no slot qualifies the result is 0, not null.
            int? result = 0;
            // Only slots holding a score count, so a slot with full marks but no score adds
            // nothing.
            foreach( KeyValuePair<int , int?> kvp in TokutenList.Where(t => t.Value.HasValue) ) {
                int kantenId = kvp.Key;
                {
                    // The key is matched as a viewpoint code within this object's KYOKA_CD; the
                    // first match is used, and a key with no master row is skipped.
                    KantenData m = kantenMst.FirstOrDefault(k => k.KYOKA_CD == KYOKA_CD && k.KANTEN_CD == kantenId);
                    if( m != null ) {
                        // Only total viewpoints and undivided ones add their full marks; the parts
                        // of a split viewpoint are left out.
                        if( m.BUNKATU == Enums.BunkatuCd.KnowledgeAndSkillTotal || m.BUNKATU == Enums.BunkatuCd.ThinkingTotal ||
                            m.BUNKATU == Enums.BunkatuCd.NotBunkatu ) {
                            // Example: scores at keys 1 and 3, both qualifying, with full marks of
                            // 50 and 50 give 100. If HaitenList[3] is null, the int? sum becomes
                            // null and stays null. A key beyond 1 to 8 in TokutenList has no
                            // HaitenList entry and throws here.
                            result = result + HaitenList[kantenId];
                        }
                    }
                }
            }
            return result;
        }
    }
    
}
