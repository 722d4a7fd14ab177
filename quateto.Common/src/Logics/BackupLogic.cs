/*
 * Forwards backup, disk-space check and restore calls to a backup implementation that the BL
 * factory creates from a class id, returning its results unchanged.
 */
using zaltaZo.Common.Logics;
using zaltaZo.Data.Enums;

namespace quateto.Common.Logics
{
    /// <summary>
    /// バックアップとリストアを管理するロジック
    /// </summary>
    public class BackupLogic
    {
        /// <summary>
        /// BLロジック
        /// </summary>
        private IBackupLogic backupLogicBl;

        public BackupLogic(BLCLSID logicId)
        {
            // The factory's object is cast to IBackupLogic, so a class id for a type that does not
            // implement it throws InvalidCastException here.
            this.backupLogicBl = (IBackupLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        public ResultEnumStatus BackupDataFull(string saveFilePath, string workSpacePath, string[] backupList)
        {
            return this.backupLogicBl.BackupDataFull(saveFilePath, workSpacePath, backupList);
        }

        /// <summary>
        /// バックアップデータのディスク容量のチェック
        /// </summary>
        /// <param name="srcPath">バックアップ元のパス</param>
        /// <param name="distPath">バックアップ先のパス</param>
        public bool IsBackupDiskSpace(string srcPath, string distPath)
        {
            return this.backupLogicBl.IsBackupDiskSpace(srcPath, distPath);
        }

        /// <summary>
        /// Passes the restore and escape lists through as given and returns the implementation's
        /// status.
        /// </summary>
        public ResultEnumStatus IsRestoreDataFull(string backupFilePath, string workSpacePath, string[] restoreList, string[] escapeList)
        {
            return this.backupLogicBl.IsRestoreDataFull(backupFilePath, workSpacePath, restoreList, escapeList);
        }
    }
}
