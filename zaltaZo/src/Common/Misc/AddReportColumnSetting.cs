using System;
using System.Drawing;

using zaltaZo.Data.Enums;
using zaltaZo.Common.Extensions;


namespace zaltaZo.Common.Misc
{
    /// <summary>
    /// グリッドカラム追加時の設定（オブジェクト）
    /// </summary>
    public class AddReportColumnSetting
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
        /// 表示状態
        /// </summary>
        public bool DispFlg = true;
        /// <summary>
        /// バックグラウンドカラー
        /// </summary>
        public Nullable<Color> BackColor = null;

        /// <summary>
        /// 優先サイズ(width,height)
        /// </summary>
        public Size PreferredCellSizeWH = Size.Empty;

        /// <summary>
        /// テキストのアラインメント
        /// </summary>
        public InfragisticsHAlign TextHAlign = InfragisticsHAlign.Left;

        /// <summary>
        /// The horizontal alignment of the header text, left by default, independent of TextHAlign.
        /// </summary>
        public InfragisticsHAlign HeaderTextHAlign = InfragisticsHAlign.Left;

        /// <summary>
        /// A flag whose meaning is set by the code that reads it; false by default.
        /// </summary>
        public bool InnerFlg = false;
        
        /// <summary>
        /// チェックボックス（のヘッダ）を表示するかどうか
        /// </summary>
        public bool CheckBoxDispFlg;

        /// <summary>
        /// 文字の装飾
        /// </summary>
        public InfragisticsTextOrientationInfo TextOrientation;
    }
}
