using System.Collections.Generic;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

namespace zaltaZo.TsuchihyoOutput.Logics
{
    /// <summary>
    /// IOutputYourokuItiranLogicのデータアクセスレイヤインターフェース
    /// </summary>
    public interface IOutputYourokuItiranLogic
    {
        #region メソッド

        /// <summary>
        /// エクセルデータの出力
        /// </summary>
        bool OutputYourokuItiran(List<YourokuItiranDataOfJido> yourokuOfClass, string filePath);

        #endregion


    }
}
