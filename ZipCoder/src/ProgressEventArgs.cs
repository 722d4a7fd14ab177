namespace ZipCoder
{
    /// <summary>
    /// 圧伸処理のプログレス情報.
    /// </summary>
    public enum ProgressEventType
    {
        /// <summary>
        /// 開始.
        /// </summary>
        Started,

        /// <summary>
        /// 圧伸処理中.
        /// </summary>
        Processing,

        /// <summary>
        /// 圧伸処理終了.
        /// </summary>
        Completed,

        /// <summary>
        /// エラー.
        /// </summary>
        Error
    }

    /// <summary>
    /// 圧伸処理のイベント情報.
    /// </summary>
    public class ProgressEventArgs
    {
        /// <summary>
        /// プログレス情報のイベントタイプ.
        /// </summary>
        public ProgressEventType EventType { get; set; }

        /// <summary>
        /// 圧伸処理のキャンセル設定.
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// プログレスの進捗情報.
        /// </summary>
        public long Position { get; set; }
    }
}
