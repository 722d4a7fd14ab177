/*
 * Supports Excel report output: it resolves a template file name to a full path in the
 * application's folder, returns the stored result message, and keeps the table passed to
 * SetDataSource.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using zaltaZo.Common.Utils;
using zaltaZo.TsuchihyoOutput.Logics;
namespace jalleNo.TsuchihyoOutput.Logics
{
    /// <summary>
    /// Excel出力用の基本データベースロジック クラス
    /// </summary>
    public class ExcelBaseLogic : IExcelBaseLogic
    {
        ///<summary>処理結果メッセージ</summary>
        string resutlMsg;

        ///<summary>出力データ</summary>
        DataTable dataSource;

        /// <summary>
        /// 処理結果メッセージを返す
        /// </summary>
        /// <returns>処理結果メッセージ</returns>
        public string GetResultMessage()
        {
            return resutlMsg;
        }

        /// <summary>
        /// フルパスのファイル名を返す
        /// 実行ファイルが存在しているフォルダにあるファイルのフルパスを返す
        /// (Excel通知票のテンプレートが存在している物前提で利用)
        /// </summary>
        /// <param name="fileName">フルパスのファイル名を返すファイル名</param>
        /// <returns>フルパスのファイル名</returns>
        public string GetFilePathOfExcelTemplate(string fileName)
        {
            string fileNameWithPath = null;

            try
            {
                // 実行ファイルのフォルダとExcelファイル名を結合する
                var startupPath = Application.StartupPath;

                // Path.Combine joins the running executable's folder with fileName; if fileName is
                // already a rooted path, Path.Combine returns it unchanged. The file's existence
                // is not checked.
                fileNameWithPath = Path.Combine(startupPath, fileName);

                return fileNameWithPath;
            }
            catch (Exception ex)
            {
                // Failures are logged only as warnings, and the caller gets null instead of an
                // exception, so a null return must be checked.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return null;
        }
        
        /// <summary>
        /// 出力対象データをセットする
        /// </summary>
        /// <param name="data">データソース</param>
        public void SetDataSource(DataTable data)
        {
            dataSource = data;
        }

    }
}
