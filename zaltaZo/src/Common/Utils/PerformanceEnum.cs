/*
 * A closed set of labelled values: the private constructor allows only the four static instances
 * below, and ToString returns each one's bracketed label.
 */
namespace  zaltaZo.Common.Utils
{
    /// <summary>
    /// PerformanceEnum
    /// ※ 引渡し処理のみ記載
    /// </summary>
    public class PerformanceEnum
    {
        private string label = string.Empty;

        /// <summary>
        /// Equals is not overridden, so values compare by reference to these instances.
        /// </summary>
        public static readonly PerformanceEnum Start = new PerformanceEnum("[起動]");      // 起動
        public static readonly PerformanceEnum Load = new PerformanceEnum("[ロード]");      // ロード
        public static readonly PerformanceEnum Save = new PerformanceEnum("[保存]");       // 保存
        public static readonly PerformanceEnum Move = new PerformanceEnum("[画面遷移]");    // 画面遷移

        private PerformanceEnum(string label)
        {
            this.label = label;
        }

        /// <summary>
        /// ラベル文字列を返す
        /// </summary>
        public override string ToString()
        {
            return label.ToString();
        }
    }
}
