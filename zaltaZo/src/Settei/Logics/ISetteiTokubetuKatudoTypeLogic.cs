using zaltaZo.Common.Logics;

namespace zaltaZo.Settei.Logics
{
    /// <summary>
    /// 設定画面の特別活動(項目)のLogic
    /// </summary>
    public interface ISetteiTokubetuKatudoTypeLogic : ISetteiCustomTypeLogic, IBaseLogic, IBLLogic
    {
    }
}
