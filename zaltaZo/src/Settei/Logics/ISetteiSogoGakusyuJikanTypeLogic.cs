using zaltaZo.Common.Logics;

namespace zaltaZo.Settei.Logics
{
    /// <summary>
    /// 設定画面の総合的な学習の時間(項目)のLogic
    /// </summary>
    public interface ISetteiSogoGakusyuJikanTypeLogic : ISetteiCustomTypeLogic, IBaseLogic, IBLLogic
    {
    }
}
