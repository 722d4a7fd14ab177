/*
 * Runs a dialog where the user edits the subject names in a grid and the symbols used for the A, B
 * and C grades, then picks one of three export kinds and a destination. The caller first hands in
 * stored symbols and subjects through SetDataOfExcelSymbol and SetDataOfExcelKyoka, then calls
 * Init. Init builds the grid columns, fills the text boxes and binds a DataTable from
 * ExportC4thLogic to the grid. Each export button records saveExcelType, validates the inputs,
 * asks for a path and closes with DialogResult.OK. The results are then available through
 * saveTargetPath, saveExcelType, GetHyokaSymbolData, GetGridDataOfC4thKyokaData and IsValueEdit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using quateto.Common.Forms;
using quateto.TsuchihyoInput.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.TsuchihyoInput.Logics;

namespace quateto.TsuchihyoInput.Forms
{
    public partial class FrmC4thExcelConvert : FrmBase
    {
        /// <summary>
        /// Export kind set by the button that closed the dialog. C4TH and GRID lead to a save-file
        /// path, while CSV leads to a folder path.
        /// </summary>
        public enum SAVE_C4TH_EXCEL_TYPE
        {
            C4TH = 1, GRID = 2, CSV = 3
        };
        #region 定数
        /// <summary>
        /// Byte limit for each grid name, counted in Shift_JIS. A full-width character takes two
        /// bytes, so the user sees this limit as 20 full-width characters.
        /// </summary>
        const int ___INPUT_MAX_LENGTH = 40;
        #endregion

        #region フィールド
        /// <summary>
        /// Symbols handed in before Init. SetValueToTextBoxOfExcelSymbol copies them into the three
        /// text boxes, and when the list is null the boxes keep their designer text.
        /// </summary>
        private List<HyokaSymbolData> _excelSymbol;
        /// <summary>
        /// Subjects handed in before Init. LoadData passes them, with the grade code, to
        /// ExportC4thLogic to build the grid table.
        /// </summary>
        private List<KyokaData> _excelKyoka;
        /// <summary>
        /// Table bound to the grid through a BindingSource, so committed cell edits land in its
        /// rows. GetGridDataOfC4thKyokaData reads the rows from this table, not from the grid.
        /// </summary>
        private DataTable _dtGridDataOfC4thKyokaData;

        ExportC4thLogic ExportC4thLogic = new ExportC4thLogic();

        //入力情報変更フラグ
        private bool _isEdit = false;

        /// <summary>
        /// Chooses the wording of the name-length error message, naming either an item name or a
        /// subject name.
        /// </summary>
        public bool _isKodoC4th = false;
        #endregion
        /// <summary>
        /// Destination chosen on export: the picked file path for C4TH and GRID, or the created
        /// subfolder for CSV.
        /// </summary>
        public string saveTargetPath { set; get; }
        /// <summary>
        /// Passed to the save dialog by GetSaveTargetPath as the suggested file name.
        /// </summary>
        public string saveFileName { set; get; }
        public SAVE_C4TH_EXCEL_TYPE saveExcelType { set; get; }
        #region コンストラクタ
        /// <summary>
        /// Only the four buttons are wired here. The grid and text-box change handlers are attached
        /// later, at the end of Init.
        /// </summary>
        public FrmC4thExcelConvert()
        {
            InitializeComponent();

            btnC4thExcelOut.Click += new EventHandler(btnC4thExcelOut_Click);
            btnExcelOut.Click += new EventHandler(btnExcelOut_Click);
            btnCSVOut.Click += new EventHandler(btnCSVOut_Click);
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
        }

        #endregion

        /// <summary>
        /// Order matters: columns are built first, then data is loaded and bound, and the change
        /// handlers are attached last. Because of this, filling the text boxes and binding the
        /// table does not set the edit flag.
        /// </summary>
        public void Init(int gakunenCd)
        {
            this.SetupGrid();

            this.LoadData(gakunenCd);

            this.ugdKyoka.AfterCellUpdate += new CellEventHandler(this.ugdKyoka_AfterCellUpdate);
            this.ugdKyoka.CellChange += new CellEventHandler(this.ugdKyoka_CellChange);
            this.tbxHyokaA.ValueChanged += new EventHandler(this.tbxHyoka_ValueChanged);
            this.tbxHyokaB.ValueChanged += new EventHandler(this.tbxHyoka_ValueChanged);
            this.tbxHyokaC.ValueChanged += new EventHandler(this.tbxHyoka_ValueChanged);
        }

        private void ugdKyoka_CellChange(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key.StartsWith("KYOKA_C4TH_NAME"))
            {
                UltraGrid grid = (UltraGrid)sender;
            }
        }

        /// <summary>
        /// Marks the form as edited when a committed cell's text differs from its original.
        /// Changing a value back to its original does not clear the flag, and no shown code resets
        /// it.
        /// </summary>
        private void ugdKyoka_AfterCellUpdate(object sender, CellEventArgs e)
        {
            if (e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
            {
                this._isEdit = true;
            }
        }

        public void tbxHyoka_ValueChanged(object sender, EventArgs e)
        {
            this._isEdit = true;
        }

        public bool IsValueEdit()
        {
            return this._isEdit;
        }

        /// <summary>
        /// Builds three fresh records keyed A, B and C, in that order, from the trimmed text-box
        /// values. An empty box yields an empty symbolValue.
        /// </summary>
        public List<HyokaSymbolData> GetHyokaSymbolData()
        {
            List<HyokaSymbolData> resultList = new List<HyokaSymbolData>();
            HyokaSymbolData dataRecord = new HyokaSymbolData();

            dataRecord.symbolKey = "A";
            dataRecord.symbolValue = this.tbxHyokaA.Text.Trim();
            resultList.Add(dataRecord);

            dataRecord = new HyokaSymbolData();
            dataRecord.symbolKey = "B";
            dataRecord.symbolValue = this.tbxHyokaB.Text.Trim();
            resultList.Add(dataRecord);

            dataRecord = new HyokaSymbolData();
            dataRecord.symbolKey = "C";
            dataRecord.symbolValue = this.tbxHyokaC.Text.Trim();
            resultList.Add(dataRecord);

            return resultList;
        }

        /// <summary>
        /// Turns each row of the bound table into a KyokaData, parsing the code as an int and
        /// converting KYOKA_CHECK into IsOutput.
        /// </summary>
        public List<KyokaData> GetGridDataOfC4thKyokaData()
        {
            List<KyokaData> resultList = new List<KyokaData>();

            try
            {
                foreach(DataRow row in this._dtGridDataOfC4thKyokaData.Rows)
                {
                    int kyokaCd= int.Parse(row["KYOKA_CD"].ToString());
                    string kyokaC4thName = row["KYOKA_C4TH_NAME"].ToString();
                    var dataRecord = new KyokaData
                    {
                        KYOKA_CD = kyokaCd,
                        KYOKA_C4TH_NAME = kyokaC4thName,
                        IsOutput = Convert.ToBoolean(row["KYOKA_CHECK"])
                    };
                    resultList.Add(dataRecord);
                }
            }
            catch (Exception ex)
            {
                // A row that fails to convert is logged and ends the loop, so the returned list
                // holds only the rows converted before it.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return resultList;
        }

        public void SetDataOfExcelSymbol(List<HyokaSymbolData> data)
        {
            this._excelSymbol = data;
        }

        public void SetDataOfExcelKyoka(List<KyokaData> data)
        {
            this._excelKyoka = data;
        }

        /// <summary>
        /// Looks up each key with FirstOrDefault and copies its symbolValue into the matching box.
        /// </summary>
        public void SetValueToTextBoxOfExcelSymbol()
        {
            if(this._excelSymbol!=null)
            {
                this.tbxHyokaA.Text = this._excelSymbol.FirstOrDefault(q => q.symbolKey == "A").symbolValue;
                this.tbxHyokaB.Text = this._excelSymbol.FirstOrDefault(q => q.symbolKey == "B").symbolValue;
                this.tbxHyokaC.Text = this._excelSymbol.FirstOrDefault(q => q.symbolKey == "C").symbolValue;
            }
        }

        /// <summary>
        /// Refills the symbol boxes, rebuilds the table from _excelKyoka and the grade code, and
        /// rebinds the grid to it through a new BindingSource.
        /// </summary>
        public void LoadData(int gakunenCd)
        {
            SetValueToTextBoxOfExcelSymbol();
            this._dtGridDataOfC4thKyokaData = ExportC4thLogic.CreateGridDataOfC4thKyoka(this._excelKyoka, gakunenCd);
            this.ugdKyoka.DataSource = new BindingSource(this._dtGridDataOfC4thKyokaData, null);
        }

        /// <summary>
        /// Export sequence: record the kind, validate, ask for a path, then close with OK. If a
        /// check fails or the dialog returns null, the form stays open with saveExcelType already
        /// changed.
        /// </summary>
        public void btnC4thExcelOut_Click(object sender, EventArgs e)
        {
            this.saveExcelType = SAVE_C4TH_EXCEL_TYPE.C4TH;
            if (_ValidateSaveData() == false)
            {
                return;
            }
            saveTargetPath = GetSaveTargetPath();
            if (saveTargetPath == null)
            {
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
        public void btnExcelOut_Click(object sender, EventArgs e)
        {
            this.saveExcelType = SAVE_C4TH_EXCEL_TYPE.GRID;
            if (_ValidateSaveData() == false)
            {
                return;
            }
            saveTargetPath = GetSaveTargetPath();
            if (saveTargetPath == null)
            {
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Names a subfolder after the term, so a term name X gives X成績データ. The folder is created
        /// under the chosen folder and stored as saveTargetPath; CreateDirectory does nothing if it
        /// already exists.
        /// </summary>
        public void btnCSVOut_Click(object sender, EventArgs e)
        {
            FrmC4thExcelConvert frmExcelConvert = new FrmC4thExcelConvert();
            string fileName = string.Format("{0}成績データ", _hanamaruCache.LeftNaviInfo.GAKKI_NAME);
            this.saveExcelType = SAVE_C4TH_EXCEL_TYPE.CSV;

            if (this._ValidateSaveData() == false)
            {
                return;
            }
            this.saveTargetPath = this.GetSaveTargetPathForCSV(fileName);
            if (this.saveTargetPath == null)
            {
                return;
            }
            var DirPathForCSV = Path.Combine(this.saveTargetPath, fileName);
            Directory.CreateDirectory(DirPathForCSV);
            this.saveTargetPath = DirPathForCSV;
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Closes without setting DialogResult here; the designer already gives this button
        /// DialogResult.Cancel, and saveTargetPath ends up null.
        /// </summary>
        public void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
            this.saveTargetPath = null;
        }
        /// <summary>
        /// Opens the save dialog on the desktop, with saveFileName as the suggested name and .xls
        /// as the default extension. The callers treat a null result as a cancel.
        /// </summary>
        public string GetSaveTargetPath()
        {
            string saveFilePath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory); //デフォルトのデスクトップ選択
            saveFilePath = Util.GetSaveFileName(saveFilePath, this.saveFileName, ".xls", "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*");
            return saveFilePath;
        }

        /// <summary>
        /// Builds a three-line explanation naming the subfolder and the per-subject file pattern
        /// from the class and term names. It shows this through the folder picker and returns the
        /// chosen folder.
        /// </summary>
        public string GetSaveTargetPathForCSV(string dirName)
        {
            var _explainMessage = string.Format("{0}{1}", "選択フォルダに以下を出力します。", Environment.NewLine);
            _explainMessage = string.Format("{0}サブフォルダー：【{1}】{2}", _explainMessage, dirName, Environment.NewLine);
            _explainMessage = string.Format("{0}ファイル：【{1}_{2}_(教科名).csv】※サブフォルダーに出力",
                _explainMessage, _hanamaruCache.LeftNaviInfo.CLASS_NAME, _hanamaruCache.LeftNaviInfo.GAKKI_NAME);

            return Util.SelectFolder(_explainMessage);
        }
        /// <summary>
        /// Checks every grid name first, stopping at the first bad row and putting its cell into
        /// edit mode with the text selected. It then checks the symbols, and the else-if chain
        /// reports only the first of A, B and C that fails.
        /// </summary>
        private bool _ValidateSaveData()
        {
            bool result = true;
            try
            {
                //--教科C4thリスト--
                foreach (UltraGridRow row in this.ugdKyoka.Rows)
                {
                    UltraGridCell checkCell = row.Cells["KYOKA_C4TH_NAME"];
                    // Holds the text of the KYOKA_C4TH_NAME cell, which is what the length check
                    // measures.
                    string kyokaCD = row.Cells["KYOKA_C4TH_NAME"].Text;

                    if (_IsEffectiveGridActiveValue(checkCell, kyokaCD, true) == false)
                    {
                        ugdKyoka.ActiveRow = row;
                        this.ugdKyoka.ActiveCell = checkCell;
                        this.ugdKyoka.PerformAction(UltraGridAction.EnterEditMode);
                        this.ugdKyoka.ActiveCell.SelectAll();

                        result = false;
                        break;
                    }
                }

                // Each symbol may be empty or take at most 2 Shift_JIS bytes. A single full-width
                // mark such as ◎ is 2 bytes and passes.
                if (!CheckByteLength(this.tbxHyokaA.Text, 2))
                {
                    this.ShowNotifyErrorMessage("評価基準Ａの値が不正です");
                    result = false;
                }
                else if (!CheckByteLength(this.tbxHyokaB.Text, 2))
                {
                    this.ShowNotifyErrorMessage("評価基準Ｂの値が不正です");
                    result = false;
                }
                else if (!CheckByteLength(this.tbxHyokaC.Text, 2))
                {
                    this.ShowNotifyErrorMessage("評価基準Ｃの値が不正です");
                    result = false;
                }
            }
            catch(Exception ex)
            {
                // An exception is logged rather than rethrown, and result keeps the value it had
                // when the exception was raised.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }
        /// <summary>
        /// Widens columns 2 and 3 to a fixed 160–162 pixels, the form by 175 pixels and the grid
        /// area by 172 pixels. It shifts the right-hand controls by 172 pixels, hides the Excel and
        /// CSV buttons and moves Cancel into the Excel button's shifted slot.
        /// </summary>
        public void changeControlForHyokaKodoYourokuItiran()
        {
            try
            {
                int columnWidth = 160;
                this.ugdKyoka.DisplayLayout.Bands[0].Columns[2].MinWidth = columnWidth;
                this.ugdKyoka.DisplayLayout.Bands[0].Columns[3].MinWidth = columnWidth;
                this.ugdKyoka.DisplayLayout.Bands[0].Columns[2].MaxWidth = columnWidth + 2;
                this.ugdKyoka.DisplayLayout.Bands[0].Columns[3].MaxWidth = columnWidth + 2;
                this.ugdKyoka.DisplayLayout.Bands[0].Columns[2].Width = columnWidth + 1;
                this.ugdKyoka.DisplayLayout.Bands[0].Columns[3].Width = columnWidth + 1;

                this.ugdKyoka.DisplayLayout.RowScrollRegions[0].Scrollbar = Scrollbar.Show;

                int addWidth = 175;
                //--form,leftPnlの幅--
                this.Size = new Size(this.Size.Width + (addWidth), this.Size.Height);
                //--中の項目の位置変更
                this.ultraGroupBox2.Size = new Size(this.ultraGroupBox2.Size.Width + (addWidth - 3), this.ultraGroupBox2.Size.Height);
                this.ugdKyoka.Size = new Size(this.ugdKyoka.Size.Width + (addWidth - 3), this.ugdKyoka.Size.Height);
                this.ultraGroupBox1.Location = new Point(this.ultraGroupBox1.Location.X + (addWidth - 3), this.ultraGroupBox1.Location.Y);
                this.btnC4thExcelOut.Location = new Point(this.btnC4thExcelOut.Location.X + (addWidth - 3), this.btnC4thExcelOut.Location.Y);
                // Cancel takes the Excel button's X plus 172 and that button's Y of 209, filling
                // the gap left by the hidden button.
                this.btnCancel.Location = new Point(this.btnExcelOut.Location.X + (addWidth - 3), this.btnExcelOut.Location.Y);
                //--非表示
                this.btnExcelOut.Visible = false;
                this.btnCSVOut.Visible = false;
                this.ultraGroupBox2.Text = "項目名の変更";
                this.ugdKyoka.Rows[2].Cells[2].Column.Header.Caption = "項目名";
            }
            catch
            {
                // Reached when any indexing above fails, for example with fewer than four columns
                // or three rows. The group box caption then shows the band count and the first
                // band's column count.
                this.ultraGroupBox2.Text = this.ugdKyoka.DisplayLayout.Bands.Count.ToString() + " , " + this.ugdKyoka.DisplayLayout.Bands[0].Columns.Count;
            }
        }
        #region リフレクション対応箇所

        /// <summary>
        /// Styles the grid as fixed-height, non-selectable and non-resizable, with light-cyan
        /// headers and IME turned on. It then clears the data source and hands band 0, in column
        /// layout, to ExportC4thLogic.AddDataColumnOfC4thKyoka.
        /// </summary>
        protected virtual void SetupGrid()
        {
            Color headerColor = Color.LightCyan;
            this.ugdKyoka.DisplayLayout.Override.CellSpacing = 0;
            this.ugdKyoka.DisplayLayout.Override.CellPadding = 0;

            this.ugdKyoka.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDIPlus;
            this.ugdKyoka.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            this.ugdKyoka.DisplayLayout.Override.HeaderAppearance.BackColor = headerColor;
            this.ugdKyoka.DisplayLayout.Override.HeaderAppearance.BackColor2 = headerColor;

            this.ugdKyoka.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.False;

            this.ugdKyoka.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            this.ugdKyoka.DisplayLayout.Override.DefaultRowHeight = 25;
            this.ugdKyoka.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
            this.ugdKyoka.DisplayLayout.GroupByBox.Hidden = true;

            this.ugdKyoka.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            this.ugdKyoka.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
            this.ugdKyoka.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.False;
            this.ugdKyoka.DisplayLayout.Override.AllowRowLayoutCellSizing = RowLayoutSizing.None;
            this.ugdKyoka.DisplayLayout.Override.AllowRowLayoutLabelSizing = RowLayoutSizing.None;
            this.ugdKyoka.DisplayLayout.Override.RowSizingAutoMaxLines = 10;
            this.ugdKyoka.DisplayLayout.Override.RowSizing = RowSizing.Fixed;

            this.ugdKyoka.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
            this.ugdKyoka.DisplayLayout.Override.SelectTypeCell = SelectType.None;
            this.ugdKyoka.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            this.ugdKyoka.DisplayLayout.Override.SelectTypeRow = SelectType.None;

            this.ugdKyoka.DisplayLayout.Override.CellClickAction = CellClickAction.Default;
            this.ugdKyoka.ImeMode = ImeMode.On;
            this.ugdKyoka.DataSource = null;

            // 設定を反映
            UltraGridBand band = this.ugdKyoka.DisplayLayout.Bands[0];
            band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            ExportC4thLogic.AddDataColumnOfC4thKyoka(band, null, false, false);
        }

        /// <summary>
        /// Rejects a trimmed value that is empty or longer than 40 Shift_JIS bytes, activating the
        /// cell and showing the limit as 40 / 2 = 20 full-width characters. For example, 21
        /// full-width characters (42 bytes) fail, while 40 half-width characters pass.
        /// </summary>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            bool result = true;
            try
            {
                string columnKey = cell.Column.Key;
                int inputMaxLength = ___INPUT_MAX_LENGTH;

                if (!(CheckByteLengthAndEmpty(targetValue.Trim(), inputMaxLength)))
                {
                    cell.Activate();
                    string message = string.Format("「{0}」の入力文字数を1文字以上、{1}文字以下にしてください（全角）",
                       (this._isKodoC4th == true ? "C4th項目名" : "C4th用教科名"), inputMaxLength / 2);
                    base.ShowNotifyErrorMessage(message);
                    result = false;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }
        /// <summary>
        /// Treats null or empty as invalid; CheckByteLength differs only by accepting them. Both
        /// count bytes in Shift_JIS.
        /// </summary>
        protected bool CheckByteLengthAndEmpty(string value, int maxByteLenght)
        {
            if ((String.IsNullOrEmpty(value)))
                return false;
            if ((System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(value) > maxByteLenght))
                return false;
            return true;
        }
        /// <summary>
        /// Accepts null or empty, so a blank symbol box passes validation.
        /// </summary>
        protected bool CheckByteLength(string value, int maxByteLenght)
        {
            if ((String.IsNullOrEmpty(value)))
                return true;
            if ((System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(value) > maxByteLenght))
                return false;
            return true;
        }
        #endregion
    }
}
