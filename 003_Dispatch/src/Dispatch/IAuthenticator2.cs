/*
 * Declares one hook that receives both the client and the request.
 */
namespace Dispatch
{
    internal interface IAuthenticator2
    {
        void Authenticate(IApiClient client, IApiRequest request);
    }
}
