/*
 * Single-method contract that acts on a client and request builder, returning nothing.
 */
namespace FlightSimInterop
{
    internal interface IAuthenticator
    {
        void Authenticate(ApiClient client, IRequestBuilder request);
    }
}
