/*
 * Result of an update request: the client that made it, HTTP status, content and raw bytes, file
 * name, hash, length, progress, message, failure and minimum version. Most of these are settable
 * properties that are filled in as the request proceeds.
 */
using System.Collections.Generic;
using System.Net;

namespace Annotations
{
    internal interface IUpdateResponse
    {
        IHttpTransfer Client { get; set; }
        string Title { get; set; }
        long ContentLength { get; set; }
        string FileName { get; set; }
        string Hash { get; set; }
        HttpStatusCode StatusCode { get; set; }
        /// <summary>
        /// Succeeded, Warnings and Errors have no setter, so callers read the flag and add to the
        /// lists rather than replace them.
        /// </summary>
        bool Succeeded { get; }
        string Content { get; set; }
        byte[] RawData { get; set; }
        System.Uri Url { get; set; }
        string ContentType { get; set; }
        IList<_GXCcj6DgaLyTMP2gH2fzPMiEHYE> Warnings { get; }
        IList<FormatOptions> Errors { get; }
        RequestStatus Progress { get; set; }
        string Message { get; set; }
        System.Exception Failure { get; set; }
        System.Version MinimumVersion { get; set; }
    }
}
