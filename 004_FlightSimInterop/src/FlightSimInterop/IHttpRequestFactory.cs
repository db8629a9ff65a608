/*
 * Declares a factory for System.Net.HttpWebRequest objects, with one method per HTTP verb. Each
 * verb method takes an Action<IRequestBuilder> that configures the request and returns the
 * request.
 */
namespace FlightSimInterop
{
    using System;
    using System.Net;

    internal interface IHttpRequestFactory
    {
        HttpWebRequest Get(Action<IRequestBuilder> configure);

        HttpWebRequest Post(Action<IRequestBuilder> configure);

        HttpWebRequest Put(Action<IRequestBuilder> configure);

        HttpWebRequest Delete(Action<IRequestBuilder> configure);

        HttpWebRequest Patch(Action<IRequestBuilder> configure);

        HttpWebRequest Head(Action<IRequestBuilder> configure);

        HttpWebRequest Options(Action<IRequestBuilder> configure);

        HttpWebRequest Trace(Action<IRequestBuilder> configure);

        /// <summary>
        /// GetTo and PostTo take an extra target string alongside the configuration callback.
        /// </summary>
        HttpWebRequest GetTo(Action<IRequestBuilder> configure, string target);

        HttpWebRequest PostTo(Action<IRequestBuilder> configure, string target);

        /// <summary>
        /// These return an IRequestBuilder rather than a request, so their results are builders for
        /// headers, timeouts, retries, redirects, compression and queries.
        /// </summary>
        IRequestBuilder AcceptJson();

        IRequestBuilder AcceptAny();

        IRequestBuilder AcceptXml();

        IRequestBuilder UserAgent();

        IRequestBuilder Timeout();

        IRequestBuilder Retries();

        IRequestBuilder FollowRedirects();

        IRequestBuilder Compress();

        IRequestBuilder Header(string header);

        IRequestBuilder Query(string query);
    }
}
