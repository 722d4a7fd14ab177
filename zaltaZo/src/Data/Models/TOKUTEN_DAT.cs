/*
 * Holds one score row for a child, class, grade, subject and unit, with up to eight nullable
 * scores, a nullable total and a byte attendance flag. GetTokuten lets callers read the eight
 * scores by a 1-based number instead of by property. Copy makes a separate row that can be changed
 * without touching the source. Nothing here computes TOKUTEN_GOKEI or checks it against the eight
 * scores; it is stored and copied as given.
 */
namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 得点データテーブルエンティティ
    /// </summary>
    [DbTableAttr(DbName="ShukeiData")]
    public class TOKUTEN_DAT
    {
        /// <summary>
        /// 単元コード
        /// </summary>
        public string TANGEN_CD { get; set; }

        /// <summary>
        /// 単元順強コード
        /// </summary>
        public string TANGEN_JYUNKYO_CD { get; set; }

        /// <summary>
        /// クラスコード
        /// </summary>
        public int CLASS_CD { get; set; }

        /// <summary>
        /// 児童コード
        /// </summary>
        public int JIDO_CD { get; set; }

        /// <summary>
        /// 学年コード
        /// </summary>
        public int GAKUNEN_CD { get; set; }

        /// <summary>
        /// 教科コード
        /// </summary>
        public int KYOKA_CD { get; set; }

        /// <summary>
        /// 得点1
        /// </summary>
        public int? TOKUTEN_1 { get; set; }

        /// <summary>
        /// 得点2
        /// </summary>
        public int? TOKUTEN_2 { get; set; }

        /// <summary>
        /// 得点3
        /// </summary>
        public int? TOKUTEN_3 { get; set; }

        /// <summary>
        /// 得点4
        /// </summary>
        public int? TOKUTEN_4 { get; set; }

        /// <summary>
        /// 得点5
        /// </summary>
        public int? TOKUTEN_5 { get; set; }

        /// <summary>
        /// 得点6
        /// </summary>
        public int? TOKUTEN_6 { get; set; }

        /// <summary>
        /// 得点7
        /// </summary>
        public int? TOKUTEN_7 { get; set; }

        /// <summary>
        /// 得点8
        /// </summary>
        public int? TOKUTEN_8 { get; set; }

        /// <summary>
        /// 得点合計
        /// </summary>
        public int? TOKUTEN_GOKEI { get; set; }

        /// <summary>
        /// 出欠あり
        /// </summary>
        public byte IS_SYUKKETU { get; set; }

        /// <summary>
        /// 指定評価得点を取得
        /// </summary>
        /// <param name="wariateNum"></param>
        /// <returns>指定された評価得点を返す</returns>
        public int? GetTokuten(int wariateNum)
        {
            // Maps 1 to 8 straight onto TOKUTEN_1 to TOKUTEN_8, so GetTokuten(3) returns
            // TOKUTEN_3. Any other value, such as 0, 9 or a negative number, falls to default and
            // returns null. The caller sees that null exactly like an unset score, so check the
            // range first if the two cases must be told apart.
            switch (wariateNum)
            {
                case 1: return TOKUTEN_1;
                case 2: return TOKUTEN_2;
                case 3: return TOKUTEN_3;
                case 4: return TOKUTEN_4;
                case 5: return TOKUTEN_5;
                case 6: return TOKUTEN_6;
                case 7: return TOKUTEN_7;
                case 8: return TOKUTEN_8;
                default: return null;
            }
        }

        /// <summary>
        /// コピーメソッド
        /// </summary>
        /// <returns>コピーされた行</returns>
        public TOKUTEN_DAT Copy()
        {
            // Copies all sixteen properties. Each is a value type or a string, and strings cannot
            // be changed in place, so later edits to either row never show up in the other. A
            // property added to the class must also be added here, or the copy will hold that
            // property's default value.
            return new TOKUTEN_DAT()
            {
                CLASS_CD = this.CLASS_CD,
                GAKUNEN_CD = this.GAKUNEN_CD,
                IS_SYUKKETU = this.IS_SYUKKETU,
                JIDO_CD = this.JIDO_CD,
                KYOKA_CD = this.KYOKA_CD,
                TANGEN_CD = this.TANGEN_CD,
                TANGEN_JYUNKYO_CD = this.TANGEN_JYUNKYO_CD,
                TOKUTEN_1 = this.TOKUTEN_1,
                TOKUTEN_2 = this.TOKUTEN_2,
                TOKUTEN_3 = this.TOKUTEN_3,
                TOKUTEN_4 = this.TOKUTEN_4,
                TOKUTEN_5 = this.TOKUTEN_5,
                TOKUTEN_6 = this.TOKUTEN_6,
                TOKUTEN_7 = this.TOKUTEN_7,
                TOKUTEN_8 = this.TOKUTEN_8,
                TOKUTEN_GOKEI = this.TOKUTEN_GOKEI
            };
        }
    }
}
