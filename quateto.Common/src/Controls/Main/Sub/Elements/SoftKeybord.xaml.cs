/*
 * Runs an on-screen WPF keypad for entering marks. Every key click goes through OnPressButton,
 * which picks a private handler by the key's Tag string. The handler either edits the number typed
 * into dispTextBox or raises one of the request events for the host to apply.
 * ChangeSoftKeybordMode sets the grids and key labels for a mode and, through
 * ChangeSoftKeybordInputMode, picks an input mode, which may be restored from the
 * SoftKeybordInputMode value in the shared AppCache singleton. The two score-mode keys switch
 * input mode at run time and write the choice back to that cache, so later mode changes can reuse
 * it. Typed digits collect in dispTextBox under the maxValue limit and the isDecimal flag until
 * Enter sends them and resets the display, and cursor keys step through the array passed to
 * SetCurSorMoveInfo, which has to be set before any cursor key is pressed.
 */
using zaltaZo.Data;
using zaltaZo.Data.Enums;
using quateto.Common.Misc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using zaltaZo.Common.Utils;

namespace quateto.Common.Controls.Main.Sub.Elements
{
    /// <summary>
    /// ソフトキーボード
    /// </summary>
    public partial class SoftKeybord : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// キャッシュデータ
        /// </summary>
        private AppCache _quatetoCache = AppCache.GetInstance();
        /// <summary>
        /// 点数入力MAX値
        /// </summary>
        private int maxValue = MAX_VALUE;
        /// <summary>
        /// 小数点フラグ
        /// </summary>
        private bool isDecimal;
        /// <summary>
        /// MAX値
        /// </summary>
        private const int MAX_VALUE = 100;
        /// <summary>
        /// MIN値
        /// </summary>
        private const int MIN_VALUE = 0;
        /// <summary>
        /// 右矢印画像
        /// </summary>
        private const string IMAGE_RIGHT_ARROW = "right_arrow";
        /// <summary>
        /// 左矢印画像
        /// </summary>
        private const string IMAGE_LEFT_ARROW = "left_arrow";
        /// <summary>
        /// カーソル移動可能リスト
        /// </summary>
        private CURSOR_MOVE[] enableCursolMoves;

        #region プロパティ
        /// <summary>
        /// 現在のソフトキーボードモード
        /// </summary>
        public SOFTKEYBORD_MODE SoftKeybordMode { get; private set; }
        /// <summary>
        /// 現在のソフトキーボード入力モード
        /// </summary>
        public SOFTKEYBORD_INPUT_MODE SoftKeybordInputMode { get; private set; }
        #endregion

        #region 各イベント宣言
        /// <summary>
        /// カーソル方向指定イベント
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public event CursorOfDirectionEventHandler CursorSetRequest;

        /// <summary>
        /// ウィンドウサイズ変更イベント
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public event WindowSizeChangeEventHandler WindowSizeChange;

        /// <summary>
        /// スコア設定イベント
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public event ScoreSetRequestEventHandler ScoreSetRequest;

        /// <summary>
        /// ポイント設定イベント
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public event PointScoreSetRequestEventHandler PointScoreSetRequest;

        /// <summary>
        /// パーフェクト設定イベント
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public event MaxScoreSetRequestEventHandler MaxScoreSetRequest;

        /// <summary>
        /// 観点入力イベント(ABC)
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public event GradeSetRequestEventHandler GradeSetRequest;

        /// <summary>
        /// 点数クリアイベント
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public event ScoreClearRequestEventHandler ScoreClearRequest;

        /// <summary>
        /// 欠席イベント
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public event AbsenteeSetRequestEventHandler AbsenteeSetRequest;

        /// <summary>
        /// 出席簿イベント
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public event SyussekiSetRequestEventHandler SyussekiSetRequest;
        #endregion

        #region メソッド

        #region パブリック

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SoftKeybord()
        {
            // Builds the grids and buttons defined in XAML; the methods below read and change
            // those named elements, so this has to run before anything else touches the control.
            InitializeComponent();
            // The control starts in SCORE mode, but no grid layout or input mode is applied until
            // the host calls ChangeSoftKeybordMode or ChangeSoftKeybordInputMode.
            SoftKeybordMode = SOFTKEYBORD_MODE.SCORE;
        }

        /// <summary>
        /// 入力モード変更
        /// </summary>
        /// <param name="mode">モード</param>
        public void ChangeSoftKeybordMode(SOFTKEYBORD_MODE mode)
        {
            // The mode is stored first because the input-mode choice below reads it, and so do
            // later key presses in _numberClick, _alphabetClick and _defaultScoreModeClick.
            this.SoftKeybordMode = mode;

            // Stays INIT only for a mode that the switch below does not list while the cache holds
            // INIT; ChangeSoftKeybordInputMode then just stores INIT and none of the layout cases
            // further down match.
            SOFTKEYBORD_INPUT_MODE? inputMode = SOFTKEYBORD_INPUT_MODE.INIT;

            // キー盤の入力モードが不明、または配点、ランクor観点別出欠簿単位では直前の入力モードを使用しない。
            if ( this._quatetoCache.AppConfigInfo.SoftKeybordInputMode == SOFTKEYBORD_INPUT_MODE.INIT
                 || this.SoftKeybordMode == SOFTKEYBORD_MODE.SCORE
                 || this.SoftKeybordMode == SOFTKEYBORD_MODE.SYUSSEKI )
            {
                // SCORE and SYUSSEKI always get NONE, whatever the cache holds. The other listed
                // modes reach this switch only when the cache still holds INIT, and then get
                // SIMPLE_INPUT.
                switch ( this.SoftKeybordMode )
                {
                    case SOFTKEYBORD_MODE.SCORE:
                    case SOFTKEYBORD_MODE.SYUSSEKI:
                        {
                            // 配点で固定とする。
                            inputMode = SOFTKEYBORD_INPUT_MODE.NONE;
                            break;
                        }

                    case SOFTKEYBORD_MODE.SYUSSEKIBO:
                    case SOFTKEYBORD_MODE.ALPHABET:
                    case SOFTKEYBORD_MODE.MARUBATU:
                    case SOFTKEYBORD_MODE.MARUBATU_TANGEN:
                    case SOFTKEYBORD_MODE.SCORE_TANGEN:
                        {
                            // 観点から入力モードで固定とする。
                            inputMode = SOFTKEYBORD_INPUT_MODE.SIMPLE_INPUT;
                            break;
                        }
                }
            }
            else
            {
                // Reuses the input mode last chosen with the score-mode keys. For example, after
                // _arbitraryScoreModeClick has stored CALCULATOR, an ALPHABET or MARUBATU mode
                // opens in calculator style.
                inputMode = this._quatetoCache.AppConfigInfo.SoftKeybordInputMode;
            }

            // Applied before the grid changes below. It is the only step here that sets the
            // score-mode key pair, grdUseChangeMode and the height of the cursor-move row.
            this.ChangeSoftKeybordInputMode( inputMode.Value );

            switch ( inputMode.Value )
            {
                case SOFTKEYBORD_INPUT_MODE.NONE:
                    {
                        // SYUSSEKI shows only the attendance grid. Its keys carry the tags that
                        // OnPressButton sends to _syussekiboInputSignClick.
                        if ( this.SoftKeybordMode == SOFTKEYBORD_MODE.SYUSSEKI )
                        {
                            this.grdUseABC.Visibility = Visibility.Collapsed;
                            this.grdUseNumber.Visibility = Visibility.Collapsed;
                            this.grdUseCommon.Visibility = Visibility.Collapsed;
                            this.grdUseCalculator.Visibility = Visibility.Collapsed;
                            this.grdUseSyusseki.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            // grdUseCalculator and grdUseSyusseki are not touched in this branch,
                            // so they keep whatever visibility they already had.
                            this.grdUseNumber.Visibility = Visibility.Collapsed;
                            this.grdUseCommon.Visibility = Visibility.Collapsed;
                            this.grdUseABC.Visibility = Visibility.Collapsed;

                            // Raises the limit for typed whole numbers from its starting value of
                            // 100, so 9, 9, 9 now gives 999 instead of stopping at 99. maxValue is
                            // written only here, so once raised it stays 999 for this instance.
                            this.maxValue = 999;
                        }

                        // どれにでも共通
                        this.grdMarubatsuFill.Visibility = Visibility.Collapsed;

                        break;
                    }

                // Only the ABC and number grids are hidden here. grdUseCalculator is made visible
                // by _arbitraryScoreModeClick, not by this branch.
                case SOFTKEYBORD_INPUT_MODE.CALCULATOR:
                    {
                        // 点数系は無条件で消す
                        this.grdUseABC.Visibility = Visibility.Collapsed;
                        this.grdUseNumber.Visibility = Visibility.Collapsed;

                        // The fill keys, tagged fill and fillAll, are shown only in the two
                        // marubatsu modes. In every other mode they are collapsed.
                        if ( this.SoftKeybordMode == SOFTKEYBORD_MODE.MARUBATU
                           || this.SoftKeybordMode == SOFTKEYBORD_MODE.MARUBATU_TANGEN )
                        {
                            // 〇に空白等を入力
                            this.grdMarubatsuFill.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            this.grdMarubatsuFill.Visibility = Visibility.Collapsed;
                        }

                        break;
                    }

                // These three layouts are repeated, with an added WindowSizeChange call, in
                // _defaultScoreModeClick; a change to labels or visibility has to be made in both
                // places.
                case SOFTKEYBORD_INPUT_MODE.SIMPLE_INPUT:
                    {
                        switch ( this.SoftKeybordMode )
                        {
                            case SOFTKEYBORD_MODE.ALPHABET:
                                {
                                    this.grdUseCalculator.Visibility = Visibility.Collapsed;
                                    this.grdUseABC.Visibility = Visibility.Visible;
                                    this.grdUseNumber.Visibility = Visibility.Collapsed;
                                    this.grdMarubatsuFill.Visibility = Visibility.Collapsed;

                                    // The D and E keys get new labels, but _alphabetClick still
                                    // sends the plain letters D and E through GradeSetRequest in
                                    // ALPHABET mode, so the labelled action is up to that event's
                                    // handler.
                                    this.ButtonTypeD.Content = String.Format( "{0}{1}{2}", "空白", Environment.NewLine, "をB" );
                                    this.ButtonTypeD.Foreground = new SolidColorBrush( Colors.Red );
                                    this.ButtonTypeD.FontSize = 21;

                                    this.ButtonTypeE.Content = String.Format( "{0}{1}{2}", "Bを", Environment.NewLine, "空白" );
                                    this.ButtonTypeE.Foreground = new SolidColorBrush( Colors.Red );
                                    this.ButtonTypeE.FontSize = 21;

                                    break;
                                }
                            case SOFTKEYBORD_MODE.MARUBATU:
                            case SOFTKEYBORD_MODE.MARUBATU_TANGEN:
                                {
                                    this.grdUseCalculator.Visibility = Visibility.Collapsed;
                                    this.grdUseABC.Visibility = Visibility.Visible;
                                    this.grdUseNumber.Visibility = Visibility.Collapsed;

                                    // In marubatsu modes, the A to E keys stand for marks. The
                                    // mapping to MARUBATU_TYPE is in _alphabetClick.
                                    this.ButtonTypeA.Content = "○";
                                    this.ButtonTypeA.Foreground = new SolidColorBrush( Colors.Red );
                                    this.ButtonTypeB.Content = "△";
                                    this.ButtonTypeB.Foreground = new SolidColorBrush( Colors.Red );
                                    this.ButtonTypeC.Content = "×";
                                    this.ButtonTypeC.Foreground = new SolidColorBrush( Colors.Red );

                                    // The D and E keys take their all-marks labels here. The key
                                    // tags stay D and E, so only the labels change, not how
                                    // OnPressButton routes the press.
                                    this.ButtonTypeD.Content = String.Format( "{0}{1}{2}", "全て", Environment.NewLine, "○" );
                                    this.ButtonTypeD.Foreground = new SolidColorBrush( Colors.Red );
                                    this.ButtonTypeD.FontSize = 21;

                                    this.ButtonTypeE.Content = String.Format( "{0}{1}{2}", "全て", Environment.NewLine, "×" );
                                    this.ButtonTypeE.Foreground = new SolidColorBrush( Colors.Red );
                                    this.ButtonTypeE.FontSize = 21;

                                    break;
                                }
                            default:
                                {
                                    // Covers SYUSSEKIBO, SCORE_TANGEN and any other mode not named
                                    // above, showing the number grid whose integer-labelled keys
                                    // ChangeDefaultScoreButton recolours.
                                    this.grdUseCalculator.Visibility = Visibility.Collapsed;
                                    this.grdUseABC.Visibility = Visibility.Collapsed;
                                    this.grdUseNumber.Visibility = Visibility.Visible;
                                    this.grdMarubatsuFill.Visibility = Visibility.Collapsed;

                                    break;
                                }
                        }
                        break;
                    }
            }

            // Swaps dispValueBox for dispTangenKantenBox, which SetTangenKantenName fills. Other
            // modes leave both boxes as they already were.
            if ( this.SoftKeybordMode == SOFTKEYBORD_MODE.MARUBATU_TANGEN
                 || this.SoftKeybordMode == SOFTKEYBORD_MODE.SYUSSEKIBO )
            {
                // 単元・観点名称を表示する
                this.dispValueBox.Visibility = Visibility.Collapsed;
                this.dispTangenKantenBox.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// ポイントボタンの表示切替
        /// </summary>
        /// <param name="isPoint">表示する：表示しない</param>
        public void ChangePointButton( bool isPoint )
        {
            // Only hiding is handled. Passing true changes nothing, so the point key stays in
            // whatever state it already has.
            if ( isPoint == false )
            {
                this.ButtonTypePoint.Visibility = Visibility.Collapsed;
                // The zero key widens to three columns to fill the space left by the hidden point
                // key.
                Grid.SetColumnSpan( this.btnZero, 3 );
            }
        }

        /// <summary>
        /// デフォルトの点数ボタンをMax値を考慮して表示
        /// </summary>
        /// <param name="maxScore"></param>
        public void ChangeDefaultScoreButton( int maxScore )
        {
            // defautScore is only the out target that TryParse needs; its value is never read.
            int defautScore;
            List<Button> btnList = new List<Button>();

            // Linqの中で列挙できないため
            foreach ( var button in
                this.grdUseNumber.Children.OfType<Button>()
                    .Where( x => int.TryParse( x.Content.ToString(), out defautScore ) ) )
            {
                btnList.Add( button );
            }

            // Aggregate visits each integer-labelled key once to recolour it against maxScore; the
            // keys' IsEnabled state is never changed.
            btnList = btnList
                .Where( x => int.TryParse( x.Content.ToString(), out defautScore ) )
                .Aggregate( new List<Button>(), ( list, button ) =>
                {
                    var val = int.Parse( button.Content.ToString() );

                    // With maxScore 50, the 45 key is below the maximum and turns pink with black
                    // text because 45 % 10 is 5. The 40 key turns light grey with black text, 50
                    // equals the maximum and gets red text, and 55 and above turn grey.
                    if ( maxScore > val )
                    {
                        // 5/小色を変える
                        button.Background = new SolidColorBrush( val % 10 == 5 ? Color.FromRgb( 255, 212, 238 ) : Color.FromRgb( 237, 237, 237 ) );
                        button.Foreground = new SolidColorBrush( Colors.Black );
                    }
                    else if ( maxScore == val )
                    {
                        // 5/小色を変える
                        button.Background = new SolidColorBrush( val % 10 == 5 ? Color.FromRgb( 255, 212, 238 ) : Color.FromRgb( 237, 237, 237 ) );
                        button.Foreground = new SolidColorBrush( Colors.Red );
                    }
                    else
                    {
                        // Keys above the maximum are only greyed and stay pressable. Their values
                        // still reach _numberClick and ScoreSetRequest unchanged.
                        button.Background = new SolidColorBrush( Colors.Gray );
                        button.Foreground = new SolidColorBrush( Colors.Black );
                    }

                    return list;
                } );
        }

        /// <summary>
        /// 入力モード変更
        /// </summary>
        /// <param name="inputMode">新しい入力モード</param>
        public void ChangeSoftKeybordInputMode( SOFTKEYBORD_INPUT_MODE inputMode )
        {
            // Stored before the switch, which reads the property. INIT matches no case, so for
            // INIT only the property changes.
            SoftKeybordInputMode = inputMode;

            switch ( this.SoftKeybordInputMode )
            {
                case SOFTKEYBORD_INPUT_MODE.NONE:
                    {
                        // NONE hides the score-mode key pair, so SCORE and SYUSSEKI offer no
                        // switch between calculator and simple input.
                        this.grdUseChangeMode.Visibility = Visibility.Collapsed;
                        break;
                    }
                case SOFTKEYBORD_INPUT_MODE.CALCULATOR:
                    {
                        // The key for the mode already in use is disabled and greyed and the other
                        // is enabled. Each press therefore toggles to the other mode through
                        // _arbitraryScoreModeClick or _defaultScoreModeClick.
                        this.ButtonTypeArbitraryScoreMode.IsEnabled = false;
                        this.ButtonTypeArbitraryScoreMode.Background = new SolidColorBrush( Colors.Gray );
                        this.ButtonTypeDefaultScoreMode.IsEnabled = true;
                        this.ButtonTypeDefaultScoreMode.Background = new SolidColorBrush( Colors.White );
                        // The cursor-move row shrinks to zero height in CALCULATOR and goes back
                        // to 56 in SIMPLE_INPUT. No other input mode changes it.
                        this.rowMoveCursor.Height = new GridLength( 0 );
                        break;
                    }

                case SOFTKEYBORD_INPUT_MODE.SIMPLE_INPUT:
                    {
                        this.ButtonTypeArbitraryScoreMode.IsEnabled = true;
                        this.ButtonTypeArbitraryScoreMode.Background = new SolidColorBrush( Colors.White );
                        this.ButtonTypeDefaultScoreMode.IsEnabled = false;
                        this.ButtonTypeDefaultScoreMode.Background = new SolidColorBrush( Colors.Gray );
                        this.rowMoveCursor.Height = new GridLength( 56 );
                        break;
                    }
            }

        }

        /// <summary>
        /// カーソル移動の情報設定
        /// </summary>
        /// <param name="enableCursolMoves">カーソール指定情報</param>
        public void SetCurSorMoveInfo( CURSOR_MOVE[] enableCursolMoves )
        {
            // A null argument becomes an empty array, so the Contains checks here and the lookups
            // in _cursorClick find no moves instead of failing on null.
            this.enableCursolMoves = enableCursolMoves ?? new CURSOR_MOVE[] { };

            if ( this.enableCursolMoves.Contains( CURSOR_MOVE.KOJIN ) )
            {
                // Changes both the label and the Tag of the plain and calculator right keys, so
                // OnPressButton now routes them to the kojin case instead of right. The KANTEN
                // block does the same for the down keys, and neither change is undone if a later
                // call leaves the move out.
                this.btnRight.Content = "個人";
                this.btnCalcRight.Content = "個人";
                this.btnRight.Tag = this.btnCalcRight.Tag = "kojin";
            }

            if ( this.enableCursolMoves.Contains( CURSOR_MOVE.KANTEN ) )
            {
                this.btnDown.Content = "観点";
                this.btnCalcDown.Content = "観点";
                this.btnDown.Tag = this.btnCalcDown.Tag = "kanten";
            }
        }

        /// <summary>
        /// 自動名称設定
        /// </summary>
        /// <param name="jidoName">自動名称</param>
        public void SetJidoName( string jidoName )
        {
            this.dispJidoBox.Text = jidoName;
        }

        /// <summary>
        /// 観点名称設定
        /// </summary>
        /// <param name="val"></param>
        public void SetKantenName( string val )
        {
            // Writes the same dispValueBox as SetValueName, so whichever of the two is called last
            // decides the text shown.
            this.dispValueBox.Text = val;
        }

        /// <summary>
        /// 種類名称設定
        /// </summary>
        /// <param name="val">種類名称</param>
        public void SetValueName( string val )
        {
            this.dispValueBox.Text = val;
        }

        /// <summary>
        /// 単元、観点設定
        /// </summary>
        /// <param name="tangenName">単元名称</param>
        /// <param name="kantenName">観点名称</param>
        public void SetTangenKantenName( string tangenName, string kantenName )
        {
            this.dispTangenBox.Text = tangenName;
            this.dispKantenBox.Text = kantenName;
        }
        #endregion

        #region プライベート


        /// <summary>
        /// 点数入力系（0～9、空白）クリックイベント処理
        /// </summary>
        /// <param name="sender">イベント送信</param>
        /// <param name="e">引数</param>
        private void OnPressButton( object sender, RoutedEventArgs e )
        {
            // 内部処理
            string buttonTag = ( ( Button )sender ).Tag.ToString();

            // All keys share this handler and are told apart by Tag, not Content, so sender must
            // be a Button with a non-null Tag, and a tag matching no case does nothing.
            // _valueClick and the two fill cases have no try/catch, so their exceptions leave this
            // handler; the other handlers log their own.
            switch ( buttonTag )
            {
                // 数字
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                case "9":
                case "0":

                // ポイント
                case "point":
                    {
                        // Digits and the decimal point only edit dispTextBox through _valueClick.
                        // Nothing reaches the host until the enter key is pressed.
                        _valueClick( buttonTag );
                        break;
                    }

                // ランク・観点入力系
                case "A":
                case "B":
                case "C":
                case "D":
                case "E":
                    {
                        // The same five keys mean grades or marks depending on SoftKeybordMode,
                        // and _alphabetClick makes that choice.
                        this._alphabetClick( buttonTag );
                        break;
                    }

                // 数値（ランク）
                case "D100":
                case "D90":
                case "D80":
                case "D70":
                case "D60":
                case "D95":
                case "D85":
                case "D75":
                case "D65":
                case "D55":
                case "D50":
                case "D40":
                case "D30":
                case "D20":
                case "D10":
                case "D45":
                case "D35":
                case "D25":
                case "D15":
                case "D5":
                    {
                        // Strips the prefix, so tag D85 reaches _numberClick as 85, which sends it
                        // at once without using the typed display.
                        this._numberClick( buttonTag.Replace( "D", "" ) );
                        break;
                    }

                case "clear":
                    {
                        this._clearClick();
                        break;
                    }
                case "back":
                    {
                        this._backClick();
                        break;
                    }
                case "blank":
                    {
                        this._blankClick();
                        break;
                    }
                case "enter":
                    {
                        this._enterClick();
                        break;
                    }
                case "perfect":
                    {
                        this._perfectClick();
                        break;
                    }
                case "absence":
                    {
                        this._absenceClick();
                        break;
                    }

                // The kojin and kanten tags exist only after SetCurSorMoveInfo has retagged the
                // right and down keys.
                case "change_move_cursor":
                case "right":
                case "down":
                case "kojin":
                case "kanten":
                case "front_to_back":
                case "front_to_back_reverse":
                    {
                        this._cursorClick( buttonTag );
                        break;
                    }

                case "ArbitraryScoreMode":
                    {
                        // 任意配点モードボタン
                        this._arbitraryScoreModeClick();
                        break;
                    }

                case "DefaultScoreMode":
                    {
                        // デフォルト配点モードボタン
                        this._defaultScoreModeClick();
                        break;
                    }
                case "syusseki":
                case "kibiki":
                case "teisi":
                case "byouketu":
                case "jikoketu":
                case "tikoku":
                case "soutai":
                    {
                        // 出欠一覧
                        this._syussekiboInputSignClick( buttonTag );
                        break;
                    }
                case "fill":
                    {
                        // Sends a MARUBATU_TYPE code as an int through ScoreSetRequest with false,
                        // the same way _alphabetClick sends the mark keys.
                        if ( this.ScoreSetRequest != null )
                        {
                            // 空白入力
                            this.ScoreSetRequest( false, ( int )MARUBATU_TYPE.SELECTED_BLANK_FILL );
                            break;
                        }
                        break;
                    }

                case "fillAll":
                    {
                        if ( this.ScoreSetRequest != null )
                        {
                            // 全て空白入力
                            this.ScoreSetRequest( false, ( int )MARUBATU_TYPE.ALL_BLANK_FILL );
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// 数字、小数点入力処理
        /// </summary>
        /// <param name="valueString">入力値</param>
        private void _valueClick( string valueString )
        {
            // 空白以外
            if ( valueString.Length > 0 )
            {
                int val = 0;
                float valp = 0;

                // The point key only sets isDecimal, and val stays 0. Any other tag has to parse
                // as an integer, so a non-digit tag throws.
                if ( valueString == "point" )
                {
                    // 小数点入力
                    this.isDecimal = true;
                }
                else if ( !int.TryParse( valueString, out val ) )
                {
                    // 数字変換失敗
                    throw new Exception( "内部処理の矛盾が見つかりました。(tagに値が設定されていない)" );
                }

                // The display is parsed again on every key press, and text that does not parse
                // counts as 0, so the next digit starts a new number.
                if ( !float.TryParse( this.dispTextBox.Text, out valp ) )
                {
                    valp = 0;
                }

                // Without the point, the digit is appended by arithmetic: display 12 and key 3
                // give 12 * 10 + 3 = 123, which is kept only if it is no more than maxValue, so it
                // is rejected at the starting 100 and accepted at 999. With the point flagged,
                // display 12 followed by key 3 becomes 12.3.
                if ( this.isDecimal == false )
                {
                    // 小数点登録なし
                    if ( valp * 10 + val <= this.maxValue )
                    {
                        // The text comes from the float sum, so a leading zero disappears: display
                        // 0 and key 5 give 5.
                        this.dispTextBox.Text = ( valp * 10 + val ).ToString();
                    }
                }
                else
                {
                    // 小数点在り
                    if ( this.dispTextBox.Text.Contains( "." ) )
                    {
                        // Index 0 holds the whole part and index 1 the fraction. Only the fraction
                        // grows, up to two places: 12.5 and key 7 give 12.57, and a further digit
                        // is ignored.
                        string[] dispArray = this.dispTextBox.Text.Split( '.' );

                        // 小数点の桁数が2桁未満の場合
                        if ( dispArray[ 1 ].Length < 2 )
                        {
                            string idouBefore = dispArray[ 1 ];
                            idouBefore += val.ToString();
                            this.dispTextBox.Text = dispArray[ 0 ] + "." + idouBefore;
                        }
                    }
                    else if ( valueString != "point" )
                    {
                        // 小数点登録あり
                        this.dispTextBox.Text += "." + val.ToString();
                    }
                }
            }
            else
            {
                // 空白
                throw new Exception( "内部処理矛盾が発生しました。(ﾎﾞﾀﾝTag値)" );
            }
        }

        /// <summary>
        /// 1文字戻る入力処理
        /// </summary>
        private void _backClick()
        {
            try
            {
                // A lone 0 is left as it is. Any other text loses its last character, and an
                // emptied display is put back to 0, so the display is never left empty. isDecimal
                // is not changed here, so after 12.5 is backed to 12, key 3 still gives 12.3.
                string dispString = this.dispTextBox.Text;

                // 文字数チェック
                if ( dispString.Length > 0 )
                {
                    // 一文字戻る前の時点で0か、0以上でイコールではない。
                    if ( dispString.Length != 1 || dispString != ( 0 ).ToString() )
                    {
                        // 文字を一つ戻る
                        this.dispTextBox.Text = dispString.Substring( 0, dispString.Length - 1 );
                    }
                }

                // 表示文字がない場合
                if ( this.dispTextBox.Text.Length <= 0 )
                {
                    // 0とする
                    this.dispTextBox.Text = ( 0 ).ToString();
                }
            }
            catch ( ApplicationException e )
            {
                // Errors are logged and not rethrown, so a failing key press leaves the display
                // and flags as they were.
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
            catch ( Exception e )
            {
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
        }

        /// <summary>
        /// 表示文字クリア
        /// </summary>
        private void _clearClick()
        {
            try
            {
                // Resets both the display and the decimal flag. _enterClick calls this after each
                // value it sends, so the next entry starts again as the whole number 0.
                this.dispTextBox.Text = ( 0 ).ToString();
                this.isDecimal = false;
            }
            catch ( ApplicationException e )
            {
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
            catch ( Exception e )
            {
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
        }

        /// <summary>
        /// 空白処理
        /// </summary>
        private void _blankClick()
        {
            try
            {
                // No value goes with this event, and the typed display is left as it is.
                if ( this.ScoreClearRequest != null )
                {
                    // 空白入力
                    this.ScoreClearRequest();
                }
            }
            catch ( ApplicationException e )
            {
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
            catch ( Exception e )
            {
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
        }

        /// <summary>
        /// 入力処理
        /// </summary>
        private void _enterClick()
        {
            try
            {
                int val = 0;

                // A dot in the display chooses the event. For example, 85 goes as an int through
                // ScoreSetRequest and 12.5 as a float through PointScoreSetRequest, both with true
                // as the first argument, while the preset and mark keys send false.
                if ( !this.dispTextBox.Text.Contains( "." ) )
                {
                    // If parsing fails, nothing is sent and the display stays as typed. On success
                    // the display is cleared even when no handler is attached.
                    if ( int.TryParse( this.dispTextBox.Text, out val ) )
                    {
                        // 点数設定
                        if ( this.ScoreSetRequest != null )
                        {
                            this.ScoreSetRequest( true, val );
                        }

                        this._clearClick();
                    }

                }
                else
                {
                    // 小数
                    float valp = 0;

                    if ( float.TryParse( this.dispTextBox.Text, out valp ) )
                    {
                        // 点数設定
                        if ( this.PointScoreSetRequest != null )
                        {
                            this.PointScoreSetRequest( true, valp );
                        }

                        this._clearClick();
                    }
                }

            }
            catch ( ApplicationException e )
            {
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
            catch ( Exception e )
            {
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
        }

        /// <summary>
        /// パーフェクト入力
        /// </summary>
        private void _perfectClick()
        {
            try
            {
                // No value goes with this event. Unlike Enter, it leaves dispTextBox and isDecimal
                // untouched.
                if ( this.MaxScoreSetRequest != null )
                {
                    // 上限値入力
                    this.MaxScoreSetRequest();
                }
            }
            catch ( ApplicationException e )
            {
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
            catch ( Exception e )
            {
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
        }

        /// <summary>
        /// 欠席入力
        /// </summary>
        private void _absenceClick()
        {
            try
            {
                // Always passes true, and leaves whatever is typed in dispTextBox in place.
                if ( this.AbsenteeSetRequest != null )
                {
                    // 欠席
                    this.AbsenteeSetRequest( true );
                }
            }
            catch ( ApplicationException e )
            {
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
            catch ( Exception e )
            {
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
        }

        /// <summary>
        /// 数値入力
        /// </summary>
        /// <param name="valueString">入力値</param>
        private void _numberClick( string valueString )
        {
            try
            {
                // Rank number keys act only in SCORE_TANGEN and SYUSSEKIBO. In any other mode the
                // press is silently ignored.
                if ( this.SoftKeybordMode == SOFTKEYBORD_MODE.SCORE_TANGEN
                    || this.SoftKeybordMode == SOFTKEYBORD_MODE.SYUSSEKIBO )
                {
                    // 数値
                    if ( this.ScoreSetRequest != null )
                    {
                        // The tags OnPressButton strips, such as 85 or 5, always parse. The value
                        // goes straight to ScoreSetRequest without passing through dispTextBox or
                        // the maxValue limit.
                        this.ScoreSetRequest( false, int.Parse( valueString ) );
                    }
                }
            }
            catch ( ApplicationException e )
            {
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
            catch ( Exception e )
            {
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
        }

        /// <summary>
        /// アルファベット入力
        /// </summary>
        /// <param name="valueString">入力値</param>
        private void _alphabetClick( string valueString )
        {
            try
            {
                // In RANK mode, A to E is passed on as the letter itself. In the marubatsu modes,
                // the letter is mapped to a MARUBATU_TYPE value. In any other mode, the press
                // is ignored.
                if ( this.SoftKeybordMode == SOFTKEYBORD_MODE.ALPHABET )
                {
                    // 数値
                    if ( this.GradeSetRequest != null )
                    {
                        // アルファベットをそのまま引数に
                        this.GradeSetRequest( valueString );
                    }
                }
                else if ( this.SoftKeybordMode == SOFTKEYBORD_MODE.MARUBATU
                    || this.SoftKeybordMode == SOFTKEYBORD_MODE.MARUBATU_TANGEN )
                {
                    // Each letter becomes the int value of a MARUBATU_TYPE member. The exception
                    // in the default case is caught below and only logged, so no event is raised
                    // for an unknown letter.
                    int input = 0;
                    switch ( valueString )
                    {
                        case "A":
                            {
                                input = ( int )MARUBATU_TYPE.MARU;
                                break;
                            }
                        case "B":
                            {
                                input = ( int )MARUBATU_TYPE.SANKAKU;
                                break;
                            }
                        case "C":
                            {
                                input = ( int )MARUBATU_TYPE.BATU;
                                break;
                            }
                        case "D":
                            {
                                input = ( int )MARUBATU_TYPE.MARU_ALL;
                                break;
                            }
                        case "E":
                            {
                                input = ( int )MARUBATU_TYPE.BATU_ALL;
                                break;
                            }
                        default:
                            {
                                throw new Exception( "内部処理矛盾が発生しました。(tag情報異常)" );
                            }
                    }
                    if ( this.ScoreSetRequest != null )
                    {
                        this.ScoreSetRequest( false, input );
                    }
                }
            }
            catch ( ApplicationException e )
            {
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
            catch ( Exception e )
            {
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
        }

        /// <summary>
        /// カーソル移動処理
        /// </summary>
        /// <param name="valueString">入力値</param>
        private void _cursorClick( string valueString )
        {
            try
            {
                // Requires SetCurSorMoveInfo to have run first. Otherwise enableCursolMoves is
                // null, the first Contains or ToList call throws, and the catch only logs it, so
                // no event is raised.
                CURSOR_MOVE? cursorMove;
                Button uiButton;

                switch ( valueString )
                {
                    case "change_move_cursor":
                        {
                            // The combined key asks for RIGHT when that move is enabled and for
                            // KOJIN otherwise, so it works with either kind of list.
                            if ( this.enableCursolMoves.Contains( CURSOR_MOVE.RIGHT ) )
                            {
                                cursorMove = CURSOR_MOVE.RIGHT;
                            }
                            else
                            {
                                cursorMove = CURSOR_MOVE.KOJIN;
                            }

                            uiButton = this.btnChangeMoveCursor;
                            break;
                        }
                    case "right":
                        {
                            cursorMove = CURSOR_MOVE.RIGHT;
                            uiButton = this.btnRight;
                            break;
                        }
                    case "down":
                        {
                            cursorMove = CURSOR_MOVE.DOWN;
                            uiButton = this.btnDown;
                            break;
                        }
                    case "kojin":
                        {
                            // kojin and kanten use btnRight and btnDown as the pressed key, since
                            // those are the keys SetCurSorMoveInfo retagged.
                            cursorMove = CURSOR_MOVE.KOJIN;
                            uiButton = this.btnRight;
                            break;
                        }
                    case "kanten":
                        {
                            cursorMove = CURSOR_MOVE.KANTEN;
                            uiButton = this.btnDown;
                            break;
                        }
                    case "front_to_back":
                        {
                            cursorMove = CURSOR_MOVE.FRONT_TO_BACK;
                            uiButton = this.btnFrontToBack;
                            break;
                        }
                    case "front_to_back_reverse":
                        {
                            cursorMove = CURSOR_MOVE.FRONT_TO_BACK_REVERSE;
                            uiButton = this.btnFrontToBackReverse;
                            break;
                        }
                    default:
                        {
                            // Only the seven tags routed by OnPressButton arrive here, and any
                            // other value is handled as right.
                            cursorMove = CURSOR_MOVE.RIGHT;
                            uiButton = this.btnRight;
                            break;
                        }
                }

                // The pressed move's position in the list picks the next move. A move that is not
                // in the list is sent unchanged and no key visibility changes.
                int idx = this.enableCursolMoves.ToList().IndexOf( cursorMove.Value );

                // エラー判定なし
                if ( idx != -1 )
                {
                    // The next entry wraps round to the first. With [RIGHT, DOWN], pressing right
                    // gives DOWN and pressing down gives RIGHT.
                    cursorMove = ( ( idx + 1 ) < this.enableCursolMoves.Count() ? this.enableCursolMoves[idx + 1] : this.enableCursolMoves.First() );

                    // Shows the key for the new move. Only btnRight, btnDown and the two
                    // front-to-back keys are handled here, not their calculator copies.
                    switch ( cursorMove.Value )
                    {
                        case CURSOR_MOVE.RIGHT:
                        case CURSOR_MOVE.KOJIN:
                            {
                                this.btnRight.Visibility = Visibility.Visible;
                                break;
                            }

                        case CURSOR_MOVE.DOWN:
                        case CURSOR_MOVE.KANTEN:
                            {
                                this.btnDown.Visibility = Visibility.Visible;
                                break;
                            }
                        case CURSOR_MOVE.FRONT_TO_BACK:
                            {
                                this.btnFrontToBack.Visibility = Visibility.Visible;
                                break;
                            }
                        case CURSOR_MOVE.FRONT_TO_BACK_REVERSE:
                            {
                                this.btnFrontToBackReverse.Visibility = Visibility.Visible;
                                break;
                            }
                    }

                    // The pressed key is hidden after the new one is shown and keeps its place in
                    // the layout. The visible key is then the one for the move just sent, and
                    // pressing it moves on again.
                    uiButton.Visibility = Visibility.Hidden;
                }

                if ( this.CursorSetRequest != null )
                {
                    // Receives the advanced move, or the pressed one if it was not in the list.
                    this.CursorSetRequest( cursorMove.Value );
                }
            }
            catch ( ApplicationException e )
            {
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
            catch ( Exception e )
            {
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
        }

        /// <summary>
        /// 任意配点モードクリック
        /// </summary>
        private void _arbitraryScoreModeClick()
        {
            try
            {
                // Sets the key states and collapses the cursor row first, then swaps the
                // calculator grid in for the ABC and number grids.
                ChangeSoftKeybordInputMode( SOFTKEYBORD_INPUT_MODE.CALCULATOR );

                this.grdUseCalculator.Visibility = Visibility.Visible;
                this.grdUseABC.Visibility = Visibility.Collapsed;
                this.grdUseNumber.Visibility = Visibility.Collapsed;

                // Called without a null check and before the cache write below, so the choice is
                // stored only if this call returns normally. With no handler attached, the call
                // throws and the catch only logs it.
                this.WindowSizeChange( (int)this.Height );

                // Storing CALCULATOR lets ChangeSoftKeybordMode restore it later for modes other
                // than SCORE and SYUSSEKI.
                this._quatetoCache.AppConfigInfo.SoftKeybordInputMode = SOFTKEYBORD_INPUT_MODE.CALCULATOR;
            }
            catch ( Exception e )
            {
                // Only Exception is caught here, which also covers a failed WindowSizeChange call.
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
        }

        /// <summary>
        /// デフォルト配点モードクリック
        /// </summary>
        private void _defaultScoreModeClick()
        {
            try
            {
                ChangeSoftKeybordInputMode( SOFTKEYBORD_INPUT_MODE.SIMPLE_INPUT );


                // Repeats the SIMPLE_INPUT layouts of ChangeSoftKeybordMode with a
                // WindowSizeChange call added. In SCORE or SYUSSEKI no case matches, so only the
                // key states and the cache change.
                switch ( SoftKeybordMode )
                {
                    case SOFTKEYBORD_MODE.ALPHABET:
                        {
                            this.grdUseCalculator.Visibility = Visibility.Collapsed;
                            this.grdUseABC.Visibility = Visibility.Visible;
                            this.grdUseNumber.Visibility = Visibility.Collapsed;

                            this.ButtonTypeD.Content = String.Format( "{0}{1}{2}", "空白", Environment.NewLine, "をB" );
                            this.ButtonTypeD.Foreground = new SolidColorBrush( Colors.Red );
                            this.ButtonTypeD.FontSize = 21;

                            this.ButtonTypeE.Content = String.Format( "{0}{1}{2}", "Bを", Environment.NewLine, "空白" );
                            this.ButtonTypeE.Foreground = new SolidColorBrush( Colors.Red );
                            this.ButtonTypeE.FontSize = 21;

                            this.WindowSizeChange( (int)this.Height );

                            break;
                        }
                    case SOFTKEYBORD_MODE.MARUBATU:
                    case SOFTKEYBORD_MODE.MARUBATU_TANGEN:
                        {
                            this.grdUseCalculator.Visibility = Visibility.Collapsed;
                            this.grdUseABC.Visibility = Visibility.Visible;
                            this.grdUseNumber.Visibility = Visibility.Collapsed;

                            this.ButtonTypeA.Content = "○";
                            this.ButtonTypeA.Foreground = new SolidColorBrush( Colors.Red );
                            this.ButtonTypeB.Content = "△";
                            this.ButtonTypeB.Foreground = new SolidColorBrush( Colors.Red );
                            this.ButtonTypeC.Content = "×";
                            this.ButtonTypeC.Foreground = new SolidColorBrush( Colors.Red );

                            this.ButtonTypeD.Content = String.Format( "{0}{1}{2}", "全て", Environment.NewLine, "○" );
                            this.ButtonTypeD.Foreground = new SolidColorBrush( Colors.Red );
                            this.ButtonTypeD.FontSize = 21;

                            this.ButtonTypeE.Content = String.Format( "{0}{1}{2}", "全て", Environment.NewLine, "×" );
                            this.ButtonTypeE.Foreground = new SolidColorBrush( Colors.Red );
                            this.ButtonTypeE.FontSize = 21;

                            this.WindowSizeChange( (int)this.Height );

                            break;
                        }
                    case SOFTKEYBORD_MODE.SYUSSEKIBO:
                    case SOFTKEYBORD_MODE.SCORE_TANGEN:
                        {
                            this.grdUseCalculator.Visibility = Visibility.Collapsed;
                            this.grdUseABC.Visibility = Visibility.Collapsed;
                            this.grdUseNumber.Visibility = Visibility.Visible;

                            // WindowSizeChange is called here without a null check, as in the
                            // other cases, so the cache write after the switch depends on it
                            // returning normally.
                            this.WindowSizeChange( (int)this.Height );
                            break;
                        }
                }

                // Stored even when no layout case matched, so the next ChangeSoftKeybordMode for a
                // mode other than SCORE or SYUSSEKI opens in SIMPLE_INPUT.
                this._quatetoCache.AppConfigInfo.SoftKeybordInputMode = SOFTKEYBORD_INPUT_MODE.SIMPLE_INPUT;
            }
            catch ( Exception e )
            {
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
        }

        /// <summary>
        /// 出席簿表記入力処理
        /// </summary>
        /// <param name="valueString">入力値</param>
        private void _syussekiboInputSignClick( string valueString )
        {
            try
            {
                // 値チェック
                int value = 99;

                // Each tag maps to a code from 0 for syusseki to 6 for soutai, in the order of the
                // keys. A tag outside these seven keeps the starting 99, but OnPressButton passes
                // only the seven.
                switch ( valueString )
                {
                    case "syusseki":
                        {
                            // 出席
                            value = 0;
                            break;
                        }
                    case "kibiki":
                        {
                            // 忌引
                            value = 1;
                            break;
                        }
                    case "teisi":
                        {
                            // 停止
                            value = 2;
                            break;
                        }
                    case "byouketu":
                        {
                            // 病欠
                            value = 3;
                            break;
                        }
                    case "jikoketu":
                        {
                            // 事故欠
                            value = 4;
                            break;
                        }
                    case "tikoku":
                        {
                            // 遅刻
                            value = 5;
                            break;
                        }
                    case "soutai":
                        {
                            // 早退
                            value = 6;
                            break;
                        }
                }

                // The event receives only the integer code; how each code is recorded is left to
                // its handler.
                if ( this.SyussekiSetRequest != null )
                {
                    this.SyussekiSetRequest( value );
                }
            }
            catch ( ApplicationException e )
            {
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
            catch ( Exception e )
            {
                LoggerWrap.Error( e.Message, e.StackTrace );
            }
        }

        #endregion

        #endregion


    }
}
