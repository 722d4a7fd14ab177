using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// CONFIG_INFO_DATテーブルの中身
    /// </summary>
    public class ConfigInfoData
    {
        /// <summary>
        /// 設定種別
        /// </summary>
        public int TYPE_CD { get; set; }
        /// <summary>
        /// 学年コード
        /// </summary>
        public int GAKUNEN_CD { get; set; }
        /// <summary>
        /// クラスコード
        /// </summary>
        public int CLASS_CD { get; set; }
        /// <summary>
        /// 教員コード
        /// </summary>
        public int TEACHER_CD { get; set; }
        /// <summary>
        /// キー
        /// </summary>
        public string KEY_NAME { get; set; }
        /// <summary>
        /// キーバリュー
        /// </summary>
        public string KEY_VALUE { get; set; }
    }
}
