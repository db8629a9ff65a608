/*
 * Three authentication modes; default(AuthMode) is RSA, value 0.
 */
namespace AircraftSystems
{
	internal enum AuthMode
	{
		RSA,
		Compatible,
		None
	}
}
