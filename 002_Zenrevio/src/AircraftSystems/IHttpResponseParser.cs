/*
 * Contract that builds one parsed result from a response type, its HTTP request and a sequence of
 * items.
 */
using System;
using System.Net.Http;
using System.Collections.Generic;

namespace AircraftSystems
{
    internal interface IHttpResponseParser
    {
        _hmqIjK40UUPjT56fULW6P0cbz2g ParseResponse(Type responseType, HttpRequestMessage request, IEnumerable<_NGT0i8acfTopZ4o2Nnlli5r3oJM> items);
    }
}
