using GrapeCity.ActiveReports;

namespace quateto.TsuchihyoOutput.Reports
{
    /// <summary>
    /// 通知表の帳票の基底レポート。
    /// 画面が .rpx の書式を LoadLayout で読み込み、DataSource を与えて Run する。
    /// 自身の部品は持たない（各ページは書式ファイルから作られる）。
    /// </summary>
    public class RptTuutiBase : SectionReport
    {
    }
}
