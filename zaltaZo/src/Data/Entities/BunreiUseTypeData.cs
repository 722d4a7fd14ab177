using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;


namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 分冊管理 分冊用途データクラス
    /// </summary>
    public class BunreiUseTypeData
    {
        /// <summary>
        /// 分冊用途コード
        /// </summary>
        public int BUNREI_USE_TYPE { get; set; }

        /// <summary>
        /// 分冊用途名
        /// </summary>
        public string BUNREI_USE_TYPE_NAME { get; set; }


    }
}
