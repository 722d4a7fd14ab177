namespace quateto.Shien.Controls.Main.Sub
{
    /// <summary>
    /// Splits a certificate's body text into its lines, for the vertical-writing layout that
    /// prints each line in a column of its own (SPLIT_TEXT_n_1..7).
    /// </summary>
    internal static class MySplit
    {
        internal static string[] SplitTest(string text)
        {
            return (text ?? string.Empty).Replace("\r\n", "\n").Split('\n');
        }
    }
}
