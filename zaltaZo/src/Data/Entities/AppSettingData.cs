/*
 * Exposes string flags from the system information table as BOOL_YES_NO values.
 * AppSettingDataSource carries the raw column text, and each property of AppSettingData reads and
 * writes its DataSource directly. Reads map "1" to YES and other text to NO, and writes store "1"
 * or "0". No copy is kept, so DataSource must be set before any property is used, and every
 * assignment changes that shared object.
 */
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;


namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// アプリケーション設定情報
    /// </summary>
    public class AppSettingData
    {
        /// <summary>
        /// システム共通情報DAT（SYSTEM_INFO_DAT）テーブルから取得したデータソース
        /// </summary>
        public AppSettingDataSource DataSource { get; set; }

        /// <summary>
        /// 自動コメントパターンを表示するか 
        /// </summary>
        public BOOL_YES_NO IsDispJidoKanriCd
        {
            get
            {
                // A missing value reads as NO for this flag.
                if (this.DataSource.IS_DISP_JIDO_KANRI_CD == null)
                {
                    return BOOL_YES_NO.NO;
                }

                // Only the exact text "1" counts as YES; "0" or any other text gives NO.
                if (this.DataSource.IS_DISP_JIDO_KANRI_CD == "1")
                {
                    return BOOL_YES_NO.YES;
                }

                return BOOL_YES_NO.NO;
            }
            set
            {
                if (value == BOOL_YES_NO.YES)
                {
                    this.DataSource.IS_DISP_JIDO_KANRI_CD = "1";
                }
                else
                {
                    // Every value other than YES is stored as "0", so after any assignment the
                    // column is no longer null.
                    this.DataSource.IS_DISP_JIDO_KANRI_CD = "0";
                }
            }
        }

        /// <summary>
        /// 出席簿の評定欄を表示するかどうか
        /// </summary>
        public BOOL_YES_NO IsDispHyotei
        {
            get
            {
                // Unlike IsDispJidoKanriCd, a missing value defaults to YES here, so the two flags
                // read differently until first saved.
                if (this.DataSource.IS_DISP_HYOTEI == null)
                {
                    return BOOL_YES_NO.YES;
                }

                if (this.DataSource.IS_DISP_HYOTEI == "1")
                {
                    return BOOL_YES_NO.YES;
                }

                return BOOL_YES_NO.NO;
            }
            set
            {
                if (value == BOOL_YES_NO.YES)
                {
                    this.DataSource.IS_DISP_HYOTEI = "1";
                }
                else
                {
                    // Writing NO stores "0", which the getter then reads as NO instead of the null
                    // default of YES.
                    this.DataSource.IS_DISP_HYOTEI = "0";
                }
            }
        }
    }

    /// <summary>
    /// システム共通情報DAT（SYSTEM_INFO_DAT）テーブルから取得したデータソース
    /// </summary>
    public class AppSettingDataSource
    {
        /// <summary>
        /// 自動コメントパターンを表示するか 
        /// </summary>
        public string IS_DISP_JIDO_KANRI_CD { get; set; }
        /// <summary>
        /// バックアップの機能の中で、アプリ終了時のオートバックアップを行うならTrue
        /// </summary>
        public string APP_BACKUP_AUTO_MODE { get; set; }
        /// <summary>
        /// バックアップの機能でバックアップ先のパス保持する
        /// </summary>
        public string APP_BACKUP_PATH { get; set; }
        public string GAKKO_NAME { get; set; }
        /// <summary>
        /// 学校の大・中学校の区別
        /// </summary>
        public string GAKKO_GAKKISEI_CD { get; set; }
        public string HYOTEI_STAGE_CD { get; set; }
        public string DOWNLOAD_TYPE_CD { get; set; }
        public string NENDO { get; set; }
        /// <summary>
        /// データロックするのか？
        /// </summary>
        public string DATALOCK { get; set; }
        /// <summary>
        /// Like the other columns here it stays raw text; only IS_DISP_JIDO_KANRI_CD and
        /// IS_DISP_HYOTEI get typed wrappers in AppSettingData.
        /// </summary>
        public string GENGO_BUNKATU { get; set; }
        /// <summary>
        /// 出席簿の評定欄を表示するかどうか
        /// </summary>
        public string IS_DISP_HYOTEI { get; set; }
        /// <summary>
        /// 通知表などの評価文章の自動作成を行なうならTrue
        /// </summary>
        public string AUTO_HYOTEI { get; set; }
        /// <summary>
        /// 要録の評価文章の自動作成を行なうならTrue
        /// </summary>
        public string AUTO_HYOTEI_OF_YOUROKU { get; set; }
        /// <summary>
        /// 要録の評価の自動作成を行なうならTrue
        /// </summary>
        public string AUTO_HYOKA_OF_YOUROKU { get; set; }
    }
}
