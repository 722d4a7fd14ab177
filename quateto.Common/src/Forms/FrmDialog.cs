/*
 * Dialog base form that adds OK and Cancel buttons whose DialogResult values are set. Both click
 * handlers just close the form. SaveValue is an empty virtual hook for subclasses.
 */
using zaltaZo.Data.Constants;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace quateto.Common.Forms {
    public partial class FrmDialog : FrmBase {

        #region designer produced code
        private IContainer components;

        protected Infragistics.Win.Misc.UltraButton utbCancel;
        protected Infragistics.Win.Misc.UltraButton utbOK;
        #endregion

        public FrmDialog() {
            InitializeComponent();
        }

        private void utbOK_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void utbCancel_Click(object sender, EventArgs e) {
            this.Close();
        }

        protected virtual void SaveValue() { }

        #region designer produced code
        /// <summary>
        /// 破棄に使用されたリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">管理対象リソースは破棄されます場合は true の、および、破棄されるべきではない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// The FrmBase constructor runs first, so the Text set here replaces the base title.
        /// SetChildIndex moves both buttons to the front of the z-order.
        /// </summary>
        private void InitializeComponent() {

            this.utbCancel = new Infragistics.Win.Misc.UltraButton();
            this.utbOK = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();

            this.utbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.utbCancel.Location = new System.Drawing.Point(282, 116);
            this.utbCancel.Name = "utbCancel";
            this.utbCancel.Size = new System.Drawing.Size(71, 24);
            this.utbCancel.TabIndex = 12;
            this.utbCancel.Text = "キャンセル";
            this.utbCancel.Click += new System.EventHandler(this.utbCancel_Click);

            this.utbOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.utbOK.Location = new System.Drawing.Point(205, 116);
            this.utbOK.Name = "utbOK";
            this.utbOK.Size = new System.Drawing.Size(71, 24);
            this.utbOK.TabIndex = 11;
            this.utbOK.Text = "OK";
            this.utbOK.Click += new System.EventHandler(this.utbOK_Click);
            // 
            // FrmDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(358, 144);
            this.Controls.Add(this.utbCancel);
            this.Controls.Add(this.utbOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmDialog";
            this.Text = "はなまる" + Constants.CURRENT_NENDO;
            this.Controls.SetChildIndex(this.utbOK, 0);
            this.Controls.SetChildIndex(this.utbCancel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
