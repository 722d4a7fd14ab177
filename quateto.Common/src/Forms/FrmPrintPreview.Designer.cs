namespace quateto.Common.Forms
{
    partial class FrmPrintPreview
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
            this.arvPreview = new GrapeCity.ActiveReports.Viewer.Win.Viewer();
            this.SuspendLayout();
            // 
            // arvPreview
            // 
            this.arvPreview.BackColor = System.Drawing.SystemColors.Control;
            this.arvPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.arvPreview.Document = new GrapeCity.ActiveReports.Document.SectionDocument("ARNet Document");
            this.arvPreview.Location = new System.Drawing.Point(0, 0);
            this.arvPreview.Name = "arvPreview";
            this.arvPreview.ReportViewer.CurrentPage = 0;
            this.arvPreview.ReportViewer.MultiplePageCols = 3;
            this.arvPreview.ReportViewer.MultiplePageRows = 2;
            this.arvPreview.ReportViewer.ViewType = GrapeCity.Viewer.Common.Model.ViewType.SinglePage;
            this.arvPreview.Size = new System.Drawing.Size(740, 564);
            this.arvPreview.TabIndex = 1;
            this.arvPreview.TableOfContents.Text = "Table Of Contents";
            this.arvPreview.TableOfContents.Width = 200;
            this.arvPreview.Toolbar.ToolStrip.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.arvPreview.Load += new System.EventHandler(this.arvPreview_Load);
            // 
            // FrmPrintPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(740, 564);
            this.CloseButton = true;
            this.Controls.Add(this.arvPreview);
            this.Name = "FrmPrintPreview";
            this.Text = "【帳票タイトル】";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.arvPreview, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GrapeCity.ActiveReports.Viewer.Win.Viewer arvPreview;
    }
}
