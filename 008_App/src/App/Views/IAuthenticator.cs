/*
 * Contract for applying authentication to a request, given the client that will send it.
 */
namespace App.Views {
    internal interface IAuthenticator {
        
        void Authenticate(ApiClient client, IApiRequest request);
    }
}
