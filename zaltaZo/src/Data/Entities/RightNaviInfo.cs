/*
 * Holds the right panel's options as five integer choices and five booleans. Each IsDisp flag
 * turns the display of one section on or off.
 */
namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 右パネルの情報を管理クラス
    /// </summary>
    public class RightNaviInfo
    {
        public int InputFormat { get; set; }
        public int CursorMove { get; set; }
        public int KantenDispOrder { get; set; }
        public int GengoKanten { get; set; }
        public int SwapType { get; set; }
        public bool IsDispNenkanHyoka { get; set; }
        public bool IsDispHyotei { get; set; }
        public bool IsDispABC { get; set; }
        public bool IsDispKodo { get; set; }
        public bool IsDispSyukketu { get; set; }
    }
}
