/*
 * Hosts the ActiveReports end-user designer for editing a section report whose file path is given
 * at construction. The constructor connects the toolbox, report explorer and property grid to the
 * designer. It then builds and trims the library's tool strips, swaps the built-in save commands
 * for one that writes back to the same path, and hides toolbox categories. The Load handler reads
 * the report and fills one toolbox group with five control types. reportdesigner_SelectionChanged
 * puts the selection into the property grid, using wrapper objects for labels and text boxes so
 * that edits refresh the designer, and each closing path raises CloseWindow for the owner.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using GrapeCity.ActiveReports.Design;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.SectionReportModel;
using GrapeCity.ActiveReports.Design.Toolbox;
using GrapeCity.ActiveReports.Design.ReportExplorer;
using GrapeCity.ActiveReports.Extensibility;
using GrapeCity.ActiveReports;
using quateto.Common.Misc;
using System.Reflection;
using System.Security.Permissions;
using System.ComponentModel.Design;
using Label = GrapeCity.ActiveReports.SectionReportModel.Label;
using TextBox = GrapeCity.ActiveReports.SectionReportModel.TextBox;
using ToolboxItem = System.Drawing.Design.ToolboxItem;

namespace quateto.Common.Forms
{
    /// <summary>
    /// ActiveReportデザイナー用クラス
    /// <see cref="Misc.CloseQueryWindowEventHandler"/>
    /// <see cref="Forms.FrmBase"/>
    /// <see cref="GrapeCity.ActiveReports.Design.Toolbox.Toolbox"/>
    /// <see cref="GrapeCity.ActiveReports.Design.ReportExplorer.ReportExplorer"/>
    /// <see cref="GrapeCity.ActiveReports.Design.Designer"/>
    /// </summary>
    public class FrmTuutiDesigner : FrmBase
    {
        /// <summary>
        /// This path is read by the Load handler and overwritten in place by CustomSave_Click. It
        /// is set only in the constructor.
        /// </summary>
        private string reportFilePath { get; set; }

		#region (イベント)CloseWindow
		/// <summary>
		/// CloseWindowイベント
		/// </summary>
		public event CloseQueryWindowEventHandler CloseWindow;
		#endregion

		/// <summary>
        /// コンポーネントデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// フォームの初期化時の固定サイズパネルです。
        /// </summary>
        private System.Windows.Forms.SplitContainer explorerpropertygridContainer;

        /// <summary>
        /// リソースエクスプローラです。
        /// </summary>
        private GrapeCity.ActiveReports.Design.ReportExplorer.ReportExplorer reportExplorer;

        /// <summary>
        /// デザイナです。
        /// </summary>
        private GrapeCity.ActiveReports.Design.Designer reportdesigner;

        /// <summary>
        /// プロパティービューワです。
        /// </summary>
        private System.Windows.Forms.PropertyGrid reportpropertyGrid;

        /// <summary>
        /// フォームの初期化時の固定サイズパネルです。
        /// </summary>
        private System.Windows.Forms.SplitContainer designerexplorerpropertygridContainer;

        /// <summary>
        /// フォームの初期化時の固定サイズパネルです。
        /// </summary>
        private System.Windows.Forms.SplitContainer bodyContainer;

        /// <summary>
        /// ツールボックスです。
        /// </summary>
        private GrapeCity.ActiveReports.Design.Toolbox.Toolbox reporttoolbox;

        /// <summary>
        /// フォームの初期化時の固定サイズパネルです。
        /// </summary>
        private System.Windows.Forms.SplitContainer MainContainer;

        /// <summary>
        /// フォームの初期化時の固定サイズパネルです。
        /// </summary>
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
        public FrmTuutiDesigner(string filePath, zaltaZo.Data.Entities.CurrentSettingValues setting)
        {
			// This must run first, because every control used below is created inside
			// InitializeComponent.
			this.InitializeComponent();

            reportFilePath = filePath;

            this.reportdesigner.DesignerUnits = MeasurementUnits.Centimeters;
			// InitializeComponent leaves Toolbox and PropertyGrid null, so these assignments are
			// what link the toolbox, explorer and property grid to this designer.
			this.reportdesigner.Toolbox = this.reporttoolbox;
			this.reportExplorer.ReportDesigner = this.reportdesigner;
			this.reportdesigner.PropertyGrid = this.reportpropertyGrid;

			// ツールストリップ作成時の処理を列挙型で指定
			ToolStrip toolStrip = this.reportdesigner.CreateToolStrips(new DesignerToolStrips[]
            {
                DesignerToolStrips.Menu
            })[0];

			// Fileにはすべての機能が定義されているのでEditを追加項目を削減
			toolStrip.Items.RemoveAt(2);

			// The Edit strip is created separately so its buttons can be changed here before it is
			// placed on row 1.
			ToolStrip toolStrip2 = this.reportdesigner.CreateToolStrips(new DesignerToolStrips[]
            {
                
                DesignerToolStrips.Edit
            })[0];

            // Fileメニューに関する調整
            ToolStripDropDownItem toolStripDropDownItem1 = ((ToolStripDropDownItem)(toolStrip.Items[0]));
            // Common追加開始
            // 終了項目を追加
            toolStripDropDownItem1.DropDownItems.Add(new ToolStripSeparator());
            // The exit item is appended at the end, so the removals from the front of the File
            // drop-down that follow leave it in place. OnExit raises CloseWindow and closes the
            // form.
            toolStripDropDownItem1.DropDownItems.Add(
                new ToolStripButton("終了(&X)...", null, this.OnExit));
            // 変更しにくい部分を隠す
            toolStripDropDownItem1.DropDownItems.RemoveAt(0);
            // Removals are by position and alternate between the File drop-down and the Edit
            // strip. Each RemoveAt(0) shifts the rest up, so these calls drop the first two items
            // of each, and the indexes depend on the order in which the library creates items.
            toolStrip2.Items.RemoveAt(0);
            toolStripDropDownItem1.DropDownItems.RemoveAt(0);
            toolStrip2.Items.RemoveAt(0);
            
            // 「保存」変更OK
            // リソースから取得
            Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            // The image is read from a resource embedded in this assembly under that exact name.
            // The same Image object is used by both the menu item and the toolbar button.
            Stream iconStream =
                assembly.GetManifestResourceStream("quateto.Common.Images.CmdSave.png");
            Image img =
                Image.FromStream(iconStream);

            // メニュー名について
            // 保存に変更,GrapeCityは「名前をつけて保存」を表すので紛らわしいのでCOMMON独自仕様
            ToolStripMenuItem tsMenuH = new ToolStripMenuItem("保存(&S)", img, this.CustomSave_Click);
            // Both the menu item and this button call CustomSave_Click, which saves to
            // reportFilePath without asking for a file name.
            ToolStripButton tsButtonH = new ToolStripButton("", img, this.CustomSave_Click);
            tsButtonH.ToolTipText = "保存";
            // メニュー変更
            toolStripDropDownItem1.DropDownItems.RemoveAt(0);
            // A third RemoveAt(0) on each collection drops the next built-in item, and the custom
            // save command takes index 0 in its place.
            toolStripDropDownItem1.DropDownItems.Insert(0, tsMenuH);
            toolStrip2.Items.RemoveAt(0);
            toolStrip2.Items.Insert(0, tsButtonH);

            // ツールストリップを定義順に追加
            this.AppendToolStrips(0, new ToolStrip[] { toolStrip });
            // Row 1 is appended to twice: the first call adds Undo, Zoom and Format, and the
            // second adds the edited Edit strip. Row 0 holds the trimmed menu and row 2 holds the
            // Layout and Report strips.
            this.AppendToolStrips(1, this.reportdesigner.CreateToolStrips(new DesignerToolStrips[] 
            {
                DesignerToolStrips.Undo
                , DesignerToolStrips.Zoom
                , DesignerToolStrips.Format
            }));
            this.AppendToolStrips(1, new ToolStrip[] { toolStrip2 });
            this.AppendToolStrips(2, this.reportdesigner.CreateToolStrips(new DesignerToolStrips[] 
            {
                DesignerToolStrips.Layout
                , DesignerToolStrips.Report
            }));

            // ツールボックスの調整
            // 余分な項目は削除
            // 引数がかりそれぞれどこにあるカテゴリか、falseでみえなくする
            reporttoolbox.EnableCategory("セクションレポート", false);
            reporttoolbox.EnableCategory("データ", false);
            reporttoolbox.EnableCategory("ページレポート", false);

            // スクリプトを無効化
            reportdesigner.EnableScripting = false;
            // Reading the file is deferred to Load, so the report is loaded when the form loads
            // rather than when it is constructed. A missing file then throws from
            // preLodingReportFile.
            this.Load += new System.EventHandler(this.FrmTuutiDesigner_Load);
            // Toolboxを更新
            reporttoolbox.Refresh();
 		}

		/// <summary>
		/// スタート動作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmTuutiDesigner_Load(object sender, System.EventArgs e)
		{
            // ロードは１度だけ
            preLodingReportFile(reportFilePath);

            // ActiveReports 専用のツールボックスを分類ごとに表示
            reporttoolbox.EnableCategory("セクションレポート", true);// Trueで表示
            // The constructor hid this category. It is shown and selected again here before its
            // group is renamed and refilled.
            reporttoolbox.SelectedCategory = "セクションレポート";//コンポーネントパレットの項目が変わるようだ

            // ツールボックスのカスタマイズ
            // なぜか1つのカテゴリしかうまくいかないので、スタート時も１つのカテゴリに限定。
            var cname = "書式作成ツール";
            // The group is renamed first because the removal and add calls below address it by the
            // name cname.
            reporttoolbox.Groups[0].Text = cname; // グループ名変更

            // 標準の項目はいれない
            foreach (ToolboxItem i in reporttoolbox.GetToolboxItems(cname))
            {
                // Every item the library placed in the group is removed, so only the five types
                // added below are offered.
                reporttoolbox.RemoveToolboxItem(i);
            }

            // カスタム項目追加
            // GrapeCity.ActiveReports.SectionReportModel.Label  ラベル 
            // GrapeCity.ActiveReports.SectionReportModel.Shape  シェイプ 
            // GrapeCity.ActiveReports.SectionReportModel.Picture 画像 
            // GrapeCity.ActiveReports.SectionReportModel.Line  線  
            // GrapeCity.ActiveReports.SectionReportModel.TextBox テキストボックス

            {
                // ラベルを追加
                ToolboxItem item = new ToolboxItem(typeof(GrapeCity.ActiveReports.SectionReportModel.Label));
                // 表示を変更
                item.DisplayName = "ラベル";
                // Each item stands for a section report control type. DisplayName only changes the
                // caption shown in the toolbox.
                reporttoolbox.AddToolboxItem(item, cname);
                item = new ToolboxItem(typeof(GrapeCity.ActiveReports.SectionReportModel.Shape));
                item.DisplayName = "シェイプ";
                reporttoolbox.AddToolboxItem(item, cname);
                item = new ToolboxItem(typeof(GrapeCity.ActiveReports.SectionReportModel.Picture));
                item.DisplayName = "画像";
                reporttoolbox.AddToolboxItem(item, cname);
                item = new ToolboxItem(typeof(GrapeCity.ActiveReports.SectionReportModel.Line));
                item.DisplayName = "線";
                reporttoolbox.AddToolboxItem(item, cname);
                item = new ToolboxItem(typeof(GrapeCity.ActiveReports.SectionReportModel.TextBox));
                item.DisplayName = "テキストボックス";
                reporttoolbox.AddToolboxItem(item, cname);
                // The toolbox is redrawn once, after all five items are in the group.
                reporttoolbox.Refresh();
            }
        }

        /// <summary>
        /// The file is opened with FileMode.Open, so a missing path throws FileNotFoundException.
        /// The stream is read as XML and loaded into the designer as a section report.
        /// </summary>
        private void preLodingReportFile(string filePath)
        {
            // .netの方に変更
            using (Stream stream = new FileStream(filePath, FileMode.Open))
            {
                System.Xml.XmlReader reader = System.Xml.XmlReader.Create(stream);
                reportdesigner.LoadReport(reader, DesignerReportType.Section);
            }
            
            // IsDirty is cleared after loading so the loaded report counts as unchanged until the
            // user edits it.
            reportdesigner.IsDirty = false;
        }

        /// <summary>
        /// Passes the caller's CancelEventArgs to CloseWindow subscribers and then closes the form
        /// without reading Cancel. Any exception is logged with its stack trace and rethrown.
        /// </summary>
        private void frmTuutiDesigner_CloseWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (CloseWindow != null)
                {
                    CloseWindow(this, e);
                }

                Close();
            }
            catch (Exception ex)
            {
                zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }

        }

        /// <summary>
        /// Saves only over a file that already exists. If the path is null or the file has been
        /// deleted or moved, nothing is written and an error message is shown, so this command
        /// never creates a file.
        /// </summary>
        private void CustomSave_Click(object sender, System.EventArgs e)
        {
            // 通知書式確認のチェック
            // なかったら保存できないエラー
            if (reportFilePath != null && File.Exists(reportFilePath))
            {
                // 指定場所に保存
                this.reportdesigner.SaveReport(new FileInfo(reportFilePath));
                // 更新状態解除、更新ボタンの有無
                this.reportdesigner.IsDirty = false;
                ShowNotifyInformationMessage("保存しました");
            }
            else
            {
                ShowNotifyErrorMessage("保存先のファイルが見つからないため、ファイルを保存することはできませんでした\n" +
                    "通知書式ファイルが削除されたか、パスが変更された可能性がございます");
            }
            
        }

        private void OnSettingDataSource(object sender, System.EventArgs e)
        {
            // データソースの設定
            this.reportdesigner.ExecuteAction(DesignerAction.EditDataSource);
        }

        private void OnSettingReport(object sender, System.EventArgs e)
        {
            // レポートの設定
            this.reportdesigner.ExecuteAction(DesignerAction.ReportSettings);
        }

        private void OnAboutThisApp(object sender, System.EventArgs e)
        {
            // バージョン情報
        }

        /// <summary>
        /// Raises CloseWindow with a new CancelEventArgs, then calls Close whatever a handler sets
        /// in Cancel. Once the form has closed, FrmTuutiDesigner_FormClosed raises CloseWindow
        /// again, so subscribers see it twice on this path.
        /// </summary>
        private void OnExit(object sender, System.EventArgs e)
        {
            System.ComponentModel.CancelEventArgs f = new CancelEventArgs();
            if (CloseWindow != null)
            {
                CloseWindow(this, f);
            }
            Close();
        }

        private void EndUserDesignerMainForm_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// A Cancel set by a subscriber stays on the fresh args object f and is not copied to e, so
        /// it does not stop the form from closing.
        /// </summary>
        private void EndUserDesignerMainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // CloseWindow呼び出し
            System.ComponentModel.CancelEventArgs f = new CancelEventArgs();
            if (CloseWindow != null)
                CloseWindow(this, f);
        }

        /// <summary>
        /// SelectionChanged
        /// インスタンスを渡し、カスタムプロパティグリッドを表示
        /// </summary>
        private void reportdesigner_SelectionChanged()
        {
            // プロパティビューワ　表示
            // 選択オブジェクトの名称を格納する。
            List<string> map = new List<string>();
            // Each selected object is put into the grid in turn, so with several selected the grid
            // ends up showing the last one. Section is tested before ARControl, and objects of
            // other types are still shown in the grid but are skipped for the name list.
            if (this.reportdesigner.Selection != null)
            {
                foreach (object obj in this.reportdesigner.Selection)
                {
                    this.reportpropertyGrid.SelectedObject = obj;
                    string str;
                    if (obj is Section)
                    {
                        Section section = obj as Section;
                        str = section.Name;
                    }
                    else if (obj is ARControl)
                    {
                        // For controls, the raw object in the grid is replaced by WrapperClass's
                        // result: a wrapper for labels and text boxes, and the control itself
                        // otherwise.
                        ARControl control = obj as ARControl;
                        str = control.Name;

                        // カスタムプロパティを指定
                        reportpropertyGrid.SelectedObject = this.WrapperClass(obj);
                    }
                    else if (obj is GrapeCity.ActiveReports.PageReportModel.Field)
                    {
                        GrapeCity.ActiveReports.PageReportModel.Field field = obj as GrapeCity.ActiveReports.PageReportModel.Field;
                        str = field.Name;
                    }
                    else
                    {
                        continue;
                    }
                    map.Add(str);
                }
            }
        }


        /// <summary>
        /// ツールストリップを追加します。
        /// </summary>
        /// <param name="row">追加する行位置のインデックス</param>
        /// <param name="toolStrips">追加するToolStripのコレクション</param>
        private void AppendToolStrips(int row, System.Collections.Generic.IList<ToolStrip> toolStrips)
        {
            // Every strip goes into the container's top panel, joined from last to first. With
            // three strips, count takes the values 2, 1 and 0 and the loop stops at -1; an empty
            // list adds nothing.
            ToolStripPanel panel = this.toolStripContainer1.TopToolStripPanel;
            for (int count = toolStrips.Count; (--count) >= 0;)
            {
                panel.Join(toolStrips[count], row);
            }
        }


        /// <summary>
        /// ツールストリップボタンを作成します。
        /// </summary>
        /// <param name="text">ボタンに表示するテキスト</param>
        /// <param name="image">ボタンに表示する画像</param>
        /// <param name="handler">クリック時のイベントハンドラ</param>
        /// <returns>生成されたToolStripButton</returns>
        private static ToolStripButton CreateToolStripButton(string text, Image image, System.EventHandler handler, string toolTip)
        {
            // With DisplayStyle set to Image only the image is drawn, and toolTip becomes the
            // hover text.
            return new ToolStripButton(text, image, handler)
            {
                DisplayStyle = ToolStripItemDisplayStyle.Image,
                ToolTipText = toolTip,
                DoubleClickEnabled = true
            };
        }

        private void EnableTabs()
        {
        }

        /// <summary>
        /// 学習用　カスタムプロパティで移し替えをするためのメソッド
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private object WrapperClass(object obj)
        {
            DesignerCustomLabel Odcl;
            DesignerCustomTextBox dctb;
            // Matching is on the exact runtime type name, so subclasses of Label or TextBox fall
            // through to default and are returned unwrapped.
            switch (obj.GetType().ToString())
            {
                case ("GrapeCity.ActiveReports.SectionReportModel.Label"):
                    // Each call creates a new wrapper and subscribes ClOnChange before returning
                    // it. This is needed because the wrapper's setters raise OnChange without a
                    // null check.
                    Odcl = new DesignerCustomLabel((Label)obj);
                    Odcl.OnChange += new EventHandler(this.ClOnChange);
                    return Odcl;
                case ("GrapeCity.ActiveReports.SectionReportModel.TextBox"):
                    dctb = new DesignerCustomTextBox((TextBox)obj);
                    dctb.OnChange += new EventHandler(this.ClOnChange);
                    return dctb;

                default:
                    // Other controls, such as Shape, Picture and Line, go to the grid unwrapped.
                    return obj;
            }
        }

        /// <summary>
        /// イベントハンドラ
        /// </summary>
        public void ClOnChange(object sender, EventArgs e)
        {
            // Redraws the design surface so that a value set through a wrapper's property shows on
            // the report at once.
            this.reportdesigner.Refresh();
        }

        #region Windows フォーム デザイナにより生成されたコード

        /// <summary>
        /// デザイナーサポートに必要なメソッドです。 
        /// このメソッドの内容はコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.MainContainer = new System.Windows.Forms.SplitContainer();
            this.bodyContainer = new System.Windows.Forms.SplitContainer();
            this.reporttoolbox = new GrapeCity.ActiveReports.Design.Toolbox.Toolbox();
            this.designerexplorerpropertygridContainer = new System.Windows.Forms.SplitContainer();
            this.reportdesigner = new GrapeCity.ActiveReports.Design.Designer();
            this.explorerpropertygridContainer = new System.Windows.Forms.SplitContainer();
            this.reportExplorer = new GrapeCity.ActiveReports.Design.ReportExplorer.ReportExplorer();
            this.reportpropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.toolStripContainer1.SuspendLayout();
            this.MainContainer.Panel1.SuspendLayout();
            this.MainContainer.Panel2.SuspendLayout();
            this.MainContainer.SuspendLayout();
            this.bodyContainer.Panel1.SuspendLayout();
            this.bodyContainer.Panel2.SuspendLayout();
            this.bodyContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reporttoolbox)).BeginInit();
            this.designerexplorerpropertygridContainer.Panel1.SuspendLayout();
            this.designerexplorerpropertygridContainer.Panel2.SuspendLayout();
            this.designerexplorerpropertygridContainer.SuspendLayout();
            this.explorerpropertygridContainer.Panel1.SuspendLayout();
            this.explorerpropertygridContainer.Panel2.SuspendLayout();
            this.explorerpropertygridContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(792, 59);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(792, 84);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // MainContainer
            // 
            this.MainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.MainContainer.Location = new System.Drawing.Point(0, 0);
            this.MainContainer.Name = "MainContainer";
            this.MainContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // MainContainer.Panel1
            // 
            this.MainContainer.Panel1.Controls.Add(this.toolStripContainer1);
            // 
            // MainContainer.Panel2
            // 
            this.MainContainer.Panel2.Controls.Add(this.bodyContainer);
            this.MainContainer.Size = new System.Drawing.Size(792, 518);
            this.MainContainer.SplitterDistance = 84;
            this.MainContainer.SplitterWidth = 3;
            this.MainContainer.TabIndex = 2;
            // 
            // bodyContainer
            // 
            this.bodyContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bodyContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.bodyContainer.Location = new System.Drawing.Point(0, 0);
            this.bodyContainer.Name = "bodyContainer";
            // 
            // bodyContainer.Panel1
            // 
            this.bodyContainer.Panel1.Controls.Add(this.reporttoolbox);
            // 
            // bodyContainer.Panel2
            // 
            this.bodyContainer.Panel2.Controls.Add(this.designerexplorerpropertygridContainer);
            this.bodyContainer.Size = new System.Drawing.Size(792, 431);
            this.bodyContainer.SplitterDistance = 130;
            this.bodyContainer.TabIndex = 0;
            // 
            // reporttoolbox
            // 
            this.reporttoolbox.DesignerHost = null;
            this.reporttoolbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reporttoolbox.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.reporttoolbox.Location = new System.Drawing.Point(0, 0);
            this.reporttoolbox.Name = "reporttoolbox";
            this.reporttoolbox.Size = new System.Drawing.Size(130, 431);
            this.reporttoolbox.TabIndex = 0;
            // 
            // designerexplorerpropertygridContainer
            // 
            this.designerexplorerpropertygridContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.designerexplorerpropertygridContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.designerexplorerpropertygridContainer.Location = new System.Drawing.Point(0, 0);
            this.designerexplorerpropertygridContainer.Name = "designerexplorerpropertygridContainer";
            // 
            // designerexplorerpropertygridContainer.Panel1
            // 
            this.designerexplorerpropertygridContainer.Panel1.Controls.Add(this.reportdesigner);
            // 
            // designerexplorerpropertygridContainer.Panel2
            // 
            this.designerexplorerpropertygridContainer.Panel2.Controls.Add(this.explorerpropertygridContainer);
            this.designerexplorerpropertygridContainer.Size = new System.Drawing.Size(658, 431);
            this.designerexplorerpropertygridContainer.SplitterDistance = 460;
            this.designerexplorerpropertygridContainer.TabIndex = 0;
            // 
            // reportdesigner
            // 
            this.reportdesigner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportdesigner.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.reportdesigner.IsDirty = false;
            this.reportdesigner.Location = new System.Drawing.Point(0, 0);
            this.reportdesigner.LockControls = false;
            this.reportdesigner.Name = "reportdesigner";
            this.reportdesigner.PreviewPages = 10;
            this.reportdesigner.PromptUser = true;
            this.reportdesigner.PropertyGrid = null;
            this.reportdesigner.ReportTabsVisible = true;
            this.reportdesigner.ShowDataSourceIcon = true;
            this.reportdesigner.Size = new System.Drawing.Size(460, 431);
            this.reportdesigner.TabIndex = 0;
            this.reportdesigner.Toolbox = null;
            this.reportdesigner.ToolBoxItem = null;
            // 
            // explorerpropertygridContainer
            // 
            this.explorerpropertygridContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.explorerpropertygridContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.explorerpropertygridContainer.Location = new System.Drawing.Point(0, 0);
            this.explorerpropertygridContainer.Name = "explorerpropertygridContainer";
            this.explorerpropertygridContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // explorerpropertygridContainer.Panel1
            // 
            this.explorerpropertygridContainer.Panel1.Controls.Add(this.reportExplorer);
            // 
            // explorerpropertygridContainer.Panel2
            // 
            this.explorerpropertygridContainer.Panel2.Controls.Add(this.reportpropertyGrid);
            this.explorerpropertygridContainer.Size = new System.Drawing.Size(194, 431);
            this.explorerpropertygridContainer.SplitterDistance = 183;
            this.explorerpropertygridContainer.SplitterWidth = 3;
            this.explorerpropertygridContainer.TabIndex = 0;
            // 
            // reportExplorer
            // 
            this.reportExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportExplorer.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.reportExplorer.Location = new System.Drawing.Point(0, 0);
            this.reportExplorer.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.reportExplorer.Name = "reportExplorer";
            this.reportExplorer.ReportDesigner = this.reportdesigner;
            this.reportExplorer.Size = new System.Drawing.Size(194, 183);
            this.reportExplorer.TabIndex = 0;
            // 
            // reportpropertyGrid
            // 
            this.reportpropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportpropertyGrid.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.reportpropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.reportpropertyGrid.Name = "reportpropertyGrid";
            this.reportpropertyGrid.Size = new System.Drawing.Size(194, 245);
            this.reportpropertyGrid.TabIndex = 0;
            // 
            // FrmTuutiDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 518);
            this.CloseButton = true;
            this.Controls.Add(this.MainContainer);
            this.Name = "FrmTuutiDesigner";
            this.Text = "通知表書式修正画面";
            this.FormClosed +=new FormClosedEventHandler(this.FrmTuutiDesigner_FormClosed);
            this.Controls.SetChildIndex(this.MainContainer, 0);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.MainContainer.Panel1.ResumeLayout(false);
            this.MainContainer.Panel2.ResumeLayout(false);
            this.MainContainer.ResumeLayout(false);
            this.bodyContainer.Panel1.ResumeLayout(false);
            this.bodyContainer.Panel2.ResumeLayout(false);
            this.bodyContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.reporttoolbox)).EndInit();
            this.designerexplorerpropertygridContainer.Panel1.ResumeLayout(false);
            this.designerexplorerpropertygridContainer.Panel2.ResumeLayout(false);
            this.designerexplorerpropertygridContainer.ResumeLayout(false);
            this.explorerpropertygridContainer.Panel1.ResumeLayout(false);
            this.explorerpropertygridContainer.Panel2.ResumeLayout(false);
            this.explorerpropertygridContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		/// <summary>
		/// FormClosedイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmTuutiDesigner_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// CloseWindowイベントを実行（nullのチェックあり）
			System.ComponentModel.CancelEventArgs f = new CancelEventArgs();
			// FormClosed fires after the form has already closed, so a Cancel set by a subscriber
			// on this fresh args object has no effect.
			if(CloseWindow != null)
			{
				CloseWindow(this, f);
			}
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Owned components are disposed only when disposing is true, while base.Dispose runs
			// in either case.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

	}
}
