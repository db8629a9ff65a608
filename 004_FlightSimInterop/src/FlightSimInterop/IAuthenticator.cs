/*
 * Receives an HTTP client context and request information in order to authenticate.
 */
namespace FlightSimInterop
{
    internal interface IAuthenticator
    {
        void Authenticate(IHttpClientContext client, HttpRequestInfo request);
    }
}
