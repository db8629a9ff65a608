/*
 * A single hook that is given an API client and a request builder.
 */
namespace Annotations {
    internal interface IAuthenticator {
        void Authenticate(IApiClient client, IRequestBuilder request);
    }
}
