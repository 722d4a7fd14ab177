/*
 * Specialises the custom-item settings logic for the foreign-language activity record: it replaces
 * the header caption and the default item list, and keeps the base class's grid layout and XML
 * reading and writing.
 */
using System.Collections.Generic;
using System.Linq;
using NPOI.HSSF.UserModel;

using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;

using jalleNo.Common.Logics;

namespace jalleNo.Settei.Logics
{
    /// <summary>
    /// 外国語活動の記録項目設定画面設定
    /// </summary>
    public class SetteiGaikokugoKatudoTypeLogic : SetteiCustomTypeLogic , ISetteiGaikokugoKatudoTypeLogic
    {
        #region [fields]
        private const string DefaultHeaderName = "外国活動の記録の項目名";

        private SetteiProperty setteiProperty = new SetteiProperty();

        #endregion


        #region [コンストラクタ]
        /// <summary>
        /// ロジッククラスのデフォルトコンストラクタ
        /// </summary>
        public SetteiGaikokugoKatudoTypeLogic()
        {
            // The base constructor has already set the generic caption; overwriting it here
            // relabels the name column header and the validation caption.
            this.setteiProperty.CaptionName = DefaultHeaderName;
            this.CustomHeaderName = DefaultHeaderName;
        }
        #endregion

        #region [メソッド]
        /// <summary>
        /// 基本プログラムのデフォルトデータ
        /// </summary>
        /// <returns></returns>
        public override List<UserCustomKomokuData> GetDefaultCustomTypeDataTypeList()
        {
            // A single default item with code 1 and order 1; GetCustomTypeDataXML marks it enabled
            // when it copies the defaults for a grade.
            UserCustomKomokuData[] setteiValidateDatas = {
                new UserCustomKomokuData() {
                        CUSTOM_TYPE_CD = 1, 
                        CUSTOM_TYPE_NAME = "外国語活動の記録", 
                        ORDERNO = 1, 
                    },                                  
            };

            return setteiValidateDatas.ToList();
        }
        #endregion

    }
}
