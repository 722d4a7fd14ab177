using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.XPath;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;

namespace zaltaZo.Settei.Logics
{
    /// <summary>
    /// 学習画面のLogic
    /// </summary>
    /// <remarks>作成：2010/05/19</remarks>
    public interface ISetteiGakusyuKantenLogic : ISetteiCustomTypeLogic, IBaseLogic, IBLLogic
    {
        /// <summary>
        /// 学習の観点一覧データXML取得
        /// </summary>
        /// <param name="xelm">取得を行うXML構造</param>
        /// <param name="kantenData">CacheData取得</param>
        /// <param name="setting">学校名の設定</param>
        /// <remarks>作成：2010/05/26</remarks>
        List<UserCustomKomokuData> GetCustomTypeDataXML(XElement xelm, List<KantenData> kantenData, // Modified 2014/01/31 印刷差し込み
            CurrentSettingValues setting, bool initFlag);
    }
}
