// Stand-in for the xsp4 launcher of Debian's mono-xsp4: that xsp4.exe does not load under Mono 6.8,
// whose Mono.Security no longer holds the TLS types it names. This host serves an ASP.NET folder on a
// loopback address the same way (System.Web's own hosting, one application at "/"), over HTTP only.
// Usage: mono Xsp4Host.exe --root <site folder> [--address 127.0.0.1] [--port 8080]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Hosting;

namespace Xsp4Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string root = ".", address = "127.0.0.1";
            int port = 8080;
            // Options are read in pairs, and only --root, --address and --port are known; any
            // other word is skipped without an error, unlike xsp4, which also takes options such
            // as --applications and --https.
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--root") root = args[i + 1];
                else if (args[i] == "--address") address = args[i + 1];
                else if (args[i] == "--port") port = int.Parse(args[i + 1]);
            }
            root = Path.GetFullPath(root);
            // The application domain loads this host from the site's bin folder.
            string bin = Path.Combine(root, "bin");
            Directory.CreateDirectory(bin);
            string self = typeof(Program).Assembly.Location;
            File.Copy(self, Path.Combine(bin, Path.GetFileName(self)), true);
            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", root);
            Console.WriteLine("Listening on address: " + address + ", port: " + port + ", root: " + root);
            // Run blocks in its listener loop until the process is ended; xsp4 by default stops
            // when Return is pressed, unless it is started with --nonstop.
            host.Run("http://" + address + ":" + port + "/");
            return 0;
        }
    }

    public class Host : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Run(string prefix)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            while (listener.IsListening)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    HttpRuntime.ProcessRequest(new ListenerWorkerRequest(context));
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    try
                    {
                        context.Response.StatusCode = 500;
                        context.Response.Close();
                    }
                    catch (Exception answer) when (answer is InvalidOperationException || answer is HttpListenerException || answer is ObjectDisposedException)
                    {
                        // The answer had begun, or the client has gone: this request ends here, the host goes on.
                        context.Response.Abort();
                    }
                }
            }
        }
    }

    /// <summary>Hands one HttpListener request to System.Web and its answer back.</summary>
    public class ListenerWorkerRequest : SimpleWorkerRequest
    {
        private readonly HttpListenerContext m_Context;
        private readonly byte[] m_Body;
        private readonly MemoryStream m_Output = new MemoryStream();
        private readonly List<KeyValuePair<string, string>> m_Headers = new List<KeyValuePair<string, string>>();
        private int m_Status = 200;
        private string m_StatusText = "OK";

        public ListenerWorkerRequest(HttpListenerContext context)
            : base(context.Request.Url.AbsolutePath.TrimStart('/'), context.Request.Url.Query.TrimStart('?'), TextWriter.Null)
        {
            m_Context = context;
            using (var body = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(body);
                m_Body = body.ToArray();
            }
        }

        public override string GetUriPath() { return m_Context.Request.Url.AbsolutePath; }
        public override string GetFilePath() { return m_Context.Request.Url.AbsolutePath; }
        public override string GetPathInfo() { return ""; }
        public override string GetFilePathTranslated() { return MapPath(GetFilePath()); }
        public override string GetHttpVerbName() { return m_Context.Request.HttpMethod; }
        public override string GetHttpVersion() { return "HTTP/" + m_Context.Request.ProtocolVersion; }
        public override string GetRawUrl() { return m_Context.Request.RawUrl; }
        public override string GetRemoteAddress() { return m_Context.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return m_Context.Request.RemoteEndPoint.Port; }
        public override string GetLocalAddress() { return m_Context.Request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return m_Context.Request.LocalEndPoint.Port; }
        public override string GetServerName() { return m_Context.Request.Url.Host; }
        public override string GetKnownRequestHeader(int index) { return m_Context.Request.Headers[GetKnownRequestHeaderName(index)]; }
        public override string GetUnknownRequestHeader(string name) { return m_Context.Request.Headers[name]; }

        public override string[][] GetUnknownRequestHeaders()
        {
            var list = new List<string[]>();
            foreach (string name in m_Context.Request.Headers.AllKeys)
            {
                if (GetKnownRequestHeaderIndex(name) < 0) list.Add(new[] { name, m_Context.Request.Headers[name] });
            }
            return list.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return m_Body; }
        public override int GetPreloadedEntityBodyLength() { return m_Body.Length; }
        public override int GetTotalEntityBodyLength() { return m_Body.Length; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            m_Status = statusCode;
            m_StatusText = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            m_Headers.Add(new KeyValuePair<string, string>(GetKnownResponseHeaderName(index), value));
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            m_Headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public override void SendResponseFromMemory(byte[] data, int length) { m_Output.Write(data, 0, length); }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var file = File.OpenRead(filename))
            {
                file.Seek(offset, SeekOrigin.Begin);
                var buffer = new byte[length < 0 ? file.Length - offset : length];
                int read = file.Read(buffer, 0, buffer.Length);
                m_Output.Write(buffer, 0, read);
            }
        }

        public override void FlushResponse(bool finalFlush) { }

        public override void EndOfRequest()
        {
            HttpListenerResponse response = m_Context.Response;
            response.StatusCode = m_Status;
            response.StatusDescription = m_StatusText;
            foreach (var header in m_Headers)
            {
                if (string.Equals(header.Key, "Content-Length", StringComparison.OrdinalIgnoreCase)) continue;
                if (string.Equals(header.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) response.ContentType = header.Value;
                else if (string.Equals(header.Key, "Location", StringComparison.OrdinalIgnoreCase)) response.RedirectLocation = header.Value;
                else response.Headers.Add(header.Key, header.Value);
            }
            byte[] data = m_Output.ToArray();
            response.ContentLength64 = data.Length;
            try
            {
                response.OutputStream.Write(data, 0, data.Length);
                response.Close();
            }
            catch (Exception ex) when (ex is HttpListenerException || ex is IOException || ex is ObjectDisposedException)
            {
                // The client dropped its connection: its answer ends here, and the host serves the next request.
                Console.Error.WriteLine("Answer to " + m_Context.Request.RawUrl + " not sent: " + ex.Message);
                response.Abort();
            }
        }
    }
}
