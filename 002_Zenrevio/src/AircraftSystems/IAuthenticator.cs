/*
 * Applies authentication to an outgoing RestRequest, given the RestClient that sends it.
 */
namespace AircraftSystems
{
	internal interface IAuthenticator
	{
		void Authenticate(RestClient client, RestRequest request);
	}
}
