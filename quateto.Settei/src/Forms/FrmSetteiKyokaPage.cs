/*
 * Shows subjects as a checkbox grid for a subject-teacher choice and returns the marks. Callers
 * call SetDataOfSetteiKyoka first, then Init with the grade and the current marks, and after the
 * dialog closes they read getCheckedKyokaTable. gridData joins Init to the read-back: Init fills
 * it from the marks, the grid edits it, and the read turns checks back into "○" or null.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using quateto.Settei.Logics;
using zaltaZo.Data.Entities;

namespace quateto.Settei.Forms
{
    /// <summary>
    /// 専科担任の教科選択ダイアログ。学級設定画面から開かれ、チェックした教科を「○」で返す。
    /// </summary>
    public class FrmSetteiKyokaPage : Form
    {
        private readonly SetteiKyokaLogic setteiKyokaLogic = new SetteiKyokaLogic();
        private readonly UltraGrid ugdKyoka = new UltraGrid();
        private List<KyokaData> kyokaData = new List<KyokaData>();
        private DataTable gridData;

        public FrmSetteiKyokaPage()
        {
            this.Text = "教科の選択";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(240, 360);
            this.ugdKyoka.SetBounds(10, 10, 220, 300);
            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel };
            btnOk.SetBounds(40, 320, 80, 30);
            btnCancel.SetBounds(130, 320, 80, 30);
            this.Controls.AddRange(new Control[] { this.ugdKyoka, btnOk, btnCancel });
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }

        /// <summary>
        /// 選択肢となる教科を設定する
        /// </summary>
        public void SetDataOfSetteiKyoka(List<KyokaData> kyokaData)
        {
            // Null entries are dropped into a new list, so the grid never gets a null subject.
            this.kyokaData = kyokaData.FindAll(k => k != null);
        }

        /// <summary>
        /// グリッドを作り、現在の「○」を反映する
        /// </summary>
        public void Init(int gakunenCd, Dictionary<int, string> checkedKyoka)
        {
            // Columns are added to the band before the data source is set.
            this.setteiKyokaLogic.AddDataColumnOfSetteiKyoka(this.ugdKyoka.DisplayLayout.Bands[0], null, false, false);
            this.gridData = this.setteiKyokaLogic.CreateGridDataOfSetteiKyoka(this.kyokaData, gakunenCd);
            foreach (DataRow row in this.gridData.Rows)
            {
                string mark;
                // Only an existing "○" checks a row. For example, marks {3:"○", 5:null} check
                // subject 3 and leave subject 5 and any unlisted subject unchecked.
                row["KYOKA_CHECK"] = checkedKyoka.TryGetValue((int)row["KYOKA_CD"], out mark) && mark == "○";
            }
            this.ugdKyoka.DataSource = this.gridData;
        }

        /// <summary>
        /// 教科コードごとの選択結果（選択は「○」、未選択は null）
        /// </summary>
        public Dictionary<int, string> getCheckedKyokaTable()
        {
            var map = new Dictionary<int, string>();
            // Before Init runs there is no grid data, so an empty map is returned.
            if (this.gridData == null) return map;
            foreach (DataRow row in this.gridData.Rows)
            {
                // Every row gets an entry, including unchecked rows as null, so callers can clear
                // marks as well as set them.
                map[(int)row["KYOKA_CD"]] = (bool)row["KYOKA_CHECK"] ? "○" : null;
            }
            return map;
        }
    }
}
