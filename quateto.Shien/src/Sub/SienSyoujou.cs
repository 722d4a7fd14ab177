/*
 * Drives a certificate-making screen. The controls in the left panel of splPanel fill one shared
 * SyoujouSettingValue, and nearly every change ends in CreateReports, which rebuilds the DataTable
 * of checked children through SienSyoujouLogic and renders one of three ActiveReports layouts into
 * the preview in Panel2. The left navigation supplies the class and the checked children, and the
 * right navigation switches between the editable and locked views and starts printing. The report
 * is chosen by the SYOUJOU_TYPE string set by the three shape buttons. The landscape
 * vertical-writing shape widens text and puts one character per line before storing it. Nothing is
 * drawn until a design image is selected, and the ordinary preview always uses one certificate per
 * sheet.
 */
using System;
using System.IO;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Windows.Media;
using Microsoft.VisualBasic;
using quateto.Shien.Logics;
using quateto.Common.Utils;
using quateto.Common.Forms;
using zaltaZo.Common.Utils;
using quateto.Shien.Reports;
using zaltaZo.Data.Enums;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Shien.Controls.Main.Navi;
using zaltaZo.Data.Entities;
using System.Collections.Generic;

namespace quateto.Shien.Controls.Main.Sub
{
    /// <summary>
    /// 支援情報賞状作成画面制御クラス
    /// </summary>
    public partial class SienSyoujou : SubNoGridBase
    {
        #region 定数

        /// <summary>
        /// OnResize places splPanel at this left edge and takes this offset off the width twice, so
        /// there is a 4-pixel gap on each side of the body.
        /// </summary>
        private const int ___PANEL_LEFT_POSITION = 4;

        private const int ___PANEL_TOP_POSITION = 0;

        private const int ___RIGHT_SPACE_OFFSET = 4;

        /// <summary>
        /// Only this one pixel comes off the height, because the top of splPanel stays at zero.
        /// </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        //縦型賞状の印刷枚数区分
        private const int TATE_ONE_DIVISION = 1;
        private const int TATE_TWO_DIVISION = 2;
        private const int TATE_FOUR_DIVISION = 4;
        private const int TATE_EIGHT_DIVISION = 8;
        private const int TATE_SIXTEEN_DIVISION = 16;
        //横型賞状の印刷枚数区分
        private const int YOKO_ONE_DIVISION = 3;
        /// <summary>
        /// The landscape codes are three times the portrait ones, so each count has a code of its
        /// own in each shape family. A single SYOUJOU_DIVISION_CD value therefore tells both the
        /// family and the count. It is the key passed to
        /// SienSyoujouLogic.GetSyoujouDivisionTypeData.
        /// </summary>
        private const int YOKO_TWO_DIVISION = 6;
        private const int YOKO_FOUR_DIVISION = 12;
        private const int YOKO_EIGHT_DIVISION = 24;
        private const int YOKO_SIXTEEN_DIVISION = 48;

        /// <summary>
        /// LoadContentData preselects this name in cmbFontStyle. If no installed family has exactly
        /// this name, IndexOf returns -1 and no font is selected.
        /// </summary>
        private const string MS_GOTHIC = "ＭＳ ゴシック";
        /// <summary>
        /// This is the base cell size that CulculatePosition divides by the cell size of the
        /// current division data. The portrait shape pairs 210 with CELL_HEIGHT and 297 with
        /// CELL_WIDTH, and the landscape shapes pair them the other way round.
        /// </summary>
        private const int _CELL_WIDTH = 297;
        private const int _CELL_HEIGHT = 210;

        /// <summary>
        /// rbtn_Click stores these values in SYOUJOU_TYPE. UpdatePreview and MakePrintDocument
        /// compare against them to choose RptSienSyoujouYokoType1 for YOKOGATA_YOKO,
        /// RptSienSyoujouYokogataType2 for YOKOGATA_TATE, and RptSienSyoujou for the literal equal
        /// to TATEGATA_YOKO.
        /// </summary>
        private const string YOKOGATA_YOKO = "横横";
        private const string YOKOGATA_TATE = "横縦";
        private const string TATEGATA_YOKO = "縦";
        /// <summary>
        /// SetSyoujouDesign combines DESIGN_PATH with the parent folder of Application.StartupPath
        /// and then adds the subfolder name SyoujouTate or SyoujouYoko itself.
        /// </summary>
        private const string DESIGN_PATH = "settings\\syoujouDesign";
        private const string TATEGATA_PATH = "settings\\syoujouDesign\\SyoujouTate";
        private const string YOKOGATA_PATH = "settings\\syoujouDesign\\SyoujouYoko";

        #endregion
        #region フィールド

        /// <summary>
        /// The preview-type radio buttons on this navigation decide whether MakeReportData forces
        /// one certificate per sheet. rbtnPreviewType_2 becomes enabled only when a design is
        /// clicked.
        /// </summary>
        protected RightNaviSien _rightNavi;
        /// <summary>
        /// While this is true, MakeReportData and UpdatePreview return at once. LoadContentData
        /// sets it before filling the lists, and SetSyoujouDesign and the design-list click handler
        /// set it back to false.
        /// </summary>
        private bool _isBusyEvent;


        /// <summary>
        /// InitaializeSyoujouSetting loads this list once, and only its first entry is used, as the
        /// starting LABEL_SYOUJOU_DATA.
        /// </summary>
        private List<SyoujouTypeData> _syoujouTypeList;

        /// <summary>
        /// Every handler writes to this settings object, and MakeReportData, CulculatePosition and
        /// the report classes read from it. Its text fields hold either the raw input or the
        /// converted vertical form, depending on which shape was checked when each field was last
        /// written.
        /// </summary>
        private SyoujouSettingValue _syoujouSettingValue = new SyoujouSettingValue();

        private SyoujouTypeData _syoujouTypeData = new SyoujouTypeData();

        /// <summary>
        /// Child codes are copied here from the left navigation cache at start-up and on each class
        /// or check change, then handed on through _CurrentSettingValues.JidoCdList.
        /// </summary>
        private List<int> _selJidoList;

        /// <summary>
        /// MakeReportData builds this from the selected children and the current settings. Every
        /// report run uses it as its DataSource, so it must be rebuilt after a change before a
        /// report is run.
        /// </summary>
        private DataTable _dtJidoSyoujouData;

        /// <summary>
        /// Maps each design name shown in lstSyoujouDesign to the full path of its jpg file. The
        /// keys and the list items are added together, so the text of a selected item can be looked
        /// up here directly.
        /// </summary>
        private Dictionary<string, string> syoujouDesign = new Dictionary<string, string>();

        private int printDivisionCode = TATE_ONE_DIVISION;

        /// <summary>
        /// The first portrait build in MakePrintDocument sets this, and nothing in this class
        /// clears it again.
        /// </summary>
        private bool firstPreviewClick;

        /// <summary>
        /// Printout sets this before it builds any data and clears it again in its finally block
        /// and when the print dialog closes. While it is true, MakeReportData keeps the chosen
        /// division code instead of forcing one per sheet.
        /// </summary>
        private bool rbtnPrintClick;

        /// <summary>
        /// This is true only while Printout runs. During that time MakePrintDocument returns its
        /// viewer without copying the document into the on-screen preview.
        /// </summary>
        private bool isPrintMode;
        #endregion

        #region プロパティ(Get)
        #endregion

        #region プロパティ(Set)
        #endregion

        #region ビジネスロジック
        /// <summary>
        /// The logic object provides the type list, the selected-children filter, the division
        /// lookups and the DataTable of certificates.
        /// </summary>
        private SienSyoujouLogic SienSyoujouLogic = new SienSyoujouLogic(BLCLSID.SienSyoujouLogic);
        #endregion

        #region プロパティ(共通)

        #endregion

        #region インスタンスコンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SienSyoujou(LeftNavi uctlLeftNavi, RightNaviSien uctlRightNavi)
        {
            // InitializeComponent must run first, because every handler attached below refers to
            // controls it creates.
            InitializeComponent();

            _useCacheModeType = CACHE_MODE_TYPE.CONFIG;
            IsUnderDevelopmentFunc = false;

            TitleName = "賞状作成";
            _leftNavi = uctlLeftNavi;

            _rightNavi = uctlRightNavi;
            _rightNavi.subPageCode = 0;

            // The same dialog instance is handed to FrmNonePrintRangePage on every print from this
            // screen.
            _PrintDialog = new System.Windows.Forms.PrintDialog();

            // The left panel does not scroll by itself. Scrolling happens on pnlSubBody, and its
            // vertical bar is hidden.
            this.splPanel.Panel1.AutoScroll = false;
            pnlSubBody.VerticalScroll.Visible = false;
            pnlSubBody.AutoScroll = true;

            //Resizeイベントの発生
            
            this.Resize += new EventHandler(this.OnResize);
            // Host navigation events go to OnLeftNaviChanged and OnRightNaviChanged, which change
            // the child list and switch between the locked and unlocked views.
            LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            RightNaviChanged += new EventHandler(OnRightNaviChanged);
            // The shape buttons react to Click, not CheckedChanged, so only a click changes
            // SYOUJOU_TYPE and reloads the design list.
            rbtnYokoSyoujouTategaki.Click += new EventHandler(rbtn_Click);
            rbtnYokoSyoujouYokogaki.Click += new EventHandler(rbtn_Click);
            rbtnTateSyoujouTategaki.Click += new EventHandler(rbtn_Click);
            // CheckedChanged is raised both for the button being checked and for the one being
            // unchecked. One change of count therefore runs this handler twice and rebuilds the
            // preview twice.
            rbtnOneDivision.CheckedChanged += new EventHandler(divisionrbtn_CheckedChanged);
            rbtnTwoDivision.CheckedChanged += new EventHandler(divisionrbtn_CheckedChanged);
            rbtnFourDivision.CheckedChanged += new EventHandler(divisionrbtn_CheckedChanged);
            rbtnEightDivision.CheckedChanged += new EventHandler(divisionrbtn_CheckedChanged);
            rbtnSixteenDivision.CheckedChanged += new EventHandler(divisionrbtn_CheckedChanged);
            chkIsClassName.CheckedChanged += new EventHandler(chk_CheckedChanged);
            chkIsJidoName.CheckedChanged += new EventHandler(chk_CheckedChanged);
            chkIsDispKana.CheckedChanged += new EventHandler(chk_CheckedChanged);
            chkIsSuffix.CheckedChanged += new EventHandler(chk_CheckedChanged);
            chkIsTannin.CheckedChanged += new EventHandler(chk_CheckedChanged);
            cmbColor.SelectedIndexChanged += new EventHandler(cmb_SelectedIndexChanged);
            cmbFontStyle.SelectedIndexChanged += new EventHandler(cmb_SelectedIndexChanged);
            lstSyoujouDesign.Click += new EventHandler(lstSyoujoulType_SelectedIndexChanged);
            // Text boxes commit their value on Enter or when they lose focus. The body box handles
            // Enter in KeyUp and Ctrl+A in KeyDown.
            textSuffix.LostFocus += new System.EventHandler(textSuffix_LostFocus);
            textSuffix.KeyDown += new System.Windows.Forms.KeyEventHandler(textSuffix_KeyDown);    
            textSyoujouTitle.LostFocus += new System.EventHandler(textSyoujouTitle_LostFocus);
            textSyoujouTitle.KeyDown += new System.Windows.Forms.KeyEventHandler(textSyoujouTitle_KeyDown);
            textTannin.KeyDown += new System.Windows.Forms.KeyEventHandler(tanninName_KeyDown);
            textTannin.LostFocus += new System.EventHandler(tannninName_LostFocus);
            txtSyoujouHonbun.KeyUp += new System.Windows.Forms.KeyEventHandler(txtSyoujouHonbun_KeyUp);
            txtSyoujouHonbun.LostFocus += new System.EventHandler(txtSyoujouHonbun_LostFocus);
            txtSyoujouHonbun.KeyDown += new System.Windows.Forms.KeyEventHandler(txtSyoujouHonbun_KeyDown);
        }


        #endregion

        #region プロパティ

        #endregion

        #region private メソッド

        #region イベント登録処理(イベントメソッド)
        /// <summary>
        /// 賞状デザインのリストがクリックされた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstSyoujoulType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler is wired to Click, not SelectedIndexChanged, so setting the selection
            // from code (as SELECT_EDITMODE does) does not run it.
            ListBox lst = (ListBox)sender;

            // A click that leaves no item selected returns without loading anything or enabling
            // the second preview type.
            if (lst.SelectedIndex < 0)
            {
                return;
            }
            // Picking a design is what makes the second preview type usable. InitializeControl and
            // rbtn_Click grey it out while nothing is selected.
            _rightNavi.rbtnPreviewType_2.IsEnabled = true;
            _rightNavi.rbtnPreviewType_2.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
            // SYOUJOU_DESIGHN is null only until the first design is loaded, so the first pick
            // resets the count to one per sheet. If rbtnOneDivision was not already checked, this
            // raises its CheckedChanged and a rebuild before the image is set.
            if (_syoujouSettingValue.SYOUJOU_DESIGHN == null)
            {
                rbtnOneDivision.Checked = true;
            }
            // In the landscape vertical-writing shape the stored texts are the widened,
            // one-character-per-line forms. Copying the raw box contents over them would undo that
            // conversion, so only the other shapes copy the text as typed.
            if (!rbtnYokoSyoujouTategaki.Checked)
            {
                //賞状文面等を保持する
                _syoujouSettingValue.TANNIN_NAME = textTannin.Text;
                _syoujouSettingValue.TEXT_SUFFIX = textSuffix.Text;
                _syoujouSettingValue.SYOUJOU_TITLE = textSyoujouTitle.Text;
                _syoujouSettingValue.SYOUJOU_TEXT = txtSyoujouHonbun.Text;
            }
            // The item text is the key into syoujouDesign. Image.FromFile loads the mapped path,
            // and the image is kept in the settings, where the reports read it.
            _syoujouSettingValue.SYOUJOU_DESIGHN = Image.FromFile(syoujouDesign[lst.SelectedItem.ToString()]);
            // The flag is cleared here so that the following CreateReports is not cut short if
            // loading left it set.
            _isBusyEvent = false;
            CreateReports();
        }

        /// <summary>
        /// 縦書き横型用or縦書き横型用or縦横型用の選択肢がクリックされた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtn_Click(object sender, EventArgs e)
        {
            // This switches on the control's Name string, so renaming one of the three buttons in
            // the designer stops its case from matching.
            RadioButton rbtn = (RadioButton)sender;
            switch (rbtn.Name)
            {
                case "rbtnYokoSyoujouTategaki":
                    try
                    {
                        //選択した賞状の形をテンプレートに渡す
                        _syoujouSettingValue.SYOUJOU_TYPE = YOKOGATA_TATE;

                        //半角カナ英数字の文字列を全角文字へ変換
                        string toZenkakuTitle = Strings.StrConv(textSyoujouTitle.Text, VbStrConv.Wide, 0x411);
                        // FixTategakiTitle returns only the leading line breaks that centre a
                        // short title in a 10-line column. The title follows, one character per
                        // line.
                        string toZenkaku = FixTategakiTitle(toZenkakuTitle);

                        //繋がっている文字をn文字にして改行を入れる
                        string insertedString = InsertNewLineCode(toZenkakuTitle);
                        // For example, a 4-character title gets (10 - 4) / 2 = 3 empty lines and
                        // then 4 character lines. That leaves 3 of the 10 lines free below it.
                        _syoujouSettingValue.SYOUJOU_TITLE = toZenkaku + (insertedString);

                        //クラス名も半角カナ英数字が使われている場合は全角へ変換する
                        _CurrentSettingValues.ClassName = Strings.StrConv(_CurrentSettingValues.ClassName, VbStrConv.Wide, 0x411);

                        //半角カナ英数字の文字列を全角文字へ変換
                        string toZenkakuTanninName = Strings.StrConv(textTannin.Text, VbStrConv.Wide, 0x411);
                        string tanninName = InsertNewLineCode(toZenkakuTanninName);

                        // The leading breaks number 7 minus the name's length. A 3-character name
                        // becomes 4 empty lines plus 3 character lines, so every name of up to 7
                        // characters (the textTannin maximum) ends on the same seventh line.
                        string leadingLineBreaks = FixTanninName(toZenkakuTanninName);

                        _syoujouSettingValue.TANNIN_NAME = leadingLineBreaks + tanninName;

                        //半角カナ英数字の文字列を全角文字へ変換
                        string toZenkakuTextSuffix = Strings.StrConv(textSuffix.Text, VbStrConv.Wide, 0x411);
                        // InsertNewLineCode leaves a CRLF after the last character. TrimEnd
                        // removes it, along with any other trailing white space, for the suffix
                        // only; the title and teacher name keep theirs.
                        _syoujouSettingValue.TEXT_SUFFIX = (InsertNewLineCode(toZenkakuTextSuffix)).TrimEnd();

                        if (txtSyoujouHonbun.Text != null)
                        {
                            //半角カナ英数字の文字列を全角文字へ変換
                            string[] splitedTextSyoujouHonbun = MySplit.SplitTest(Strings.StrConv(txtSyoujouHonbun.Text, VbStrConv.Wide, 0x411));
                            // Tategaki_Syoujou makes OnLeftNaviChanged widen the class name again
                            // whenever the class changes while this shape is active.
                            _CurrentSettingValues.Tategaki_Syoujou = true;
                            // This path updates only SPLIT_TEXT. SYOUJOU_TEXT keeps its earlier
                            // value until the body box is committed with Enter or loses focus.
                            _syoujouSettingValue.SPLIT_TEXT = splitedTextSyoujouHonbun;
                        }
                    }
                    catch (Exception ex)
                    {
                        //エラーをログに出力する
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                        // Conversion failures are logged and rethrown as ApplicationException,
                        // with the original exception kept as InnerException.
                        throw new ApplicationException("文字列の変換に失敗しました。", ex);
                    }
                    break;
                case "rbtnYokoSyoujouYokogaki":
                    //選択した賞状の形をテンプレートに渡す
                    _syoujouSettingValue.SYOUJOU_TYPE = YOKOGATA_YOKO;
                    // The other two shapes clear the vertical flag and store the box contents
                    // unchanged. This replaces any converted forms left behind by the vertical
                    // shape.
                    _CurrentSettingValues.Tategaki_Syoujou = false;

                    //賞状文面等を保持する
                    _syoujouSettingValue.TANNIN_NAME = textTannin.Text;
                    _syoujouSettingValue.TEXT_SUFFIX = textSuffix.Text;
                    _syoujouSettingValue.SYOUJOU_TITLE = textSyoujouTitle.Text;
                    _syoujouSettingValue.SYOUJOU_TEXT = txtSyoujouHonbun.Text;
                    break;
                case "rbtnTateSyoujouTategaki":
                    //選択した賞状の形をテンプレートに渡す
                    _syoujouSettingValue.SYOUJOU_TYPE = TATEGATA_YOKO;
                    _CurrentSettingValues.Tategaki_Syoujou = false;

                    //賞状文面等を保持する
                    _syoujouSettingValue.TANNIN_NAME = textTannin.Text;
                    _syoujouSettingValue.TEXT_SUFFIX = textSuffix.Text;
                    _syoujouSettingValue.SYOUJOU_TITLE = textSyoujouTitle.Text;
                    _syoujouSettingValue.SYOUJOU_TEXT = txtSyoujouHonbun.Text;
                    break;
            }

            //選択した賞状形にあわせて画面に表示する賞状デザイン選択エリアを更新する
            SetSyoujouDesign();

            // SetSyoujouDesign ends by clearing the selection, so whenever it returns normally
            // this branch runs. The second preview type then stays disabled until a design is
            // clicked.
            if (lstSyoujouDesign.SelectedIndex <= -1)
            {
                //プレビュー出力ボタンを薄くする
                _rightNavi.rbtnPreviewType_2.IsEnabled = false;
                _rightNavi.rbtnPreviewType_2.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Silver);
            }

            //レポートをプレビュー画面に出力する
            InitializePreview();
            // With no design selected, UpdatePreview returns early. This build therefore refreshes
            // the data and positions but draws no new certificate.
            CreateReports();
        }

        /// <summary>
        /// 印刷枚数区分が選択された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void divisionrbtn_CheckedChanged(object sender, EventArgs e)
        {
            // GetDivisionCode combines the count buttons with the shape buttons into
            // SYOUJOU_DIVISION_CD. For example, 4 per sheet gives 4 for the portrait shape and 12
            // for either landscape shape.
            RadioButton rbtn = (RadioButton)sender;
            //印刷枚数区分を取得する
            GetDivisionCode();
            printDivisionCode = _syoujouSettingValue.SYOUJOU_DIVISION_CD;

            //レポートをプレビュー画面に出力する
            CreateReports();
        }

        /// <summary>
        /// チェックボックスがクリックされた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            // Only the names listed below change a setting. A checkbox whose name matches no case,
            // such as chkIsJidoName, only triggers a rebuild.
            CheckBox chk = (CheckBox)sender;
            switch (chk.Name)
            {
                case "chkIsClassName":
                    _syoujouSettingValue.IS_CLASS_NAME = chk.Checked;
                    break;
                case "chkJidoName":
                    _syoujouSettingValue.IS_JIDO_NAME = chk.Checked;
                    break;
                case "chkIsDispKana":
                    _syoujouSettingValue.IS_DISP_KANA = chk.Checked;
                    break;
                case "chkIsSuffix":
                    _syoujouSettingValue.IS_SUFFIX = chk.Checked;
                    break;
                case "chkIsTannin":
                    _syoujouSettingValue.IS_DISP_TANNIN_NAME = chk.Checked;
                    break;
            }

            //レポートをプレビュー画面に出力する
            CreateReports();
        }

        /// <summary>
        /// コンボボックスの選択が変わった時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // FONT_NAME and TEXT_COLOR take the item text itself: a font family name, or a colour
            // name such as Black added by LoadContentData.
            ComboBox cmb = (ComboBox)sender;
            switch (cmb.Name)
            {
                case "cmbFontStyle":
                    _syoujouSettingValue.FONT_NAME = cmb.SelectedItem.ToString();
                    break;
                case "cmbColor":
                    _syoujouSettingValue.TEXT_COLOR = cmb.SelectedItem.ToString();
                    break;
            }

            //レポートをプレビュー画面に出力する
            CreateReports();
        }

        /// <summary>
        /// 敬称のフォーカスが外れた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textSuffix_LostFocus(object sender, EventArgs e)
        {
            // In the vertical-writing shape the suffix is widened and stored one character per
            // line without the final break. Otherwise it is stored as typed. textSuffix_KeyDown
            // applies the same rule on Enter.
            if (rbtnYokoSyoujouTategaki.Checked)
            {
                try
                {
                    //半角カナ英数字の文字列を全角文字へ変換
                    string toZenkaku = Strings.StrConv(textSuffix.Text, VbStrConv.Wide, 0x411);
                    _syoujouSettingValue.TEXT_SUFFIX = (InsertNewLineCode(toZenkaku)).TrimEnd();
                }
                catch (Exception ex)
                {
                    //エラーをログに出力する
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    throw new ApplicationException("文字列の変換に失敗しました。", ex);
                }
            }
            else
            {
                _syoujouSettingValue.TEXT_SUFFIX = textSuffix.Text;
            }
            CreateReports();
        }

        /// <summary>
        /// 敬称のKeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textSuffix_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits in the same way as leaving the box, so the preview updates without
            // moving the focus.
            if (e.KeyCode == Keys.Enter)
            {
                if (rbtnYokoSyoujouTategaki.Checked)
                {
                    try
                    {
                        //半角カナ英数字の文字列を全角文字へ変換
                        string toZenkaku = Strings.StrConv(textSuffix.Text, VbStrConv.Wide, 0x411);
                        _syoujouSettingValue.TEXT_SUFFIX = (InsertNewLineCode(toZenkaku)).TrimEnd();
                    }
                    catch (Exception ex)
                    {
                        //エラーをログに出力する
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                        throw new ApplicationException("文字列の変換に失敗しました。", ex);
                    }
                }
                else
                {
                    _syoujouSettingValue.TEXT_SUFFIX = textSuffix.Text;
                }
                CreateReports();
            }
        }

        /// <summary>
        /// 賞状名のフォーカスが外れた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textSyoujouTitle_LostFocus(object sender, EventArgs e)
        {
            // This is the same conversion as the title step in rbtn_Click: leading breaks from
            // FixTategakiTitle, followed by the widened title one character per line.
            if (rbtnYokoSyoujouTategaki.Checked)
            {
                try
                {
                    string toZenkakuText = Strings.StrConv(textSyoujouTitle.Text, VbStrConv.Wide, 0x411);
                    string toZenkaku = FixTategakiTitle(toZenkakuText);
                    _syoujouSettingValue.SYOUJOU_TITLE = toZenkaku + InsertNewLineCode(toZenkakuText);
                }
                catch (Exception ex)
                {
                    //エラーをログに出力する
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    throw new ApplicationException("文字列の変換に失敗しました。", ex);
                }
            }
            else
            {
                _syoujouSettingValue.SYOUJOU_TITLE = textSyoujouTitle.Text;
            }
            CreateReports();
        }

        /// <summary>
        /// Enter in the title box applies the same rule as textSyoujouTitle_LostFocus and then
        /// rebuilds the reports.
        /// </summary>
        private void textSyoujouTitle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (rbtnYokoSyoujouTategaki.Checked)
                {
                    try
                    {
                        string toZenkakuText = Strings.StrConv(textSyoujouTitle.Text, VbStrConv.Wide, 0x411);
                        string toZenkaku = FixTategakiTitle(toZenkakuText);
                        _syoujouSettingValue.SYOUJOU_TITLE = toZenkaku + InsertNewLineCode(toZenkakuText);
                    }
                    catch (Exception ex)
                    {
                        //エラーをログに出力する
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                        throw new ApplicationException("文字列の変換に失敗しました。", ex);
                    }
                }
                else
                {
                    _syoujouSettingValue.SYOUJOU_TITLE = textSyoujouTitle.Text;
                }
                CreateReports();
            }
        }

        /// <summary>
        /// 担任名のKeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tanninName_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the teacher box stores the name as tannninName_LostFocus does, padded at
            // the top to seven lines in the vertical-writing shape.
            if (e.KeyCode == Keys.Enter)
            {
                if (rbtnYokoSyoujouTategaki.Checked)
                {
                    try
                    {
                        string toZenkaku = Strings.StrConv(textTannin.Text, VbStrConv.Wide, 0x411);
                        string tanninName = InsertNewLineCode(toZenkaku);

                        _syoujouSettingValue.TANNIN_NAME = FixTanninName(toZenkaku) + tanninName;
                    }
                    catch (Exception ex)
                    {
                        //エラーをログに出力する
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                        throw new ApplicationException("文字列の変換に失敗しました。", ex);
                    }
                }
                else
                {
                    _syoujouSettingValue.TANNIN_NAME = textTannin.Text;
                }
                CreateReports();
            }
        }

        /// <summary>
        /// 担任名のフォーカスが外れた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tannninName_LostFocus(object sender, EventArgs e)
        {
            if (rbtnYokoSyoujouTategaki.Checked)
            {
                try
                {
                    string toZenkaku = Strings.StrConv(textTannin.Text, VbStrConv.Wide, 0x411);
                    string tanninName = InsertNewLineCode(toZenkaku);

                    // Padding plus the name always comes to 7 lines for names of up to 7
                    // characters, so the name sits at the bottom of its column.
                    _syoujouSettingValue.TANNIN_NAME = FixTanninName(toZenkaku) + tanninName;

                }
                catch (Exception ex)
                {
                    //エラーをログに出力する
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    throw new ApplicationException("文字列の変換に失敗しました。", ex);
                }
            }
            else
            {
                _syoujouSettingValue.TANNIN_NAME = textTannin.Text;
            }
            CreateReports();
        }

        /// <summary>
        /// 賞状文面のKeyUp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSyoujouHonbun_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyUp is used rather than KeyDown, so the text read here already contains the line
            // break that Enter inserted in this multiline box.
            if (e.KeyCode == Keys.Enter)
            {
                if (rbtnYokoSyoujouTategaki.Checked)
                {
                    try
                    {
                        string toZenkaku = Strings.StrConv(txtSyoujouHonbun.Text, VbStrConv.Wide, 0x411);
                        // MySplit.SplitTest receives the widened body, and its result goes to
                        // SPLIT_TEXT. SYOUJOU_TEXT keeps the whole widened text.
                        _syoujouSettingValue.SPLIT_TEXT = MySplit.SplitTest(toZenkaku);
                        _syoujouSettingValue.SYOUJOU_TEXT = toZenkaku;
                    }
                    catch (Exception ex)
                    {
                        //エラーをログに出力する
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                        throw new ApplicationException("文字列の変換に失敗しました。", ex);
                    }
                }
                else
                {
                    _syoujouSettingValue.SYOUJOU_TEXT = txtSyoujouHonbun.Text;
                }
                CreateReports();
            }
        }
        /// <summary>
        /// 賞状文面のフォーカスが外れた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSyoujouHonbun_LostFocus(object sender, EventArgs e)
        {
            if (rbtnYokoSyoujouTategaki.Checked)
            {
                try
                {
                    string toZenkaku = Strings.StrConv(txtSyoujouHonbun.Text, VbStrConv.Wide, 0x411);
                    _syoujouSettingValue.SPLIT_TEXT = MySplit.SplitTest(toZenkaku);
                    _syoujouSettingValue.SYOUJOU_TEXT = toZenkaku;
                }
                catch (Exception ex)
                {
                    //エラーをログに出力する
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    throw new ApplicationException("文字列の変換に失敗しました。", ex);
                }
            }
            else
            {
                _syoujouSettingValue.SYOUJOU_TEXT = txtSyoujouHonbun.Text;
            }
            CreateReports();
        }

        /// <summary>
        /// 賞状文面のKeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSyoujouHonbun_KeyDown(object sender, KeyEventArgs e)
        {
            // A multiline WinForms TextBox does not handle Ctrl+A by itself, so the shortcut is
            // handled here.
            if (e.Control && e.KeyCode == Keys.A)
            {
                txtSyoujouHonbun.SelectAll();
            }
        }
        #endregion

        #region 初期化メソッド

        /// <summary>
        /// コントロールを初期化
        /// </summary>
        /// <param name="?"></param>
        /// <returns></returns>
        public override void InitializeControl()
        {
            try
            {
                // The steps below run in order. The settings must exist before the navigation is
                // read, and the preview must be attached before any report is drawn into it.
                pnlSubControl.Visible = false;
                //設定画面遷移時への対策：リスト生成呼び出しで処理を抜けないようにする
                InterruptMode = false;

                // These values are passed to MakeTitleInfo here and again after each left
                // navigation event.
                _TitleInfoItems = new int[] { 3, 1 };

                // This must run before anything builds a report, because it fills
                // LABEL_SYOUJOU_DATA from the first type entry. An empty type list throws here,
                // and the catch below logs it and shows it.
                InitaializeSyoujouSetting();

                _leftNavi.InitChkJidoListBox();

                printDivisionCode = rbtnTateSyoujouTategaki.Checked ? TATE_ONE_DIVISION : YOKO_ONE_DIVISION;

                //textbox用のコンテキストメニュー
                txtSyoujouHonbun.ShortcutsEnabled = true;

                //プレビュー出力ボタンを薄くする
                var brush = new SolidColorBrush();
                // The second preview type stays grey and disabled until a design is clicked in
                // lstSyoujouDesign.
                brush.Color = System.Windows.Media.Colors.Silver;
                _rightNavi.rbtnPreviewType_2.IsEnabled = false;
                _rightNavi.rbtnPreviewType_2.Foreground = brush;

                _selJidoList = _quatetoCache.LeftNaviInfo.CHK_JIDO_CD;

                //オーバーライドはしていないが、継承元の継承元のメソッドを呼び出している
                this.SetCurrentSettingValues();

                // The class name is stored as it stands. It is widened only when the
                // vertical-writing shape is chosen or the class changes in that shape.
                _CurrentSettingValues.ClassName = GetClassName;
                // InitializePreview shows the base class preview in Panel2 of splPanel. The
                // InitializeLoadData override here has an empty body.
                InitializePreview();
                InitializeLoadData();
                UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));
            }
            catch (Exception ex)
            {
                //エラーをログに出力する
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 賞状の初期設定を行う
        /// </summary>
        private void InitaializeSyoujouSetting()
        {
            // The type list must have at least one entry, or the indexing below throws.
            _syoujouTypeList = SienSyoujouLogic.GetSyoujouTypeList();

            //_syoujouTypeList[0]：A４１人賞状タテ型
            _syoujouSettingValue.IS_CLASS_NAME = false;
            _syoujouSettingValue.IS_DISP_KANA = false;
            _syoujouSettingValue.JIDO_TYPE = (int)JidoType.Kanzy;
            _syoujouSettingValue.LABEL_SYOUJOU_DATA = _syoujouTypeList[0];
            _syoujouSettingValue.TEXT_SUFFIX = textSuffix.Text;
            // FONT_NAME starts as this control's own font family until the selection event of
            // cmbFontStyle replaces it.
            _syoujouSettingValue.FONT_NAME = this.Font.FontFamily.Name;
            _syoujouSettingValue.ADJUST_RIGHT_MARGIN = 0;
            _syoujouSettingValue.ADJUST_BOTTOM_MARGIN = 0;
        }

        /// <summary>
        /// 左Naviを初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // The block runs only while IsUnderDevelopmentFunc is false, as the constructor sets
            // it.
            if (!IsUnderDevelopmentFunc)
            {

                base.InitializeLeftNavi();

                // suspendMode is raised around the visibility changes and lowered before
                // UseJidoMultiSelect and ResetGakunenOfCurrentClass, so those two calls run with
                // it off.
                _leftNavi.suspendMode = true;

                _leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
                _leftNavi.grdJido.Visibility = System.Windows.Visibility.Visible;
                _leftNavi.lbChkJido.Visibility = System.Windows.Visibility.Visible;
                _leftNavi.lbJido.Visibility = System.Windows.Visibility.Hidden;
                _leftNavi.fncAllJidoCheck.Visibility = System.Windows.Visibility.Visible;

                _leftNavi.HasNenkanGakkiListBox(false);

                _leftNavi.suspendMode = false;

                _leftNavi.UseJidoMultiSelect();
                _leftNavi.ResetGakunenOfCurrentClass();

            }
        }

        /// <summary>
        /// 右Naviを初期化
        /// </summary>
        public override void InitializeRightNavi()
        {
            if (!IsUnderDevelopmentFunc)
            {
                // The right navigation shows only the print and preview-mode functions on this
                // screen. suspendMode is raised while their visibility changes.
                _rightNavi.suspendMode = true;

                _rightNavi.fncSave.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
                _rightNavi.fncInputType.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncOutputType.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncHyokaKijyun.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncSoftKeybord.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncSettei.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncSetteiTokuten.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncPreviewMode.Visibility = System.Windows.Visibility.Visible;
                _rightNavi.fncSoftKeybord.Visibility = System.Windows.Visibility.Collapsed;

                _rightNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// 初期化時およびパネル初期化時に呼び出されるUserControl内部の初期化処理を行う
        /// Left,Right NaviやLeft,Center,Right Panelの初期化時に、status.EventCommandと異なったイベントに
        /// 対するアクションが発生すると消費CPU＆処理が多大になるため、それを防ぐ
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // This undoes the locking done by SELECT_EDITMODE. It always returns true.
            ugbSyoujouKeisiki.Enabled = true;
            ugbSyoujouDesign.Enabled = true;
            ugbBunmen.Enabled = true;
            ugbPrintSettei.Enabled = true;
            ugbSyoujouSize.Enabled = true;
            _leftNavi.grdJido.IsEnabled = true;
            _leftNavi.btnCheckAllJido.IsEnabled = true;
            _leftNavi.btnCheckAllJidoRemove.IsEnabled = true;
            _leftNavi.btnCheckAllJido.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
            _leftNavi.btnCheckAllJidoRemove.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
            return true;
        }

        /// <summary>
        /// Mainクラスから呼び出されるおおもとの初期化メソッド
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // InitializeControl runs before the navigation setup, and any exception from the three
            // calls is logged and shown rather than rethrown.
            try
            {
                //CtrlBaseのInitializeControlをオーバーライドした場合、ここは毎回する必要がある様
                InitializeControl();

                // Left,Right Naviの初期化を行う処理を記述する
                InitializeLeftNavi();
                InitializeRightNavi();
            }
            catch (Exception ex)
            {
                //エラーをログに出力する
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }


        /// <summary>
        /// データ取得時の初期処理を行う
        /// </summary>
        protected override void InitializeLoadData()
        {
        }

        /// <summary>
        /// 印刷データ作成処理
        /// </summary>
        /// <param name="?"></param>
        /// <returns></returns>
        protected override void MakeReportData()
        {
            try
            {
                // While LoadContentData is filling the lists, building data is skipped entirely.
                if (_isBusyEvent)
                {
                    return;
                }

                //児童情報の読み込み　クラスが初期値であってもクラスの児童一覧が取得できる
                List<JidoData> lstJidoData = this.GetCacheOfJidoData;

                //チェックが付いた児童のみの参照データテーブルの作成
                lstJidoData = SienSyoujouLogic.GetJidoDataBySelected(this.GetCacheOfJidoData, _CurrentSettingValues);
                // The right-navigation preview type decides the count. With type 1 checked and no
                // print running, the code is forced to one per sheet; for example, it becomes 3
                // for a landscape shape even when 8 per sheet is chosen.
                var rbtnPriview = _rightNavi.rbtnPreviewType_1.IsChecked;
                
                //プレビュー画面の場合のみ、プレビュー用に印刷枚数区分をrepotに渡す
                //印刷ボタン時はボタン押下時にセットしたクラスの画面にセットされている印刷枚数区分をrepotに渡す
                if (rbtnPriview.GetValueOrDefault()==true && rbtnPriview !=null && rbtnPrintClick==false )
                {
                    if (rbtnTateSyoujouTategaki.Checked)
                    {
                        _syoujouSettingValue.SYOUJOU_DIVISION_CD = TATE_ONE_DIVISION;
                    }
                    else
                    {
                        _syoujouSettingValue.SYOUJOU_DIVISION_CD = YOKO_ONE_DIVISION;
                    }
                }
                // LABEL_SYOUJOU_DATA must match the code just settled, because SetControlPosition
                // scales every position by its cell size.
                _syoujouSettingValue.LABEL_SYOUJOU_DATA = SienSyoujouLogic.GetSyoujouDivisionTypeData(_syoujouSettingValue.SYOUJOU_DIVISION_CD);

                // The DataTable is built from the selected children and both settings objects.
                // Every report in this class binds it as its DataSource.
                _dtJidoSyoujouData = SienSyoujouLogic.CreateJidoSyoujouData(lstJidoData, _syoujouSettingValue, _CurrentSettingValues);

                //位置の再計算
                SetControlPosition();
            }
            catch (Exception ex)
            {
                //エラーをログに出力する
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any failure while building data leaves this method as an ApplicationException
                // that wraps the original exception.
                throw new ApplicationException("データベースの初期化に失敗しました。", ex);
            }
        }
        /// <summary>
        ///データ取得処理
        /// </summary>
        /// <returns>true:取得成功、false:取得失敗</returns>
        protected override bool LoadContentData()
        {
            // The flag is set before the design list and combo boxes are filled so that their
            // selection events skip report building. SetSyoujouDesign clears it again on its way
            // out.
            _isBusyEvent = true;

            //画面に表示する賞状デザインエリアを作る
            SetSyoujouDesign();

            // No design is selected after loading, which keeps UpdatePreview from drawing until
            // the user clicks one.
            lstSyoujouDesign.SelectedIndex = -1;

            //フォント情報の取得
            var fonts = new System.Drawing.Text.InstalledFontCollection();

            //文字色の取得
            cmbColor.Items.Add(System.Drawing.Color.Black.Name);
            cmbColor.Items.Add(System.Drawing.Color.White.Name);
            cmbColor.Items.Add(System.Drawing.Color.Red.Name);
            // Setting SelectedIndex raises SelectedIndexChanged, which stores TEXT_COLOR through
            // cmb_SelectedIndexChanged. The font line below does the same for FONT_NAME.
            cmbColor.SelectedIndex = cmbColor.Items.IndexOf(System.Drawing.Color.Black.Name);

            //文字
            foreach (System.Drawing.FontFamily f in fonts.Families)
            {
                cmbFontStyle.Items.Add(f.Name);
            }
            
            cmbFontStyle.SelectedIndex = cmbFontStyle.Items.IndexOf(MS_GOTHIC);

            _isBusyEvent = false;
            return true;
        }

        /// <summary>
        /// 縦型or横型用の賞状デザインのサムネ表示画面を作る
        /// </summary>
        private void SetSyoujouDesign()
        {
            string designFolderPath = string.Empty;

            string teruComFilePath = string.Empty;

            //実際に実行しているファイルのPath
            string parentFolderPath = System.IO.Path.GetDirectoryName(Application.StartupPath);
            
            //デザインの親フォルダーのPath
            string syoujouDesignPath = Path.Combine(parentFolderPath, DESIGN_PATH);

            try
            {
                // Both landscape shapes share the SyoujouYoko folder. With no shape checked, the
                // folder name stays empty and no path is built.
                if (rbtnTateSyoujouTategaki.Checked)
                {
                    designFolderPath = "SyoujouTate";
                }
                else if (rbtnYokoSyoujouTategaki.Checked)
                {
                    designFolderPath = "SyoujouYoko";
                }
                else if (rbtnYokoSyoujouYokogaki.Checked)
                {
                    designFolderPath = "SyoujouYoko";
                }

                if (!designFolderPath.Equals(string.Empty))
                {
                    //デザインのフォルダーのPath
                    teruComFilePath = Path.Combine(syoujouDesignPath, designFolderPath);
                }

                //d:\Intro\settings\syoujouDesign\SyoujouYoko
                if (Directory.Exists(teruComFilePath))
                {
                    // Directory.Exists is false for an empty or missing path. In that case the
                    // list and the map are left as they were.
                    var dir = new DirectoryInfo(teruComFilePath);
                    // 入力したフォルダパスの配下にある jpg ファイルとすべてのサブディレクトリを検索
                    FileInfo[] files = dir.GetFiles("*.jpg", SearchOption.AllDirectories);

                    // The map and the list are emptied together before they are refilled, so they
                    // stay in step. The clearing runs only when the map already has entries.
                    if (syoujouDesign.Count != 0)
                    {
                        //メモリ解放
                        syoujouDesign.Clear();

                        lstSyoujouDesign.Items.Clear();
                    }

                    //dicにキー名と画像のパスを登録していく
                    foreach (FileInfo file in files)
                    {
                        // The key is the file name with its extension text replaced by nothing, so
                        // Gold.jpg becomes Gold. Two files with the same name in different
                        // subfolders give the same key, and Dictionary.Add then throws into the
                        // catch below.
                        string key = file.Name.Replace(file.Extension, string.Empty).ToString();

                        string value = file.FullName;

                        lstSyoujouDesign.Items.Add(key);
                        syoujouDesign.Add(key, value);
                    }
                }

                // The selection is cleared every time, so any design picked before a shape change
                // must be picked again.
                lstSyoujouDesign.SelectedIndex = -1;
                // The busy flag is cleared for every caller here, including LoadContentData, which
                // set it just before calling this method.
                _isBusyEvent = false;
            }
            catch(Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any failure while reading the folder or filling the list is logged and rethrown
                // as an ApplicationException with this message.
                throw new ApplicationException("賞状デザインのファイルが見つかりませんでした。", ex);
            }
        }

        /// <summary>
        /// 賞状を印刷する
        /// </summary>
        private void Printout()
        {
            using (FrmNonePrintRangePage frmNPRP = new FrmNonePrintRangePage())
            {
                    // Both flags are set before any data is built. rbtnPrintClick stops
                    // MakeReportData from forcing one per sheet, and isPrintMode stops
                    // MakePrintDocument from replacing the on-screen preview.
                    isPrintMode = true;
                    rbtnPrintClick = true;
                try
                {

                    // The re-preview button is hidden, so the print, PDF and close buttons are
                    // moved to fill the gap at the same height.
                    frmNPRP.ulbtnRePreview.Visible = false;

                    //再出力ボタン非表示に伴い、各ボタンの位置を調整
                    frmNPRP.ulbtnPrint.Location = new Point(28,268);
                    frmNPRP.ulbtnPdf.Location = new Point(138,268);
                    frmNPRP.ulbtnClose.Location = new Point(245,268);

                    // When the dialog closes, the handler resets the code to one per sheet and
                    // rebuilds the screen.
                    frmNPRP.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmNonePrintRangePage_FormClosed);

                    // GetDivisionCode runs first so that the data and the print document use the
                    // count chosen on screen. For example, 16 per sheet in the portrait shape
                    // gives code 16.
                    GetDivisionCode();
                    MakeReportData();
  
                    GrapeCity.ActiveReports.Viewer.Win.Viewer viewer = MakePrintDocument();
                    // An empty document ends printing without showing the dialog. The finally
                    // block still resets both flags.
                    if (viewer.Document.Pages.Count < 1)
                    {
                        return;
                    }

                    frmNPRP.QuatetoCache = this._quatetoCache;
                    //仮でタイトル名を設定
					PrintCustomInfo.PdfSaveName = TitleName;

                    frmNPRP.PrintCustomInfo = this.PrintCustomInfo;
                    frmNPRP.PreviewCloseMode = false;
                    frmNPRP.ARDocument = viewer.Document;
                    frmNPRP.MyPrintDialog = this._PrintDialog;
                    // ShowDialog blocks until the dialog closes. FormClosed is raised during that
                    // close, before control returns here.
                    frmNPRP.ShowDialog(this);
                    isPrintMode = false;
                }
                finally
                {
                    isPrintMode = false;
                    rbtnPrintClick = false;
                }
             }
        }

        private void FrmNonePrintRangePage_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            FrmNonePrintRangePage frmNPRP= (FrmNonePrintRangePage)sender;

            // After the dialog, the code goes back to one per sheet for the current shape, as the
            // ordinary preview expects.
            if (rbtnTateSyoujouTategaki.Checked)
            {
                _syoujouSettingValue.SYOUJOU_DIVISION_CD = TATE_ONE_DIVISION;
            }
            else
            {
                _syoujouSettingValue.SYOUJOU_DIVISION_CD = YOKO_ONE_DIVISION;
            }

            // With preview type 1 checked, the unlocked view is rebuilt through CreateReports.
            // Otherwise a new print document is built.
            var rbtnPreview = _rightNavi.rbtnPreviewType_1.IsChecked;
            
            if (rbtnPreview.GetValueOrDefault()==true && rbtnPreview != null)
            {
                _CurrentSettingValues.Preview_Mode = false;
                CreateReports();
            }
            else
            {
                MakePrintDocument();
            }
            rbtnPrintClick = false;
        }


        #endregion

        #region コントロールイベント(コントロール制御をおこなうもの：画面リサイズ、印刷ボタンクリック時など)

        /// <summary>
        /// リサイズ時にコントロールが存在する座標位置を調整する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnResize(object sender, EventArgs e)
        {
            // For example, with pnlSubBody at 712 by 540, splPanel becomes 704 by 539 at position
            // (4, 0).
            splPanel.Top = ___PANEL_TOP_POSITION;

            splPanel.Left = ___PANEL_LEFT_POSITION;

            splPanel.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;

            splPanel.Width = pnlSubBody.Width - (___RIGHT_SPACE_OFFSET * 2);
        }



        /// <summary>
        /// 右Naviがクリックされた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            NaviEventArgs status = (NaviEventArgs)e;

            try
            {
                switch (status.eventCommand)
                {
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT:

                        if (IsNotEntryJido())
                        {
                            //未入力児童有り、かつ未入力児童印刷が無効状態時は印刷処理を行わない
                            return;
                        }
                        // Printout builds the document with the chosen count and shows it in the
                        // print dialog.
                        Printout();
                        break;


                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.SELECT_PREVIEWMODE:

                        // Returning to editing unlocks the groups locked by SELECT_EDITMODE and
                        // goes back to one per sheet.
                        _CurrentSettingValues.Preview_Mode = false;
                        CreateReports();
                        _leftNavi.btnCheckAllJido.IsEnabled = true;
                        _leftNavi.btnCheckAllJidoRemove.IsEnabled = true;

                        _leftNavi.btnCheckAllJido.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                        _leftNavi.btnCheckAllJidoRemove.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);

                        ugbSyoujouKeisiki.Enabled = true;
                        ugbSyoujouDesign.Enabled = true;
                        ugbBunmen.Enabled = true;
                        ugbPrintSettei.Enabled = true;
                        ugbSyoujouSize.Enabled = true;
                        // The count goes back to one per sheet for the current shape, matching
                        // what MakeReportData uses for the ordinary preview.
                        if (rbtnTateSyoujouTategaki.Checked)
                        {
                            _syoujouSettingValue.SYOUJOU_DIVISION_CD = TATE_ONE_DIVISION;
                        }
                        else
                        {
                            _syoujouSettingValue.SYOUJOU_DIVISION_CD = YOKO_ONE_DIVISION;
                        }

                        _leftNavi.grdJido.IsEnabled = true;
                        _leftNavi.fncAllJidoCheck.IsEnabled = true;
                        break;
                    // This branch locks every settings group and the child list. It then builds
                    // the document with the chosen count and, because Preview_Mode is now true and
                    // no print is running, MakePrintDocument shows it in the preview pane.
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.SELECT_EDITMODE:
                        _leftNavi.btnCheckAllJido.IsEnabled = false;
                        _leftNavi.btnCheckAllJidoRemove.IsEnabled = false;

                        _leftNavi.btnCheckAllJido.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Silver);
                        _leftNavi.btnCheckAllJidoRemove.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Silver);

                        _leftNavi.grdJido.IsEnabled = false;
                        _CurrentSettingValues.Preview_Mode = true;

                        ugbSyoujouKeisiki.Enabled = false;
                        ugbSyoujouDesign.Enabled = false;
                        ugbBunmen.Enabled = false;
                        ugbPrintSettei.Enabled = false;
                        ugbSyoujouSize.Enabled = false;

                        // Setting SelectedIndex from code does not reach the design click handler,
                        // so the first design's image is loaded here directly. With an empty
                        // design list the assignment throws, and the catch below logs it and shows
                        // it.
                        if (lstSyoujouDesign.SelectedItem == null)
                        {
                            lstSyoujouDesign.SelectedIndex = 0;
                            //賞状形成後に印刷枚数区分を変更はされないので、ここで印刷枚数区分を取得する
                            _syoujouSettingValue.SYOUJOU_DESIGHN = Image.FromFile(syoujouDesign[lstSyoujouDesign.SelectedItem.ToString()]); ;
                        }
                        // GetDivisionCode must come before MakeReportData so the locked view uses
                        // the count the user picked.
                        GetDivisionCode();
                        MakeReportData();
                        MakePrintDocument();
                        break;
                }
            }
            catch (Exception ex)
            {

                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左Naviの要素がクリックされた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            if (!IsUnderDevelopmentFunc)
            {
                //オーバーライドはしていないが、継承元の継承元のメソッドを呼び出している
                this.SetCurrentSettingValues();

                //発生したイベントを取得
                NaviEventArgs status = (NaviEventArgs)e;

                switch (status.eventCommand)
                {
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:

                        // Leaving the second preview type resets the count to one per sheet. If
                        // rbtnOneDivision was not already checked, this raises its CheckedChanged
                        // and a rebuild before the class data below is refreshed.
                        if (_rightNavi.rbtnPreviewType_2.IsChecked==true)
                        {
                            rbtnOneDivision.Checked = true;
                        }
                 
                        _rightNavi.rbtnPreviewType_1.IsChecked = true;
                        _rightNavi.rbtnPreviewType_2.IsChecked = false;
                        _leftNavi.btnCheckAllJido.IsEnabled = true;
                        _leftNavi.btnCheckAllJidoRemove.IsEnabled = true;

                        _leftNavi.btnCheckAllJido.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                        _leftNavi.btnCheckAllJidoRemove.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
                        _leftNavi.fncAllJidoCheck.IsEnabled = true;

                        // The class name is read again first and widened only for the
                        // vertical-writing shape, matching what rbtn_Click did when that shape was
                        // chosen.
                        _CurrentSettingValues.ClassName = base.GetClassName;

                        //クラス名が縦書きの場合、文字の方向が変わらないよう全角に変換してレポートに渡す
                        if (_CurrentSettingValues.Tategaki_Syoujou)
                        {
                            try
                            {
                                _CurrentSettingValues.ClassName = Strings.StrConv(base.GetClassName, VbStrConv.Wide, 0x411);
                            }
                            catch (Exception ex)
                            {
                                //エラーをログに出力する
                                LoggerWrap.Error(ex.Message, ex.StackTrace);
                                throw new ApplicationException("文字列の変換に失敗しました。", ex);
                            }
                        }

                        // The checked codes come from the navigation cache and are passed on so
                        // that GetJidoDataBySelected uses the new class's children.
                        _selJidoList = _quatetoCache.LeftNaviInfo.CHK_JIDO_CD;
                        _CurrentSettingValues.JidoCdList = _selJidoList;

                        CreateReports();
                        break;
                    // Checking or unchecking a child only refreshes the code list and rebuilds the
                    // reports.
                    case (int)LEFTNAVI_EVENT_TYPE.CHKJIDO_CHANGE:
                        _selJidoList = _quatetoCache.LeftNaviInfo.CHK_JIDO_CD;
                        _CurrentSettingValues.JidoCdList = _selJidoList;

                        CreateReports();
                        break;

                }
                // The title is refreshed after every left navigation event, including events that
                // no case above handles.
                base.UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));
            }
        }

        /// <summary>
        /// プレビュー作成
        /// </summary>
        private void PreviewData()
        {
            try
            {
                // An ApplicationException from the preview is shown as a notification with its
                // message, and any other exception goes through ShowExceptionMessage. Neither is
                // rethrown, so CreateReports continues to GetDivisionCode.
                UpdatePreview(GetDefaultPageSettings(), false);
            }
            catch (ApplicationException ex)
            {
                //エラーをログに出力する
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowNotifyErrorMessage("プレビュー出力に失敗しました\r\n" + ex.Message);
                return;
            }
            catch (Exception ex)
            {
                //エラーをログに出力する
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 初期起動時の初期化ができなくなるため。またInitializePreViewでの呼び出し処理の都合じょう
        /// ShowPreviewは強制的に通してしまう点に注意
        /// </summary>
        private void InitializePreview()
        {
            try
            {
                // Shows the base class preview inside Panel2 of splPanel. Any failure here is
                // rethrown as an ApplicationException.
                base.ShowPreview(splPanel.Panel2);
            }
            catch (Exception ex)
            {
                //エラーをログに出力する
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("ﾌﾟﾚﾋﾞｭｰ画面の初期化に失敗しました。", ex);
            }
        }

        /// <summary>
        ///     プレビュー項目設定＆プレビュー表示処理
        /// </summary>
        /// <param name="?"></param>
        /// <returns></returns>
        private void UpdatePreview(System.Drawing.Printing.PageSettings pageSettings, bool IsReduce)
        {
            // While loading, or while no design is selected, this returns without drawing, so the
            // preview keeps its previous document.
            if (_isBusyEvent)
            {
                return;
            }
            if (lstSyoujouDesign.SelectedIndex < 0)
            {
                return;
            }
            //レポートで作成され、置き換えられた実体を入れておく
            GrapeCity.ActiveReports.Viewer.Win.Viewer pv = null;

            // All three reports are created on each call, but only the one matching SYOUJOU_TYPE
            // is run.
            RptSienSyoujou rpt = new RptSienSyoujou();
            RptSienSyoujouYokoType1 rpt2 = new RptSienSyoujouYokoType1();
            RptSienSyoujouYokogataType2 rpt3 = new RptSienSyoujouYokogataType2();

            // For the portrait shape the preview always uses code 1 and a portrait A4 detail of
            // 8.27 by 11.69, whatever count is chosen. The landscape branches use code 3 and swap
            // the two sizes.
            if (_syoujouSettingValue.SYOUJOU_TYPE.Equals("縦") == true)
            {
                rpt.PageSettings.Margins.Top = 0;
                rpt.PageSettings.Margins.Bottom = 0;
                rpt.PageSettings.Margins.Right = 0;
                rpt.PageSettings.Margins.Left = 0;
                rpt.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;

                _syoujouSettingValue.SYOUJOU_DIVISION_CD =TATE_ONE_DIVISION;
                _syoujouSettingValue.LABEL_SYOUJOU_DATA = SienSyoujouLogic.GetSyoujouDivisionTypeData(_syoujouSettingValue.SYOUJOU_DIVISION_CD);

                //印刷時に全く同じにする。
                _syoujouSettingValue.DETAIL_WIDTH = 8.27f;
                _syoujouSettingValue.DETAIL_HEIGHT = 11.69f;

                    // The settings and the DataSource must be set before Run(false), because the
                    // run lays out the pages from them.
                    rpt.MakePreviewObject(_syoujouSettingValue, _CurrentSettingValues);
                    rpt.DataSource = _dtJidoSyoujouData;
            	    rpt.Run(false);
            
                   //プレビューの表示に成功していると、大きすぎて表示できなくなるバグがあるため条件追加
                   //レンダリングに失敗する可能性があると、ドキュメント自体が変化するので、注意
                   pv = base.GetPreview();
                   // The previous document is disposed before the new one is attached, so its
                   // pages are released.
                   if (pv.Document != null)
                   {
                       pv.Document.Dispose();
                       pv.Document = null;
                   }
                   // この段階で pv が null になってる場合は、プレビューの作成に失敗しているため、終了させる
                   if (object.Equals(pv, null))
                   {
                       throw new ApplicationException( "プレビュー画面が作成されていません。");
                   }

                   pv.Document = rpt.Document;
                   // Every viewer in this class is given the same zoom value of -2f.
                   pv.ReportViewer.Zoom = -2f;
            }
            else if (_syoujouSettingValue.SYOUJOU_TYPE.Equals(YOKOGATA_YOKO) == true)
            {

                // This is the landscape A4 page for the horizontal-writing report, with the detail
                // sized 11.69 wide by 8.27 high.
                rpt2.PageSettings.Margins.Top = 0;
                rpt2.PageSettings.Margins.Bottom = 0;
                rpt2.PageSettings.Margins.Right = 0;
                rpt2.PageSettings.Margins.Left = 0;
                rpt2.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
                rpt2.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape;
                _syoujouSettingValue.DETAIL_HEIGHT = 8.27f;
                _syoujouSettingValue.DETAIL_WIDTH = 11.69f;

                _syoujouSettingValue.SYOUJOU_DIVISION_CD =YOKO_ONE_DIVISION;
                _syoujouSettingValue.LABEL_SYOUJOU_DATA = SienSyoujouLogic.GetSyoujouDivisionTypeData(_syoujouSettingValue.SYOUJOU_DIVISION_CD);

                    rpt2.MakePreviewObject(_syoujouSettingValue, _CurrentSettingValues);
                    rpt2.DataSource = _dtJidoSyoujouData;
            	    rpt2.Run(false);
            
                   //プレビューの表示に成功していると、大きすぎて表示できなくなるバグがあるため条件追加
                   //レンダリングに失敗する可能性があると、ドキュメント自体が変化するので、注意
                   pv = base.GetPreview();
                   if (pv.Document != null)
                   {
                       pv.Document.Dispose();
                       pv.Document = null;
                   }
                   // この段階で pv が null になってる場合は、プレビューの作成に失敗しているため、終了させる
                   if (object.Equals(pv, null))
                   {
                       throw new ApplicationException( "プレビュー画面が作成されていません。");
                   }

                   pv.Document = rpt2.Document;
                   pv.ReportViewer.Zoom = -2f;
               
            }
            else if (_syoujouSettingValue.SYOUJOU_TYPE.Equals(YOKOGATA_TATE) == true)
            {

                // This is the landscape A4 page for the vertical-writing report. It is set up the
                // same way as the branch above, apart from the report class.
                rpt3.PageSettings.Margins.Top = 0;
                rpt3.PageSettings.Margins.Bottom = 0;
                rpt3.PageSettings.Margins.Right = 0;
                rpt3.PageSettings.Margins.Left = 0;
                rpt3.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
                rpt3.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape;
                _syoujouSettingValue.DETAIL_HEIGHT = 8.27f;
                _syoujouSettingValue.DETAIL_WIDTH = 11.69f;

                _syoujouSettingValue.SYOUJOU_DIVISION_CD = YOKO_ONE_DIVISION;
                _syoujouSettingValue.LABEL_SYOUJOU_DATA = SienSyoujouLogic.GetSyoujouDivisionTypeData(_syoujouSettingValue.SYOUJOU_DIVISION_CD);

                    rpt3.MakePreviewObject(_syoujouSettingValue, _CurrentSettingValues);
                    rpt3.DataSource = _dtJidoSyoujouData;
            	    rpt3.Run(false);
            
                   //プレビューの表示に成功していると、大きすぎて表示できなくなるバグがあるため条件追加
                   //レンダリングに失敗する可能性があると、ドキュメント自体が変化するので、注意
                   pv = base.GetPreview();
                   if (pv.Document != null)
                   {
                       pv.Document.Dispose();
                       pv.Document = null;
                   }
                   // この段階で pv が null になってる場合は、プレビューの作成に失敗しているため、終了させる
                   if (object.Equals(pv, null))
                   {
                       throw new ApplicationException( "プレビュー画面が作成されていません。");
                   }

                   pv.Document = rpt3.Document;
                   pv.ReportViewer.Zoom = -2f;
            }
        }

        /// <summary>
        /// 印刷用ドキュメントの作成
        /// </summary>
        /// <returns></returns>
        private GrapeCity.ActiveReports.Viewer.Win.Viewer MakePrintDocument()
        {
            // A new viewer is built on every call. Printout and FrmNonePrintRangePage_FormClosed
            // use it directly, and SetPreviewDocumet copies its document to the screen.
            GrapeCity.ActiveReports.Viewer.Win.Viewer viewer = new GrapeCity.ActiveReports.Viewer.Win.Viewer();
            
            RptSienSyoujou report = new RptSienSyoujou();
            RptSienSyoujouYokoType1 rpt2 = new RptSienSyoujouYokoType1();
            RptSienSyoujouYokogataType2 rpt3 = new RptSienSyoujouYokogataType2();
                try
            {
                // Unlike the preview, the page orientation here follows the count. Two or eight
                // per sheet turns the portrait page to landscape and the landscape pages to
                // portrait, swapping DETAIL_WIDTH and DETAIL_HEIGHT; one, four and sixteen keep
                // the shape's own orientation.
                if (_syoujouSettingValue.SYOUJOU_TYPE.Equals("縦") == true)
                {
                    report.PageSettings.Margins.Top = 0;
                    report.PageSettings.Margins.Bottom = 0;
                    report.PageSettings.Margins.Right = 0;
                    report.PageSettings.Margins.Left = 0;
                    report.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;

                    //印刷時に全く同じにする。
                    _syoujouSettingValue.DETAIL_HEIGHT = 11.69f;
                    _syoujouSettingValue.DETAIL_WIDTH = 8.27f;

                    //2,8枚の時は縦を長くする
                    if (rbtnTwoDivision.Checked || rbtnEightDivision.Checked)
                    {
                        report.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape;
                        _syoujouSettingValue.DETAIL_HEIGHT = 8.27f;
                        _syoujouSettingValue.DETAIL_WIDTH = 11.69f;
                    }

                    // printDivisionCode is set to the portrait one-per-sheet code only on the
                    // first portrait build.
                    if (!firstPreviewClick)
                    {
                        printDivisionCode = TATE_ONE_DIVISION;
                        firstPreviewClick = true;
                    }

                    // The settings written above, including the swapped detail sizes, must be in
                    // place before MakePreviewObject reads them.
                    report.MakePreviewObject(_syoujouSettingValue, _CurrentSettingValues);
                    report.DataSource = _dtJidoSyoujouData;
                    report.Run(false);

                    viewer.Document = report.Document;

                    viewer.ReportViewer.Zoom = -2f;

                }
                else if (_syoujouSettingValue.SYOUJOU_TYPE.Equals(YOKOGATA_YOKO) == true)
                {

                    rpt2.PageSettings.Margins.Top = 0;
                    rpt2.PageSettings.Margins.Bottom = 0;
                    rpt2.PageSettings.Margins.Right = 0;
                    rpt2.PageSettings.Margins.Left = 0;
                    rpt2.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
                    rpt2.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape;

                    //印刷時に全く同じにする。
                    _syoujouSettingValue.DETAIL_HEIGHT = 8.27f;
                    _syoujouSettingValue.DETAIL_WIDTH = 11.69f;

                    //2,8枚の時は縦を長くする
                    if (rbtnTwoDivision.Checked || rbtnEightDivision.Checked)
                    {
                        // For the landscape horizontal-writing report, two or eight per sheet
                        // turns the page to portrait with a detail of 8.27 by 11.69.
                        rpt2.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Portrait;
                        _syoujouSettingValue.DETAIL_HEIGHT = 11.69f;
                        _syoujouSettingValue.DETAIL_WIDTH = 8.27f;
                    }

                    rpt2.MakePreviewObject(_syoujouSettingValue, _CurrentSettingValues);
                    rpt2.DataSource = _dtJidoSyoujouData;
                    rpt2.Run(false);

                    viewer.Document = rpt2.Document;

                    viewer.ReportViewer.Zoom = -2f;

                }
                else if (_syoujouSettingValue.SYOUJOU_TYPE.Equals(YOKOGATA_TATE) == true)
                {

                    rpt3.PageSettings.Margins.Top = 0;
                    rpt3.PageSettings.Margins.Bottom = 0;
                    rpt3.PageSettings.Margins.Right = 0;
                    rpt3.PageSettings.Margins.Left = 0;
                    rpt3.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
                    rpt3.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape;

                    //印刷時に全く同じにする。
                    _syoujouSettingValue.DETAIL_HEIGHT = 8.27f;
                    _syoujouSettingValue.DETAIL_WIDTH = 11.69f;

                    //2,8枚の時は縦を長くする
                    if (rbtnTwoDivision.Checked || rbtnEightDivision.Checked)
                    {
                        // The landscape vertical-writing report flips in the same way for two or
                        // eight per sheet.
                        rpt3.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Portrait;
                        _syoujouSettingValue.DETAIL_HEIGHT = 11.69f;
                        _syoujouSettingValue.DETAIL_WIDTH = 8.27f;
                    }

                    rpt3.MakePreviewObject(_syoujouSettingValue, _CurrentSettingValues);
                    rpt3.DataSource = _dtJidoSyoujouData;
                    rpt3.Run(false);

                    viewer.Document = rpt3.Document;

                    viewer.ReportViewer.Zoom = -2f;
                }

                }
            catch (Exception ex)
            {
                //エラーをログに出力する
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("プレビュー画面が作成されていません", ex);
            }
            finally
            {
                // GC.Collect runs after every build, whether it succeeded or not, before the
                // viewer is returned.
                System.GC.Collect();
            }
            // The document goes to the on-screen preview only in the locked view and outside
            // printing. Printout gets the viewer back and shows it in its own dialog.
            if ( _CurrentSettingValues.Preview_Mode == true && isPrintMode == false)
            {
                SetPreviewDocumet(viewer);
            }
            return viewer;
        }

        private void SetPreviewDocumet(GrapeCity.ActiveReports.Viewer.Win.Viewer viewer)
        {
            // A new viewer is created first and replaced by the base preview when Preview_Mode is
            // true. The only caller calls this method with Preview_Mode true.
            GrapeCity.ActiveReports.Viewer.Win.Viewer pv = new GrapeCity.ActiveReports.Viewer.Win.Viewer();

            if (_CurrentSettingValues.Preview_Mode == true)
            {
                pv = base.GetPreview();
            }

            // The old document is disposed and detached before the new one is attached and zoomed.
            if (pv.Document != null)
            {
                pv.Document.Dispose();
                pv.Document = null;
            }
            pv.Document = viewer.Document;

            pv.ReportViewer.Zoom = -2f;
        }

        private void CreateReports()
        {
            // Every handler ends here. MakeReportData builds the DataTable and the positions, and
            // then PreviewData renders the preview from them.
            MakeReportData();
            PreviewData();
            // This runs after MakeReportData and PreviewData, which force the one-per-sheet code
            // while previewing. It puts back the code for the count the user chose, so a following
            // print or SELECT_EDITMODE uses that count.
            GetDivisionCode();
        }
        /// <summary>
        /// 印刷枚数毎に賞状の位置を調整する
        /// ここでは20mmを標準とし、それぞれの枚数調整を行う
        /// </summary>
        private void SetControlPosition()
        {
            //縦型の各調整値
            if (rbtnTateSyoujouTategaki.Checked)
            {
                // Each value is written for one certificate per sheet and then scaled by
                // CulculatePosition for the current division code. For example, a title top of 60
                // becomes 30 when the cell ratios average 2.
                _syoujouSettingValue.ADJ_SYOUJOU_TITLE_LEFT = CulculatePosition(13);
                _syoujouSettingValue.ADJ_SYOUJOU_TITLE_TOP = CulculatePosition(60);
                _syoujouSettingValue.ADJ_SYOUJOU_TITLE_HEIGHT = CulculatePosition(20);
                _syoujouSettingValue.ADJ_SYOUJOU_TITLE_WIDTH = CulculatePosition(200);
                _syoujouSettingValue.ADJ_SYOUJOU_TITLE_FONT_SIZE = CulculatePosition(46);
                _syoujouSettingValue.ADJ_JIDONAME_BOX_LEFT = CulculatePosition(50);
                _syoujouSettingValue.ADJ_JIDONAME_BOX_TOP = CulculatePosition(95);
                _syoujouSettingValue.ADJ_JIDONAME_BOX_WIDTH = CulculatePosition(155);
                _syoujouSettingValue.ADJ_JIDONAME_BOX_HEIGHT = CulculatePosition(10);
                _syoujouSettingValue.ADJ_JIDONAME_FONT_SIZE = CulculatePosition(36);
                _syoujouSettingValue.ADJ_HONBUN_BOX_LEFT = CulculatePosition(35);
                _syoujouSettingValue.ADJ_HONBUN_BOX_TOP = CulculatePosition(115);
                _syoujouSettingValue.ADJ_HONBUN_BOX_HEIGHT = CulculatePosition(111);
                _syoujouSettingValue.ADJ_HONBUN_BOX_WIDTH = CulculatePosition(158);
                _syoujouSettingValue.ADJ_HONBUN_BOX_FONT_SIZE = CulculatePosition(36);
                _syoujouSettingValue.HONBUN_LINE_SPACE = CulculatePosition(20);
                _syoujouSettingValue.ADJ_TANNINN_NAME_LEFT = CulculatePosition(80);
                _syoujouSettingValue.ADJ_TANNINN_NAME_TOP = CulculatePosition(245);
                _syoujouSettingValue.ADJ_TANNINN_NAME_WIDTH = CulculatePosition(100);
                _syoujouSettingValue.ADJ_TANNINN_NAME_FONT_SIZE = CulculatePosition(36);
                _syoujouSettingValue.ADJ_CLASS_NAME_LEFT = CulculatePosition(110);
                _syoujouSettingValue.ADJ_CLASS_NAME_TOP = CulculatePosition(85);
                _syoujouSettingValue.ADJ_CLASS_NAME_HEIGHT = CulculatePosition(15);
                _syoujouSettingValue.ADJ_CLASS_NAME_WIDTH = CulculatePosition(165);
                _syoujouSettingValue.ADJ_CLASS_NAME_FONT_SIZE = CulculatePosition(26);
            }
            else if (rbtnYokoSyoujouYokogaki.Checked)
            {
            
            //横横型の各停止値
                _syoujouSettingValue.ADJ_SYOUJOU_TITLE_LEFT = CulculatePosition(58);
            // The landscape horizontal-writing shape uses its own one-per-sheet values, scaled in
            // the same way.
            _syoujouSettingValue.ADJ_SYOUJOU_TITLE_TOP = CulculatePosition(40);
            _syoujouSettingValue.ADJ_SYOUJOU_TITLE_HEIGHT = CulculatePosition(20);
            _syoujouSettingValue.ADJ_SYOUJOU_TITLE_WIDTH = CulculatePosition(200);
            _syoujouSettingValue.ADJ_SYOUJOU_TITLE_FONT_SIZE = CulculatePosition(46);
            _syoujouSettingValue.ADJ_JIDONAME_BOX_LEFT = CulculatePosition(115);
            _syoujouSettingValue.ADJ_JIDONAME_BOX_TOP = CulculatePosition(70);
            _syoujouSettingValue.ADJ_JIDONAME_BOX_WIDTH = CulculatePosition(155);
            _syoujouSettingValue.ADJ_JIDONAME_BOX_HEIGHT = CulculatePosition(20);
            _syoujouSettingValue.ADJ_JIDONAME_FONT_SIZE = CulculatePosition(36);
            _syoujouSettingValue.ADJ_HONBUN_BOX_LEFT = CulculatePosition(56);
            _syoujouSettingValue.ADJ_HONBUN_BOX_TOP = CulculatePosition(87);
            _syoujouSettingValue.ADJ_HONBUN_BOX_HEIGHT = CulculatePosition(79);
            _syoujouSettingValue.ADJ_HONBUN_BOX_WIDTH = CulculatePosition(208);
            _syoujouSettingValue.ADJ_HONBUN_BOX_FONT_SIZE = CulculatePosition(36);
            _syoujouSettingValue.HONBUN_LINE_SPACE = CulculatePosition(20);
            _syoujouSettingValue.ADJ_TANNINN_NAME_LEFT = CulculatePosition(150);
            _syoujouSettingValue.ADJ_TANNINN_NAME_TOP = CulculatePosition(165);
            _syoujouSettingValue.ADJ_TANNINN_NAME_WIDTH = CulculatePosition(100);
            _syoujouSettingValue.ADJ_TANNINN_NAME_FONT_SIZE = CulculatePosition(36);
            _syoujouSettingValue.ADJ_CLASS_NAME_LEFT = CulculatePosition(175);
            _syoujouSettingValue.ADJ_CLASS_NAME_TOP = CulculatePosition(60);
            _syoujouSettingValue.ADJ_CLASS_NAME_HEIGHT = CulculatePosition(15);
            _syoujouSettingValue.ADJ_CLASS_NAME_WIDTH = CulculatePosition(200);
            _syoujouSettingValue.ADJ_CLASS_NAME_FONT_SIZE = CulculatePosition(26);
            }
            else if (rbtnYokoSyoujouTategaki.Checked)
            {
                //横縦型の各設定値

                _syoujouSettingValue.ADJ_SYOUJOU_TITLE_LEFT = CulculatePosition(255);
                // In the landscape vertical-writing shape, the narrow widths such as 20 and 15
                // make each box a single character column.
                _syoujouSettingValue.ADJ_SYOUJOU_TITLE_TOP = CulculatePosition(26);
                _syoujouSettingValue.ADJ_SYOUJOU_TITLE_HEIGHT = CulculatePosition(20);
                _syoujouSettingValue.ADJ_SYOUJOU_TITLE_WIDTH = CulculatePosition(20);
                _syoujouSettingValue.ADJ_SYOUJOU_TITLE_FONT_SIZE = CulculatePosition(46);
                _syoujouSettingValue.ADJ_JIDONAME_BOX_LEFT = CulculatePosition(220);
                _syoujouSettingValue.ADJ_JIDONAME_BOX_TOP = CulculatePosition(35);
                _syoujouSettingValue.ADJ_JIDONAME_BOX_WIDTH = CulculatePosition(15);
                _syoujouSettingValue.ADJ_JIDONAME_FONT_SIZE = CulculatePosition(36);
                _syoujouSettingValue.ADJ_HONBUN_BOX_LEFT = CulculatePosition(195);
                _syoujouSettingValue.ADJ_HONBUN_BOX_TOP = CulculatePosition(38);
                _syoujouSettingValue.ADJ_HONBUN_BOX_WIDTH = CulculatePosition(15);
                _syoujouSettingValue.ADJ_HONBUN_BOX_FONT_SIZE = CulculatePosition(36);
                // This shape sets ADJ_HONBUN_MARGIN instead of HONBUN_LINE_SPACE and leaves the
                // box heights unset. Those fields keep whatever an earlier shape stored in them.
                _syoujouSettingValue.ADJ_HONBUN_MARGIN = CulculatePosition(20);
                _syoujouSettingValue.ADJ_TANNINN_NAME_LEFT = CulculatePosition(50);
                _syoujouSettingValue.ADJ_TANNINN_NAME_TOP = CulculatePosition(85);
                _syoujouSettingValue.ADJ_TANNINN_NAME_WIDTH = CulculatePosition(15);
                _syoujouSettingValue.ADJ_TANNINN_NAME_FONT_SIZE = CulculatePosition(36);
                _syoujouSettingValue.ADJ_CLASS_NAME_LEFT = CulculatePosition(235);
                _syoujouSettingValue.ADJ_CLASS_NAME_TOP = CulculatePosition(90);
                _syoujouSettingValue.ADJ_CLASS_NAME_WIDTH = CulculatePosition(13);
                _syoujouSettingValue.ADJ_CLASS_NAME_FONT_SIZE = CulculatePosition(26);
            } 
        }
        /// <summary>
        /// 印刷枚数が１枚の場合と比較して、何倍の調整をするかを取得する
        /// </summary>
        /// <param name="handleKey"></param>
        /// <returns></returns>数字が大きい＝左位置は左に寄る、上位置は上に寄る、文字幅は小さくなる
        /// サイズが大きくなる
        private float CulculatePosition(int oneDivision)
        {
            float divisionAdjustmentValue = 0.0f;

            // LABEL_SYOUJOU_DATA is looked up again from SYOUJOU_DIVISION_CD on every call, so all
            // scaled values use the code that is current when SetControlPosition runs.
            _syoujouSettingValue.LABEL_SYOUJOU_DATA = SienSyoujouLogic.GetSyoujouDivisionTypeData(_syoujouSettingValue.SYOUJOU_DIVISION_CD);

            if (rbtnTateSyoujouTategaki.Checked)
            {
                // For the portrait shape, the factor is the mean of 210 / CELL_HEIGHT and 297 /
                // CELL_WIDTH. For example, cells of 210 by 99 give (1 + 3) / 2 = 2.
                divisionAdjustmentValue = ((_CELL_HEIGHT / _syoujouSettingValue.LABEL_SYOUJOU_DATA.CELL_HEIGHT) + (_CELL_WIDTH / _syoujouSettingValue.LABEL_SYOUJOU_DATA.CELL_WIDTH)) / 2;
            }
            else if(rbtnYokoSyoujouYokogaki.Checked||rbtnYokoSyoujouTategaki.Checked)
            {
                // The landscape shapes pair 297 with CELL_HEIGHT and 210 with CELL_WIDTH, so cells
                // of 297 high and 210 wide give a factor of 1 and leave the values unchanged.
                divisionAdjustmentValue = ((_CELL_WIDTH / _syoujouSettingValue.LABEL_SYOUJOU_DATA.CELL_HEIGHT) + (_CELL_HEIGHT / _syoujouSettingValue.LABEL_SYOUJOU_DATA.CELL_WIDTH)) / 2;
            }

            // Dividing by the factor shrinks positions, widths and font sizes together. With a
            // factor of 2, a font size of 36 becomes 18.
            return oneDivision / divisionAdjustmentValue;
        }

        /// <summary>
        /// 印刷枚数区分コードを取得する
        /// </summary>
        private void GetDivisionCode()
        {
            // If none of the five count buttons is checked, the code keeps its previous value.
            if (rbtnOneDivision.Checked)
            {
                _syoujouSettingValue.SYOUJOU_DIVISION_CD = rbtnTateSyoujouTategaki.Checked ? TATE_ONE_DIVISION : YOKO_ONE_DIVISION;
            }
            else if (rbtnTwoDivision.Checked)
            {
                _syoujouSettingValue.SYOUJOU_DIVISION_CD = rbtnTateSyoujouTategaki.Checked ? TATE_TWO_DIVISION : YOKO_TWO_DIVISION;
            }
            else if (rbtnFourDivision.Checked)
            {
                _syoujouSettingValue.SYOUJOU_DIVISION_CD = rbtnTateSyoujouTategaki.Checked ? TATE_FOUR_DIVISION : YOKO_FOUR_DIVISION;
            }
            else if (rbtnEightDivision.Checked)
            {
                _syoujouSettingValue.SYOUJOU_DIVISION_CD = rbtnTateSyoujouTategaki.Checked ? TATE_EIGHT_DIVISION : YOKO_EIGHT_DIVISION;
            }
            else if (rbtnSixteenDivision.Checked)
            {
                _syoujouSettingValue.SYOUJOU_DIVISION_CD = rbtnTateSyoujouTategaki.Checked ? TATE_SIXTEEN_DIVISION : YOKO_SIXTEEN_DIVISION;
            }
        }

        /// <summary>
        /// 入力された文字列を１文字間隔で改行コードを入れた文字列へ変換する
        /// </summary>
        /// <param name="text"></param>
        /// <returns>改行が入った文字列</returns>
        private string InsertNewLineCode(string text)
        {
            // Each insertion goes at 3i + 1, because every earlier insertion lengthened the text
            // by two. For AB, i = 0 gives A\r\nB, and i = 1 inserts at index 4, giving A\r\nB\r\n
            // with a break after every character.
            string str = null;
            var sb = new System.Text.StringBuilder(text);

            for (int i = 0; i < text.Length; i++)
            {
                //第一引数：改行を入れるインデックス
                str = sb.Insert((3 * i) + 1, "\r\n").ToString();
            }
            // For empty input the loop never runs and str would stay null, so an empty string is
            // returned instead.
            if ( text == string.Empty)
            {
                str = string.Empty;
            }
            return str;
        }

        /// <summary>
        /// 改行された縦書き賞状タイトルの文字列の位置を整える
        /// </summary>
        /// <param name="text"></param>
        /// <returns>改行が入った文字列</returns>
        private string FixTategakiTitle(string text)
        {
            // For titles of 10 characters or more this returns null, not an empty string.
            // Concatenating null with a string yields just that string, so callers then get no
            // leading breaks.
            string str = null;
            if (text.Length < 10)
            {
                // This is integer division: a 5-character title gets (10 - 5) / 2 = 2 breaks, and
                // a 9-character one gets 0.
                int newLineCount = (10 - text.Length) / 2;
                for (int i = 0; i < newLineCount; i++)
                {
                    str = str + "\r\n";
                }
            }
            return str;
        }

        /// <summary>
        /// 改行された担任名文字列の位置を整える
        /// </summary>
        /// <param name="text"></param>
        /// <returns>改行が入った文字列</returns>
        private string FixTanninName(string text)
        {
            // For names of 7 or more characters this also returns null, so no padding is added.
            string str = null;
            if (text.Length < 7)
            {
                // A 2-character name gets 7 - 2 = 5 breaks above it.
                int newLineCount = 7-text.Length;
                for (int i = 0; i < newLineCount; i++)
                {
                    str = str + "\r\n";
                }
            }
            return str;
        }
        #endregion

        #endregion

        #region コモン関数
        #endregion
    }
}
