using System.Collections.Generic;

namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// Excel出力を行う際に設定する情報を保持するクラス
    /// </summary>
    public class ExcelCustomInfo
    {
        /// <summary>
        /// ページ指定、もしくは範囲指定
        /// （ページ指定の場合は、1：全てのページ、2：指定ページのみ　範囲指定の場合は、1：指定児童、2：使用児童、3：全児童　）
        /// </summary>
        public int? PageRange { get; set; }

        /// <summary>
        /// 範囲指定（児童指定、使用児童対象、全児童加象）
        /// </summary>
        public int? JidoRange { get; set; }

        /// <summary>
        /// 指定児童From
        /// </summary>
        public int? JidoFrom { get; set; }

        /// <summary>
        /// 指定児童To
        /// </summary>
        public int? JidoTo { get; set; }

        /// <summary>
        /// 児童指定（1：指定児童、2：使用児童、3：全児童　）
        /// </summary>
        public int? JidoAll { get; set; }

        /// <summary>
        /// リストボックスに登録されているファイルの数
        /// </summary>
        public int ReportFilesCount { get; set; }

        /// <summary>
        /// リストボックスで選択したページ
        /// </summary>
        public List<ReportFileData> SelectReportPage { get; set; }

        /// <summary>
        /// 保存先
        /// </summary>
        public string TargetPath { get; set; }

        /// <summary>
        /// リストボックスから選択した要素
        /// </summary>
        public string TargetDirectoryName { get; set; }

        /// <summary>
        /// 保存名
        /// </summary>
        public string ExcelSaveName { get; set; }
    }
}
