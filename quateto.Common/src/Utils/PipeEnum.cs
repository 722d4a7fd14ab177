namespace quateto.Common.Utils
{
    /// <summary>
    /// パイプステータス
    /// </summary>
    public class PipeEnum
    {
        /// <summary>
        /// 設定された値
        /// </summary>
        private byte pipeStatus;

        /// <summary>
        /// 定数定義
        /// </summary>
        public static PipeEnum ProcessStart = new PipeEnum(1);

        /// <summary>
        /// 定数定義
        /// </summary>
        public static PipeEnum LoginReceiveRequest = new PipeEnum(2);

        /// <summary>
        /// 定数定義
        /// </summary>
        public static PipeEnum MainShow = new PipeEnum(3);

        /// <summary>
        /// 定数定義
        /// </summary>
        public static PipeEnum MainLogout = new PipeEnum(4);

        /// <summary>
        /// 定数定義
        /// </summary>
        public static PipeEnum ProcessEndReceiveRequest = new PipeEnum(5);

        /// <summary>
        /// 定数定義
        /// </summary>
        public static PipeEnum ApplicationEndRequest = new PipeEnum(6);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pipeStatus">pipeStatus</param>
        private PipeEnum(byte pipeStatus)
        {
            // The constructor is private, so the six static instances are the only statuses.
            // Compare them by reference or by GetPipeStatus.
            this.pipeStatus = pipeStatus;
        }

        /// <summary>
        /// 設定された値を返す
        /// </summary>
        /// <returns>設定された値</returns>
        public byte GetPipeStatus()
        {
            // Returns 1 to 6 in declaration order, from ProcessStart through
            // ApplicationEndRequest.
            return this.pipeStatus;
        }
    }
}
