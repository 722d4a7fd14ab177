namespace quateto.Shien.Reports
{
    /// <summary>
    /// 賞状（ヨコ型・ヨコ書き）: the landscape sheet whose body is written in lines.
    /// </summary>
    public class RptSienSyoujouYokoType1 : RptSienSyoujou
    {
    }
}
