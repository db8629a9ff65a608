/*
 * Builds a RequestResult from a target Type, an HTTP request message and a sequence of headers.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

// ReSharper disable once CheckNamespace
namespace FlightSimInterop
{
    internal interface IRequestFactory
    {
        RequestResult CreateRequest(Type requestType, HttpRequestMessage httpRequest, IEnumerable<RequestHeader> formValues);
    }
}
