using System.Collections.Generic;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

namespace zaltaZo.TsuchihyoOutput.Logics
{
    /// <summary>
    /// IInputYourokuItiranLogicのデータアクセスレイヤインターフェース
    /// </summary>
    public interface IInputYourokuItiranLogic
    {
        #region メソッド

        /// <summary>
        /// 読み込んだ原本一覧データをチェックし、格納する
        /// </summary>
        /// <remarks>
        /// 該当データが無い場合、エクセルの生徒ID以外の値は参照上書き
        /// </remarks>
        bool InputYourokuItiran(List<YourokuItiranDataOfJido> source, out List<YourokuItiranDataOfJido> dest);

        /// <summary>
        /// エクセルファイル取得
        /// </summary>
        IEnumerable<ExcelWrap> GetExcelFiles(IEnumerable<string> paths);

        /// <summary>
        /// 編集用データを元に通知表キャッシュ格納用データクラス扱う
        /// </summary>
        TuutiCacheDataOfClass ConvertToTuutiCacheData(List<YourokuItiranDataOfJido> yourokuOfClass);

        /// <summary>
        /// エクセルファイルのフォーマットチェック
        /// </summary>
        bool ValidateFileFormat(IEnumerable<ExcelWrap> files);

        /// <summary>
        /// エクセルファイルチェック：将来年
        /// </summary>
        /// <remarks>
        /// 将来年はエラーで除外
        /// </remarks>
        bool ValidateFutureData(IEnumerable<ExcelWrap> files, out List<ExcelWrap> outFiles);

        /// <summary>
        /// エクセルファイル情報の照合（生徒ID整合チェック）
        /// </summary>
        List<YourokuItiranDataOfJido> SetJidoMatchingData(IEnumerable<ExcelWrap> files, List<YourokuItiranDataOfJido> hanamaruJidoList);

        #endregion
    }

}
