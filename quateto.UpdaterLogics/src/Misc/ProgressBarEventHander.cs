namespace quateto.Updater.Misc
{
    /// <summary>
    /// 進捗通知イベント（コピーしたファイルのパスと、それまでにコピーしたファイル数）。
    /// </summary>
    /// <param name="filePath">コピー先のファイルパス</param>
    /// <param name="count">コピー済みファイル数</param>
    public delegate void ProgressBarEventHander(string filePath, int count);
}
