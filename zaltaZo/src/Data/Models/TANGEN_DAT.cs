using zaltaZo.Common;
using System;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 単元データ
    /// </summary>
    [DbTableAttr(DbName = "ShukeiData")]
    public class TANGEN_DAT
    {
        /// <summary>
        /// クラスコード
        /// </summary>
        public int CLASS_CD { get; set; }
        /// <summary>
        /// 単元コード
        /// </summary>
        public string TANGEN_CD { get; set; }
        /// <summary>
        /// 単元準拠コード
        /// </summary>
        public string TANGEN_JYUNKYO_CD { get; set; }
        /// <summary>
        /// 単元名
        /// </summary>
        public string TANGEN_NAME { get; set; }
        /// <summary>
        /// 学年コード
        /// </summary>
        public int GAKUNEN_CD { get; set; }
        /// <summary>
        /// 学期コード
        /// </summary>
        public int GAKKI_CD { get; set; }
        /// <summary>
        /// 科目コード
        /// </summary>
        public int KYOKA_CD { get; set; }
        /// <summary>
        /// 発行社コード
        /// </summary>
        public int HAKKO_CD { get; set; }
        /// <summary>
        /// 準拠コード
        /// </summary>
        public int JYUNKYO_CD { get; set; }
        /// <summary>
        /// テスト種類CD
        /// </summary>
        public int TEST_TYPE_CD { get; set; }
        /// <summary>
        /// 小テスト可否CD
        /// </summary>
        public int TEST_OTHER_CD { get; set; }
        /// <summary>
        /// 回数
        /// </summary>
        public int KAISU { get; set; }
        /// <summary>
        /// 観点割当
        /// </summary>
        public string KANTEN_WARIATE { get; set; }
        /// <summary>
        /// 配点1
        /// </summary>
        public int? HAITEN_1 { get; set; }
        /// <summary>
        /// 配点2
        /// </summary>
        public int? HAITEN_2 { get; set; }
        /// <summary>
        /// 配点3
        /// </summary>
        public int? HAITEN_3 { get; set; }
        /// <summary>
        /// 配点4
        /// </summary>
        public int? HAITEN_4 { get; set; }
        /// <summary>
        /// 配点5
        /// </summary>
        public int? HAITEN_5 { get; set; }
        /// <summary>
        /// 配点6
        /// </summary>
        public int? HAITEN_6 { get; set; }
        /// <summary>
        /// 配点7
        /// </summary>
        public int? HAITEN_7 { get; set; }
        /// <summary>
        /// 配点8
        /// </summary>
        public int? HAITEN_8 { get; set; }
        /// <summary>
        /// 配点合計
        /// </summary>
        public int? HAITEN_GOKEI { get; set; }
        /// <summary>
        /// 観点分割
        /// </summary>
        public byte KANTEN_BUNKATU { get; set; }
        /// <summary>
        /// 重み
        /// </summary>
        public int OMOMI { get; set; }
        /// <summary>
        /// 自作
        /// </summary>
        public byte JISAKU { get; set; }
        /// <summary>
        /// 並び順
        /// </summary>
        public int ORDERNO { get; set; }
        /// <summary>
        /// 使用するかどうか
        /// </summary>
        public byte IS_USE { get; set; }
        /// <summary>
        /// 集計するかどうか
        /// </summary>
        public byte IS_SYUKEI { get; set; }
        /// <summary>
        /// ダウンロードコード
        /// </summary>
        public string DOWNLOAD_CD { get; set; }

        /// <summary>
        /// 割当番号の配点を返す
        /// </summary>
        public int? GetHaiten(int wariateNum)
        {
            // Slots 1 to 8 map to HAITEN_1..HAITEN_8; any other number, including 0 or a negative,
            // yields null rather than throwing, so callers cannot tell an unset slot from an
            // out-of-range one.
            switch (wariateNum)
            {
                case 1: return this.HAITEN_1;
                case 2: return this.HAITEN_2;
                case 3: return this.HAITEN_3;
                case 4: return this.HAITEN_4;
                case 5: return this.HAITEN_5;
                case 6: return this.HAITEN_6;
                case 7: return this.HAITEN_7;
                case 8: return this.HAITEN_8;
                default: return null;
            }
        }

        /// <summary>
        /// 割当番号の配点を設定し、値があれば観点割当に番号を加える
        /// </summary>
        public void SetHaiten(int wariateNum, int? value)
        {
            // An out-of-range slot number writes no HAITEN column, yet the steps below can still
            // append its digits to KANTEN_WARIATE when value has a value.
            switch (wariateNum)
            {
                case 1: this.HAITEN_1 = value; break;
                case 2: this.HAITEN_2 = value; break;
                case 3: this.HAITEN_3 = value; break;
                case 4: this.HAITEN_4 = value; break;
                case 5: this.HAITEN_5 = value; break;
                case 6: this.HAITEN_6 = value; break;
                case 7: this.HAITEN_7 = value; break;
                case 8: this.HAITEN_8 = value; break;
            }
            // A null KANTEN_WARIATE is normalised to empty so Contains and concatenation below
            // cannot throw.
            if (this.KANTEN_WARIATE == null)
            {
                this.KANTEN_WARIATE = string.Empty;
            }
            string numText = wariateNum.ToString();
            // The check is a substring test on the digit text, so each slot number is appended at
            // most once; for example "13" plus slot 3 stays "13". A number above 9 could match
            // digits from other slots, since "13" also contains "1".
            if (!this.KANTEN_WARIATE.Contains(numText) && value.HasValue)
            {
                // Numbers are appended in call order, not sorted: setting slot 3 then slot 1 gives
                // "31". Setting a slot back to null never removes its digit.
                this.KANTEN_WARIATE = this.KANTEN_WARIATE + numText;
            }
        }
    }
}
