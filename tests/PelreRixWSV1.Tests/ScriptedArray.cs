/*
 * Runs a loopback HTTPS server for the tests: the constructor starts a listener on a port the
 * system picks and a background thread that serves one connection at a time. Each connection
 * completes a TLS handshake with a self-signed certificate made by openssl, reads one request,
 * records it in Requests, and writes the handler's status and body followed by Connection: close.
 * Dispose stops the listener, and the next failed accept ends the thread. The constructor also
 * sets the process-wide certificate validation callback, so every HTTPS client in the test process
 * accepts any certificate.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace PelreRixWSV1.Tests
{
    /// <summary>
    /// An HTTPS server on 127.0.0.1 that answers each request through the test's handler and keeps
    /// what it was sent, so the client's wire form and its handling of answers can be checked.
    /// </summary>
    sealed class ScriptedArray : IDisposable
    {
        /// <summary>
        /// Path is stored unescaped, and header names are matched case-insensitively, so the
        /// Content-Length lookup does not depend on the client's casing.
        /// </summary>
        public sealed class Request
        {
            public string Method, Path, Body;
            public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Built once, on first use of the type; it needs an openssl executable that the process
        /// can start.
        /// </summary>
        static readonly X509Certificate2 Cert = MakeCert();
        /// <summary>
        /// Port 0 lets the system choose a free port, which Port reads back after Start.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly Func<Request, Tuple<int, string>> handler;
        /// <summary>
        /// Written by the serving thread under a lock on the list itself, in arrival order.
        /// </summary>
        public readonly List<Request> Requests = new List<Request>();

        public ScriptedArray(Func<Request, Tuple<int, string>> handler)
        {
            this.handler = handler;
            // The test process accepts the throw-away certificate; the client code is unchanged.
            ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => true;
            listener.Start();
            // As a background thread it does not keep the test process alive if Dispose is never
            // called.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public ushort Port { get { return (ushort)((IPEndPoint)listener.LocalEndpoint).Port; } }

        public static Tuple<int, string> Answer(int status, string body) { return Tuple.Create(status, body); }

        void Serve()
        {
            while (true)
            {
                TcpClient tcp;
                // Stopping the listener in Dispose makes this accept throw, which ends the loop.
                try { tcp = listener.AcceptTcpClient(); } catch (Exception) { return; }
                using (tcp)
                using (var ssl = new SslStream(tcp.GetStream()))
                {
                    try
                    {
                        ssl.AuthenticateAsServer(Cert);
                        var req = Read(ssl);
                        Tuple<int, string> answer;
                        // The request is recorded before the handler runs, so a handler that
                        // throws still leaves it visible to the test.
                        lock (Requests) { Requests.Add(req); }
                        answer = handler(req);
                        // A null handler body is sent as an empty one, with a Content-Length of 0.
                        var body = Encoding.UTF8.GetBytes(answer.Item2 ?? "");
                        // Content-Length counts the UTF-8 bytes rather than characters; for
                        // example, a body of "é" is one character but two bytes.
                        var head = Encoding.ASCII.GetBytes(string.Format(
                            "HTTP/1.1 {0} X\r\nContent-Type: application/json\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n", answer.Item1, body.Length));
                        ssl.Write(head, 0, head.Length);
                        ssl.Write(body, 0, body.Length);
                        ssl.Flush();
                    }
                    // A failed exchange ends only that connection; the test sees the failure.
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// The head is read one byte at a time until the blank line, so no body bytes are taken
        /// into it; each byte is cast to a char, so only ASCII heads read correctly.
        /// </summary>
        static Request Read(Stream s)
        {
            var head = new StringBuilder();
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                int b = s.ReadByte();
                if (b < 0) throw new IOException("closed");
                head.Append((char)b);
            }
            // RemoveEmptyEntries drops the trailing empty entries, leaving the request line first
            // and then one entry per header.
            var lines = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            var first = lines[0].Split(' ');
            var req = new Request { Method = first[0], Path = Uri.UnescapeDataString(first[1]) };
            for (int i = 1; i < lines.Length; i++)
            {
                int c = lines[i].IndexOf(':');
                // A repeated header name keeps only its last value.
                req.Headers[lines[i].Substring(0, c)] = lines[i].Substring(c + 1).Trim();
            }
            string len;
            // Without Content-Length the body is empty; otherwise the loop reads exactly that many
            // bytes, because a single Read may return fewer.
            var body = new byte[req.Headers.TryGetValue("Content-Length", out len) ? int.Parse(len) : 0];
            for (int n = 0; n < body.Length; )
            {
                int r = s.Read(body, n, body.Length - n);
                if (r <= 0) throw new IOException("closed");
                n += r;
            }
            req.Body = Encoding.UTF8.GetString(body);
            return req;
        }

        static X509Certificate2 MakeCert()
        {
            var dir = Path.Combine(Path.GetTempPath(), "pelrerix-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Run("openssl", "req -x509 -newkey rsa:2048 -nodes -days 2 -subj /CN=127.0.0.1 -keyout key.pem -out cert.pem", dir);
            Run("openssl", "pkcs12 -export -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 -inkey key.pem -in cert.pem -out cert.pfx -passout pass:t", dir);
            return new X509Certificate2(Path.Combine(dir, "cert.pfx"), "t");
        }

        static void Run(string file, string args, string dir)
        {
            // Standard error is read to the end before waiting, so a full pipe cannot stall the
            // child; the exit code is not checked, so an openssl failure first shows when cert.pfx
            // is loaded.
            using (var p = Process.Start(new ProcessStartInfo(file, args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true }))
            {
                p.StandardError.ReadToEnd();
                p.WaitForExit();
            }
        }

        /// <summary>
        /// The certificate validation callback set in the constructor stays in place after
        /// disposal.
        /// </summary>
        public void Dispose() { listener.Stop(); }
    }
}
