/*
 * Fluent request builder: every Add and Set method returns an IApiRequest, so calls can be chained
 * before Execute ends the chain. Parameters are placed according to ParameterType, which covers
 * cookies, GetOrPost values, URL segments, headers, the body and query strings.
 */
namespace App.Views {
    using System;
    
    
    internal interface IApiRequest {
        
        /// <summary>
        /// contentType defaults to null when the caller gives none.
        /// </summary>
        IApiRequest AddFile(string name, string path, string contentType = null);
        
        IApiRequest AddFileBytes(string name, byte[] bytes, string fileName, string contentType = null);
        
        /// <summary>
        /// Takes a callback that writes the content plus an explicit length, rather than bytes
        /// already in memory.
        /// </summary>
        IApiRequest AddFileStream(string name, System.Action<System.IO.Stream> writer, string fileName, long contentLength, string contentType = null);
        
        /// <summary>
        /// Unlike the other file methods, the content type here defaults to application/x-gzip
        /// rather than null.
        /// </summary>
        IApiRequest AddGzipFile(string name, byte[] bytes, string fileName, string contentType = "application/x-gzip");
        
        IApiRequest AddBody(object obj, string xmlNamespace);
        
        IApiRequest AddBody(object obj);
        
        IApiRequest AddObject(object obj);
        
        IApiRequest AddUrlSegment(object obj);
        
        IApiRequest AddNamedUrlSegment(object obj, string xmlNamespace);
        
        /// <summary>
        /// Because of params, callers can name any number of properties or none.
        /// </summary>
        IApiRequest AddUrlSegments(object obj, params string[] includedProperties);
        
        IApiRequest AddSegmentObject(object obj);
        
        IApiRequest AddParameter(FormatStyle parameter);
        
        IApiRequest AddParameter(string name, object value);
        
        IApiRequest AddParameter(string name, object value, ParameterType type);
        
        IApiRequest AddParameter(string name, object value, string contentType, ParameterType type);
        
        IApiRequest SetParameter(FormatStyle parameter);
        
        IApiRequest SetParameter(string name, object value);
        
        IApiRequest SetParameter(string name, object value, ParameterType type);
        
        IApiRequest SetParameter(string name, object value, string contentType, ParameterType type);
        
        IApiRequest AddHeader(string name, string headerValue);
        
        IApiRequest AddCookie(string name, string value);
        
        IApiRequest AddQueryString(string name, string value);
        
        IApiRequest AddStringBody(string name, string value);
        
        IApiRequest AddStringBody(string name, string value, bool encode);
        
        IApiRequest AddDecompressionMethod(System.Net.DecompressionMethods method);
        
        /// <summary>
        /// Returns void, so nothing can be chained after it.
        /// </summary>
        void Execute();
    }
}
