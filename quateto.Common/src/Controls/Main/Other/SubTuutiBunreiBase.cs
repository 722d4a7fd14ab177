/*
 * A WinForms base control derived from SubBase that gives each data screen a fixed load sequence
 * and overridable save hooks. On Load it shows an FrmProgress form, then calls InitializeLoadData,
 * PreLoadData and SetupContent in that order, and finally LoadData when LoadingWithRead is true.
 * LoadData wraps the LoadContentData override and tracks completion in IsLoadData. Any exception
 * from these steps is logged and shown, and the cursor and progress form are always restored. The
 * save-side hooks have neutral defaults that subclasses override.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using quateto.Common.Forms;
using zaltaZo.Common.Utils;
using zaltaZo;
using Helper = zaltaZo.Common.Utils;

namespace quateto.Common.Controls.Main.Other
{
    public class SubTuutiBunreiBase : SubBase
    {
        /// <summary>
        /// Designer container; it is created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region パブリック プロパティ

        /// <summary>
        /// データの読み込みが完了したときに<c>True</c>を返す。
        /// </summary>
        [Browsable(false)]
        public bool IsLoadData { get; private set; }

        #endregion

        #region プライベート フィールド

        // --- データ再読み込み制御 ---
        bool _loadingWithRead = true;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 画面の初期化処理を行う。
        /// </summary>
        public SubTuutiBunreiBase()
        {
            InitializeComponent();

            // Wiring Load here means every derived control runs the load sequence without having
            // to subscribe itself.
            this.Load += new System.EventHandler(SubTuutiBunreiBase_Load);
            // OnResize is virtual, so derived controls can react to resizing by overriding it.
            this.Resize += new System.EventHandler(this.OnResize);
        }

        #endregion

        #region プライベート メソッド

        private void SubTuutiBunreiBase_Load(object sender, EventArgs e)
        {
            //データ読込／ユーザー操作不可
            FrmProgress frmPro = new FrmProgress();

            // Whatever any hook throws is caught here, so one failing step skips the later steps
            // instead of crashing the form.
            try
            {
                frmPro.Show();   // 進捗メッセージの表示
                // Set before the hooks run; LoadData later switches it to WaitCursor and then back
                // to Default.
                Cursor = Cursors.AppStarting;

                // ブロック本体の追加
                InitializeLoadData();

                // ２次処理
                PreLoadData();

                // 初回表示のコントロール設定
                SetupContent();

                //親のLoadは最後に行う。
                if (LoadingWithRead)
                {
                    // Only called when LoadingWithRead is true, which is its default, so with the
                    // default setting LoadContentData must be overridden.
                    LoadData();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from LoadData propagate out of it and end up here as well.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
            finally
            {
                // This runs even after a failure, so the progress form never stays open.
                Cursor = Cursors.Default;
                frmPro.Close();
            }
        }

        #endregion

        #region パブリック プロパティ

        /// <summary>
        /// 読み込み時にデータ読み込みを行うか返すかを設定。
        /// </summary>
        [Category("動作"), Description("フォーム読み込み時に、LoadDataメソッドを利用してデータを読み込むかどうかを示します。"), DefaultValue(true)]
        public bool LoadingWithRead
        {
            get
            {
                return this._loadingWithRead;
            }
            set
            {
                this._loadingWithRead = value;
            }
        }

        #endregion

        #region プロテクテッド メソッド

        /// <summary>
        /// 各コントロールの初期設定を行う。
        /// </summary>
        protected virtual void SetupContent()
        {
            return;
        }

        /// <summary>
        /// コンテンツに対する取得・設定処理を行います。
        /// </summary>
        protected virtual bool LoadContentData()
        {
            // With the default LoadingWithRead of true, this exception is raised during Load, then
            // logged and shown by the Load handler.
            throw new System.NotImplementedException("コンテンツデータ取得／設定処理[LoadContentData]がオーバーライドされていません。");
        }

        /// <summary>
        /// データ編集画面に対するデータの読込／再読込を行います。
        /// </summary>
        /// <returns></returns>
        protected virtual bool LoadData()
        {
            //データ読込／ユーザー操作不可
            try
            {
                // データの読み込み状態をリセット
                this.IsLoadData = false;
                // マウスカーソル制御
                this.Cursor = Cursors.WaitCursor;

                // The bool this returns is ignored; LoadData returns true whenever this call does
                // not throw.
                this.LoadContentData();
            }
            finally
            {
                // マウスカーソル制御
                this.Cursor = Cursors.Default;

                // 画面表示イベント継続
                System.Windows.Forms.Application.DoEvents();

                // データの読み込み状態
                this.IsLoadData = true;
            }

            // IsLoadData has already been set back to true in the finally block, whether or not
            // LoadContentData threw.
            return true;
        }

        /// <summary>
        /// DB操作クラスのインスタンス生成とコンストラクタ初期化
        /// </summary>
        protected virtual void InitializeLoadData()
        {
            return;
        }

        /// <summary>
        /// データ読込前の２次処理
        /// </summary>
        protected virtual void PreLoadData()
        {
            return;
        }

        /// <summary>
        /// トランザクション開始処理を行う。
        /// </summary>
        protected void StartTrans()
        {
            return;
        }
        /// <summary>
        /// トランザクション終了処理を行う。
        /// </summary>
        protected void EndTrans()
        {
            return;
        }

        /// <summary>
        /// 各子画面の保存処理直前に行いたい処理があればオーバーライドして下さい。
        /// </summary>
        /// <returns></returns>
        protected virtual bool PreSaveData()
        {
            //保存前チェックをおこなう。
            bool errChk = true;
            // The default allows saving; an override returns false to report a failed pre-save
            // check.
            return errChk;
        }

        /// <summary>
        /// 各子画面の保存処理を行う。
        /// </summary>
        /// <returns></returns>
        protected virtual bool SaveData()
        {
            // The parameterless overload always shows messages, because it passes true.
            return _SaveData(true);
        }

        protected virtual bool SaveData(bool messageDisp)
        {
            // Both overloads go through _SaveData, so overriding _SaveData covers both of them.
            return _SaveData(messageDisp);
        }

        protected virtual bool _SaveData(bool messageDisp)
        {
            // Saving clears the edit flag; an override that does its own saving should keep this
            // step, for example by calling the base method.
            this.IsEdit = false;

            return true;
        }

        /// <summary>
        /// 各子画面が出力用別テーブルを保存する処理を行う。
        /// 保存対象のテーブルがない場合はそのまま true を返す。
        /// </summary>
        protected virtual bool SaveNextData()
        {
            // With no extra table to save, the default reports success.
            return true;
        }

        protected virtual bool _SaveNextData()
        {
            return true;
        }

        /// <summary>
        /// 各子画面が一時テーブル他、テーブルに保存する前に行う処理
        /// </summary>
        protected virtual void BeforeSaveData()
        {
            return;
        }

        /// <summary>
        /// 画面サイズ変更時処理
        /// </summary>
        protected virtual void OnResize(object sender, EventArgs e)
        {
            return;
        }

        #endregion

        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components can still be null here if InitializeComponent never ran.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always forwards to SubBase so that its own resources are released as well.
            base.Dispose(disposing);
        }


        #region Windows フォーム デザイナで生成されたコード
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
        }
    }
}
