/*
 * Panel that paints its own background and an optional border, either as a plain rectangle or as a
 * path with rounded corners. The BackColor, BorderColor, BorderStyle, BorderWidth and Curvature
 * setters each store a field and call Invalidate, so OnPaint redraws from the current values.
 * OnResize also invalidates, because the drawing depends on ClientRectangle. OnPaintBackground
 * lets the base class paint only in the rounded-border case, and OnPaint then fills and strokes
 * the shape in one pass. BorderStyle here is this namespace's own enum, turned into a GDI+ dash
 * style by subtracting one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace quateto.Common.Controls 
{
    /// <summary>
    /// 境界線の角を丸くできるパネルコントロール
    /// WPFには System.Windows.Controls.Border が存在するが、WindowsFormではなひのでここで定義する。
    /// </summary>
    public class CurvePanel : System.Windows.Forms.Panel 
    {
        #region 内部変数

        /// <summary>
        /// Color.Empty means no colour was set, and the BackColor getter then falls back to the
        /// parent's colour.
        /// </summary>
        private Color _BackColor;
        private Color _BorderColor;
        private BorderStyle _BorderStyle;
        private int _BorderWidth;
        /// <summary>
        /// Used in OnPaint as the width and height of each corner arc's bounding box, clamped to
        /// the border rectangle.
        /// </summary>
        private int _Curvature;
        private System.ComponentModel.IContainer components;

        #endregion

        #region 初期化等の処理

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CurvePanel() : base() 
        {
            // The base class's BackColor (hidden, not overridden, by the property below) is what
            // base.OnPaintBackground uses. It is set to Transparent, and the base border is
            // switched off because this class draws its own border.
            base.BackColor = Color.Transparent;
            base.BorderStyle = System.Windows.Forms.BorderStyle.None;
            _BorderColor = Color.Black;
            _BorderStyle = quateto.Common.Controls.BorderStyle.None;
            _BorderWidth = 1;
            _Curvature = 0;
        }

        /// <summary>
        /// 背景を描画する
        /// </summary>
        /// <param name="pevent"></param>
        /// <remarks>透明化する場合に背景色を描画しない目的でオーバーライドしている</remarks>
        protected override void OnPaintBackground(PaintEventArgs pevent) 
        {
            // With no border or square corners, OnPaint fills the whole ClientRectangle, so the
            // base background is not needed. With rounded corners, the base class paints first so
            // the areas outside the rounded path get its transparent background.
            if (BorderStyle != quateto.Common.Controls.BorderStyle.None && Curvature > 0) {
                base.OnPaintBackground(pevent);
            }
        }

        /// <summary>
        /// コントロールを描画する
        /// </summary>
        /// <param name="pe"></param>
        /// <remarks>角丸に枠線＋背景を１回で描画するためオーバーライドしている</remarks>
        protected override void OnPaint(PaintEventArgs pe) 
        {
            if (BorderStyle == quateto.Common.Controls.BorderStyle.None) {
                // 枠線なしの場合は矩形で描画する。BackColorが透明の場合は何も描画されない
                using (SolidBrush brush = new SolidBrush(BackColor)) {
                    // The getter below resolves BackColor, so an unset colour paints with the
                    // parent's colour.
                    pe.Graphics.FillRectangle(brush, this.ClientRectangle);
                }

            } else {

                // 枠線を描画する
                using (Pen pen = new Pen(BorderColor, BorderWidth)) {
                    // Only reached when BorderStyle is not None, so ConvertToDashStyle never gets
                    // the value that would fall below zero.
                    pen.DashStyle = ConvertToDashStyle(BorderStyle);

                    Rectangle rect = this.ClientRectangle;
                    // The pen is centred on the path, so the rectangle is inset by half the width
                    // to keep the stroke inside the control. BorderWidth / 2 is integer division.
                    // For example, a 100x50 client area with BorderWidth 3 gives the rectangle
                    // 1,1,97,47.
                    rect.X += rect.X + (Convert.ToInt32(Math.Floor(Convert.ToDecimal(BorderWidth / 2))));
                    rect.Y += rect.Y + (Convert.ToInt32(Math.Floor(Convert.ToDecimal(BorderWidth / 2))));
                    rect.Width -= (BorderWidth);
                    rect.Height -= (BorderWidth);

                    // With square corners, the background fills the full client area before the
                    // outline is drawn on top.
                    if (Curvature == 0) {
                        using (SolidBrush brush = new SolidBrush(BackColor)) {
                            pe.Graphics.FillRectangle(brush, this.ClientRectangle);
                        }
                        pe.Graphics.DrawRectangle(pen, rect);

                    } else {

                        int cx = Curvature;
                        // Each arc size is clamped so an arc never exceeds the border rectangle.
                        // For example, Curvature 80 on a 97x47 rectangle gives cx 80 and cy 47.
                        if (Curvature > rect.Width) {
                            cx = rect.Width;
                        }
                        int cy = Curvature;
                        if (Curvature > rect.Height) {
                            cy = rect.Height;
                        }
                        // When BorderWidth is as large as the control, the rectangle has no area
                        // and nothing is painted.
                        if (cx <= 0 || cy <= 0) {
                            return;
                        }

                        System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
                        gp.StartFigure();
                        // The arcs run clockwise: top-right from 270°, bottom-right from 0°,
                        // bottom-left from 90°, top-left from 180°, each sweeping 90°.
                        // GraphicsPath joins consecutive arcs with straight edges.
                        gp.AddArc(rect.Right - cx, rect.Top, cx, cy, 270, 90);
                        gp.AddArc(rect.Right - cx, rect.Bottom - cy, cx, cy, 0, 90);
                        gp.AddArc(rect.Left, rect.Bottom - cy, cx, cy, 90, 90);
                        gp.AddArc(rect.Left, rect.Top, cx, cy, 180, 90);
                        gp.CloseFigure();

                        // The path is filled before it is stroked, so the border stays on top of
                        // the background.
                        using (SolidBrush brush = new SolidBrush(BackColor)) {
                            pe.Graphics.FillPath(brush, gp);
                        }

                        {
                            // Anti-aliasing smooths only the curved outline. The previous mode is
                            // restored so later drawing on the same Graphics is unchanged.
                            System.Drawing.Drawing2D.SmoothingMode org = pe.Graphics.SmoothingMode;
                            pe.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                            pe.Graphics.DrawPath(pen, gp);
                            pe.Graphics.SmoothingMode = org;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 列挙型を合わせる
        /// </summary>
        /// <param name="style"></param>
        /// <returns></returns>
        private System.Drawing.Drawing2D.DashStyle ConvertToDashStyle(BorderStyle style) 
        {
            // Each BorderStyle value maps to the DashStyle whose numeric value is one lower. For
            // example, a style with value 1 becomes 0, which is DashStyle.Solid.
            return (System.Drawing.Drawing2D.DashStyle)(Convert.ToUInt32(style) - 1);
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// 透明指定もできる背景色プロパティ
        /// </summary>
        public Color BackColor 
        {
            get 
            {
                // Resolution order: the explicitly set colour, then the parent's BackColor, then
                // the system default when there is no parent.
                if (_BackColor != Color.Empty) 
				{
                    return _BackColor;
                } 
				else if (Parent != null) 
				{
                    return Parent.BackColor;
                } 
				else 
				{
                    return Control.DefaultBackColor;
                }
            }
            set 
            {
                _BackColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 背景色を継承色にする。
        /// </summary>
        public override void ResetBackColor() 
        {
            // Storing Color.Empty makes the getter follow the parent again, and the setter
            // invalidates.
            this.BackColor = Color.Empty;
        }

        /// <summary>
        /// 背景色プロパティ初期化判定。
        /// </summary>
        /// <returns>継承色でbool</returns>
        private bool ShouldSerializeBackColor() 
        {
            // Follows the WinForms designer ShouldSerialize pattern: the colour is written to
            // designer code only when it was set explicitly.
            return (_BackColor != Color.Empty);
        }

		/// <summary>
        /// 境界線色プロパティ
        /// </summary>
        [System.ComponentModel.Description("コントロールの境界線色を取得または設定します。")]
        [System.ComponentModel.DefaultValue(typeof(Color), "Black")]
        [System.ComponentModel.Category("表示")]
        public Color BorderColor 
        {
            get 
            {
                return _BorderColor;
            }
            set 
            {
                _BorderColor = value;
                Invalidate();
            }
        }
        
		/// <summary>
        /// 境界線スタイルプロパティ
        /// </summary>
        [System.ComponentModel.Category("表示")]
        [System.ComponentModel.DefaultValue(typeof(BorderStyle), "None")]
        [System.ComponentModel.Description("コントロールの境界線スタイルを取得または設定します。")]
        public new BorderStyle BorderStyle 
        {
            get {
                return _BorderStyle;
            }
            set {
                _BorderStyle = value;
                Invalidate();
            }
        }
        
		/// <summary>
        /// 境界線幅プロパティ
        /// </summary>
        [System.ComponentModel.Description("コントロールの境界線の幅を取得または設定します。")]
        [System.ComponentModel.DefaultValue(1)]
        [System.ComponentModel.Category("表示")]
        public int BorderWidth 
        {
            get 
            {
                return _BorderWidth;
            }
            set 
            {
                _BorderWidth = value;
                Invalidate();
            }
        }
        
		/// <summary>
        /// 角の半径プロパティ
        /// </summary>
        [System.ComponentModel.Category("表示")]
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Description("コントロールの境界線の角の半径を取得または設定します。")]
        public int Curvature 
        {
            get 
            {
                return _Curvature;
            }
            set 
            {
                _Curvature = value;
                Invalidate();
            }
        }
        #endregion

        protected override void OnResize(EventArgs e) 
        {
            base.OnResize(e);

            // The drawn shape is computed from ClientRectangle, so every size change forces a full
            // repaint.
            Invalidate();
        }


		protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // components is disposed only when this is an explicit dispose and the container
                // was created.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
