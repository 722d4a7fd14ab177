/*
 * Acts as a client for a named pipe on the local machine, exchanging fixed-size binary reports
 * that each carry a one-byte command and an int teacher code. Callers get the shared instance
 * through GetInstance and must call PipeCommunicationStart first, because it opens the stream that
 * every later write and read uses. Outgoing requests are built by CreatePipeReport, packed to
 * bytes by GetByteFromLoginReport and sent asynchronously by BeginWrite. Incoming data lands in
 * receiveData, is unpacked in CallBackRead and turned into loginEvent or logoutEvent. A login
 * command starts the next read, so the pipe keeps listening after each login.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.IO.Pipes;
using quateto.Common.Misc;
using zaltaZo.Common.Utils;

namespace quateto.Common.Utils
{
    /// <summary>
    /// パイプ通信
    /// </summary>
    public class PipeCommunication
    {
        /// <summary>
        /// 読み込み用バッファサイズ
        /// </summary>
        private const int ReadBufferSize = 128;

        /// <summary>
        /// デフォルトの教師コード
        /// </summary>
        private const int DefaultTeacherCode = -1;

        /// <summary>
        /// PipeCommunicationクラスのインスタンス
        /// </summary>
        private static PipeCommunication pipeCommunication;

        /// <summary>
        /// NamedPipeClientStreamクラスの変数
        /// </summary>
        private NamedPipeClientStream namedPipeClientStream;

        /// <summary>
        /// PipeNameのプロパティ
        /// </summary>
        private string PipeName { get; set; }

        /// <summary>
        /// 受信データの格納用変数
        /// </summary>
        private byte[] receiveData;

        /// <summary>
        /// Pipe処理時に送信する構造体
        /// </summary>
        private struct PipeTransfers
        {
            /// <summary>
            /// コマンド
            /// </summary>
            public byte PipeCommand;

            /// <summary>
            /// 教師コード
            /// </summary>
            public int TeacherCode;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private PipeCommunication() { }

        /// <summary>
        /// ログインイベントハンドラ
        /// </summary>
        public event LoginEventHandler loginEvent;

        /// <summary>
        /// ログアウトイベントハンドラ
        /// </summary>
        public event LogoutEventHandler logoutEvent;

        /// <summary>
        /// PipeCommunicationクラスのインスタンスを返すプロパティ
        /// </summary>
        public static PipeCommunication GetInstance
        {
            get
            {
                // The first access creates the instance, and every later access returns that same
                // object.
                if (pipeCommunication == null)
                {
                    pipeCommunication = new PipeCommunication();
                }

                return pipeCommunication;
            }
        }

        /// <summary>
        /// パイプ通信開始
        /// </summary>
        /// <param name="pipeName">パイプ名</param>
        /// <returns>true:パイプ通信開始処理が完了した。false:パイプ通信開始処理が完了していない</returns>
        public bool PipeCommunicationStart(string pipeName)
        {
            PipeName = pipeName;

            // Connect without a timeout blocks until the server pipe accepts, so this call can
            // wait indefinitely.
            if (!PipeConnect())
            {
                return false;
            }

            // Announces ProcessStart to the other end before the first read is started.
            this.BeginWrite(GetByteFromLoginReport(CreatePipeReport(PipeEnum.ProcessStart.GetPipeStatus())));

            BeginRead();

            return true;
        }

        /// <summary>
        /// パイプ通信終了
        /// </summary>
        /// <returns>true:パイプ通信終了処理が完了した。false:パイプ通信終了処理が完了していない</returns>
        public bool PipeCommunicationStop()
        {
            // Returns true without closing the stream or cancelling the pending read.
            return true;
        }

        /// <summary>
        /// パイプ通信のログイン
        /// </summary>
        public void LoginProcessing()
        {
            LoggerWrap.Analyze(PerformanceEnum.Load, "BeginWrite_S");
            // The Analyze calls around this only time queuing the write, not its completion, which
            // happens later in CallBackEndWrite.
            BeginWrite(GetByteFromLoginReport(CreatePipeReport(PipeEnum.MainShow.GetPipeStatus())));
            LoggerWrap.Analyze(PerformanceEnum.Load, "BeginWrite_E");
        }

        /// <summary>
        /// パイプ通信のログアウト
        /// </summary>
        public void LogoutProcessing()
        {
            // Like the other requests, this returns as soon as the write is queued.
            BeginWrite(GetByteFromLoginReport(CreatePipeReport(PipeEnum.MainLogout.GetPipeStatus())));
        }

        /// <summary>
        /// アプリケーション終了申請
        /// </summary>
        public void ApplicationEndRequest()
        {
            BeginWrite(GetByteFromLoginReport(CreatePipeReport(PipeEnum.ApplicationEndRequest.GetPipeStatus())));
        }

        /// <summary>
        /// Pipe通信に使用する構造体を作成
        /// </summary>
        /// <param name="pipeCommand">コマンド</param>
        /// <returns>Pipe通信に使用する構造体</returns>
        private PipeTransfers CreatePipeReport(byte pipeCommand)
        {
            PipeTransfers pipeReport = new PipeTransfers();

            pipeReport.PipeCommand = pipeCommand;
            // Outgoing reports never carry a real teacher code; MainShow, for example, goes out as
            // its command byte plus -1.
            pipeReport.TeacherCode = DefaultTeacherCode;

            return pipeReport;
        }

        /// <summary>
        /// NamedPipeに接続
        /// </summary>
        private bool PipeConnect()
        {
            try
            {
                // PipeOptions.Asynchronous lets the later BeginRead and BeginWrite use overlapped
                // I/O instead of blocking a thread.
                this.namedPipeClientStream = new NamedPipeClientStream(".", PipeName, PipeDirection.InOut, PipeOptions.Asynchronous);

                this.namedPipeClientStream.Connect();

                return this.namedPipeClientStream.IsConnected;
            }
            catch (Exception ex)
            {
                // Any exception from creating or connecting is logged and reported as false, so
                // PipeCommunicationStart sends nothing and starts no read.
                LoggerWrap.Error(ex.Message, ex.StackTrace);

                return false;
            }
        }

        /// <summary>
        /// データの送信を開始する
        /// </summary>
        private void BeginWrite(byte[] data)
        {
            try
            {
                LoggerWrap.Analyze(PerformanceEnum.Load, "BeginWriteB_S");
                // The write finishes later in CallBackEndWrite; anything thrown here, such as on a
                // null or broken stream, is only logged and the report is dropped.
                this.namedPipeClientStream.BeginWrite(data, 0, data.Length, new AsyncCallback(this.CallBackEndWrite), null);
                LoggerWrap.Analyze(PerformanceEnum.Load, "BeginWriteB_E");
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// データの受信を開始する
        /// </summary>
        private void BeginRead()
        {
            // A fresh buffer per read, so the callback decodes only the bytes of this read.
            this.receiveData = new byte[ReadBufferSize];

            LoggerWrap.Analyze(PerformanceEnum.Load, "this.namedPipeClientStream.BeginRead_S");
            this.namedPipeClientStream.BeginRead(this.receiveData, 0, this.receiveData.Length, new AsyncCallback(this.CallBackRead), null);
            LoggerWrap.Analyze(PerformanceEnum.Load, "this.namedPipeClientStream.BeginRead_E");
        }

        /// <summary>
        /// 受信データからPipeReportを取得する
        /// </summary>
        private PipeTransfers GetLoginReportFromReceiveData(byte[] data)
        {
            PipeTransfers pipeReport = new PipeTransfers();

            int datasize = System.Runtime.InteropServices.Marshal.SizeOf(pipeReport);
            IntPtr i = System.Runtime.InteropServices.Marshal.AllocHGlobal(datasize);
            // Copies the first datasize bytes into unmanaged memory and lays the struct over them,
            // the reverse of GetByteFromLoginReport.
            System.Runtime.InteropServices.Marshal.Copy(data, 0, i, datasize);

            pipeReport = (PipeTransfers)System.Runtime.InteropServices.Marshal.PtrToStructure(i, typeof(PipeTransfers));
            Marshal.FreeHGlobal(i);

            LoggerWrap.Analyze(PerformanceEnum.Load, string.Format("{0}{1}{2}{3}", "PipeCommand="
                                                                          , pipeReport.PipeCommand
                                                                          , " TeacherCode=", pipeReport.TeacherCode));

            return pipeReport;
        }

        /// <summary>
        /// ログイン情報構造体からByteデータを作成
        /// </summary>
        /// <param name="pipeReport">ログイン情報構造体</param>
        /// <returns>Byteデータ</returns>
        private byte[] GetByteFromLoginReport(PipeTransfers pipeReport)
        {
            int size = System.Runtime.InteropServices.Marshal.SizeOf(pipeReport);
            byte[] bytes = new byte[size];
            IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            // false because the newly allocated block holds no earlier structure to free; the
            // bytes come out as command, padding, then the int in native order, so -1 becomes FF
            // FF FF FF.
            System.Runtime.InteropServices.Marshal.StructureToPtr(pipeReport, ptr, false);
            System.Runtime.InteropServices.Marshal.Copy(ptr, bytes, 0, size);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);

            return bytes;
        }

        /// <summary>
        /// 書き込み完了処理
        /// </summary>
        /// <param name="result">IAsyncResultクラス</param>
        private void CallBackEndWrite(IAsyncResult result)
        {
            try
            {
                // EndWrite raises any error from the asynchronous write; it is logged and the
                // report is not resent.
                this.namedPipeClientStream.EndWrite(result);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 読み込み完了処理
        /// </summary>
        /// <param name="result">IAsyncResultクラス</param>
        private void CallBackRead(IAsyncResult result)
        {
            LoggerWrap.Analyze(PerformanceEnum.Load, "this.namedPipeClientStream.EndRead_S");
            // This callback runs on the thread that completes the read, so the event handlers
            // below run on that thread too.
            this.namedPipeClientStream.EndRead(result);
            LoggerWrap.Analyze(PerformanceEnum.Load, "this.namedPipeClientStream.EndRead_E");

            LoggerWrap.Analyze(PerformanceEnum.Load, "this.GetLoginReportFromReceiveData_S");
            PipeTransfers pipeReport = GetLoginReportFromReceiveData(this.receiveData);
            LoggerWrap.Analyze(PerformanceEnum.Load, "this.GetLoginReportFromReceiveData_E");

            LoggerWrap.Analyze(PerformanceEnum.Load, string.Format("{0}{1}", "PipeEnum.LoginReceiveRequest.GetPipeStatus()=", PipeEnum.LoginReceiveRequest.GetPipeStatus().ToString()));

            // Dispatch on the command byte: login raises loginEvent with the received teacher code
            // and reads again, process end raises logoutEvent, and anything else is logged.
            if (pipeReport.PipeCommand == PipeEnum.LoginReceiveRequest.GetPipeStatus())
            {
                LoggerWrap.Performance(PerformanceEnum.Load, "ログイン開始");

                LoginArgs args = new LoginArgs();
                args.TeacherCode = pipeReport.TeacherCode;

                LoggerWrap.Analyze(PerformanceEnum.Load, string.Format("{0}{1}", "先生コード=", args.TeacherCode.ToString()));

                if (this.loginEvent != null)
                {
                    this.loginEvent(args);
                }

                LoggerWrap.Analyze(PerformanceEnum.Load, "BeginRead_S");
                // The next read starts only after the login handlers return, so a slow handler
                // delays receiving the next report.
                this.BeginRead();
                LoggerWrap.Analyze(PerformanceEnum.Load, "BeginRead_E");
            }
            else if (pipeReport.PipeCommand == PipeEnum.ProcessEndReceiveRequest.GetPipeStatus())
            {
                // No new read is started on this branch, so after a process-end command nothing
                // more is received.
                if (this.logoutEvent != null)
                {
                    this.logoutEvent();
                }
            }
            else
            {
                string errorMsg;

                // Unknown commands are logged, and no further read is started after them either.
                errorMsg = string.Format("想定していないコマンドを受信しました：{0}", pipeReport.PipeCommand);

                LoggerWrap.Error(errorMsg);
            }
        }
    }
}
