namespace quateto.TsuchihyoOutput.Forms
{
    partial class FrmExcelOutputDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            this.grbJidoSelect = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ulbtnPath = new Infragistics.Win.Misc.UltraButton();
            this.txtTargetPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.grbPageSelect = new System.Windows.Forms.GroupBox();
            this.uceUsePage2 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.uceUsePage1 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.uneJidoNoTo = new System.Windows.Forms.NumericUpDown();
            this.uneJidoNoFrom = new System.Windows.Forms.NumericUpDown();
            this.uosRangeSetting = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.ulbtnExcelOut = new Infragistics.Win.Misc.UltraButton();
            this.ulbtnCancel = new Infragistics.Win.Misc.UltraButton();
            this.grbJidoSelect.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grbPageSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uceUsePage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceUsePage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneJidoNoTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneJidoNoFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uosRangeSetting)).BeginInit();
            this.SuspendLayout();
            // 
            // grbJidoSelect
            // 
            this.grbJidoSelect.Controls.Add(this.groupBox1);
            this.grbJidoSelect.Controls.Add(this.label1);
            this.grbJidoSelect.Controls.Add(this.grbPageSelect);
            this.grbJidoSelect.Controls.Add(this.uneJidoNoTo);
            this.grbJidoSelect.Controls.Add(this.uneJidoNoFrom);
            this.grbJidoSelect.Controls.Add(this.uosRangeSetting);
            this.grbJidoSelect.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Bold);
            this.grbJidoSelect.ForeColor = System.Drawing.Color.Blue;
            this.grbJidoSelect.Location = new System.Drawing.Point(12, 12);
            this.grbJidoSelect.Name = "grbJidoSelect";
            this.grbJidoSelect.Size = new System.Drawing.Size(411, 183);
            this.grbJidoSelect.TabIndex = 63;
            this.grbJidoSelect.TabStop = false;
            this.grbJidoSelect.Text = "出力範囲";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ulbtnPath);
            this.groupBox1.Controls.Add(this.txtTargetPath);
            this.groupBox1.Location = new System.Drawing.Point(6, 128);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(399, 49);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "保存先ファイル名";
            // 
            // ulbtnPath
            // 
            appearance1.ForeColor = System.Drawing.Color.Black;
            this.ulbtnPath.Appearance = appearance1;
            this.ulbtnPath.Location = new System.Drawing.Point(329, 15);
            this.ulbtnPath.Name = "ulbtnPath";
            this.ulbtnPath.Size = new System.Drawing.Size(64, 23);
            this.ulbtnPath.TabIndex = 2;
            this.ulbtnPath.Text = "参照";
            // 
            // txtTargetPath
            // 
            this.txtTargetPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(212)))), ((int)(((byte)(226)))));
            this.txtTargetPath.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtTargetPath.Location = new System.Drawing.Point(7, 15);
            this.txtTargetPath.Name = "txtTargetPath";
            this.txtTargetPath.ReadOnly = true;
            this.txtTargetPath.Size = new System.Drawing.Size(316, 23);
            this.txtTargetPath.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(74, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "～";
            // 
            // grbPageSelect
            // 
            this.grbPageSelect.Controls.Add(this.uceUsePage2);
            this.grbPageSelect.Controls.Add(this.uceUsePage1);
            this.grbPageSelect.ForeColor = System.Drawing.Color.Blue;
            this.grbPageSelect.Location = new System.Drawing.Point(276, 19);
            this.grbPageSelect.Name = "grbPageSelect";
            this.grbPageSelect.Size = new System.Drawing.Size(129, 94);
            this.grbPageSelect.TabIndex = 9;
            this.grbPageSelect.TabStop = false;
            this.grbPageSelect.Text = "ページ指定";
            // 
            // uceUsePage2
            // 
            appearance2.ForeColor = System.Drawing.Color.Black;
            this.uceUsePage2.Appearance = appearance2;
            this.uceUsePage2.Location = new System.Drawing.Point(6, 31);
            this.uceUsePage2.Name = "uceUsePage2";
            this.uceUsePage2.Size = new System.Drawing.Size(120, 20);
            this.uceUsePage2.TabIndex = 65;
            this.uceUsePage2.Text = "２ ページ目";
            // 
            // uceUsePage1
            // 
            appearance3.ForeColor = System.Drawing.Color.Black;
            this.uceUsePage1.Appearance = appearance3;
            appearance4.ForeColor = System.Drawing.Color.White;
            this.uceUsePage1.IndeterminateAppearance = appearance4;
            this.uceUsePage1.Location = new System.Drawing.Point(6, 13);
            this.uceUsePage1.Name = "uceUsePage1";
            this.uceUsePage1.Size = new System.Drawing.Size(120, 20);
            this.uceUsePage1.TabIndex = 64;
            this.uceUsePage1.Text = "１ ページ目";
            // 
            // uneJidoNoTo
            // 
            this.uneJidoNoTo.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F);
            this.uneJidoNoTo.Location = new System.Drawing.Point(95, 94);
            this.uneJidoNoTo.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.uneJidoNoTo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.uneJidoNoTo.Name = "uneJidoNoTo";
            this.uneJidoNoTo.Size = new System.Drawing.Size(45, 19);
            this.uneJidoNoTo.TabIndex = 8;
            this.uneJidoNoTo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // uneJidoNoFrom
            // 
            this.uneJidoNoFrom.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F);
            this.uneJidoNoFrom.Location = new System.Drawing.Point(27, 93);
            this.uneJidoNoFrom.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.uneJidoNoFrom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.uneJidoNoFrom.Name = "uneJidoNoFrom";
            this.uneJidoNoFrom.Size = new System.Drawing.Size(45, 19);
            this.uneJidoNoFrom.TabIndex = 7;
            this.uneJidoNoFrom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // uosRangeSetting
            // 
            this.uosRangeSetting.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.uosRangeSetting.CheckedIndex = 1;
            this.uosRangeSetting.ItemOrigin = new System.Drawing.Point(10, 5);
            valueListItem1.DataValue = 0;
            valueListItem1.DisplayText = "全員";
            valueListItem2.DataValue = 1;
            valueListItem2.DisplayText = "現在選択中の児童";
            valueListItem3.DataValue = 2;
            valueListItem3.DisplayText = "出席番号の指定";
            this.uosRangeSetting.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3});
            this.uosRangeSetting.ItemSpacingVertical = 10;
            this.uosRangeSetting.Location = new System.Drawing.Point(3, 13);
            this.uosRangeSetting.Name = "uosRangeSetting";
            this.uosRangeSetting.Size = new System.Drawing.Size(170, 84);
            this.uosRangeSetting.TabIndex = 3;
            this.uosRangeSetting.Text = "現在選択中の児童";
            // 
            // ulbtnExcelOut
            // 
            this.ulbtnExcelOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance5.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ulbtnExcelOut.Appearance = appearance5;
            this.ulbtnExcelOut.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            appearance6.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ulbtnExcelOut.HotTrackAppearance = appearance6;
            this.ulbtnExcelOut.Location = new System.Drawing.Point(339, 206);
            this.ulbtnExcelOut.Name = "ulbtnExcelOut";
            this.ulbtnExcelOut.Size = new System.Drawing.Size(84, 26);
            this.ulbtnExcelOut.TabIndex = 64;
            this.ulbtnExcelOut.Text = "Ｅｘｃｅｌ出力";
            // 
            // ulbtnCancel
            // 
            this.ulbtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance7.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ulbtnCancel.Appearance = appearance7;
            this.ulbtnCancel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            appearance8.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ulbtnCancel.HotTrackAppearance = appearance8;
            this.ulbtnCancel.Location = new System.Drawing.Point(249, 206);
            this.ulbtnCancel.Name = "ulbtnCancel";
            this.ulbtnCancel.Size = new System.Drawing.Size(84, 26);
            this.ulbtnCancel.TabIndex = 65;
            this.ulbtnCancel.Text = "キャンセル";
            // 
            // FrmExcelOutputDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(431, 244);
            this.ControlBox = false;
            this.Controls.Add(this.ulbtnCancel);
            this.Controls.Add(this.ulbtnExcelOut);
            this.Controls.Add(this.grbJidoSelect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExcelOutputDialog";
            this.Text = "Ｅｘｃｅｌ出力";
            this.Controls.SetChildIndex(this.grbJidoSelect, 0);
            this.Controls.SetChildIndex(this.ulbtnExcelOut, 0);
            this.Controls.SetChildIndex(this.ulbtnCancel, 0);
            this.grbJidoSelect.ResumeLayout(false);
            this.grbJidoSelect.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grbPageSelect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uceUsePage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceUsePage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneJidoNoTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneJidoNoFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uosRangeSetting)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grbJidoSelect;
        private System.Windows.Forms.GroupBox grbPageSelect;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uceUsePage2;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uceUsePage1;
        private System.Windows.Forms.NumericUpDown uneJidoNoTo;
        private System.Windows.Forms.NumericUpDown uneJidoNoFrom;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet uosRangeSetting;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.Misc.UltraButton ulbtnExcelOut;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtTargetPath;
        private Infragistics.Win.Misc.UltraButton ulbtnPath;
        private Infragistics.Win.Misc.UltraButton ulbtnCancel;
    }
}
