using zaltaZo.Data.Enums;

namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 児童データ（児童データ保持クラス）
    /// </summary>
    public class JidoData
    {
        /// <summary>
        /// データ処理の利便のため引数無しの
        /// </summary>
        public JidoData()
        { }
        /// <summary>
        /// 学級コードを取得または設定する。
        /// </summary>        
        public int CLASS_CD { get; set; }

        /// <summary>
        /// 児童コードを取得または設定する。
        /// </summary>
        public int JIDO_CD { get; set; }

        /// <summary>
        ///   出席番号を取得または設定する。
        /// </summary>        
        public int? SYUSSEKI_BANGO { get; set; }

        /// <summary>
        ///   児童管理コードを取得または設定する。
        /// </summary>        
        public string JIDO_KANRI_CD { get; set; }

        /// <summary>
        ///   児童名を取得または設定する。
        /// </summary>
        public string JIDO_NAME { get; set; }

        /// <summary>
        ///   児童名（難易読み）を取得または設定する。
        /// </summary>
        public string JIDO_NAME_BANGO { get; set; }


        /// <summary>
        ///   児童名（読み）を取得または設定する。
        /// </summary>        
        public string JIDO_NAME_KANA { get; set; }
        

        /// <summary>
        ///誕生日を取得または設定する。
        /// </summary>
        public string BIRTHDAY { get; set; }

        /// <summary>
        /// 性別を取得または設定する。
        /// </summary>
        public byte? SEIBETU { get; set; }

        /// <summary>
        /// 転出を取得または設定する。
        /// </summary>
        public byte? TENSYUTU { get; set; }

        /// <summary>
        ///   年度を取得または設定する。
        /// </summary>        
        public int NENDO { get; set; }

        /// <summary>
        ///   学年コードを取得または設定する。
        /// </summary>        
        public int GAKUNEN_CD { get; set; }

        /// <summary>
        ///   学級ＩＤを取得または設定する。
        /// </summary>        
        public int CLASS_ID { get; set; }
    }
}
