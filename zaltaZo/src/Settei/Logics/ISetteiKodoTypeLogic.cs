using System.Xml.Linq;
using System.Xml.XPath;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;

namespace zaltaZo.Settei.Logics
{
    /// <summary>
    /// 設定画面の行動(項目)のLogic
    /// </summary>
    /// <remarks>作成：2011/05/07</remarks>
    public interface ISetteiKodoTypeLogic : ISetteiCustomTypeLogic, IBaseLogic, IBLLogic
    {
        /// <summary>
        /// 行動テキストの設定画面項目値(キー：tuuti_kodo_kanten)
        /// </summary>
        /// <remarks>作成：2011/05/07</remarks>
        XElement GetTuutiKodoKantenTextData();
    }
}
