/*
 * Turns an HTTP request's content into a given type using the supplied formatters.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace FlightSimInterop {
  internal interface IContentDeserializer {
    DeserializedContent Deserialize(Type type, HttpRequestMessage request, IEnumerable<IContentFormatter> formatters);
  }
}
