namespace quateto.Shien.Reports
{
    /// <summary>
    /// 賞状（ヨコ型・タテ書き）: the landscape sheet whose body is written in columns
    /// (SPLIT_TEXT_n_1..7, one line of the body a column).
    /// </summary>
    public class RptSienSyoujouYokogataType2 : RptSienSyoujou
    {
        protected override bool IsTategaki
        {
            get { return true; }
        }
    }
}
