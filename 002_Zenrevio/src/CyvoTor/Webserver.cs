using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using BeldaLor;

namespace CyvoTor
{
    /// <summary>
    /// Told when something happens that the open web pages should hear about.
    /// </summary>
    public interface IWebCallback
    {
        void webCallback();
    }

    /// <summary>
    /// The server's web server (HTTP/1.1 on a TCP listener, one request a connection): answers each
    /// request with the page handler registered for its path (query and form fields as parameters,
    /// response headers settable by the handler), and hands a web socket request to the service
    /// registered for its path.
    /// </summary>
    public class Webserver
    {
        public delegate string pageContent(Dictionary<string, string> parameters, Dictionary<string, string> headers, Session session);

        protected Dictionary<string, pageContent> pageHandlers = new Dictionary<string, pageContent>();
        protected Dictionary<string, WebSocketService> webSocketServices = new Dictionary<string, WebSocketService>();

        public readonly int port;
        protected readonly string release;
        private readonly TcpListener listener;

        public Webserver(int port, string release)
        {
            this.port = port;
            this.release = release;
            this.listener = new TcpListener(IPAddress.Any, port);
            this.listener.Start();
            new Thread(this.run) { IsBackground = true, Name = "Webserver " + port }.Start();
        }

        public void stop()
        {
            this.listener.Stop();
        }

        private void run()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = this.listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => this.answer(client)) { IsBackground = true }.Start();
            }
        }

        private void answer(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    var request = Request.read(stream);
                    if (request == null)
                        return;
                    WebSocketService service;
                    string upgrade;
                    if (request.headers.TryGetValue("upgrade", out upgrade) && upgrade.Equals("websocket", StringComparison.OrdinalIgnoreCase)
                        && this.webSocketServices.TryGetValue(request.path, out service))
                    {
                        this.serveWebSocket(stream, request, service);
                        return;
                    }

                    pageContent handler;
                    if (!this.pageHandlers.TryGetValue(request.path, out handler) && !(request.path.Length > 1 && request.path.EndsWith("/") && this.pageHandlers.TryGetValue(request.path.TrimEnd('/'), out handler)))
                    {
                        write(stream, "404 Not Found", "text/html", "<html><body>" + WebUtility.HtmlEncode(request.path) + " not found</body></html>", null);
                        return;
                    }

                    bool isNew;
                    Session session = Session.forCookie(request.cookie(Session.cookieName), out isNew);
                    var headers = new Dictionary<string, string>();
                    headers["content-type"] = "text/html";
                    if (isNew)
                        headers["Set-Cookie"] = Session.cookieName + "=" + session.id + "; Path=/";
                    string content = handler(request.parameters, headers, session);
                    string contentType = headers["content-type"];
                    headers.Remove("content-type");
                    write(stream, "200 OK", contentType, content ?? "", headers);
                }
                catch (Exception e)
                {
                    Log.log("Webserver", e);
                    try
                    {
                        write(stream, "500 Internal Server Error", "text/plain", e.Message, null);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private static void write(Stream stream, string status, string contentType, string content, Dictionary<string, string> headers)
        {
            byte[] body = Encoding.UTF8.GetBytes(content);
            var head = new StringBuilder();
            head.Append("HTTP/1.1 ").Append(status).Append("\r\n");
            head.Append("Content-Type: ").Append(contentType).Append("; charset=utf-8\r\n");
            head.Append("Content-Length: ").Append(body.Length).Append("\r\n");
            head.Append("Connection: close\r\n");
            if (headers != null)
                foreach (var header in headers)
                    head.Append(header.Key).Append(": ").Append(header.Value).Append("\r\n");
            head.Append("\r\n");
            byte[] bytes = Encoding.ASCII.GetBytes(head.ToString());
            stream.Write(bytes, 0, bytes.Length);
            stream.Write(body, 0, body.Length);
            stream.Flush();
        }

        /// <summary>The web socket handshake (RFC 6455), then one reply a text message until the page closes.</summary>
        private void serveWebSocket(Stream stream, Request request, WebSocketService service)
        {
            bool isNew;
            Session session = Session.forCookie(request.cookie(Session.cookieName), out isNew);
            string accept;
            using (var sha1 = SHA1.Create())
                accept = Convert.ToBase64String(sha1.ComputeHash(Encoding.ASCII.GetBytes(request.headers["sec-websocket-key"].Trim() + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
            byte[] handshake = Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
            stream.Write(handshake, 0, handshake.Length);

            var message = new MemoryStream();
            while (true)
            {
                int opcode;
                bool fin;
                byte[] payload = readFrame(stream, out opcode, out fin);
                if (payload == null || opcode == 8)
                {
                    writeFrame(stream, 8, new byte[0]);
                    return;
                }
                if (opcode == 9)
                {
                    writeFrame(stream, 10, payload);
                    continue;
                }
                if (opcode != 0 && opcode != 1)
                    continue;
                message.Write(payload, 0, payload.Length);
                if (!fin)
                    continue;
                string reply = service.receive(Encoding.UTF8.GetString(message.ToArray()), session);
                message.SetLength(0);
                if (reply != null)
                    writeFrame(stream, 1, Encoding.UTF8.GetBytes(reply));
            }
        }

        private static byte[] readFrame(Stream stream, out int opcode, out bool fin)
        {
            opcode = 8;
            fin = true;
            byte[] head = readExactly(stream, 2);
            if (head == null)
                return null;
            fin = (head[0] & 0x80) != 0;
            opcode = head[0] & 0x0F;
            bool masked = (head[1] & 0x80) != 0;
            long length = head[1] & 0x7F;
            if (length >= 126)
            {
                byte[] extended = readExactly(stream, length == 126 ? 2 : 8);
                if (extended == null)
                    return null;
                length = 0;
                foreach (byte b in extended)
                    length = (length << 8) | b;
            }
            // A frame of more than 1 MB closes the socket before any of it is buffered (RFC 6455 section 10.4).
            if ((ulong)length > 1 << 20)
                return null;
            byte[] mask = masked ? readExactly(stream, 4) : null;
            byte[] payload = readExactly(stream, (int)length);
            if (payload == null || (masked && mask == null))
                return null;
            if (masked)
                for (int i = 0; i < payload.Length; i++)
                    payload[i] ^= mask[i % 4];
            return payload;
        }

        private static void writeFrame(Stream stream, int opcode, byte[] payload)
        {
            var frame = new MemoryStream();
            frame.WriteByte((byte)(0x80 | opcode));
            if (payload.Length < 126)
            {
                frame.WriteByte((byte)payload.Length);
            }
            else if (payload.Length <= 0xFFFF)
            {
                frame.WriteByte(126);
                frame.WriteByte((byte)(payload.Length >> 8));
                frame.WriteByte((byte)payload.Length);
            }
            else
            {
                frame.WriteByte(127);
                for (int shift = 56; shift >= 0; shift -= 8)
                    frame.WriteByte((byte)((long)payload.Length >> shift));
            }
            frame.Write(payload, 0, payload.Length);
            frame.WriteTo(stream);
            stream.Flush();
        }

        private static byte[] readExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                    return null;
                read += n;
            }
            return buffer;
        }

        /// <summary>One HTTP request: its path, its query and form fields, its headers (names in lower case).</summary>
        private sealed class Request
        {
            public string path;
            public readonly Dictionary<string, string> parameters = new Dictionary<string, string>();
            public readonly Dictionary<string, string> headers = new Dictionary<string, string>();

            public static Request read(Stream stream)
            {
                string line = readLine(stream);
                if (string.IsNullOrEmpty(line))
                    return null;
                string[] requestLine = line.Split(' ');
                if (requestLine.Length < 2)
                    return null;
                var request = new Request();
                string target = requestLine[1];
                int query = target.IndexOf('?');
                request.path = WebUtility.UrlDecode(query < 0 ? target : target.Substring(0, query));
                if (query >= 0)
                    addFields(request.parameters, target.Substring(query + 1));
                while (!string.IsNullOrEmpty(line = readLine(stream)))
                {
                    int colon = line.IndexOf(':');
                    if (colon > 0)
                        request.headers[line.Substring(0, colon).Trim().ToLowerInvariant()] = line.Substring(colon + 1).Trim();
                }
                string length;
                int bodyLength;
                if (request.headers.TryGetValue("content-length", out length) && int.TryParse(length, out bodyLength) && bodyLength > 0)
                {
                    byte[] body = readExactly(stream, bodyLength);
                    if (body != null)
                        addFields(request.parameters, Encoding.UTF8.GetString(body));
                }
                return request;
            }

            public string cookie(string name)
            {
                string cookies;
                if (!this.headers.TryGetValue("cookie", out cookies))
                    return null;
                foreach (string pair in cookies.Split(';'))
                {
                    int equals = pair.IndexOf('=');
                    if (equals > 0 && pair.Substring(0, equals).Trim() == name)
                        return pair.Substring(equals + 1).Trim();
                }
                return null;
            }

            private static void addFields(Dictionary<string, string> fields, string text)
            {
                foreach (string pair in text.Split('&').Where(p => p.Length != 0))
                {
                    int equals = pair.IndexOf('=');
                    string key = WebUtility.UrlDecode(equals < 0 ? pair : pair.Substring(0, equals));
                    fields[key] = equals < 0 ? "" : WebUtility.UrlDecode(pair.Substring(equals + 1));
                }
            }

            private static string readLine(Stream stream)
            {
                var line = new StringBuilder();
                int b;
                while ((b = stream.ReadByte()) >= 0 && b != '\n')
                    if (b != '\r')
                        line.Append((char)b);
                return b < 0 && line.Length == 0 ? null : line.ToString();
            }
        }
    }

    /// <summary>
    /// A service that a page talks to over a web socket: each text message in, at most one reply
    /// out.
    /// </summary>
    public abstract class WebSocketService
    {
        public abstract string receive(string message, Session session);
    }

    /// <summary>
    /// One browser, known by its session cookie; it collects the notifications meant for the open
    /// pages until the page fetches them.
    /// </summary>
    public class Session
    {
        internal const string cookieName = "session";
        private static readonly TimeSpan lifetime = TimeSpan.FromMinutes(10);
        private static readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();

        public readonly string id;
        private readonly List<string> notifications = new List<string>();
        private DateTime lastSeen = DateTime.Now;

        private Session(string id)
        {
            this.id = id;
        }

        /// <summary>The session of the cookie's id, or a new one (isNew) for none or an unknown id.</summary>
        internal static Session forCookie(string id, out bool isNew)
        {
            lock (sessions)
            {
                Session session = null;
                isNew = id == null || !sessions.TryGetValue(id, out session);
                if (isNew)
                {
                    session = new Session(Guid.NewGuid().ToString("N"));
                    sessions[session.id] = session;
                }
                session.lastSeen = DateTime.Now;
                return session;
            }
        }

        /// <summary>Queues a notification for every session.</summary>
        public static void addNotifications(string notification)
        {
            lock (sessions)
            {
                foreach (Session session in sessions.Values)
                {
                    lock (session.notifications)
                        session.notifications.Add(notification);
                }
            }
        }

        public bool hasNotifications()
        {
            lock (this.notifications)
                return this.notifications.Count != 0;
        }

        /// <summary>Hands out the queued notifications and empties the queue.</summary>
        public IEnumerable<string> getNotifications()
        {
            lock (this.notifications)
            {
                string[] result = this.notifications.ToArray();
                this.notifications.Clear();
                return result;
            }
        }

        /// <summary>Drops the sessions that no request has used for a while.</summary>
        public static void purge()
        {
            DateTime oldest = DateTime.Now - lifetime;
            lock (sessions)
            {
                foreach (string id in sessions.Where(s => s.Value.lastSeen < oldest).Select(s => s.Key).ToList())
                {
                    sessions.Remove(id);
                }
            }
        }
    }
}
