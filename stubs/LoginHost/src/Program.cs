// Stand-in for the separate login program (a sign-in service, not rebuilt here). It holds the login
// mutex that quateto.Win checks at its start, serves the named pipe, starts quateto.Win with the
// pipe name, answers its ProcessStart (1) with LoginReceiveRequest (2) carrying the teacher code
// given on its own command line, and ends it with ProcessEndReceiveRequest (5) when the program
// logs out (4) or asks to end (6). A message is 8 bytes: the command byte, 3 padding bytes and the
// teacher code as a little-endian int32.
//   LoginHost <teacher code> [path of quateto.Win.exe]
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using zaltaZo.Data.Constants;

namespace LoginHost
{
    internal static class Program
    {
        private const byte ProcessStart = 1;
        private const byte LoginReceiveRequest = 2;
        private const byte MainShow = 3;
        private const byte MainLogout = 4;
        private const byte ProcessEndReceiveRequest = 5;
        private const byte ApplicationEndRequest = 6;

        private static int Main(string[] args)
        {
            int teacherCd;
            if (args.Length < 1 || !int.TryParse(args[0], out teacherCd))
            {
                Console.Error.WriteLine("usage: LoginHost <teacher code> [path of quateto.Win.exe]");
                return 2;
            }
            string exe = args.Length > 1 ? Path.GetFullPath(args[1]) : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "quateto.Win.exe");
            string pipeName = "quatetoLogin" + Process.GetCurrentProcess().Id;

            bool createdNew;
            using (var loginMutex = new Mutex(true, Constants.HANAMARU_LOGIN_MUTEX, out createdNew))
            using (var pipe = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
            {
                Process main = Process.Start(new ProcessStartInfo(exe, pipeName) { UseShellExecute = false });
                Console.WriteLine("started {0} with pipe {1}", exe, pipeName);

                IAsyncResult connecting = pipe.BeginWaitForConnection(null, null);
                while (!connecting.AsyncWaitHandle.WaitOne(500))
                {
                    if (main.HasExited)
                    {
                        Console.Error.WriteLine("quateto.Win ended (exit code {0}) before it connected to the pipe", main.ExitCode);
                        return 1;
                    }
                }
                pipe.EndWaitForConnection(connecting);

                var buffer = new byte[128];
                int read;
                while ((read = pipe.Read(buffer, 0, buffer.Length)) >= 8)
                {
                    byte command = buffer[0];
                    Console.WriteLine("received {0}", command);
                    if (command == ProcessStart)
                    {
                        Send(pipe, LoginReceiveRequest, teacherCd);
                        Console.WriteLine("login sent for teacher {0}", teacherCd);
                    }
                    else if (command == MainLogout || command == ApplicationEndRequest)
                    {
                        Send(pipe, ProcessEndReceiveRequest, teacherCd);
                        break;
                    }
                    else if (command != MainShow)
                    {
                        Console.Error.WriteLine("unknown command {0}", command);
                    }
                }
                main.WaitForExit();
                return main.ExitCode;
            }
        }

        private static void Send(Stream pipe, byte command, int teacherCd)
        {
            var message = new byte[8];
            message[0] = command;
            BitConverter.GetBytes(teacherCd).CopyTo(message, 4);
            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(message, 4, 4);
            }
            pipe.Write(message, 0, message.Length);
            pipe.Flush();
        }
    }
}
