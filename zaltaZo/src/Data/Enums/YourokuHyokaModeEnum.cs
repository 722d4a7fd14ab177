/*
 * Closed set of three modes, each a static instance with a fixed ModeNo of 0, 1 or 2; the private
 * constructor blocks any other value.
 */
namespace zaltaZo.Data.Enums
{
    /// <summary>
    /// 指導要録総合所見補助モード種別
    /// </summary>
    public class YourokuHyokaModeEnum
    {
        private YourokuHyokaModeEnum(int modeNo)
        {
            ModeNo = modeNo;
        }

        /// <summary>
        /// ModeNo gives the integer form; None is 0.
        /// </summary>
        public int ModeNo { get; private set; }

        /// <summary>
        /// 指定しない
        /// </summary>
        public static readonly YourokuHyokaModeEnum None = new YourokuHyokaModeEnum(0);

        /// <summary>
        /// 所見補助(ABC)
        /// </summary>
        public static readonly YourokuHyokaModeEnum ABC = new YourokuHyokaModeEnum(1);

        /// <summary>
        /// 所見補助(Aの数)
        /// </summary>
        public static readonly YourokuHyokaModeEnum ACount = new YourokuHyokaModeEnum(2);
    }
}
