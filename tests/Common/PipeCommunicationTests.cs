using System;
using System.IO.Pipes;
using System.Threading;
using quateto.Common.Utils;
using Xunit;

namespace quateto.Tests.Common
{
    /// <summary>
    /// The pipe client FrmMain starts with the login program's pipe name, against a pipe server in
    /// the test standing in for the login program.
    /// </summary>
    public class PipeCommunicationTests
    {
        [Fact]
        public void PipeClient_ReportsItsStart_TakesTheLoginTeacherCode_AndTheEndRequest()
        {
            string name = "quateto-test-" + Guid.NewGuid().ToString("N");
            using (var server = new NamedPipeServerStream(name, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
            {
                PipeCommunication pipe = PipeCommunication.GetInstance;
                int loginTeacher = 0;
                var loggedIn = new ManualResetEvent(false);
                var ended = new ManualResetEvent(false);
                pipe.loginEvent += args => { loginTeacher = args.TeacherCode; loggedIn.Set(); };
                pipe.logoutEvent += () => ended.Set();

                bool started = false;
                var client = new Thread(() => started = pipe.PipeCommunicationStart(name));
                client.Start();
                server.WaitForConnection();
                Assert.True(client.Join(10000));
                Assert.True(started);

                // The start report: command 1 (ProcessStart) in byte 0, teacher code -1 little-endian in bytes 4-7.
                byte[] report = ReadMessage(server);
                Assert.Equal(1, report[0]);
                Assert.Equal(-1, BitConverter.ToInt32(report, 4));

                // Command 2 (LoginReceiveRequest) with teacher code 1234 raises the login event with that code.
                server.Write(new byte[] { 2, 0, 0, 0, 0xD2, 0x04, 0, 0 }, 0, 8);
                Assert.True(loggedIn.WaitOne(10000));
                Assert.Equal(1234, loginTeacher);

                // After a login the client reports the main window shown (3) and, on logout, 4.
                pipe.LoginProcessing();
                Assert.Equal(3, ReadMessage(server)[0]);
                pipe.LogoutProcessing();
                Assert.Equal(4, ReadMessage(server)[0]);

                // The read was armed again after the login: command 5 ends the program.
                server.Write(new byte[] { 5, 0, 0, 0, 0, 0, 0, 0 }, 0, 8);
                Assert.True(ended.WaitOne(10000));
            }
        }

        private static byte[] ReadMessage(NamedPipeServerStream server)
        {
            var buffer = new byte[8];
            int read = 0;
            while (read < 8)
            {
                int n = server.Read(buffer, read, 8 - read);
                Assert.True(n > 0);
                read += n;
            }
            return buffer;
        }
    }
}
