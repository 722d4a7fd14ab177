using zaltaZo.Common.Logics;

namespace zaltaZo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価入力で使用するBL のインターフェースです。
    /// </summary>
    public interface IHyokaBaseLogic : IBaseLogic
    {
    }
}
