namespace quateto.Common.Controls.Main
{
    partial class MainRaightNaviBase
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainRaightNaviBase));
            this.pnlMainRight = new System.Windows.Forms.Panel();
            this.pnlMainBody = new quateto.Common.Controls.CurvePanel();
            this.SuspendLayout();
            // 
            // pnlMainRight
            // 
            this.pnlMainRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this.pnlMainRight, "pnlMainRight");
            this.pnlMainRight.Name = "pnlMainRight";
            // 
            // pnlMainBody
            // 
            this.pnlMainBody.BackColor = System.Drawing.Color.White;
            this.pnlMainBody.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(212)))), ((int)(((byte)(226)))));
            this.pnlMainBody.BorderStyle = quateto.Common.Controls.BorderStyle.Solid;
            this.pnlMainBody.BorderWidth = 0;
            resources.ApplyResources(this.pnlMainBody, "pnlMainBody");
            this.pnlMainBody.Name = "pnlMainBody";
            // 
            // MainRaightNaviBase
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(212)))), ((int)(((byte)(226)))));
            this.Controls.Add(this.pnlMainBody);
            this.Controls.Add(this.pnlMainRight);
            this.DoubleBuffered = true;
            this.Name = "MainRaightNaviBase";
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.Panel pnlMainRight;
        protected CurvePanel pnlMainBody;
    }
}
