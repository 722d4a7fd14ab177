namespace quateto.Common.Controls.Main.Other
{
    partial class TuutiBunrei
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ubtnDelete = new Infragistics.Win.Misc.UltraButton();
            this.utxtBunreiComment = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ubtnPast = new Infragistics.Win.Misc.UltraButton();
            this.ubtnEdit = new Infragistics.Win.Misc.UltraButton();
            this.ubtnAdd = new Infragistics.Win.Misc.UltraButton();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.lbxBunreiCommnet = new System.Windows.Forms.ListBox();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.utxtBunreiUseType = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ucboBunreiKomoku = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ulblBunreiKomoku = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utxtBunreiComment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utxtBunreiUseType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucboBunreiKomoku)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.Controls.Add(this.ubtnDelete);
            this.ultraGroupBox3.Controls.Add(this.utxtBunreiComment);
            this.ultraGroupBox3.Controls.Add(this.ubtnPast);
            this.ultraGroupBox3.Controls.Add(this.ubtnEdit);
            this.ultraGroupBox3.Controls.Add(this.ubtnAdd);
            this.ultraGroupBox3.Location = new System.Drawing.Point(13, 197);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.Size = new System.Drawing.Size(546, 121);
            this.ultraGroupBox3.TabIndex = 7;
            this.ultraGroupBox3.Text = "文例－追加・変更";
            // 
            // ubtnDelete
            // 
            this.ubtnDelete.Enabled = false;
            this.ubtnDelete.Location = new System.Drawing.Point(457, 92);
            this.ubtnDelete.Name = "ubtnDelete";
            this.ubtnDelete.Size = new System.Drawing.Size(80, 23);
            this.ubtnDelete.TabIndex = 9;
            this.ubtnDelete.Text = "文例削除";
            this.ubtnDelete.Visible = false;
            // 
            // utxtBunreiComment
            // 
            this.utxtBunreiComment.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.utxtBunreiComment.Location = new System.Drawing.Point(8, 19);
            this.utxtBunreiComment.Multiline = true;
            this.utxtBunreiComment.Name = "utxtBunreiComment";
            this.utxtBunreiComment.Size = new System.Drawing.Size(443, 96);
            this.utxtBunreiComment.TabIndex = 8;
            this.utxtBunreiComment.Text = "文例";
            // 
            // ubtnPast
            // 
            this.ubtnPast.Location = new System.Drawing.Point(457, 19);
            this.ubtnPast.Name = "ubtnPast";
            this.ubtnPast.Size = new System.Drawing.Size(80, 96);
            this.ubtnPast.TabIndex = 7;
            this.ubtnPast.Text = "貼り付け";
            // 
            // ubtnEdit
            // 
            this.ubtnEdit.Enabled = false;
            this.ubtnEdit.Location = new System.Drawing.Point(457, 55);
            this.ubtnEdit.Name = "ubtnEdit";
            this.ubtnEdit.Size = new System.Drawing.Size(80, 23);
            this.ubtnEdit.TabIndex = 5;
            this.ubtnEdit.Text = "文例修正";
            this.ubtnEdit.Visible = false;
            // 
            // ubtnAdd
            // 
            this.ubtnAdd.Enabled = false;
            this.ubtnAdd.Location = new System.Drawing.Point(458, 19);
            this.ubtnAdd.Name = "ubtnAdd";
            this.ubtnAdd.Size = new System.Drawing.Size(79, 23);
            this.ubtnAdd.TabIndex = 6;
            this.ubtnAdd.Text = "文例追加";
            this.ubtnAdd.Visible = false;
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.lbxBunreiCommnet);
            this.ultraGroupBox2.Location = new System.Drawing.Point(13, 68);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(546, 123);
            this.ultraGroupBox2.TabIndex = 6;
            this.ultraGroupBox2.Text = "文例－選択ＢＯＸ";
            // 
            // lbxBunreiCommnet
            // 
            this.lbxBunreiCommnet.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbxBunreiCommnet.FormattingEnabled = true;
            this.lbxBunreiCommnet.ItemHeight = 15;
            this.lbxBunreiCommnet.Location = new System.Drawing.Point(8, 19);
            this.lbxBunreiCommnet.Name = "lbxBunreiCommnet";
            this.lbxBunreiCommnet.Size = new System.Drawing.Size(501, 79);
            this.lbxBunreiCommnet.TabIndex = 0;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.utxtBunreiUseType);
            this.ultraGroupBox1.Controls.Add(this.ucboBunreiKomoku);
            this.ultraGroupBox1.Controls.Add(this.ulblBunreiKomoku);
            this.ultraGroupBox1.Location = new System.Drawing.Point(14, 3);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(545, 65);
            this.ultraGroupBox1.TabIndex = 5;
            this.ultraGroupBox1.Text = "文例－項目選択";
            // 
            // utxtBunreiUseType
            // 
            this.utxtBunreiUseType.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.utxtBunreiUseType.Location = new System.Drawing.Point(76, 19);
            this.utxtBunreiUseType.Name = "utxtBunreiUseType";
            this.utxtBunreiUseType.ReadOnly = true;
            this.utxtBunreiUseType.Size = new System.Drawing.Size(185, 24);
            this.utxtBunreiUseType.TabIndex = 4;
            // 
            // ucboBunreiKomoku
            // 
            this.ucboBunreiKomoku.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ucboBunreiKomoku.Location = new System.Drawing.Point(267, 19);
            this.ucboBunreiKomoku.Name = "ucboBunreiKomoku";
            this.ucboBunreiKomoku.Size = new System.Drawing.Size(241, 24);
            this.ucboBunreiKomoku.TabIndex = 3;
            // 
            // ulblBunreiKomoku
            // 
            appearance1.TextHAlignAsString = "Left";
            appearance1.TextVAlignAsString = "Middle";
            this.ulblBunreiKomoku.Appearance = appearance1;
            this.ulblBunreiKomoku.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ulblBunreiKomoku.Location = new System.Drawing.Point(7, 21);
            this.ulblBunreiKomoku.Name = "ulblBunreiKomoku";
            this.ulblBunreiKomoku.Size = new System.Drawing.Size(74, 23);
            this.ulblBunreiKomoku.TabIndex = 2;
            this.ulblBunreiKomoku.Text = "文例項目";
            // 
            // TuutiBunrei
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraGroupBox3);
            this.Controls.Add(this.ultraGroupBox2);
            this.Controls.Add(this.ultraGroupBox1);
            this.Name = "TuutiBunrei";
            this.Size = new System.Drawing.Size(568, 356);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            this.ultraGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utxtBunreiComment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utxtBunreiUseType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucboBunreiKomoku)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor utxtBunreiComment;
        private Infragistics.Win.Misc.UltraButton ubtnPast;
        private Infragistics.Win.Misc.UltraButton ubtnEdit;
        private Infragistics.Win.Misc.UltraButton ubtnAdd;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private System.Windows.Forms.ListBox lbxBunreiCommnet;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor utxtBunreiUseType;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucboBunreiKomoku;
        private Infragistics.Win.Misc.UltraLabel ulblBunreiKomoku;
        private Infragistics.Win.Misc.UltraButton ubtnDelete;
    }
}
