using System;
using System.Drawing;
using System.Windows.Forms;

using zaltaZo.Data.Enums;
using zaltaZo.Common.Extensions;


namespace zaltaZo.Common.Misc
{
    /// <summary>
    /// グリッドカラム追加時の設定（オブジェクト）
    /// </summary>
    public class AddGridColumnSetting
    {
        /// <summary>
        /// 列名
        /// </summary>
        public string ColumnName;
        /// <summary>
        /// ヘッダに表示する文字列
        /// </summary>
        public string HeaderCaption;
        /// <summary>
        /// この列で使用するデータ型
        /// </summary>
        public Type ColumnType;

        /// <summary>
        /// 表示位置順序（比較に使用）
        /// </summary>
        public int DispOrder = -1;
        /// <summary>
        /// 表示状態
        /// </summary>
        public bool DispFlg = true;
        /// <summary>
        /// バックグラウンドカラー
        /// </summary>
        public Nullable<Color> BackColor = null;
        /// <summary>
        /// 前景カラー
        /// </summary>
        public Nullable<Color> ForeColor = null;
        /// <summary>
        /// ヘッダ前景カラー
        /// </summary>
        public Nullable<Color> HeaderForeColor = null;
        /// <summary>
        /// ヘッダービジター領域カラー
        /// </summary>
        public Nullable<Color> HeaderBackColor = null;

         /// <summary>
        /// 優先サイズ(width,height)
        /// </summary>
        public Size PreferredCellSizeWH = Size.Empty;
                
         /// <summary>
        /// ラベルスパン（体裁的な問題）
        /// </summary>
        public int LabelSpan = -1;
        
        /// <summary>
        /// ラベルサイズ（優先サイズ）
        /// </summary>
        public Size PreferredLabelSizeWH = Size.Empty;

        /// bool型は UltraComboEditorで使用する
        /// <summary>
        /// 項目にリストを許可するか
        /// </summary>
        public bool IsValueList;

        /// bool型は UltraComboEditorで使用する
        /// <summary>
        /// 項目リストで編集を許可するか
        /// </summary>
        public bool IsValueListEdit;

        /// <summary>
        /// 最大長
        /// </summary>
        public int MaxLength = -1;

        /// <summary>
        /// 最小長（どうせ桁チェックなので、 max == min だと思う。状態文字系に限り）
        /// </summary>
        public int MinLength = -1;

        /// <summary>
        /// 読み取り専用か
        /// </summary>
        public bool IsReadOnly;

        /// <summary>
        /// セルの書き込みをロックするか
        /// </summary>
        public bool IsLockWriteCell;

        /// <summary>
        /// 部署のみ編集可能か
        /// </summary>
        public bool IsRootOnly;

        /// <summary>
        /// 合計値表示可能か
        /// </summary>
        public bool IsTotal;

        /// <summary>
        /// 本部のみ編集可能か
        /// </summary>
        public bool IsOfficeMaster;

        /// <summary>
        /// ハイフン区切りでソートするか
        /// </summary>
        public bool IsSortWithHyphenSeparator;

        /// <summary>
        /// ボタンを表示するか
        /// </summary>
        public bool ShowButton;

        /// <summary>
        /// 最小値
        /// </summary>
        public object MinValue;

        /// <summary>
        /// 最大値
        /// </summary>
        public object MaxValue;

        /// <summary>
        /// テキストのアラインメント
        /// </summary>
        public InfragisticsHAlign TextHAlign = InfragisticsHAlign.Left;
        /// <summary>
        /// The vertical alignment of the cell text, with middle as the default.
        /// </summary>
        public InfragisticsVAlign TextVAlign = InfragisticsVAlign.Middle;
        /// <summary>
        /// The horizontal alignment of the header text, left by default, independent of TextHAlign.
        /// </summary>
        public InfragisticsHAlign HeaderTextHAlign = InfragisticsHAlign.Left;
        
        /// <summary>
        /// フォントサイズ（と表現すると間違いかも。実態はポイント数）
        /// </summary>
        public float? CellFontSize = null;
        /// <summary>
        /// The header font size in points; null leaves the grid default in place.
        /// </summary>
        public float? HeaderFontSize = null;

        /// <summary>
        /// A flag whose meaning is set by the code that reads it; false by default.
        /// </summary>
        public bool InnerFlg = false;

        /// <summary>
        /// 原点XY（ UltraFormに対しての相対位置 / 整数値 ）
        /// </summary>
        public int[] OriginXY;

        /// <summary>
        /// コントロールのスパンXY（縦横、整数値）
        /// </summary>
        public int[] SpanXY;

        /// <summary>
        /// ラベルの位置
        /// </summary>
        public InfragisticsLabelPosition LabelPosition;

        /// <summary>
        /// チェックボックス（のヘッダ）を表示するかどうか
        /// </summary>
        public bool CheckBoxDispFlg;

        /// <summary>
        /// ヘッダセルの縦配置
        /// </summary>
        public InfragisticsVAlign HeaderTextVAlign;

        /// <summary>
        /// 文字の装飾
        /// </summary>
        public InfragisticsTextOrientationInfo TextOrientation;

        /// <summary>
        /// ヘッダセルの折り返し表示
        /// </summary>
        public InfragisticsDefaultableBoolean HeaderMultiLine;

        /// <summary>
        /// セルの折り返し表示
        /// </summary>
        public InfragisticsDefaultableBoolean CellMultiLine;

        /// <summary>
        /// セルのフォント
        /// </summary>
        public string CellFontName;

        /// <summary>
        /// ヘッダのフォント
        /// </summary>
        public string HeaderFontName;

        /// <summary>
        /// セルのフォントの太さ
        /// </summary>
        public InfragisticsDefaultableBoolean CellFontBold;

        /// <summary>
        /// ヘッダのフォントの太さ
        /// </summary>
        public InfragisticsDefaultableBoolean HeaderFontBold;

        /// <summary>
        /// マスク
        /// </summary>
        public string MaskInput;

        /// <summary>
        /// プロンプト記号（入力できるが、入力できない文字を示す記号）
        /// </summary>
        public char PromptChar = ' ';
        
        /// <summary>
        /// タブインデックス
        /// </summary>
        public int? TabIndex = null;

        /// <summary>
        /// 書式
        /// </summary>
        public string Format;

        /// <summary>
        /// ヘッダ部にチェックボックスを『置くか否か』
        /// </summary>
        public InfragisticsDefaultableBoolean IsClickButtonStyle = InfragisticsDefaultableBoolean.False;

        /// <summary>
        /// ヘッダチェックボックスのカラム名
        /// </summary>
        public string HeaderCheckBoxColumn;


        /// <summary>
        /// ヘッダのチェックボックスの表示位置
        /// </summary>
        public InfragisticsHeaderCheckBoxAlignment HeaderCheckBoxAlignment = InfragisticsHeaderCheckBoxAlignment.Default;

        /// <summary>
        /// ヘッダのチェックボックスが存在するかの表示状態、表示/非表示
        /// </summary>
        public InfragisticsHeaderCheckBoxVisibility HeaderCheckBoxVisibility = InfragisticsHeaderCheckBoxVisibility.Default;

        /// <summary>
        /// ヘッダチェックボックスと行の同期方法
        /// </summary>
        public InfragisticsHeaderCheckBoxSynchronization HeaderCheckBoxSynchronization = InfragisticsHeaderCheckBoxSynchronization.Default;

        /// <summary>
        /// ヘッダのテキストを切り詰める
        /// </summary>
        public bool HeaderTrimText;

        /// <summary>
        /// セルのテキストを切り詰める
        /// </summary>
        public InfragisticsTextTrimming CellTrimText;
        
        /// <summary>
        /// MS .net の IMEコントロール
        /// </summary>
        public ImeMode ImeMode;

        /// <summary>
        /// Every setting is a public field with a default in its declaration, so the constructor
        /// does nothing.
        /// </summary>
        public AddGridColumnSetting()
        {
        }
    }
}
