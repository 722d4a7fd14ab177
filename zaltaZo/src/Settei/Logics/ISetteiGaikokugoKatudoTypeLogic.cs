using zaltaZo.Common.Logics;

namespace zaltaZo.Settei.Logics
{
    /// <summary>
    /// 設定画面の外国語活動(項目)のLogic
    /// </summary>
    public interface ISetteiGaikokugoKatudoTypeLogic : ISetteiCustomTypeLogic, IBaseLogic, IBLLogic
    {
    }
}
