namespace zaltaZo.Data.Enums
{
    /// <summary>
    /// テスト種別コード (TEST_SETTING_DAT.TEST_TYPE_CD) of a simple test type, before the
    /// final-test and challenge-sheet boxes are combined into it.
    /// </summary>
    public enum TestTypeCdEnum
    {
        NormalTest = 1,
        BonusTest,
        EventualTest,
        Quarterly
    }

    /// <summary>
    /// テスト種別コード of a simple test type combined with the final-test and challenge-sheet
    /// boxes; numbered after the simple types so that each combination has a code of its own.
    /// </summary>
    public enum TestTypeNameEnum
    {
        NormalNoncurrent = 11,
        Fulltime,
        NormalChallengeSeat,
        FulltimeChallengeSeat,
        BonusNoncurrent,
        EventualChallengeSeat,
        EventualFulltimeChallengeSeat,
        QuarterlyChallengeSeat,
        QuarterlyFulltimeChallengeSeat
    }
}
