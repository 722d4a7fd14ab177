/*
 * Forwards grid and data requests to a business-logic object built from a logic ID through
 * BLLogicLoader's factory. The constructor creates that object, and every method then uses it.
 * AddDataColumnLeft turns its column settings into grid columns through
 * FormCommonLogic.AddUnboundGridColumn, and the other two methods return its class-name list and
 * grid table unchanged.
 */
using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Enums;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace quateto.Common.Logics
{
    /// <summary>独自分類挿入画面のロジックをここに集めます。</summary>
    public class FrmInsertCustomBunreiLogic
    {
        /// <summary>業務ロジック</summary>
        protected IFrmInsertCustomBunreiLogic frmInsertCustomBunreiLogic = null;

        /// <summary>コンストラクタ。業務ロジックを生成します</summary>
        public FrmInsertCustomBunreiLogic(BLCLSID logicId)
        {
            // The factory result is cast to the interface; an object that does not implement it
            // makes this cast throw.
            frmInsertCustomBunreiLogic = (IFrmInsertCustomBunreiLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light)
        {
            List<AddGridColumnSetting> gridColumnSettings = frmInsertCustomBunreiLogic.AddDataColumnLeft();

            // enableDispFlg is !light, so light mode adds columns whose DispFlg is false, hidden,
            // and strips line breaks from new captions. The row height of 70 is set after the
            // columns, for all rows of the band.
            FormCommonLogic.AddUnboundGridColumn(gridColumnSettings, band, rightAdjust, !light, isTotal, light);
            band.Override.DefaultRowHeight = 70;
        }
        /// <summary>クラス名一覧を取得</summary>
        /// <param name="xmlFilePath">XMLファイルパス</param>
        /// <param name="gakunenCd">学年コード</param>
        /// <returns>存在するクラス名リスト</returns>
        public Dictionary<int, string> GetClassNameList(string xmlFilePath, int gakunenCd)
        {
            return frmInsertCustomBunreiLogic.GetClassNameList(xmlFilePath, gakunenCd);
        }
        /// <summary>グリッド表示用の独自分類データテーブルを作成します</summary>
        /// <param name="xmlFilePath">XMLファイルパス</param>
        /// <param name="gakunenCd">学年コード</param>
        /// <param name="classCd">クラスコード</param>
        /// <returns>独自分類項目特化データテーブル</returns>
        public DataTable CreateCustomBunreiForGridData(string xmlFilePath, int gakunenCd, int classCd)
        {
            return frmInsertCustomBunreiLogic.CreateCustomBunreiForGridData(xmlFilePath, gakunenCd, classCd);
        }
    }
}
