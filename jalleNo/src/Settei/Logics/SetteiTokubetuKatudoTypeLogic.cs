/*
 * Supplies the special-activity settings logic. The constructor puts one default header text into
 * both a private SetteiProperty caption and the inherited CustomHeaderName, and an override
 * returns four built-in item types.
 */
using System.Collections.Generic;
using System.Linq;

using zaltaZo.Settei.Logics;
using zaltaZo.Data.Entities;

namespace jalleNo.Settei.Logics
{

    /// <summary>
    /// SetteiCustomTypeLogic
    /// </summary>
    public class SetteiTokubetuKatudoTypeLogic : SetteiCustomTypeLogic, ISetteiTokubetuKatudoTypeLogic
    {
        private const string DefaultHeaderName = "特別活動の項目名";
        SetteiProperty setteiProperty = new SetteiProperty();

        public SetteiTokubetuKatudoTypeLogic()
            : base()
        {
            // Both header values take the same constant, so changing the default here updates
            // both.
            this.setteiProperty.CaptionName = DefaultHeaderName;
            this.CustomHeaderName = DefaultHeaderName;
        }

        /// <summary>
        ///     デフォルトのカスタマイズ項目リストデータタイプ一覧を取得する。
        /// </summary>
        /// <returns>
        ///     カスタマイズ項目リスト。
        /// </returns>
        public override List<UserCustomKomokuData> GetDefaultCustomTypeDataTypeList()
        {
            // ORDERNO does not follow CUSTOM_TYPE_CD: code 3 has ORDERNO 2 and code 2 has ORDERNO
            // 3. All four entries start with IS_USE = 1.
            var defaultTypeDataList =
            new UserCustomKomokuData[] {
                    new UserCustomKomokuData{ CUSTOM_TYPE_CD = 1 , CUSTOM_TYPE_NAME = "学級活動" , ORDERNO = 1 , IS_USE = 1} ,
                    new UserCustomKomokuData{ CUSTOM_TYPE_CD = 2 , CUSTOM_TYPE_NAME = "クラブ活動" , ORDERNO = 3 , IS_USE = 1} ,
                    new UserCustomKomokuData{ CUSTOM_TYPE_CD = 3 , CUSTOM_TYPE_NAME = "児童会活動" , ORDERNO = 2 , IS_USE = 1} ,
                    new UserCustomKomokuData{ CUSTOM_TYPE_CD = 4 , CUSTOM_TYPE_NAME = "学校行事活動" , ORDERNO = 4 , IS_USE = 1} ,};
            // The array is rebuilt on every call, so each caller gets a separate list.
            return defaultTypeDataList.ToList();
        }

    }
}
