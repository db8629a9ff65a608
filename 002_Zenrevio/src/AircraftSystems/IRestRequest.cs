/*
 * Declares a request builder whose adders each return the IRestRequest, so files, bodies,
 * parameters, headers and cookies can be attached in one chained expression. Reset returns void,
 * so it ends a chain.
 */
using System;
using System.IO;
using System.Net;

namespace AircraftSystems
{
    internal interface IRestRequest
    {
        IRestRequest AddFile(string name, string path, string contentType = null);
        IRestRequest AddFileBytes(string name, byte[] bytes, string fileName, string contentType = null);
        IRestRequest AddFileStream(string name, Action<Stream> writer, string fileName, long contentLength, string contentType = null);
        /// <summary>
        /// Unlike the other file adders, whose content type defaults to null, this one defaults to
        /// application/x-gzip.
        /// </summary>
        IRestRequest AddCompressedFile(string name, byte[] bytes, string fileName, string contentType = "application/x-gzip");

        IRestRequest AddBody(object obj, string xmlNamespace);
        IRestRequest AddBody(object obj);
        IRestRequest AddJsonBody(object obj);

        IRestRequest AddQueryObject(object obj);
        IRestRequest AddQueryObject(object obj, string prefix);
        /// <summary>
        /// Because the parameter uses params, callers can list the included property names directly
        /// or pass none.
        /// </summary>
        IRestRequest AddUrlSegments(object obj, params string[] includedProperties);
        IRestRequest AddUrlSegments(object obj);

        IRestRequest AddParameter(global::ParameterSource parameter);
        IRestRequest AddParameter(string name, object value);
        IRestRequest AddParameter(string name, object value, ParameterSource type);
        IRestRequest AddParameter(string name, object value, string contentType, ParameterSource type);

        /// <summary>
        /// The AddOrUpdate overloads mirror the four AddParameter overloads. The one-argument forms
        /// name global::ParameterSource, while the others name ParameterSource as found by normal
        /// lookup starting in AircraftSystems.
        /// </summary>
        IRestRequest AddOrUpdateParameter(global::ParameterSource parameter);
        IRestRequest AddOrUpdateParameter(string name, object value);
        IRestRequest AddOrUpdateParameter(string name, object value, ParameterSource type);
        IRestRequest AddOrUpdateParameter(string name, object value, string contentType, ParameterSource type);

        IRestRequest AddHeader(string name, string value);
        IRestRequest AddCookie(string name, string value);
        IRestRequest AddQueryString(string name, string value);
        IRestRequest AddCustomHeader(string name, string value);
        IRestRequest AddCustomHeader(string name, string value, bool encode);

        IRestRequest SetDecompression(DecompressionMethods methods);

        void Reset();
    }
}
