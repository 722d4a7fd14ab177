
/*
 * Holds one child row and hides the name and kana behind a fixed mask when the app config asks for
 * it. The mask flag is read from AppCache once per instance, so rows built before a config change
 * keep the old behaviour.
 */
namespace zaltaZo.Data.Models {
    /// <summary>
    /// 児童データモデル
    /// </summary>
    [DbTableAttr(DbName = "ConfigData")]
    public class JIDO_DAT {

        private const string MaskName = "*** ***";

        private bool isJidoMask;
        private string jidoName = string.Empty;
        private string jidoKana = string.Empty;

        public JIDO_DAT()
        {
            var appCache = AppCache.GetInstance();
            this.isJidoMask = appCache.AppConfigInfo.IS_JIDO_MASK;
        }

        public int JIDO_CD { get; set; }
        public int CLASS_CD { get; set; }
        public string JIDO_NAME
        {
            // Only a non-empty value is masked; null or empty comes back unchanged. The setter
            // keeps the real value, which this getter never returns while masking is on.
            get { return (this.isJidoMask && !string.IsNullOrEmpty(this.jidoName)) ? MaskName : this.jidoName; }
            set { this.jidoName = value; }
        }
        public string JIDO_NAME_KANA
        {
            get { return (this.isJidoMask && !string.IsNullOrEmpty(this.jidoKana)) ? MaskName : this.jidoKana; }
            set { this.jidoKana = value; }
        }
        public int SYUSSEKI_BANGO { get; set; }
        public byte? SEIBETU { get; set; }
        public byte? TENSYUTU { get; set; }
        public string BIRTHDAY { get; set; }
        public string JIDO_KANRI_CD { get; set; }
    }
}
