// Stands in for xsp4 (Mono's ASP.NET test server). The mono-xsp4 4.2 package of this Debian cannot start
// under Mono 6.8: xsp4.exe's Server and XSPWebSource classes hold fields of Mono.Security.Protocol.Tls types
// that Mono 6.8's Mono.Security no longer has (TypeLoadException before Main runs). This host does the part
// of xsp4 that the site needs, with Mono's own System.Web: it makes the ASP.NET application of a site root
// (ApplicationHost.CreateApplicationHost, as xsp4 does) and serves it over HTTP on one address and port.
// Options as xsp4's: --address, --port, --root (default: the current folder); --nonstop is accepted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace SiteHost
{
    public class Program
    {
        public static int Main(string[] args)
        {
            string address = "127.0.0.1", root = Directory.GetCurrentDirectory();
            int port = 8080;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--address" && i + 1 < args.Length) address = args[++i];
                else if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
                else if (args[i] == "--root" && i + 1 < args.Length) root = Path.GetFullPath(args[++i]);
            }
            // The host type has to load in the site's application domain, which looks in <root>/bin.
            string bin = Path.Combine(root, "bin");
            Directory.CreateDirectory(bin);
            string self = typeof(Program).Assembly.Location;
            string copy = Path.Combine(bin, Path.GetFileName(self));
            if (!File.Exists(copy) || File.GetLastWriteTimeUtc(copy) < File.GetLastWriteTimeUtc(self)) File.Copy(self, copy, true);

            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", root);
            host.Start(address, port);
            Console.WriteLine("Listening on http://{0}:{1}/ , root {2}", address, port, root);
            Console.Out.Flush();
            // ASP.NET unloads the application's domain when web.config or bin/ changes: start it again, as xsp4 does.
            while (true)
            {
                Thread.Sleep(500);
                try { host.Ping(); }
                catch (AppDomainUnloadedException)
                {
                    Thread.Sleep(500);
                    host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", root);
                    host.Start(address, port);
                }
            }
        }
    }

    /// <summary>Runs in the site's application domain: takes the HTTP requests and hands each to ASP.NET.</summary>
    public class Host : MarshalByRefObject
    {
        private HttpListener listener;

        public override object InitializeLifetimeService() { return null; }

        public void Ping() { }

        public void Start(string address, int port)
        {
            AppDomain.CurrentDomain.DomainUnload += (s, e) => { try { listener.Close(); } catch (Exception) { } };
            listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://{0}:{1}/", address, port));
            listener.Start();
            var thread = new Thread(Loop) { IsBackground = true };
            thread.Start();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { continue; }
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    var wr = new ListenerWorkerRequest(context);
                    try { HttpRuntime.ProcessRequest(wr); }
                    catch (Exception ex) { wr.Fail(ex); }
                });
            }
        }
    }

    /// <summary>One request: the listener's request in, ASP.NET's answer buffered and sent at its end.</summary>
    public class ListenerWorkerRequest : SimpleWorkerRequest
    {
        private readonly HttpListenerContext context;
        private readonly MemoryStream body = new MemoryStream();
        private readonly byte[] entity;
        private int status = 200;
        private string statusText = "OK";
        private readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
        private int done;

        public ListenerWorkerRequest(HttpListenerContext context)
            : base(PagePath(context), context.Request.Url.Query.TrimStart('?'), TextWriter.Null)
        {
            this.context = context;
            using (var ms = new MemoryStream())
            {
                if (context.Request.HasEntityBody) context.Request.InputStream.CopyTo(ms);
                entity = ms.ToArray();
            }
        }

        private static string PagePath(HttpListenerContext context)
        {
            return Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
        }

        public override string GetHttpVerbName() { return context.Request.HttpMethod; }
        public override string GetHttpVersion() { return "HTTP/" + context.Request.ProtocolVersion; }
        public override string GetRawUrl() { return context.Request.RawUrl; }
        public override string GetRemoteAddress() { return context.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return context.Request.RemoteEndPoint.Port; }
        public override string GetLocalAddress() { return context.Request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return context.Request.LocalEndPoint.Port; }
        public override string GetServerName() { return context.Request.Url.Host; }

        public override string GetKnownRequestHeader(int index)
        {
            return context.Request.Headers[GetKnownRequestHeaderName(index)];
        }

        public override string GetUnknownRequestHeader(string name) { return context.Request.Headers[name]; }

        public override string[][] GetUnknownRequestHeaders()
        {
            var list = new List<string[]>();
            foreach (string name in context.Request.Headers.AllKeys)
            {
                if (GetKnownRequestHeaderIndex(name) < 0) list.Add(new[] { name, context.Request.Headers[name] });
            }
            return list.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return entity; }
        public override int GetPreloadedEntityBodyLength() { return entity.Length; }
        public override int GetTotalEntityBodyLength() { return entity.Length; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            status = statusCode;
            statusText = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            headers.Add(new KeyValuePair<string, string>(GetKnownResponseHeaderName(index), value));
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public override void SendResponseFromMemory(byte[] data, int length) { body.Write(data, 0, length); }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var fs = File.OpenRead(filename)) SendResponseFromFile(fs.SafeFileHandle.DangerousGetHandle(), offset, length, fs);
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            throw new NotSupportedException();
        }

        private void SendResponseFromFile(IntPtr handle, long offset, long length, FileStream fs)
        {
            if (length < 0) length = fs.Length - offset;
            fs.Seek(offset, SeekOrigin.Begin);
            var buffer = new byte[81920];
            while (length > 0)
            {
                int n = fs.Read(buffer, 0, (int)Math.Min(buffer.Length, length));
                if (n <= 0) break;
                body.Write(buffer, 0, n);
                length -= n;
            }
        }

        public override void FlushResponse(bool finalFlush) { }

        public override void EndOfRequest()
        {
            if (Interlocked.Exchange(ref done, 1) != 0) return;
            var response = context.Response;
            try
            {
                response.StatusCode = status;
                response.StatusDescription = statusText;
                foreach (var h in headers)
                {
                    if (h.Key.Equals("Content-Length", StringComparison.OrdinalIgnoreCase)
                        || h.Key.Equals("Transfer-Encoding", StringComparison.OrdinalIgnoreCase)
                        || h.Key.Equals("Connection", StringComparison.OrdinalIgnoreCase)
                        || h.Key.Equals("Keep-Alive", StringComparison.OrdinalIgnoreCase)) continue;
                    if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) response.ContentType = h.Value;
                    else response.AppendHeader(h.Key, h.Value);
                }
                response.ContentLength64 = body.Length;
                body.Position = 0;
                body.CopyTo(response.OutputStream);
            }
            finally
            {
                response.Close();
            }
        }

        public void Fail(Exception ex)
        {
            status = 500;
            statusText = "Internal Server Error";
            body.SetLength(0);
            byte[] text = Encoding.UTF8.GetBytes(ex.ToString());
            body.Write(text, 0, text.Length);
            headers.Clear();
            headers.Add(new KeyValuePair<string, string>("Content-Type", "text/plain; charset=utf-8"));
            EndOfRequest();
        }
    }
}
