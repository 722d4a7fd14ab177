/*
 * Lets the user pick one of the bound SelectItemData options and a save path for an Excel file.
 * The constructor binds the options and preselects one by key. On OK, the dialog hides, asks for a
 * file name starting at the desktop, then records the chosen key. Callers read the results through
 * SaveFilePath and GetSelectedValue.
 */
using System;
using System.Windows.Forms;
using quateto.Common.Forms;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;

namespace quateto.TsuchihyoInput.Forms
{
    /// <summary>
    /// 評定Excel出力ダイアログクラス
    /// </summary>
    public partial class FrmHyokaExcelConvert : FrmDialog
    {

        private FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
        /// <summary>
        /// Passed to the save-file prompt on OK.
        /// </summary>
        private string title = "";
        /// <summary>
        /// Set only in utbOK_Click, so it stays null until OK is pressed.
        /// </summary>
        public string _selectedValue;
        /// <summary>
        /// 保存先のファイル名
        /// </summary>
        public string SaveFilePath { get; set; }

        /// <summary>
        /// 選ばれたラジオボタンの値を取得
        /// </summary>
        public string GetSelectedValue()
        {
            return _selectedValue;
        }

        public void SetHeadLineText(string text)
        {
            ugbConvertSetting.Text = text;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmHyokaExcelConvert(string title, SelectItemData[] data, string defCheked)
        {
            InitializeComponent();

            //デフォルトのタイトルをセット
            this.title = title;
            // Replaces the designer header; callers can change it later with SetHeadLineText.
            ugbConvertSetting.Text = "データ変換";
            uosSelectItems.DisplayMember = "ValueName";
            uosSelectItems.ValueMember = "KeyName";
            // Each option shows its ValueName and takes its KeyName as value.
            uosSelectItems.DataSource = new BindingSource(data,null);
            // Preselects the option whose KeyName equals defCheked.
            uosSelectItems.Value = defCheked;
        }

        /// <summary>
        /// 画面上の入力値を保持
        /// </summary>
        protected override void SaveValue()
        {
            base.SaveValue();
        }

        /// <summary>
        /// [OK]ボタンクリック
        /// </summary>
        private void utbOK_Click(object sender, EventArgs e)
        {
            Hide();
            SaveFilePath = Util.GetSaveFileName(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), title, ".xls", "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*");
            // Stores the KeyName of the chosen option as a string.
            _selectedValue = uosSelectItems.Value.ToString();
        }
    }
}
