/*
 * Builds a list of .xlsx files, picked in a multi-select open dialog or dropped onto the list box
 * or the hint label. Both routes lead to AddFiles, which skips paths already held and ignores
 * other extensions. It adds each accepted file to the list box and to FilePaths together, so one
 * index names the same file in both. The list shows only file names, while FilePaths keeps full
 * paths. SwitchControlDisplay hides the hint and enables OK and deselect only while at least one
 * file is listed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace quateto.TsuchihyoOutput.Forms
{
    /// <summary>
    /// 要録一覧データ取込用のサブフォームクラス
    /// </summary>
    public partial class FrmInputYourokuItiranDialog : Common.Forms.FrmBase
    {
        /// <summary>
        /// 対象拡張子
        /// </summary>
        private const string FileExtenstion = ".xlsx";

        /// <summary>
        /// リスト内で選択されているファイルのパスを取得します。
        /// </summary>
        public List<string> FilePaths { get; private set; }

        /// <summary>
        /// ファイル指定画面のコンストラクタ
        /// </summary>
        public FrmInputYourokuItiranDialog()
        {
            this.InitializeComponent();

            //ファイル名格納に使用する変数を初期化
            openFileDialog.FileName = string.Empty;

            // FilePaths must exist before any handler runs, because AddFiles and the deselect
            // handler read and index into it.
            this.FilePaths = new List<string>();

            //ファイル指定ボダンクリック
            this.ulbtnRef.Click += this.UlbtnRef_Click;

            //選択解除ボタンクリック
            this.ulbtnDeselect.Click += this.ulbtnDeselect_Click;

            //OKボタンクリック
            this.ulbtnOK.Click += this.UlbtnOK_Click;

            //キャンセルボタンクリック
            this.ulbtnCancel.Click += this.UlbtnCancel_Click;

            //リストボックスのドラッグ＆ドロップ
            this.listBoxFile.DragEnter += this.ListBoxFile_DragEnter;
            this.listBoxFile.DragDrop += this.ListBoxFile_DragDrop;

            //ラベルのドラッグ＆ドロップ
            this.labelExplanation.DragEnter += this.ListBoxFile_DragEnter;
            // The hint label lies over the middle of the list box, so it gets the same handlers;
            // without them a drop onto the label would be refused.
            this.labelExplanation.DragDrop += this.ListBoxFile_DragDrop;
        }

        /// <summary>
        /// [選択解除]ボタンクリック
        /// </summary>
        private void ulbtnDeselect_Click(object sender, EventArgs e)
        {
            // 選択されているアイテムを削除
            if (this.listBoxFile.SelectedIndex >= 0)
            {
                int selectedIndex = this.listBoxFile.SelectedIndex;
                this.listBoxFile.Items.RemoveAt(selectedIndex);
                // Removing the same index from both collections keeps them parallel, which relies
                // on AddFiles always adding to both at once.
                this.FilePaths.RemoveAt(selectedIndex);

                this.SwitchControlDisplay();

                // With four items, removing index 2 selects index 1; removing index 0 keeps index
                // 0, now the former second item.
                if (this.listBoxFile.Items.Count > 0)
                {
                    // 選択を解除して上のアイテムを選択状態にする
                    this.listBoxFile.SelectedIndex = (selectedIndex == 0) ? selectedIndex : --selectedIndex;
                }
            }
        }

        /// <summary>
        /// [ファイル指定]ボタンクリック
        /// </summary>
        private void UlbtnRef_Click(object sender, EventArgs e)
        {
            // The dialog filters to *.xlsx and allows multiple selection, so FileNames may hold
            // several paths.
            DialogResult result = this.openFileDialog.ShowDialog();

            // 開くボタンクリック
            if (result == DialogResult.OK)
            {
                // 選択されたファイルをファイルリストに追加
                this.AddFiles(this.openFileDialog.FileNames);
            }
        }

        /// <summary>
        /// [OK]ボタンクリック
        /// </summary>
        /// <param name="sender">イベント生成元</param>
        /// <param name="e">イベントパラメータ</param>
        private void UlbtnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// [キャンセル]ボタンクリック
        /// </summary>
        /// <param name="sender">イベント生成元</param>
        /// <param name="e">イベントパラメータ</param>
        private void UlbtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// ドラック開始
        /// </summary>
        private void ListBoxFile_DragEnter(object sender, DragEventArgs e)
        {
            // Drag data that is not a file list gives null from the as cast, and the drag is
            // refused.
            var fileNames = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (fileNames == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            // The effect becomes All as soon as any path ends in .xlsx, compared ignoring case, so
            // "a.XLSX" counts and a mixed drop is accepted. An empty array leaves the effect
            // unchanged.
            foreach (string fileName in fileNames)
            {
                if (Path.GetExtension(fileName).Equals(FileExtenstion, StringComparison.OrdinalIgnoreCase))
                {
                    e.Effect = DragDropEffects.All;
                    break;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        /// <summary>
        /// ドロップ処理
        /// </summary>
        private void ListBoxFile_DragDrop(object sender, DragEventArgs e)
        {
            // Non-xlsx paths in an accepted mixed drop are filtered out later in AddFiles.
            this.AddFiles((string[])e.Data.GetData(DataFormats.FileDrop));
        }

        /// <summary>
        /// ボタンなどの表示切替メソッド
        /// </summary>
        private void SwitchControlDisplay()
        {
            this.labelExplanation.Visible = this.listBoxFile.Items.Count == 0;
            this.ulbtnOK.Enabled = this.listBoxFile.Items.Count != 0;
            this.ulbtnDeselect.Enabled = this.listBoxFile.Items.Count != 0;
        }

        /// <summary>
        /// ファイルリストに追加メソッド
        /// </summary>
        /// <param name="paths">挿入対象のファイルパス</param>
        private void AddFiles(string[] paths)
        {
            var isSelectSameFiles = false;

            foreach (var path in paths)
            {
                // Contains compares exact strings, so the same path written with different letter
                // case is treated as a new file.
                if (this.FilePaths.Contains(path))
                {
                    //既に指定済みのファイルをフラグ立て
                    isSelectSameFiles = true;

                    continue;
                }

                if (Path.GetExtension(path).Equals(FileExtenstion, StringComparison.OrdinalIgnoreCase))
                {
                    this.listBoxFile.Items.Add(Path.GetFileName(path));
                    this.FilePaths.Add(path);
                }
            }

            // A single message is shown however many duplicates there were, and the other files in
            // the same batch are still added.
            if (isSelectSameFiles)
            {
                this.ShowErrorMessage("同一ファイルが選択されています。");
            }

            // This runs even when nothing was added, so the controls always match the current item
            // count.
            this.SwitchControlDisplay();
        }
    }
}
