using System.Windows.Forms;
using quateto.Settei.Logics;

namespace quateto.Settei.Controls.Main.Sub
{
    /// <summary>
    /// 設定小問クラス(ユーザーコントロール画面)定義部
    /// </summary>
    public partial class SetteiSyosetumon
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }

}
