/*
 * Draws a label whose background is its BackColor at a chosen alpha, so the parent shows through
 * it. The WS_EX_TRANSPARENT and Opaque styles stop the label from erasing its own background.
 * Whenever BackAlpha changes, the parent repaints the area behind the label, and OnPaint then
 * fills the translucent colour and lets the base class draw the text.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace quateto.Common.Controls
{
    /// <summary>
    /// 背景を任意のα値を持った色で表示するラベルコントロールです。
    /// </summary>
    public class TransparentLabel : System.Windows.Forms.Label
    {
        // フィールド
        private int backAlpha = 0;


        // プロパティ
        /// <summary>
        /// 背景のα値を取得または設定します。(0 - 255)
        /// </summary>
        [DefaultValue(0)]
        [Description("背景のα値を取得または設定します。(0 - 255)")]
        public int BackAlpha
        {
            get
            {
                return this.backAlpha;
            }
            set
            {
                // Out-of-range values are clamped rather than rejected: for example, 300 becomes
                // 255 and -5 becomes 0.
                if (value < 0)
                {
                    this.backAlpha = 0;
                }
                else if (value > 255)
                {
                    this.backAlpha = 255;
                }
                else
                {
                    this.backAlpha = value;
                }

                // Every assignment triggers a redraw, even when the value has not changed.
                this.Redrow();
            }
        }

        // メソッド
        public void Redrow()
        {
            //透明でないなら_paintで処理する
            if (this.BackAlpha == 255)
            {
                // At full alpha the fill covers the whole area, so repainting the label alone is
                // enough.
                this.Invalidate();
                return;
            }

            //親コントロールの一部分を再描画することによる描写をしているため、親コントロールが無ければ意味がない。
            //本来であればnullの値はありえないが、念のため記入しておく。
            if (this.Parent != null)
                this.Parent.Invalidate(new Rectangle(this.Left, this.Top, this.Width, this.Height), true);
        }

        // コンストラクタ
        public TransparentLabel()
        {
            // With Opaque set, the label does not paint a background of its own, so the parent's
            // pixels stay under the fill.
            this.SetStyle(ControlStyles.UserPaint
                | ControlStyles.SupportsTransparentBackColor | ControlStyles.Opaque, true);
            // Double buffering is turned off so that painting goes directly over what the parent
            // has already drawn.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
        }


        // イベント ハンドラ
        /// <summary>
        /// このコントロールの描画前レジストリデータを作成する。
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x00000020; //WS_EX_TRANSPARENT
                return cp;
            }
        }

        /// <summary>
        /// コントロールを描画している時に発生します。
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            //α値を見て表示するかを決める
            if (this.BackAlpha > 0)
            {

                //Color,Alphaの順に16進数で表記されているので、ビット演算でAlphaの値のみ書き換える
                int argb = (this.BackColor.ToArgb() & 0x00FFFFFF) | (this.BackAlpha << 24);

                // Keeps the RGB of BackColor and replaces the top byte with BackAlpha. For
                // example, red 0xFFFF0000 with an alpha of 128 gives 0x80FF0000.
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(argb)))
                {

                    //この記述方法がフィルを使ったもので描画の範囲を親のピクセルを使うようになる
                    Graphics g = e.Graphics;
                    // Fills only the visible clip region, which is the part currently being
                    // repainted.
                    g.FillRectangle(brush, g.VisibleClipBounds);
                }
            }

            // The base class draws the text after the fill, so the text appears on top of the
            // translucent background.
            base.OnPaint(e);
        }
    }
}
