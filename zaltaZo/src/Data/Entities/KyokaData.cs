/*
 * Holds one subject's settings: its code, grade, full and short names, display orders and a set of
 * flags. The flags are bytes rather than bools, so callers compare them with numbers. The
 * wizard-only grade list and the download folder complete the record.
 */
using System.Collections.Generic;

namespace zaltaZo.Data.Entities
{
    public class KyokaData
    {
        /// <summary>
        /// 教科コードを取得、設定を行います。
        /// </summary>
        public int KYOKA_CD { get; set; }

        public int GAKUNEN_CD { get; set; }
        /// <summary>
        /// 教科名を取得、設定を行います。
        /// </summary>
        public string KYOKA_NAME { get; set; }

        public string KYOKA_NAME_SMALL { get; set; }

        public byte IS_BUNKATU { get; set; }

        public int ORDERNO { get; set; }

        public byte IS_USE { get; set; }

        public byte IsDefault { get; set; }

        public byte IS_MAIN { get; set; }

        public byte IS_ALL { get; set; }

        public byte IS_OTHER { get; set; }

        public byte IS_TASSEI { get; set; }

        public byte IS_TUUTI { get; set; }

        public byte IS_GT { get; set; }

        /// <summary>
        /// 有効フラグ
        /// </summary>
        public byte IsEnabled { get; set; }

        /// <summary>
        /// 学年リスト
        /// 初期化ウィザードのみ使用
        /// </summary>
        public List<int> GAKUNEN_USE_LIST { get; set; }

        /// <summary>
        /// 配信先フォルダ
        /// </summary>
        public string DOWNLOAD_DIR { get; set; }

        public int GT_ORDERNO { get; set; }
        public string KYOKA_C4TH_NAME { get; set; }
        public bool IsOutput { get; set; }

        public KyokaData()
        {
        }

        /// <summary>
        /// Sets only KYOKA_CD and KYOKA_NAME. Every other member keeps its default of zero, false
        /// or null, so GAKUNEN_USE_LIST must be null-checked before use.
        /// </summary>
        public KyokaData(int cd, string name)
        {
            this.KYOKA_CD = cd;
            this.KYOKA_NAME = name;
        }
    }
}
