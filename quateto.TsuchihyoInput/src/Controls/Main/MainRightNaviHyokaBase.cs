/*
 * Builds a main screen whose right-hand panel hosts a WPF navigation control inside an
 * ElementHost, then shows the first content page by looking up its class from a name passed in.
 * The same navigation instance is handed to every content page the screen shows, and its events
 * come back to this class. Common-button clicks of the input-type kind close the soft keyboard and
 * switch pages by mapping the navigation's current sub page code and a numeric choice to a content
 * class name and a numeric form page code. Other common clicks go to the base class, and private
 * clicks go to the current content page. A shared busy flag makes a click that arrives while
 * another is being handled get dropped.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using quateto.Common;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Controls.Main.Sub;
using quateto.Common.Misc;
using quateto.Common.Utils;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using zaltaZo;
using zaltaZo.Data.Enums;
using zaltaZo.Utils;

namespace quateto.TsuchihyoInput.Controls.Main
{
    public class MainRightNaviHyokaBase : MainRaightNaviBase
    {

        /// <summary>
        /// The single navigation instance created in the constructor; it is passed to each page
        /// switch, and _switchPage reads its subPageCode to decide which page family a choice
        /// belongs to.
        /// </summary>
        RightNaviHyoka _uctlRightNavi;

        /// <summary>
        /// uctlContent is a class name under quateto.TsuchihyoInput.Controls.Main.Sub. Type.GetType
        /// returns null when no such type exists in this assembly or mscorlib.
        /// </summary>
        public MainRightNaviHyokaBase(string uctlContent, LeftNavi leftNavi)
        {
            InitializeComponent();
            // Stored before the page switch below, which receives it along with the right
            // navigation.
            _uctlLeftNavi = leftNavi;

            // pnlMainRightの上に右Naviを追加
            this.SuspendLayout();

            this._uctlRightNavi = new RightNaviHyoka();
            // ElementHost lets the Windows Forms panel display the navigation control, which is
            // assigned as its Child and so is a WPF element.
            var elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            elementHost1.Font = new System.Drawing.Font("MS Pゴシック", 8F, System.Drawing.FontStyle.Bold);
            elementHost1.Dock = DockStyle.Fill;
            elementHost1.Child = _uctlRightNavi;
            this.pnlMainRight.Controls.Add(elementHost1);

            // フレーム表示
            Type ctlType = Type.GetType("quateto.TsuchihyoInput.Controls.Main.Sub." + uctlContent);
            // The looked-up type, which may be null, is passed along with the bare class name.
            SwitchToContentBodyPage2(uctlContent, _uctlLeftNavi, _uctlRightNavi, ctlType);

            this.ResumeLayout();


            // Handlers are attached only after the first page is shown, so anything the navigation
            // raises before this point reaches no handler in this class.
            this._uctlRightNavi.OnValidateUpdate += this.uctlRightNavi_ValidateUpdate;

            this._uctlRightNavi.RightNaviCommonButtonClick += this.uctlRightNavi_CommonButtonClick;
            this._uctlRightNavi.RightNaviPrivateButtonClick += this.uctlRightNavi_PrivateButtonClick;

            this._uctlRightNavi.SetteiPageButtonClick += this.uctlRightNavi_SetteiPageButtonClick;

            this.Load += OnLoad;
        }

        private void OnLoad(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Handles common navigation buttons; only INPUT_TYPE is handled here, and every other
        /// event type is passed on to the base class.
        /// </summary>
        protected override void uctlRightNavi_CommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE eventType, int value)
        {

            // A click that arrives while the flag is set is ignored, not queued.
            if (!this.IsBusyRightNavi)
            {
                this.IsBusyRightNavi = true;

                switch (eventType)
                {
                    #region その他共通

                    case RIGHTNAVI_COMMON_EVENT_TYPE.INPUT_TYPE:
                        // The soft keyboard window is closed before the page switch, so it is not
                        // left open over the new page.
                        this.SubBodyCloseSoftKeyWindow();
                        _switchPage(value);
                        break;
                    default:
                        // The flag is cleared before delegating, so the base handler runs with it
                        // false; the line after the switch clears it again in both branches.
                        this.IsBusyRightNavi = false;
                        base.uctlRightNavi_CommonButtonClick(eventType, value);
                        break;
                        #endregion
                }
                this.IsBusyRightNavi = false;

            }

        }
        /// <summary>
        /// Forwards the evaluation-specific event type and value unchanged to the current content
        /// page, under the same busy flag as the common buttons.
        /// </summary>
        private void uctlRightNavi_PrivateButtonClick(RIGHTNAVI_HYOKA_EVENT_TYPE eventType, int value)
        {

            if (!this.IsBusyRightNavi)
            {
                this.IsBusyRightNavi = true;

                this._uctlSubBody.uctlRightNavi_DispatchEventRouter(eventType, value);

                this.IsBusyRightNavi = false;
            }
        }

        /// <summary>
        /// Looks up the target page in two steps: the outer switch picks a form page code from the
        /// navigation's current sub page code, and the inner switch picks the class name from
        /// value. For example, HYOKA_DOUTOKU with value 3 gives code 503 and "HyokaDoutokuYouroku".
        /// A value with no inner case leaves subCode empty while the code is still set. A sub page
        /// code with no outer case leaves 0 and an empty string. Both results are passed on
        /// unchanged.
        /// </summary>
        private void _switchPage(int value)
        {

            var subCode = string.Empty;
            var dataCenterFormPageCode = 0;
            switch (this._uctlRightNavi.subPageCode)
            {
                case (int)SUB_PAGE_CODE.HYOKA_GAKUSYU:
                    // Each page family has its own code, from 502 to 510 in the order of the cases
                    // below.
                    dataCenterFormPageCode = 502;
                    switch (value)
                    {
                        case 1:
                            subCode = "HyokaGakusyuJido";
                            break;
                        case 2:
                            subCode = "HyokaGakusyuItiran";
                            break;
                        case 3:
                            subCode = "HyokaGakusyuYouroku";
                            break;
                        case 4:
                            subCode = "HyokaGakusyuYourokuItiran";
                            break;
                    }
                    break;


                case (int)SUB_PAGE_CODE.HYOKA_DOUTOKU:
                    dataCenterFormPageCode = 503;
                    switch (value)
                    {
                        case 1:
                            subCode = "HyokaDoutokuJido";
                            break;
                        case 2:
                            subCode = "HyokaDoutokuItiran";
                            break;
                        case 3:
                            subCode = "HyokaDoutokuYouroku";
                            break;
                        case 4:
                            subCode = "HyokaDoutokuYourokuItiran";
                            break;
                    }
                    break;

                case (int)SUB_PAGE_CODE.HYOKA_GAIKOKUGO:
                    dataCenterFormPageCode = 504;
                    switch (value)
                    {
                        case 1:
                            subCode = "HyokaGaikokugoKatudoJido";
                            break;
                        case 2:
                            subCode = "HyokaGaikokugoKatudoItiran";
                            break;
                        case 3:
                            subCode = "HyokaGaikokugoKatudoYouroku";
                            break;
                        case 4:
                            subCode = "HyokaGaikokugoKatudoYourokuItiran";
                            break;
                    }
                    break;

                case (int)SUB_PAGE_CODE.HYOKA_SOGO_GAKUSYU:
                    dataCenterFormPageCode = 505;
                    switch (value)
                    {
                        case 1:
                            subCode = "HyokaSogoGakusyuJikanJido";
                            break;
                        case 2:
                            subCode = "HyokaSogoGakusyuJikanItiran";
                            break;
                        case 3:
                            subCode = "HyokaSogoGakusyuJikanYouroku";
                            break;
                        case 4:
                            subCode = "HyokaSogoGakusyuJikanYourokuItiran";
                            break;
                    }
                    break;

                case (int)SUB_PAGE_CODE.HYOKA_TOKUBETU:
                    dataCenterFormPageCode = 506;
                    switch (value)
                    {
                        case 1:
                            subCode = "HyokaTokubetuKatudoJido";
                            break;
                        case 2:
                            subCode = "HyokaTokubetuKatudoItiran";
                            break;
                        case 3:
                            subCode = "HyokaTokubetuKatudoYouroku";
                            break;
                        case 4:
                            subCode = "HyokaTokubetuKatudoYourokuItiran";
                            break;
                    }
                    break;

                case (int)SUB_PAGE_CODE.HYOKA_KODO:
                    dataCenterFormPageCode = 507;
                    switch (value)
                    {
                        case 1:
                            subCode = "HyokaKodoJido";
                            break;
                        case 2:
                            subCode = "HyokaKodoItiran";
                            break;
                        case 3:
                            subCode = "HyokaKodoYouroku";
                            break;
                        case 4:
                            subCode = "HyokaKodoYourokuItiran";
                            break;
                    }
                    break;

                case (int)SUB_PAGE_CODE.HYOKA_SOGO_SYOKEN:
                    dataCenterFormPageCode = 508;
                    switch (value)
                    {
                        case 1:
                            subCode = "HyokaSogoSyokenJido";
                            break;
                        case 2:
                            subCode = "HyokaSogoSyokenItiran";
                            break;
                        case 3:
                            subCode = "HyokaSogoSyokenYouroku";
                            break;
                        case 4:
                            subCode = "HyokaSogoSyokenYourokuItiran";
                            break;
                    }
                    break;

                case (int)SUB_PAGE_CODE.HYOKA_SYUKKETU:
                    dataCenterFormPageCode = 509;
                    switch (value)
                    {
                        case 1:
                            // For HYOKA_SYUKKETU the order is reversed: choice 1 is the list page
                            // and choice 2 is the per-pupil page, whereas the four-choice families
                            // put the per-pupil page first.
                            subCode = "HyokaSyukketuTukiItiran";
                            break;
                        case 2:
                            subCode = "HyokaSyukketuTukiJido";
                            break;
                    }
                    break;

                // HYOKA_SYUKKETU and HYOKA_CUSTOM accept only choices 1 and 2; choices 3 and 4
                // leave subCode empty.
                case (int)SUB_PAGE_CODE.HYOKA_CUSTOM:
                    dataCenterFormPageCode = 510;
                    switch (value)
                    {
                        case 1:
                            subCode = "HyokaCustomTypeJido";
                            break;
                        case 2:
                            subCode = "HyokaCustomTypeItiran";
                            break;
                    }
                    break;


            }

            // The bookmark is recorded before the switch, using the same code and class name,
            // including the 0 and empty values from unmatched cases.
            base.SetBookmarkPage(dataCenterFormPageCode, subCode);

            // Unlike the constructor, this switch goes through the base by class name and the
            // "TsuchihyoInput" string instead of a resolved Type.
            base.SwitchToPage(subCode, "TsuchihyoInput", _uctlRightNavi);

        }
        #region Componnet Designer generated code

        System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container only when called from Dispose rather than from a
        /// finalizer, then lets the base release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases and sets font-based automatic scaling; there
        /// are no designer-placed child controls here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
