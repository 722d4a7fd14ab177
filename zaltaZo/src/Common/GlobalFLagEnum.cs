namespace zaltaZo.Common
{
    /// <summary>
    /// Flag values shared by the logic classes.
    /// </summary>
    public static class GlobalFLagEnum
    {
        /// <summary>
        /// 観点の評価区分 (KANTEN HYOKA_TYPE): 0 is a report-card viewpoint rated from its score;
        /// the attitude viewpoint is set to 1.
        /// </summary>
        public static class HYOKA_TYPE
        {
            public const int TUCHI = 0;
        }
    }
}
