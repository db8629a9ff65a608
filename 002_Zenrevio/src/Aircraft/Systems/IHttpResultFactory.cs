/*
 * Builds HTTP result data for a request from a target result type and a set of filter rules.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace Aircraft_Systems
{
    interface IHttpResultFactory
    {
        HttpResultData Create(Type resultType, HttpRequestMessage request, IEnumerable<HttpFilterRule> rules);
    }
}
