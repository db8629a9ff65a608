/*
 * Describes a received HTTP response: its status, headers, cookies, content as text and as raw
 * bytes, error details and the request that produced it.
 */
using System;
using System.Collections.Generic;
using System.Net;
namespace App.Codec
{
    interface IRestResponse
    {
        /// <summary>
        /// This list is get-only, so the list reference cannot be replaced through this interface.
        /// </summary>
        System.Collections.Generic.IList<RestCookie>
        Cookies
        {
            get;
        }
        System.Collections.Generic.IList<Parameter>
        Headers
        {
            get;
        }
        IRestRequest
        Request
        {
            get;
            set;
        }
        /// <summary>
        /// ErrorMessage and ErrorException hold failure details apart from the HTTP StatusCode.
        /// </summary>
        string
        ErrorMessage
        {
            get;
            set;
        }
        string Content
        {
            get;
            set;
        }
        Exception ErrorException
        {
            get;
            set;
        }
        string
        ContentType
        {
            get;
            set;
        }
        long ContentLength
        {
            get;
            set;
        }
        /// <summary>
        /// ResponseStatus uses OperationStatus, which is separate from the numeric HttpStatusCode
        /// below.
        /// </summary>
        OperationStatus
        ResponseStatus
        {
            get;
            set;
        }
        string
        ContentEncoding
        {
            get;
            set;
        }
        HttpStatusCode
        StatusCode
        {
            get;
            set;
        }
        Version
        ProtocolVersion
        {
            get;
            set;
        }
        /// <summary>
        /// Read-only here, since nothing in this interface sets it.
        /// </summary>
        bool IsSuccessful
        {
            get;
        }
        string
        StatusDescription
        {
            get;
            set;
        }
        byte[]
        RawBytes
        {
            get;
            set;
        }
        Uri
        ResponseUri
        {
            get;
            set;
        }
        string
        Server
        {
            get;
            set;
        }
    }
}
