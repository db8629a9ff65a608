/*
 * Fluent HTTP transfer builder. Every member except Cancel returns IHttpTransfer, so uploads,
 * verbs, headers, parameters, attachments and decompression settings can be chained in one
 * expression. Trailing string parameters on the Upload overloads are optional and default to null.
 */
using System;
using System.IO;
using System.Net;

namespace Annotations
{
    internal interface IHttpTransfer
    {
        IHttpTransfer Upload(string p0, string p1, string p2 = null);
        IHttpTransfer Upload(string p0, byte[] p1, string p2, string p3 = null);
        IHttpTransfer Upload(string p0, Action<Stream> p1, string p2, long p3, string p4 = null);
        /// <summary>
        /// The content type defaults to "application/x-gzip" when the caller leaves it out.
        /// </summary>
        IHttpTransfer UploadCompressed(string p0, byte[] p1, string p2, string p3 = "application/x-gzip");
        IHttpTransfer Post(object p0, string p1);
        IHttpTransfer Post(object p0);
        IHttpTransfer Patch(object p0);
        IHttpTransfer Put(object p0);
        IHttpTransfer Put(object p0, string p1);
        IHttpTransfer Delete(object p0, params string[] p1);
        IHttpTransfer Delete(object p0);
        /// <summary>
        /// The Attach and Detach overloads take matching parameter lists, so each Attach form has a
        /// Detach counterpart.
        /// </summary>
        IHttpTransfer Attach(FormatOptions p0);
        IHttpTransfer Attach(string p0, object p1);
        IHttpTransfer Attach(string p0, object p1, RequestOptions p2);
        IHttpTransfer Attach(string p0, object p1, string p2, RequestOptions p3);
        IHttpTransfer Detach(FormatOptions p0);
        IHttpTransfer Detach(string p0, object p1);
        IHttpTransfer Detach(string p0, object p1, RequestOptions p2);
        IHttpTransfer Detach(string p0, object p1, string p2, RequestOptions p3);
        IHttpTransfer AddHeader(string p0, string p1);
        IHttpTransfer AddParameter(string p0, string p1);
        IHttpTransfer Join(string p0, string p1);
        IHttpTransfer Extract(string p0, string p1);
        IHttpTransfer Extract(string p0, string p1, bool p2);
        /// <summary>
        /// DecompressionMethods is a flags enum, so GZip and Deflate can be enabled together.
        /// </summary>
        IHttpTransfer SetDecompression(DecompressionMethods p0);
        /// <summary>
        /// Returns void, so it ends a call chain.
        /// </summary>
        void Cancel();
    }
}
