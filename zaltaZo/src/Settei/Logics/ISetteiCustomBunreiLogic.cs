using System.Collections.Generic;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using System.Data;

namespace zaltaZo.Settei.Logics
{
    /// <summary>
    /// 区分独自設定Logic
    /// </summary>
    /// <remarks>作成：2011/08/17</remarks>
    public interface ISetteiCustomBunreiLogic : IBaseLogic, IBLLogic
    {
        /// <summary>
        /// グリッドに表示する列を追加
        /// </summary>
        /// <remarks>作成：2011/08/17</remarks>
        List<AddGridColumnSetting> AddDataColumnLeft();

        /// <summary>
        /// 設定画面の区分データ取得
        /// </summary>
        /// <param name="filePath">取得を行うXML</param>
        /// <param name="gakunenCd">学年コード</param>
        /// <param name="classCd">クラスコード</param>
        /// <remarks>作成：2011/08/17</remarks>
        DataTable CreateCustomBunreiForGridData(string filePath, int gakunenCd, int classCd);

        /// <summary>
        /// 設定画面の区分データの書き込み
        /// </summary>
        /// <param name="xmlFilePath">書き込みを行うXMLPath</param>
        /// <param name="gakunenCd">学年コード</param>
        /// <param name="classCd">クラス名コード</param>
        /// <param name="dtCustomBunreiData">クラスの区分を持ったデータテーブル</param>
        /// <remarks>作成：2011/08/17</remarks>
        bool WriteBunreiForGridData(string xmlFilePath,int gakunenCd,int classCd, DataTable dtCustomBunreiData);

        /// <summary>
        /// 学年にあるクラス配列を取得する
        /// </summary>
        /// <param name="xmlFilePath">XMLPath</param>
        /// <param name="gakunenCd">学年コード</param>
        /// <remarks>作成：2011/08/19</remarks>
        Dictionary<int, string> GetClassNameList(string xmlFilePath, int gakunenCd);

    }
}
