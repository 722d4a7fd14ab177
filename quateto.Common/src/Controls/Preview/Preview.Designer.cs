namespace quateto.Common.Controls.Preview
{
    partial class Preview
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.arvPreview = new GrapeCity.ActiveReports.Viewer.Win.Viewer();
            this.prDoc = new System.Drawing.Printing.PrintDocument();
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
            this.arvPreview.ReportViewer.ViewType = GrapeCity.Viewer.Common.Model.ViewType.Normal;
            this.arvPreview.Size = new System.Drawing.Size(630, 560);
            this.arvPreview.TabIndex = 0;
            this.arvPreview.TableOfContents.Text = "Table Of Contents";
            this.arvPreview.TableOfContents.Width = 200;
            this.arvPreview.Toolbar.ToolStrip.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.arvPreview.Load += new System.EventHandler(this.arvPreview_Load);
            // 
            // prDoc
            // 
            this.prDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.prDoc_PrintPage);
            // 
            // Preview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.arvPreview);
            this.Name = "Preview";
            this.Size = new System.Drawing.Size(630, 560);
            this.ResumeLayout(false);

        }

        #endregion

        private GrapeCity.ActiveReports.Viewer.Win.Viewer arvPreview;
        private System.Drawing.Printing.PrintDocument prDoc;
    }
}
