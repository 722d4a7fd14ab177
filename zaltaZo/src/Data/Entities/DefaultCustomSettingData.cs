using zaltaZo.Data.Enums;

namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 既定行列設定情報を保持するクラス
    /// </summary>
    public class DefaultCustomSettingData
    {
        #region プロパティ
        /// <summary>
        /// 既定行数
        /// </summary>
        public int DefaultLineRows { get; set; }

        /// <summary>
        /// 既定列数
        /// </summary>
        public int DefaultCols { get; set; }
        #endregion
    }
}
