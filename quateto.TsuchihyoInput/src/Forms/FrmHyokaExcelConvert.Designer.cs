namespace quateto.TsuchihyoInput.Forms
{
    partial class FrmHyokaExcelConvert
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            Infragistics.Win.ValueListItem itemAll = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem itemSelected = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem itemNumber = new Infragistics.Win.ValueListItem();
            this.ugbConvertSetting = new Infragistics.Win.Misc.UltraGroupBox();
            this.uosSelectItems = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            ((System.ComponentModel.ISupportInitialize)(this.ugbConvertSetting)).BeginInit();
            this.ugbConvertSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uosSelectItems)).BeginInit();
            this.SuspendLayout();
            // 
            // utbCancel
            // 
            this.utbCancel.Location = new System.Drawing.Point(233, 119);
            // 
            // utbOK
            // 
            this.utbOK.Location = new System.Drawing.Point(156, 119);
            this.utbOK.Text = "出力";
            this.utbOK.Click += new System.EventHandler(this.utbOK_Click);
            // 
            // ugbConvertSetting
            // 
            this.ugbConvertSetting.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderSolid;
            this.ugbConvertSetting.Controls.Add(this.uosSelectItems);
            this.ugbConvertSetting.Location = new System.Drawing.Point(3, 1);
            this.ugbConvertSetting.Name = "ugbConvertSetting";
            this.ugbConvertSetting.Size = new System.Drawing.Size(301, 107);
            this.ugbConvertSetting.TabIndex = 13;
            this.ugbConvertSetting.Text = "評定の表示位置";
            // 
            // uosSelectItems
            // 
            this.uosSelectItems.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.uosSelectItems.CheckedIndex = 1;
            this.uosSelectItems.ItemOrigin = new System.Drawing.Point(10, 5);
            itemAll.DataValue = 0;
            itemAll.DisplayText = "全員";
            itemSelected.DataValue = 1;
            itemSelected.DisplayText = "現在選択中の児童";
            itemNumber.DataValue = 2;
            itemNumber.DisplayText = "出席番号の指定";
            this.uosSelectItems.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            itemAll,
            itemSelected,
            itemNumber});
            this.uosSelectItems.ItemSpacingVertical = 10;
            this.uosSelectItems.Location = new System.Drawing.Point(6, 19);
            this.uosSelectItems.Name = "uosSelectItems";
            this.uosSelectItems.Size = new System.Drawing.Size(160, 76);
            this.uosSelectItems.TabIndex = 0;
            this.uosSelectItems.Text = "現在選択中の児童";
            // 
            // FrmHyokaExcelConvert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(306, 147);
            this.ControlBox = false;
            this.Controls.Add(this.ugbConvertSetting);
            this.Name = "FrmHyokaExcelConvert";
            this.Text = "Excel出力設定";
            this.Controls.SetChildIndex(this.utbOK, 0);
            this.Controls.SetChildIndex(this.utbCancel, 0);
            this.Controls.SetChildIndex(this.ugbConvertSetting, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ugbConvertSetting)).EndInit();
            this.ugbConvertSetting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uosSelectItems)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.Misc.UltraGroupBox ugbConvertSetting;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet uosSelectItems;
    }
}
