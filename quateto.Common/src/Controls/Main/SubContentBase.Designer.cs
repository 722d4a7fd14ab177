namespace quateto.Common.Controls.Main
{
    partial class SubContentBase
	{
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlSubHeader = new System.Windows.Forms.Panel();
            this.ulblTitle = new System.Windows.Forms.Label();
            this.pnlSubControl = new System.Windows.Forms.Panel();
            this.pnlSubHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSubHeader
            // 
            
            this.pnlSubHeader.Controls.Add(this.ulblTitle);
            this.pnlSubHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSubHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlSubHeader.Name = "pnlSubHeader";
            this.pnlSubHeader.Size = new System.Drawing.Size(712, 30);
            this.pnlSubHeader.TabIndex = 2;
            // 
            // ulblTitle
            // 
            this.ulblTitle.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,  ((byte)128));
            this.ulblTitle.Location = new System.Drawing.Point(4, 4);
            this.ulblTitle.Name = "ulblTitle";
            this.ulblTitle.Padding = new System.Windows.Forms.Padding(2);
            this.ulblTitle.Size = new System.Drawing.Size(683, 23);
            this.ulblTitle.TabIndex = 1;
            this.ulblTitle.Text = "見出し";
            this.ulblTitle.Visible = false;
            // 
            // pnlSubControl
            // 
            this.pnlSubControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSubControl.Location = new System.Drawing.Point(0, 30);
            this.pnlSubControl.Name = "pnlSubControl";
            this.pnlSubControl.Size = new System.Drawing.Size(712, 30);
            this.pnlSubControl.TabIndex = 3;
            // 
            // SubContentBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSubControl);
            this.Controls.Add(this.pnlSubHeader);
            this.Name = "SubContentBase";
            this.pnlSubHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

 
        #endregion



        #region "コンポーネントの宣言"
        // 埋め込み先のパネルを作っておく
        protected System.Windows.Forms.Panel pnlSubHeader;
        protected System.Windows.Forms.Panel pnlSubControl;
        protected System.Windows.Forms.Label ulblTitle;
        #endregion
    }
}
