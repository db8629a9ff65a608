/*
 * Single-method contract: Authenticate receives a ClientSession and an IWebRequestBuilder,
 * returning nothing.
 */
namespace FlightSimBridge
{
    interface IRequestAuthenticator
    {
        void Authenticate(ClientSession client, IWebRequestBuilder request);
    }
}
