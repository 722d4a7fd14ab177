/*
 * Supplies default custom-item settings for one kind of record. The constructor sets both
 * setteiProperty.CaptionName and CustomHeaderName to one fixed header string.
 * GetDefaultCustomTypeDataTypeList overrides the base method to return three fixed type entries.
 */
using System.Collections.Generic;
using System.Linq;
using zaltaZo.Data.Entities;
using zaltaZo.Base.Extensions;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;

namespace jalleNo.Settei.Logics
{
    /// <summary>
    /// 設定 - 総合的な学習の時間の記録の種別毎追加項目情報をデータソースを生成するビジネスロジック
    /// </summary>
    public class SetteiSogoGakusyuJikanTypeLogic : SetteiCustomTypeLogic, ISetteiSogoGakusyuJikanTypeLogic
    {
        /// <summary>
        /// Used for both the caption and the custom header name, so the two start out identical.
        /// </summary>
        private const string DefaultHeaderName = "総合的な学習の時間の記録の項目名";
        private SetteiProperty setteiProperty = new SetteiProperty();
         /// <summary>
        /// コンストラクターです。
        /// </summary>
        public SetteiSogoGakusyuJikanTypeLogic()
        {
            this.setteiProperty.CaptionName = DefaultHeaderName;
            this.CustomHeaderName = DefaultHeaderName;
        }
        /// <summary>
        /// 総合的な学習の時間の記録情報の種別毎追加データを取得する
        /// </summary>
        /// <returns>総合的な学習の時間の記録情報の種別毎追加項目データリスト</returns>
        public override List<UserCustomKomokuData> GetDefaultCustomTypeDataTypeList()
        {

            // Codes 1 to 3 each get an ORDERNO equal to the code. The names use a full-width space
            // between characters.
            UserCustomKomokuData[] data = {
                                            new UserCustomKomokuData() {CUSTOM_TYPE_CD = 1, CUSTOM_TYPE_NAME = "学習活動", ORDERNO = 1 },
                                            new UserCustomKomokuData() {CUSTOM_TYPE_CD = 2, CUSTOM_TYPE_NAME = "観　点", ORDERNO = 2 },
                                            new UserCustomKomokuData() {CUSTOM_TYPE_CD = 3, CUSTOM_TYPE_NAME = "評　価", ORDERNO = 3 }
                                        };

            // The array is built on each call, so every caller gets its own new list to change.
            return data.ToList();
        }
    }
}
