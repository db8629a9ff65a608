/*
 * Builds an object of the requested type from an HTTP response.
 */
namespace FlightSimBridge;

internal interface IFactory
{
  T Create<T>( IHttpResponse response );
}
