/*
 * Static helpers that turn viewpoint master rows and the current settings into display, input and
 * scoring decisions, and turn order strings into lists. JudgeBunkatuCd is the central lookup:
 * CalcBunkatuIdTotal and IsBunkatuKantenCd both classify a subject/viewpoint pair through it
 * before acting. ShouldShowKanten and IsUsedBunkatuCd decide from the subject code and the two
 * split switches in CurrentSettingValues. GetKantenTestOrder and ConvertWariateToKantenOrder build
 * ordered lists from stored strings. No state is kept between calls, and only CalcBunkatuIdTotal
 * changes its argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;

namespace jalleNo.Common.Logics
{
    // ------------------------------------------------------------
    // 観点IDヘルパー
    // ------------------------------------------------------------
    public class KantenIdHelper
    {
        /// <summary>
        /// 「主体的態度」の観点名を「態度」に変換する
        /// </summary>
        public static string ChangeKantenName(string kantenName)
        {
            // 指定された観点名の変換
            string kantenNameSetting = kantenName;
            // The match is exact, so only that one name is rewritten and every other name is
            // returned unchanged; a null kantenName throws because Equals is called on it.
            if (kantenName.Equals("主体的態度"))
            {
                // 「主体的態度」の場合、観点名を「態度」とする
                kantenNameSetting = "態度";
            }

            return kantenNameSetting;
        }

        /// <summary>
        /// 教科分離を考慮してチェックシートに表示する観点かどうかを判定する
        /// </summary>
        /// <param name="kanten">観点</param>
        /// <param name="setting">現在の設定</param>
        public static bool ShouldShowKanten(KantenHasTangenEachOfKantenData kanten, CurrentSettingValues setting)
        {
            // Each of the three checks below can only turn show to false, never back to true, so
            // their order does not change the result.
            bool show = true;

            // 基本的に観点区分が「教科分離」「思考・判断・表現観点分離」　のものは
            // 国語以外の教科では表示しない
            if (setting.KyokaCd != Constants.KyokaCdJapanese)
            {
                // For any subject other than Japanese, both Total codes are hidden whatever the
                // grade settings are.
                if (kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal ||
                    kanten.BUNKATU == BunkatuCd.ThinkingTotal)
                {
                    show = false;
                }
            }

            // 学年設定が「教科分離」の場合 かつ 観点区分が「知識・技能 観点分離」なら表示しない
            if (setting.DispKantenBunkatu == KANTEN_BUNKATU.BUNKATU)
            {
                // Example: Japanese with DispKantenBunkatu set to BUNKATU hides
                // KnowledgeAndSkillBunkatu and keeps KnowledgeAndSkillTotal; with it not set, the
                // else-if hides KnowledgeAndSkillTotal for every subject.
                if (kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillBunkatu && setting.KyokaCd == Constants.KyokaCdJapanese)
                {
                    show = false;
                }
            }
            else if (kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal)
            {
                // 学年設定で「教科分離」を「なし」に設定している場合、
                // 観点区分で「教科分離」になっているものは表示しない
                show = false;
            }

            // 学年設定が「観点分離」の場合 かつ 観点区分が「思考・判断・表現 観点分離」なら表示しない
            if (setting.DispKantenThinkBunkatu == KANTEN_BUNKATU.BUNKATU)
            {
                // With viewpoint split on, ThinkingBunkatu is hidden only for Japanese, mirroring
                // the knowledge rule above.
                if (kanten.BUNKATU == BunkatuCd.ThinkingBunkatu && setting.KyokaCd == Constants.KyokaCdJapanese)
                {
                    show = false;
                }
            }
            else if (kanten.BUNKATU == BunkatuCd.ThinkingTotal)
            {
                // 学年設定で「観点分離」を「なし」に設定している場合、
                // 観点区分で「観点分離」になっているものは表示しない
                show = false;
            }

            // Example: Japanese, DispKantenThinkBunkatu not BUNKATU, kanten ThinkingTotal: the
            // first check is skipped, the second does not match, the third hides it, so false is
            // returned.
            return show;
        }

        /// <summary>
        /// 観点ID master一覧から分割コードを判定する
        /// </summary>
        /// <param name="kyokaCd">教科コード</param>
        /// <param name="kantenCd">観点コード</param>
        /// <param name="kantenMaster">観点ID master一覧</param>
        /// <returns>分割コード</returns>
        public static BunkatuCd JudgeBunkatuCd(int kyokaCd, int kantenCd, List<KantenData> kantenMaster)
        {
            BunkatuCd ret;
            // The first row whose subject and viewpoint codes both match wins; with duplicates,
            // list order decides.
            var temp = kantenMaster
                .Where(x => x.KYOKA_CD == kyokaCd && x.KANTEN_CD == kantenCd)
                .FirstOrDefault();

            if (temp == null)
            {
                // An empty master or an unlisted pair is treated as an unsplit viewpoint rather
                // than an error.
                ret = BunkatuCd.NotBunkatu;
            }
            else
            {
                ret = temp.BUNKATU;
            }

            return ret;
        }

        /// <summary>
        /// 分割ID付きの単元compsに対し、要素を加算する
        /// 合計点を算出して返す
        /// </summary>
        /// <param name="tangen">対象単元comps</param>
        /// <param name="kyokaCd">対象教科コード</param>
        /// <param name="kantenCd">対象観点コード</param>
        /// <param name="haiten">観点配点</param>
        /// <param name="kantenMaster">観点ID master</param>
        /// <returns>合計点を加算した単元データ</returns>
        public static TangenData CalcBunkatuIdTotal(TangenData tangen, int kyokaCd, int kantenCd, int haiten, List<KantenData> kantenMaster)
        {
            // HaitenList is indexed by the constant viewpoint code, not by kantenCd. A null slot
            // starts at 0 before haiten is added: a null slot plus 5 gives 5, and a later 3 gives
            // 8. The else-if calls JudgeBunkatuCd a second time, scanning the master again.
            if (JudgeBunkatuCd(kyokaCd, kantenCd, kantenMaster) == BunkatuCd.ThinkingTotal)
            {
                // 思考観点分離の加算
                if (tangen.HaitenList[Constants.KantenCdThinking] == null)
                {
                    tangen.HaitenList[Constants.KantenCdThinking] = 0;
                }

                tangen.HaitenList[Constants.KantenCdThinking] += haiten;
            }
            else if (JudgeBunkatuCd(kyokaCd, kantenCd, kantenMaster) == BunkatuCd.KnowledgeAndSkillTotal)
            {
                // 知識観点分離の加算
                if (tangen.HaitenList[Constants.KantenCdKnowledgeAndSkill] == null)
                {
                    tangen.HaitenList[Constants.KantenCdKnowledgeAndSkill] = 0;
                }

                // KnowledgeAndSkillTotal rows are summed into the knowledge-and-skill slot, not a thinking
                // one; any other split code leaves the data unchanged.
                tangen.HaitenList[Constants.KantenCdKnowledgeAndSkill] += haiten;
            }

            // The same instance passed in is changed in place and returned.
            return tangen;
        }


        /// <summary>
        /// 対象の分割コードが観点別学習状況測定結果入力一覧で入力できるか確認する
        /// </summary>
        /// <param name="setting">現在の設定</param>
        /// <param name="bunkatuCd">分割コード</param>
        /// <returns>対象の分割コードが使用されていたらTrue</returns>
        public static bool IsUsedBunkatuCd(zaltaZo.Data.Entities.CurrentSettingValues setting, BunkatuCd bunkatuCd)
        {
            BunkatuCd[] useBunkatu;
            // Only the subject and DispKantenBunkatu decide; DispKantenThinkBunkatu is not read,
            // so the thinking codes follow the same switch. NotBunkatu is accepted in both
            // branches.
            if (setting.DispKantenBunkatu == KANTEN_BUNKATU.BUNKATU && setting.KyokaCd == Constants.KyokaCdJapanese)
            {
                useBunkatu = new BunkatuCd[] { BunkatuCd.NotBunkatu, BunkatuCd.KnowledgeAndSkillTotal, BunkatuCd.ThinkingTotal };
            }
            else
            {
                useBunkatu = new BunkatuCd[] { BunkatuCd.NotBunkatu, BunkatuCd.KnowledgeAndSkillBunkatu, BunkatuCd.ThinkingBunkatu };
            }

            return useBunkatu.Contains(bunkatuCd);
        }

        /// <summary>
        /// 観点Id master一覧から観点名が「知識・技能」もしくは「思考・判断・表現」かどうか判定する
        /// </summary>
        /// <param name="kyokaCd">教科コード</param>
        /// <param name="kantenCd">観点コード</param>
        /// <param name="kantenMaster">観点ID master一覧</param>
        /// <returns>対象の観点が分割された観点だったか</returns>
        public static bool IsBunkatuKantenCd(int kyokaCd, int kantenCd, List<KantenData> kantenMaster)
        {
            bool ret = false;
            var judge = JudgeBunkatuCd(kyokaCd, kantenCd, kantenMaster);
            // True only for the two Total codes; the Bunkatu codes and pairs missing from the
            // master (NotBunkatu) give false.
            ret = (judge == BunkatuCd.KnowledgeAndSkillTotal || judge == BunkatuCd.ThinkingTotal);
            return ret;
        }

        /// <summary>
        /// 単元問データから移動順を求める
        /// </summary>
        /// <param name="syosetumonData">単元問データ</param>
        /// <param name="kantenOrder">既定の観点並び順</param>
        /// <returns>移動順リスト</returns>
        public static List<string> GetKantenTestOrder(TANGEN_SYOSETUMON_DAT syosetumonData, string kantenOrder)
        {
            // 移動順リスト
            List<string> kantenTestOrder = new List<string>();

            if (syosetumonData != null)
            {
                // Each comma-separated entry holds the viewpoint before its first colon. Only
                // consecutive repeats are dropped: "1:a,1:b,2:c,1:d" gives ["1","2","1"], because
                // the first "1" is added before the loop and the later "1" differs from the
                // preceding "2".
                string[] singleData = syosetumonData.SYOSETUMON_DATA.Split(',');
                string kanten = String.Empty;
                if (singleData != null)
                {
                    // 観点の1つ目だけ先に 追加しておく
                    kanten = singleData[0].Split(':')[0];
                    kantenTestOrder.Add(kanten);
                }
                foreach (string data in singleData)
                {
                    // 観点リストが重複した時は追加しない
                    string splitData = data.Split(':')[0];
                    if (!kanten.Equals(splitData))
                    {
                        kantenTestOrder.Add(splitData);
                        kanten = splitData;
                    }
                }
            }
            else
            {
                // データが無ければ既定の観点並び順から作成する
                foreach (char kantenName in kantenOrder)
                {
                    // Without stored data, each character becomes one entry: "75413" gives
                    // ["7","5","4","1","3"].
                    kantenTestOrder.Add(kantenName.ToString());
                }
            }

            return kantenTestOrder;
        }

        /// <summary>
        /// 既定の観点並び順を、移動順リストに変換する
        /// 観点コードマスタ不要！単元問番号 ⇒ 観点コード
        /// 既定の観点並び順「75413」の場合、
        /// 「5」：単元問番号
        /// 「7」：該当する観点コード
        /// 観点名じゃないことに注意！！！
        /// ⇒ 観点名だと分割観点の特別な名称などの対応が大変になるため
        /// </summary>
        /// <param name="wariate">既定の観点並び順</param>
        /// <returns>移動順リスト</returns>
        public static List<int?> ConvertWariateToKantenOrder(string wariate)
        {
            var retKantenOrder = new List<int?>();
            foreach (char kanten in wariate)
            {
                // Each character must be a digit, otherwise Convert.ToInt32 throws a
                // FormatException. "75413" gives [7,5,4,1,3], and the entries are never null
                // despite the nullable element type.
                retKantenOrder.Add(Convert.ToInt32(kanten.ToString()));
            }
            return retKantenOrder;
        }

        /// <summary>
        /// 教科cdのものに分割知識・技能にする観点情報があるか
        /// </summary>
        public static bool IsKnowledgeAndSkillBunkatu(int kyokaCd, List<KantenData> kantenMaster)
        {
            bool ret = false;
            List<KantenData> masters = new List<KantenData>();
            // Only the given subject's rows count; with no rows for it the result is false.
            masters = kantenMaster.FindAll(q => q.KYOKA_CD == kyokaCd);
            ret = masters.Any(q => q.BUNKATU == BunkatuCd.KnowledgeAndSkillBunkatu);
            return ret;
        }

        /// <summary>
        /// 単元のKantenIdに「知識・技能（思考・判断・表現）分割」を
        /// 使っている物があるか
        /// </summary>
        public static bool IsTangenHasKantenKnowledgeAndSkillBunkatu(List<KantenData> kantenMaster)
        {
            bool ret = false;
            List<KantenData> masters = new List<KantenData>();
            // Unlike the neighbouring checks, this one is not limited to a subject: any row in the
            // list with KnowledgeAndSkillTotal and a non-null KANTEN_HAITEN makes it true.
            ret = kantenMaster.Any(q => q.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal && q.KANTEN_HAITEN != null);
            return ret;
        }

        /// <summary>
        /// Same rule as IsKnowledgeAndSkillBunkatu, but it looks for ThinkingBunkatu rows of the
        /// given subject.
        /// </summary>
        public static bool IsThinkingBunkatu(int kyokaCd, List<KantenData> kantenMaster)
        {
            bool ret = false;
            List<KantenData> masters = new List<KantenData>();
            masters = kantenMaster.FindAll(q => q.KYOKA_CD == kyokaCd);
            ret = masters.Any(q => q.BUNKATU == BunkatuCd.ThinkingBunkatu);
            return ret;
        }
    }
}
