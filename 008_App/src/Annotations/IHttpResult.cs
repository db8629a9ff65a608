/*
 * Describes one HTTP response with its status, headers, body bytes, paging token, errors and
 * warnings, and the request that produced it. Most properties can be set so an implementation can
 * fill them in step by step.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace Annotations {
    internal interface IHttpResult {
        IRequestBuilder Request {
            get; set;
        }
        string Title {
            get; set;
        }
        long ContentLength {
            get; set;
        }
        string ContentType {
            get; set;
        }
        string CacheTag {
            get; set;
        }
        HttpStatusCode StatusCode {
            get; set;
        }
        /// <summary>
        /// Get-only, so IsSuccess is worked out by the implementation and not assigned.
        /// </summary>
        bool IsSuccess {
            get;
        }
        string ReasonPhrase {
            get; set;
        }
        byte[] Body {
            get; set;
        }
        Uri Location {
            get; set;
        }
        string NextPageToken {
            get; set;
        }
        /// <summary>
        /// The error and warning lists have no setter; callers add to the existing lists instead of
        /// replacing them.
        /// </summary>
        IList<ResponseError> Errors {
            get;
        }
        IList<ResponseWarning> Warnings {
            get;
        }
        RequestStatus ResponseStatus {
            get; set;
        }
        string Description {
            get; set;
        }
        Exception ErrorException {
            get; set;
        }
        Version ApiVersion {
            get; set;
        }
    }
}
