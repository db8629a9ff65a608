/*
 * HTTP transport contract: each verb method takes a ServerResponse callback and returns the
 * HttpWebRequest, while the Create and Resolve methods return a ServerResponse directly.
 */
using System;
using System.Net;

namespace FlightSimInterop {
  internal interface IHttpTransport {
    HttpWebRequest Get(Action<ServerResponse> callback);
    HttpWebRequest Post(Action<ServerResponse> callback);
    HttpWebRequest Put(Action<ServerResponse> callback);
    HttpWebRequest Delete(Action<ServerResponse> callback);
    HttpWebRequest Head(Action<ServerResponse> callback);
    HttpWebRequest Patch(Action<ServerResponse> callback);
    HttpWebRequest Options(Action<ServerResponse> callback);
    HttpWebRequest Trace(Action<ServerResponse> callback);
    /// <summary>
    /// Takes the HTTP method as a string, so verbs without a dedicated method can still be sent.
    /// </summary>
    HttpWebRequest SendWithBody(Action<ServerResponse> callback, string httpMethod);
    HttpWebRequest SendWithBodyAndHeaders(Action<ServerResponse> callback, string httpMethod);
    ServerResponse CreateNew();
    ServerResponse CreateEmpty();
    ServerResponse CreateFromStream();
    ServerResponse CreateFromText();
    ServerResponse CreateFromBytes();
    ServerResponse CreateFromFile();
    ServerResponse CreateFromUrl();
    ServerResponse CreateFromJson();
    /// <summary>
    /// Look up a response by name or by key.
    /// </summary>
    ServerResponse ResolveByName(string name);
    ServerResponse ResolveByKey(string key);
  }
}
