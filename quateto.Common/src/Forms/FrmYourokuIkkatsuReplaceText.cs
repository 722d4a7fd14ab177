/*
 * Shows a grid of before/after text pairs read from an XML file and, on the bulk-replace button,
 * hands each pair to subscribers and then writes the grid's table back to the same file. The
 * constructor fixes the order: the grid band is laid out while the grid is unbound, then the table
 * is loaded and bound, then button and closing handlers are wired. The replace handler and
 * SaveData both work on dtReplaceTextData, the same table the grid is bound to, so edits made in
 * the grid are what get replaced and saved. The back button and form closing both report to
 * CloseWindow subscribers.
 */
using Infragistics.Win.UltraWinGrid;
using quateto.Common.Misc;
using quateto.Common.Logics;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Utils;
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.IO;

namespace quateto.Common.Forms
{
    public class FrmYourokuIkkatsuReplaceText : FrmBase
    {
        private const int GRID_LEFT_POSITION = 0;
        private const int GRID_TOP_POSITION = 0;
        private const string XML_REPLACE_TEXT_LIST_PATH = @"settings\replaceText\yourokuReplaceText.xml";
        private const string NOT_EXISTS_ERROR_MESSAGE = "yourokuReplaceText.xmlが見つかりません。";

        /// <summary>
        /// Set by LoadGridData during construction, so callers can read it right after creating the
        /// form to learn whether the XML was found.
        /// </summary>
        public bool IsFileExist { get; set; }

        /// <summary>
        /// Builds the grid columns and reads and writes the XML table for this form; created with
        /// its class id before the constructor body runs.
        /// </summary>
        FrmYourokuIkkatsuReplaceTextLogic frmYourokuIkkatsuReplaceTextLogic = new FrmYourokuIkkatsuReplaceTextLogic(BLCLSID.FrmYourokuIkkatsuReplaceTextLogic);

        [Browsable(true)]
        public event CloseQueryWindowEventHandler CloseWindow;

        [Browsable(true)]
        public event AllReplaceRequestEventHandler AllReplaceSetRequest;

        [Browsable(true)]
        public event ShowAllReplaceResultEventHandler ShowAllReplaceResult;

        public FrmYourokuIkkatsuReplaceText()
        {
            InitializeComponent();

            SetupGrid();

            LoadGridData();
            
            this.buttonBack.Click += new EventHandler(this.btnBackClick);
            this.buttonAllReplase.Click += new EventHandler(this.btnReplaseClick);
            this.FormClosing += new FormClosingEventHandler(this.frmYourokuIkkatsuReplaceText_FormClosing);

            this.TopMost = true;
        }

        private void SetupGrid()
        {
            this.ultraGridReplaceText.DataSource = null;
            UltraGridBand band = ultraGridReplaceText.DisplayLayout.Bands[0];
            band.RowLayoutStyle = RowLayoutStyle.GroupLayout;
            // Columns are added to band 0 while DataSource is null, so the layout exists before
            // LoadGridData binds the table.
            this.frmYourokuIkkatsuReplaceTextLogic.AddDataColumnLeft(band, null, false, false);

            ultraGridReplaceText.DisplayLayout.Scrollbars = Scrollbars.Default;
            ultraGridReplaceText.DisplayLayout.EmptyRowSettings.ShowEmptyRows = false;
            ultraGridReplaceText.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

            ultraGridReplaceText.Left = GRID_LEFT_POSITION;
            this.ultraGridReplaceText.Top = GRID_TOP_POSITION;
            // Sizes the panel from the band's header height, e.g. a header height of 30 gives 30 *
            // 11 - 8 = 322 pixels; the grid is then set to the same height.
            this.panel1.Height = (band.TotalHeaderHeight * 11 - 8);
            this.panel1.Width = band.CardWidthResolved;

            this.ultraGridReplaceText.Height = this.panel1.Height;
            this.ultraGridReplaceText.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
            this.ultraGridReplaceText.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            this.ultraGridReplaceText.DisplayLayout.Override.SelectTypeRow = SelectType.None;
            this.ultraGridReplaceText.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            this.ultraGridReplaceText.DisplayLayout.Override.HeaderAppearance.BackColor = Color.LightCyan;

        }
        
        private void gridColorChange()
        {
            // The counter starts at 1, so the first row is white, the second light blue, and so on
            // alternating.
            int row = 1;
            foreach (UltraGridRow gridRow in this.ultraGridReplaceText.Rows)
            {
                Color backColor = Color.White;
                if (row % 2 == 0)
                {
                    backColor = Color.LightBlue;
                }

                gridRow.CellAppearance.BackColor = backColor;
                row++;
            }
        }

        private bool LoadGridData()
        {
            try
            {
                // Takes the parent of the startup folder, so with a startup folder of \app\bin the
                // file is looked for at \app\settings\replaceText\yourokuReplaceText.xml.
                string currentPath = Path.GetDirectoryName(Application.StartupPath);
                string xmlReplaceTextListPath = Path.Combine(currentPath, XML_REPLACE_TEXT_LIST_PATH);
                if (File.Exists(xmlReplaceTextListPath))
                {
                    this.dtReplaceTextData = frmYourokuIkkatsuReplaceTextLogic.CreateReplaceTextGridData(xmlReplaceTextListPath);
                    this.ultraGridReplaceText.DataSource = new BindingSource(this.dtReplaceTextData, null);
                    this.IsFileExist = true;
                }
                else
                {
                    // When the file is missing the grid stays unbound and dtReplaceTextData stays
                    // null, which makes the replace button do nothing.
                    ShowErrorMessage(NOT_EXISTS_ERROR_MESSAGE);
                    this.IsFileExist = false;
                }

                gridColorChange();

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any load failure is logged and rethrown wrapped, so it propagates out of the
                // constructor.
                throw new ApplicationException("置換リストのグリッドデータの初期化に失敗しました。",ex);
            }
            return false;
        }
        private void btnBackClick(object sender, EventArgs e)
        {
            try
            {
                // Cancel on these args is not read here, so Close runs whatever subscribers set;
                // Close then raises FormClosing, which notifies CloseWindow subscribers a second
                // time.
                System.ComponentModel.CancelEventArgs ee = new System.ComponentModel.CancelEventArgs();
                if (this.CloseWindow != null)
                {
                    this.CloseWindow(this, ee);
                }

                this.Close();
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                throw;
            }
        }

        private void frmYourokuIkkatsuReplaceText_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (this.CloseWindow != null)
                {
                    // Passes the FormClosingEventArgs itself, so a subscriber that sets Cancel
                    // keeps the form open.
                    this.CloseWindow(this, e);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                throw;
            }
        }


        private void btnReplaseClick(object sender, EventArgs e)
        {
            int replaceCount = 0;
            if (this.dtReplaceTextData != null)
            {
                foreach (DataRow dataRow in this.dtReplaceTextData.Rows)
                {
                    // A DBNull cell turns into an empty string here, so rows with no before text
                    // are skipped below.
                    string beforeText = dataRow["BEFORE_TEXT"].ToString();
                    string afterText = dataRow["AFTER_TEXT"].ToString();

                    if (beforeText != string.Empty)
                    {
                        // replaceCount is passed by reference through every call, so subscribers
                        // add to one running total across all pairs.
                        this.AllReplaceSetRequest(beforeText, afterText, ref replaceCount);
                    }

                }

                this.ShowAllReplaceResult(replaceCount);
                // Saving follows the replacement so the pairs as edited in the grid persist for
                // the next time the form opens.
                SaveData();
            }
        }

        private void SaveData()
        {
            try
            {
                string currentPath = Path.GetDirectoryName(Application.StartupPath);
                string xmlReplaceTextListPath = Path.Combine(currentPath, XML_REPLACE_TEXT_LIST_PATH);
                if (File.Exists(xmlReplaceTextListPath))
                {
                    // Clearing the active cell takes the grid out of editing before the table is
                    // written.
                    this.ultraGridReplaceText.ActiveCell = null;
                    frmYourokuIkkatsuReplaceTextLogic.WriteReplaceTextForGridData(xmlReplaceTextListPath, this.dtReplaceTextData);
                }
            }
            catch (Exception ex)
            {
                // Unlike loading, a save failure is only logged and the form keeps running.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.buttonAllReplase = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ultraGridReplaceText = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridReplaceText)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Location = new System.Drawing.Point(10, 10);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(130, 25);
            this.ultraLabel1.TabIndex = 2;
            this.ultraLabel1.Text = "一括で置換を行います";
            // 
            // buttonAllReplase
            // 
            this.buttonAllReplase.Location = new System.Drawing.Point(20, 365);
            this.buttonAllReplase.Name = "buttonAllReplase";
            this.buttonAllReplase.Size = new System.Drawing.Size(130, 30);
            this.buttonAllReplase.TabIndex = 3;
            this.buttonAllReplase.Text = "一括置換";
            this.buttonAllReplase.UseVisualStyleBackColor = true;
            // 
            // buttonBack
            // 
            this.buttonBack.Location = new System.Drawing.Point(175, 365);
            this.buttonBack.Name = "buttonback";
            this.buttonBack.Size = new System.Drawing.Size(130, 30);
            this.buttonBack.TabIndex = 4;
            this.buttonBack.Text = "閉じる";
            this.buttonBack.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ultraGridReplaceText);
            this.panel1.Location = new System.Drawing.Point(15, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(300, 320);
            this.panel1.TabIndex = 5;
            // 
            // ultraGridReplaceText
            // 
            this.ultraGridReplaceText.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridReplaceText.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridReplaceText.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridReplaceText.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGridReplaceText.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridReplaceText.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGridReplaceText.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridReplaceText.Location = new System.Drawing.Point(3, 3);
            this.ultraGridReplaceText.Name = "ultraGridReplaceText";
            this.ultraGridReplaceText.Size = new System.Drawing.Size(295, 80);
            this.ultraGridReplaceText.TabIndex = 0;
            this.ultraGridReplaceText.Text = "ultraGridultraGridReplaceText";
            // 
            // FrmYourokuIkkatsuReplaceText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 400);
            this.CloseButton = true;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonAllReplase);
            this.Controls.Add(this.ultraLabel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.TopMost = true;
            this.Name = "FrmYourokuIkkatsuReplaceText";
            this.Text = "要録用一括置換";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridReplaceText)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private System.Windows.Forms.Button buttonAllReplase;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridReplaceText;
        private System.Data.DataTable dtReplaceTextData;
        private System.ComponentModel.IContainer components;
    }

    #endregion
}
