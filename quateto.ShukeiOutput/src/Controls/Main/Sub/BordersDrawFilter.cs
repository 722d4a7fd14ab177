/*
 * Draws a red line along the top edge of each grid row's cell area. GetPhasesToFilter picks only
 * row cell areas for the after-draw phase, so DrawElement paints over what the grid has already
 * drawn, using one pen shared by all calls.
 */
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace quateto.ShukeiOutput.Controls.Main.Sub {
    /// <summary>
    /// UltraGridの罫線のDrawFilter
    /// </summary>
    public class BordersDrawFilter : IUIElementDrawFilter {
        /// <summary>
        /// Made once in the constructor and reused on every draw.
        /// </summary>
        Pen borderPen;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BordersDrawFilter() {
            //使用する罫線を作成する。
            borderPen = new Pen(Color.Red);
        }


        /// <summary>
        /// デフォルト罫線を外部から対象処理を切り出す
        /// </summary>
        public Infragistics.Win.DrawPhase GetPhasesToFilter(ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            if (drawParams.Element is RowCellAreaUIElement)
            {
                return Infragistics.Win.DrawPhase.AfterDrawElement;
            }

            // Every other element is left to the grid's own drawing.
            return Infragistics.Win.DrawPhase.None;
        }

        /// <summary>
        /// 罫線を描画する
        /// </summary>
        public bool DrawElement(Infragistics.Win.DrawPhase drawPhase, ref	Infragistics.Win.UIElementDrawParams drawParams)
        {
            // A rect at (10,20) that is 100 wide gives a line from (10,20) to (110,20).
            Rectangle r = drawParams.Element.Rect;
            //上の罫線を描画する
            drawParams.Graphics.DrawLine(this.borderPen, r.Location, new Point(r.Right, r.Top));
            return true;
        }

    }
}
