// Stand-in for the outside print service that SienKobetsuPrint and SienBookPrint post to (a server that can't be had).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace PrintService
{
    /// <summary>
    /// Stand-in for the outside print service (not rebuilt): an HTTP listener on this machine at
    /// the address the program posts its print data to (zaltaZo.Properties.Settings.DownloadServiceURL).
    /// It keeps each request's path and body as it comes (the data is encrypted by the sender and
    /// is not read) and answers 200 OK.
    /// </summary>
    public sealed class PrintServiceStandIn : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Thread _thread;
        private readonly List<KeyValuePair<string, byte[]>> _received = new List<KeyValuePair<string, byte[]>>();

        /// <param name="baseUrl">The address prefix to serve, ending with '/'.</param>
        public PrintServiceStandIn(string baseUrl)
        {
            _listener.Prefixes.Add(baseUrl);
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        /// <summary>The requests received so far: path and body bytes.</summary>
        public List<KeyValuePair<string, byte[]>> Received
        {
            get { lock (_received) { return new List<KeyValuePair<string, byte[]>>(_received); } }
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                using (var body = new MemoryStream())
                {
                    context.Request.InputStream.CopyTo(body);
                    lock (_received)
                    {
                        _received.Add(new KeyValuePair<string, byte[]>(context.Request.Url.AbsolutePath, body.ToArray()));
                    }
                }
                context.Response.StatusCode = 200;
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
