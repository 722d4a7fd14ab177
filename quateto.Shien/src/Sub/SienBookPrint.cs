/*
 * Screen that builds one book from several units. LoadGridData fills the upper grid with
 * explanatory text and a sample image, and the lower grid with the unit table. ClickCreatePrint
 * and ClickCopyData both collect the checked rows and call CreateSendData, which asks whether
 * pupil names are shown and builds one header and one pupil data set for all the rows. The first
 * sends the result to the print service; the second encrypts its JSON and shows it in
 * DataCopyDialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using quateto.Common.Controls.Main.Navi;
using quateto.Shien.Controls.Main.Navi;
using quateto.Shien.Forms;
using quateto.Shien.Logics;
using quateto.Shien.Properties;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using SienPrintLogicBase = jalleNo.Shien.Logics.SienPrintLogicBase;

namespace quateto.Shien.Controls.Main.Sub
{
    /// <summary>
    /// ブック生成: like the individual print, but the units checked in the 生成 column make one
    /// book, sent together (SienBookPrintLogic through the print wrapper).
    /// </summary>
    public class SienBookPrint : SienPrintBase
    {
        /// <summary>単元セル番号 (HAKKO_CD)</summary>
        private const int TANGEN_CELL_NUM = 5;

        /// <summary>
        /// The print wrapper is created with the book logic id, and the base gets the unit code
        /// cell number.
        /// </summary>
        public SienBookPrint(LeftNavi uctlLeftNavi, RightNaviSien uctlRightNavi)
            : base(new SienKobetsuPrintLogic(BLCLSID.SienBookPrintLogic), TANGEN_CELL_NUM)
        {
            this.AutoScaleMode = AutoScaleMode.Font;
            this.InitializeProperties("ブック生成", uctlLeftNavi, uctlRightNavi);
        }

        /// <summary>
        /// 画面にデータを表示する
        /// </summary>
        protected override bool LoadGridData()
        {
            try
            {
                ugdLeft.DataSource = new BindingSource(sienPrintLogic.GetExplanatoryText(Resources.SamplePrint), null);
                // Without a subject requirement, the subject code in the shared settings is reset
                // to 0 before the table is built, which also changes it for anything reading those
                // settings later.
                if (!hasNeedKyoka)
                {
                    _CurrentSettingValues.KyokaCd = 0;
                }
                DataTable dt = sienPrintLogic.GetTangenDataTable(GetCacheOfTangenData, _CurrentSettingValues, GetCacheOfJidoData, GetCacheOfTokutenData, GetCacheOfTokutenSyosetumonData, GetCacheOfTangenSyosetumonDataOfRaw);
                ugdLeftB.DataSource = new BindingSource(dt, null);
                // 現在の学期の採点済の単元にチェックを入れる
                this.SetupIsCreate();
                // The first row of the unit grid is activated only after the checks are set.
                this.ActivateRow(ugdLeftB.GetRow(ChildRow.First));
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The error is logged and rethrown wrapped, with the original as inner exception,
                // so this method never returns false.
                throw new ApplicationException("単元データの初期化に失敗しました。", ex);
            }
            return true;
        }

        /// <summary>
        /// 生成にチェックした単元。自作単元と未採点の単元は含めない。
        /// </summary>
        private List<DataRow> GetCheckedRows()
        {
            // A row counts only if IS_CREATE holds a bool true (DBNull is skipped), its unit code
            // cell is not JISAKU_TANGEN, and STATUS is not the unscored status; casting cell 5 to
            // int throws if it holds anything but an int.
            return ((DataTable)((BindingSource)ugdLeftB.DataSource).DataSource).Rows.Cast<DataRow>()
                .Where(r => r["IS_CREATE"] is bool && (bool)r["IS_CREATE"]
                            && (int)r[TANGEN_CELL_NUM] != JISAKU_TANGEN
                            && !SienPrintLogicBase.GRID_STATUS_UNSCORED.Equals(r["STATUS"]))
                .ToList();
        }

        /// <summary>
        /// 送信データを作成する。児童名を表示するか尋ね、キャンセルなら null。
        /// </summary>
        private bool CreateSendData(List<DataRow> rows, out SendHeaderData hd, out SendJidoData jd)
        {
            hd = null;
            jd = null;
            // Yes includes pupil names and any other non-cancel answer leaves them out; Cancel
            // returns false with both outputs null.
            var result = AskShowJidoNameMsgBox();
            if (result == DialogResult.Cancel)
            {
                return false;
            }
            // The header comes from the first row only, with the row count as the unit count; both
            // callers check first that rows is not empty, since rows[0] would throw on an empty
            // list.
            hd = sienPrintLogic.CreateSendData(rows[0], this.GetNendo(), rows.Count);
            jd = sienPrintLogic.CreateSendingJidoData(result == DialogResult.Yes, GetCacheOfTangenData, GetCacheOfTokutenData,
                GetCacheOfJidoData, GetCacheOfTokutenSyosetumonData, GetCacheOfTangenSyosetumonDataOfRaw, rows, _CurrentSettingValues);
            return true;
        }

        /// <summary>
        /// ブック生成
        /// </summary>
        protected override void ClickCreatePrint()
        {
            var rows = GetCheckedRows();
            if (rows.Count == 0)
            {
                this.ShowInformationMessage("生成する単元にチェックを入れてください");
                return;
            }
            SendHeaderData hd;
            SendJidoData jd;
            // && short-circuits, so a cancelled dialog sends nothing and shows no message; the
            // message appears only when a send was tried and returned false.
            if (CreateSendData(rows, out hd, out jd) && sienPrintLogic.PostPrintData(BLCLSID.SienBookPrintLogic, hd, jd) == false)
            {
                this.ShowInformationMessage("プリントデータ送信に失敗しました");
            }
        }

        /// <summary>
        /// データコピー
        /// </summary>
        protected override void ClickCopyData()
        {
            var rows = GetCheckedRows();
            SendHeaderData hd;
            SendJidoData jd;
            // Unlike ClickCreatePrint, an empty selection simply does nothing here and shows no
            // message.
            if (rows.Count > 0 && CreateSendData(rows, out hd, out jd))
            {
                string cryptData = sienPrintLogic.CreateCryptData(sienPrintLogic.GetJsonData(hd, jd));
                // The dialog shows the cell after the unit code (index 6) and TANGEN_NAME of the
                // first checked row, and it is shown modally.
                new DataCopyDialog(cryptData, rows[0][TANGEN_CELL_NUM + 1].ToString(), rows[0]["TANGEN_NAME"].ToString()).ShowDialog();
            }
        }
    }
}
