using System;
using System.Collections.Generic;
using System.Linq;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace quateto.TsuchihyoOutput.Forms
{
    /// <summary>
    /// エクセルからの連携対象の選択用のサブフォームクラス
    /// </summary>
    public partial class FrmJidoDataMatchingDialog : Common.Forms.FrmBase
    {
        /// <summary>
        /// 表示中の児童のインデックス
        /// </summary>
        private int hanamaruIndex = -1;

        /// <summary>
        /// 連携候補の児童リストを返却します
        /// </summary>
        public List<YourokuItiranDataOfJido> UpdatedJidoList { get; private set; }

        /// <summary>
        /// 児童連携コンストラクタ
        /// </summary>
        /// <param name="hanamaruClass"></param>
        public FrmJidoDataMatchingDialog(List<YourokuItiranDataOfJido> hanamaruClass)
        {
            this.InitializeComponent();

            this.UpdatedJidoList = new List<YourokuItiranDataOfJido>();
            // Edits below go to these new instances, not to the caller's objects.
            hanamaruClass.ForEach(src => UpdatedJidoList.Add(new YourokuItiranDataOfJido(src)));


            //フォームロード
            this.Load += this.Frm_Load;

            //テキストボックスTextChanged
            this.txtHanamaru.TextChanged += this.TxtHanamaru_TextChanged;

            //コンボボックスSelectedIndexChanged
            this.comboExcel.SelectedIndexChanged += this.ComboExcel_TextChanged;

            //次へボタンクリック
            this.ulbtnNext.Click += this.UlbtnNext_Click;

            //キャンセルボタンクリック
            this.ulbtnCancel.Click += this.UlbtnCancel_Click;
        }

        /// <summary>
        /// フォームロード
        /// </summary>
        private void Frm_Load(Object sender, EventArgs e)
        {
            // The index starts at -1, so the first step lands on the first Duplicated entry.
            this.TryDisplayNextData();
        }

        /// <summary>
        /// テキスト変更
        /// </summary>
        private void TxtHanamaru_TextChanged(Object sender, EventArgs e)
        {
            // These labels sit over the text box and the combo, so their text is copied onto them.
            this.labelHanamaruOnTxt.Text = this.txtHanamaru.Text;
        }

        /// <summary>
        /// テキスト変更
        /// </summary>
        private void ComboExcel_TextChanged(Object sender, EventArgs e)
        {
            this.labelExcelOnTxt.Text = this.comboExcel.Text;
        }

        /// <summary>
        /// 次へボタンクリック
        /// </summary>
        private void UlbtnNext_Click(object sender, EventArgs e)
        {
            //選択された場合
            if (this.comboExcel.SelectedIndex < this.UpdatedJidoList[this.hanamaruIndex].LinkJidoList.Count())
            {
                //選択状況を元に候補リストから削除
                //エクセルの児童情報を取得
                var excelJido = this.UpdatedJidoList[this.hanamaruIndex].LinkJidoList[this.comboExcel.SelectedIndex];
                // The combo items follow LinkJidoList order, with "該当なし" appended at index Count,
                // so reaching here means a real candidate was picked; it is read before the list
                // is cleared.
                this.UpdatedJidoList[this.hanamaruIndex].LinkJidoList.Clear();

                // A Connected entry is left holding only the chosen candidate.
                this.UpdatedJidoList[this.hanamaruIndex].LinkJidoList = new List<LinkJidoData>();
                this.UpdatedJidoList[this.hanamaruIndex].LinkJidoList.Add(excelJido);
                this.UpdatedJidoList[this.hanamaruIndex].LinkStatus = LinkStatus.Connected;
            }
            else
            {
                // For "該当なし" the candidate list is kept and only the status changes.
                this.UpdatedJidoList[hanamaruIndex].LinkStatus = LinkStatus.None;
            }

            // Closes with OK once no Duplicated entries remain after the current one.
            if (!this.TryDisplayNextData())
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        private void UlbtnCancel_Click(Object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 次のデータ取得
        /// </summary>
        private bool TryDisplayNextData()
        {
            // Skips every entry that is not Duplicated: for statuses [Connected, Duplicated, Connected,
            // Duplicated], calls starting from -1 stop at 1, then 3, then return false.
            do
            {
                //次のデータに移行
                this.hanamaruIndex++;

                //はなまるリストの要素数が越えた場合
                if (this.UpdatedJidoList.Count() <= this.hanamaruIndex)
                {
                    return false;
                }
            } while (this.UpdatedJidoList[this.hanamaruIndex].LinkStatus != LinkStatus.Duplicated);

            //データを表示
            this.SetControlText(this.hanamaruIndex);

            return true;
        }

        /// <summary>
        /// データ表示
        /// </summary>
        private void SetControlText(int index)
        {
            // Cleared first so the previous student's candidates do not stay in the combo.
            this.comboExcel.Items.Clear();

            var syokaiJido = this.UpdatedJidoList[index];
            //はなまるの児童情報を表示
            this.txtHanamaru.Text = $"{syokaiJido.CurrentSyussekiBango}. {syokaiJido.JidoName}"; 
            //エクセルデータを表示
            syokaiJido.LinkJidoList.ForEach(excelJido =>
            {
                //進級を含む場合があるので、学年順に並び替えて最後の物を取得
                MeiboData lastInfo = excelJido.GakkyuList.OrderByDescending(x => x.GakunenCd).FirstOrDefault();
                // The highest GakunenCd gives the latest class: entries for grades 3 and 4 display
                // as 4年.
                this.comboExcel.Items.Add($"{lastInfo.GakunenCd}年{lastInfo.ClassId}組{lastInfo.SyussekiBango}番 {excelJido.JidoName}");
            });
            //該当なしを表示
            this.comboExcel.Items.Add("該当なし");

            //１つもなかった時のエラー回避のため
            this.comboExcel.SelectedIndex = 0;
        }
    }
}
