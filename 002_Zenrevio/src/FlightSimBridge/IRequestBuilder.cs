/*
 * Builds an _onGPc29hDAQN9aCeOdedVLlz4Bp from a Type, an HttpRequestMessage, and request filters.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace FlightSimBridge;

internal interface IRequestBuilder {
  _onGPc29hDAQN9aCeOdedVLlz4Bp BuildRequest(Type type, HttpRequestMessage request, IEnumerable<RequestFilter> filters);
}
