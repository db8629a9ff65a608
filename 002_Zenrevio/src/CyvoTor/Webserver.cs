using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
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
    /// The server's web server: answers each request with the page handler registered for its path
    /// (query and form fields as parameters, response headers settable by the handler), and hands
    /// web socket requests to the service registered for their path.
    /// </summary>
    public class Webserver
    {
        public delegate string pageContent(Dictionary<string, string> parameters, Dictionary<string, string> headers, Session session);

        protected Dictionary<string, pageContent> pageHandlers = new Dictionary<string, pageContent>();
        protected Dictionary<string, WebSocketService> webSocketServices = new Dictionary<string, WebSocketService>();

        public readonly int port;
        protected readonly string release;
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;

        public Webserver(int port, string release)
        {
            this.port = port;
            this.release = release;
            this.listener.Prefixes.Add("http://*:" + port + "/");
            this.listener.Start();
            this.thread = new Thread(this.run) { IsBackground = true, Name = "Webserver " + port };
            this.thread.Start();
        }

        public void stop()
        {
            try
            {
                this.listener.Stop();
                this.listener.Close();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void run()
        {
            while (this.listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = this.listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => this.answer(context));
            }
        }

        private void answer(HttpListenerContext context)
        {
            try
            {
                string path = context.Request.Url.AbsolutePath;
                WebSocketService service;
                if (context.Request.IsWebSocketRequest && this.webSocketServices.TryGetValue(path, out service))
                {
                    this.serveWebSocket(context, service);
                    return;
                }

                pageContent handler;
                if (!this.pageHandlers.TryGetValue(path, out handler) && !(path.Length > 1 && path.EndsWith("/") && this.pageHandlers.TryGetValue(path.TrimEnd('/'), out handler)))
                {
                    this.write(context.Response, 404, "text/html", "<html><body>" + WebUtility.HtmlEncode(path) + " not found</body></html>", null);
                    return;
                }

                Dictionary<string, string> parameters = readParameters(context.Request);
                var headers = new Dictionary<string, string>();
                headers["content-type"] = "text/html";
                Session session = Session.forRequest(context.Request, context.Response);
                string content = handler(parameters, headers, session);
                string contentType = headers["content-type"];
                headers.Remove("content-type");
                this.write(context.Response, 200, contentType, content ?? "", headers);
            }
            catch (Exception e)
            {
                Log.log("Webserver", e);
                try
                {
                    this.write(context.Response, 500, "text/plain", e.Message, null);
                }
                catch (Exception)
                {
                }
            }
        }

        private void write(HttpListenerResponse response, int status, string contentType, string content, Dictionary<string, string> headers)
        {
            byte[] body = Encoding.UTF8.GetBytes(content);
            response.StatusCode = status;
            response.ContentType = contentType + "; charset=utf-8";
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    response.Headers[header.Key] = header.Value;
                }
            }
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.OutputStream.Close();
        }

        private static Dictionary<string, string> readParameters(HttpListenerRequest request)
        {
            var parameters = new Dictionary<string, string>();
            var query = request.QueryString;
            foreach (string key in query.AllKeys.Where(k => k != null))
            {
                parameters[key] = query[key];
            }
            if (request.HasEntityBody)
            {
                string body;
                using (var reader = new StreamReader(request.InputStream, request.ContentEncoding))
                {
                    body = reader.ReadToEnd();
                }
                foreach (string pair in body.Split('&').Where(p => p.Length != 0))
                {
                    int equals = pair.IndexOf('=');
                    string key = WebUtility.UrlDecode(equals < 0 ? pair : pair.Substring(0, equals));
                    parameters[key] = equals < 0 ? "" : WebUtility.UrlDecode(pair.Substring(equals + 1));
                }
            }
            return parameters;
        }

        private void serveWebSocket(HttpListenerContext context, WebSocketService service)
        {
            Session session = Session.forRequest(context.Request, null);
            WebSocket socket = context.AcceptWebSocketAsync(null).Result.WebSocket;
            var buffer = new byte[8192];
            var message = new MemoryStream();
            while (socket.State == WebSocketState.Open)
            {
                WebSocketReceiveResult received = socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).Result;
                if (received.MessageType == WebSocketMessageType.Close)
                {
                    socket.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None).Wait();
                    break;
                }
                message.Write(buffer, 0, received.Count);
                if (!received.EndOfMessage)
                {
                    continue;
                }
                string reply = service.receive(Encoding.UTF8.GetString(message.ToArray()), session);
                message.SetLength(0);
                if (reply != null)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(reply);
                    socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
                }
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
        private const string cookieName = "session";
        private static readonly TimeSpan lifetime = TimeSpan.FromMinutes(10);
        private static readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();

        public readonly string id;
        private readonly List<string> notifications = new List<string>();
        private DateTime lastSeen = DateTime.Now;

        private Session(string id)
        {
            this.id = id;
        }

        internal static Session forRequest(HttpListenerRequest request, HttpListenerResponse response)
        {
            Cookie cookie = request.Cookies[cookieName];
            lock (sessions)
            {
                Session session;
                if (cookie == null || !sessions.TryGetValue(cookie.Value, out session))
                {
                    session = new Session(Guid.NewGuid().ToString("N"));
                    sessions[session.id] = session;
                    if (response != null)
                    {
                        response.SetCookie(new Cookie(cookieName, session.id, "/"));
                    }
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
