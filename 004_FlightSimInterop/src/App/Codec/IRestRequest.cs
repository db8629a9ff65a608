/*
 * Describes an HTTP request builder. Each add method returns the request, so calls chain. The
 * request gathers files, bodies, parameters, headers, cookies, URL segments and query values
 * before it is sent.
 */
using System;
using System.Net;
namespace App.Codec
{
    interface IRestRequest
    {
        /// <summary>
        /// Attaches the file at the given path under a form field name; contentType is null by
        /// default.
        /// </summary>
        IRestRequest
        AddFile(
            string name,
            string path,
            string contentType = null
        );
        IRestRequest
        AddFile(
            string name,
            byte[] bytes,
            string fileName,
            string contentType = null
        );
        /// <summary>
        /// The writer callback supplies the content to a Stream, and its length is passed
        /// separately as contentLength.
        /// </summary>
        IRestRequest
        AddFile(
            string name,
            Action<
                System.IO.Stream
            > writer,
            string fileName,
            long contentLength,
            string contentType = null
        );
        /// <summary>
        /// Unlike AddFile, contentType here defaults to application/x-gzip rather than null.
        /// </summary>
        IRestRequest
        AddFileBytes(
            string name,
            byte[] bytes,
            string fileName,
            string contentType = "application/x-gzip"
        );
        /// <summary>
        /// The body overloads that take xmlNamespace also take a namespace for XML output;
        /// AddJsonBody and AddXmlBody name the format outright.
        /// </summary>
        IRestRequest
        AddBody(
            object obj,
            string xmlNamespace
        );
        IRestRequest
        AddBody(
            object obj
        );
        IRestRequest
        AddJsonBody(
            object obj
        );
        IRestRequest
        AddXmlBody(
            object obj
        );
        IRestRequest
        AddXmlBody(
            object obj,
            string xmlNamespace
        );
        /// <summary>
        /// includedProperties is a params list naming which properties of obj to include.
        /// </summary>
        IRestRequest
        AddObject(
            object obj,
            params string[] includedProperties
        );
        IRestRequest
        AddObject(
            object obj
        );
        /// <summary>
        /// The overloads range from a ready Parameter to a name, value, content type and
        /// ParameterSource.
        /// </summary>
        IRestRequest
        AddParameter(
            Parameter parameter
        );
        IRestRequest
        AddParameter(
            string name,
            object value
        );
        IRestRequest
        AddParameter(
            string name,
            object value,
            ParameterSource type
        );
        IRestRequest
        AddParameter(
            string name,
            object value,
            string contentType,
            ParameterSource type
        );
        /// <summary>
        /// Update variants of AddParameter, with the same four shapes of arguments.
        /// </summary>
        IRestRequest
        AddOrUpdateParameter(
            Parameter parameter
        );
        IRestRequest
        AddOrUpdateParameter(
            string name,
            object value
        );
        IRestRequest
        AddOrUpdateParameter(
            string name,
            object value,
            ParameterSource type
        );
        IRestRequest
        AddOrUpdateParameter(
            string name,
            object value,
            string contentType,
            ParameterSource type
        );
        IRestRequest
        AddHeader(
            string name,
            string value
        );
        IRestRequest
        AddCookie(
            string name,
            string value
        );
        IRestRequest
        AddUrlSegment(
            string name,
            string value
        );
        IRestRequest
        AddQueryParameter(
            string name,
            string value
        );
        /// <summary>
        /// The encode flag in this overload says whether the value is encoded.
        /// </summary>
        IRestRequest
        AddQueryParameter(
            string name,
            string value,
            bool encode
        );
        /// <summary>
        /// Adds one System.Net DecompressionMethods value, such as GZip or Deflate, for the
        /// response.
        /// </summary>
        IRestRequest
        AddDecompressionMethod(
            DecompressionMethods method
        );
        /// <summary>
        /// Unlike the rest, this returns void, so it ends any chain; it counts one more attempt.
        /// </summary>
        void
        IncreaseNumAttempts();
    }
}
