/*
 * Walks through InputJidoNum numbered records one at a time and, for each, lets the user pick a
 * child from AppJidoList or "該当なし". Next moves the picked child into ImportTargetJidoList, or adds
 * an empty JIDO_DAT, so picked children leave later dropdowns. After the last record the form
 * closes with OK. Callers set AppJidoList, InputJidoNum and FileSetting before Load shows the
 * first record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using quateto.Common.Forms;

namespace quateto.Home.Forms {
    public partial class FrmMatchingAbsentJido : FrmBase {
        /// <summary>
        /// Record number now shown; 1 after Load.
        /// </summary>
        private int inputRecord;

        public FrmMatchingAbsentJido() {
            InitializeComponent();

            Load += Frm_Load;
            txtQuatetoAI.TextChanged += TxtQuateto_TextChanged;
            comboQuateto.SelectedIndexChanged += ComboExcel_TextChanged;
            ulbtnNext.Click += UlbtnNext_Click;
            ulbtnCancel.Click += UlbtnCancel_Click;

            // Entry i holds the choice for record i+1.
            ImportTargetJidoList = new List<zaltaZo.Data.Models.JIDO_DAT>();
        }

        public List<zaltaZo.Data.Entities.YourokuItiranDataOfJido> UpdatedJidoList { get; private set; }
        public List<zaltaZo.Data.Models.JIDO_DAT> AppJidoList { get; set; }

        public int InputJidoNum { get; set; }
        public List<zaltaZo.Data.Models.JIDO_DAT> ImportTargetJidoList { get; private set; }
        public zaltaZo.Data.Entities.CurrentSettingValues FileSetting { get; set; }

        private void Frm_Load(object sender, EventArgs e) => TryDisplayNextData();

        private void TxtQuateto_TextChanged(object sender, EventArgs e) => labelQuatetoAIOnTxt.Text = txtQuatetoAI.Text;
        private void ComboExcel_TextChanged(object sender, EventArgs e) => labelQuatetoOnTxt.Text = comboQuateto.Text;

        private void UlbtnNext_Click(object sender, EventArgs e) {
            // Combo index 0 is "該当なし", so index k maps to AppJidoList[k-1]; index 2 picks
            // AppJidoList[1].
            if (comboQuateto.SelectedIndex != 0) {
                ImportTargetJidoList.Add(AppJidoList.ElementAt(comboQuateto.SelectedIndex - 1));
                AppJidoList.RemoveAt(comboQuateto.SelectedIndex - 1);
            } else {
                // Placeholder keeps list positions matched to record numbers.
                ImportTargetJidoList.Add(new zaltaZo.Data.Models.JIDO_DAT());
            }

            if (!TryDisplayNextData()) {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void UlbtnCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private bool TryDisplayNextData() {
            // With InputJidoNum 3, Load shows record 1, Next shows 2 and 3, and the third Next
            // returns false.
            inputRecord++;
            if (inputRecord > InputJidoNum) return false;

            SetControlText();

            return true;
        }

        private void SetControlText() {
            txtQuatetoAI.Text = string.Format("{0}番目", inputRecord);

            // Rebuilt each record, so children removed by Next no longer appear.
            comboQuateto.Items.Clear();
            comboQuateto.Items.Add("該当なし");
            foreach (var item in AppJidoList) {
                comboQuateto.Items.Add(string.Format("{0}年{1}組{2}番 {3}",
                    FileSetting.GakunenCd, FileSetting.ClassId, item.SYUSSEKI_BANGO, item.JIDO_NAME));
            }

            comboQuateto.SelectedIndex = 0;
        }
    }
}
