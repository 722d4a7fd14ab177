using zaltaZo.Data.Enums;
using System;
using System.Data.SqlServerCe;

namespace zaltaZo.Common.Logics
{
    /// <summary>
    /// バックアップ/リストアのロジック。
    /// </summary>
    public interface IBackupLogic : IBLLogic
    {
        /// <summary>
        /// ディスク空き容量
        /// </summary>
        /// <param name="srcPath"></param>
        /// <param name="distPath"></param>
        /// <returns></returns>
        Boolean IsBackupDiskSpace(string srcPath, string distPath);

        /// <summary>
        /// バックアップする。
        /// </summary>
        /// <param name="saveFilePath"></param>
        /// <returns></returns>
        ResultEnumStatus BackupDataFull(string saveFilePath, string workSpacePath, string[] backupList);

        /// <summary>
        /// バックアップを復元できるかどうか。
        /// </summary>
        /// <param name="backupFilePath"></param>
        /// <param name="workSpacePath"></param>
        /// <param name="restoreList"></param>
        /// <param name="escapeList"></param>
        /// <returns></returns>
        ResultEnumStatus IsRestoreDataFull(string backupFilePath, string workSpacePath, string[] restoreList, string[] escapeList);
    }
}
