/*
 * Code-behind for the HOME right navi. The constructor builds the markup-defined controls, and
 * RightNaviPrivateButtonClick reports HOME-specific buttons by RIGHTNAVI_TOP_EVENT_TYPE.
 */
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Misc;
using zaltaZo.Data.Enums;

namespace quateto.Home.Controls.Main.Navi
{
    /// <summary>
    /// HOMEの右ナビ（保存、印刷、時間割設定、データロック、戻る）
    /// </summary>
    public partial class RightNaviHome : RightNaviBase
    {
        /// <summary> HOME個別ボタンクリックイベント </summary>
        public event NaviCommonEventHander<RIGHTNAVI_TOP_EVENT_TYPE> RightNaviPrivateButtonClick;

        public RightNaviHome()
        {
            InitializeComponent();
        }
    }
}
