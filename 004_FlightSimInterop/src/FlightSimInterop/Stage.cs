/*
 * Three stages, Alpha, Beta and Gamma, numbered zero through two.
 */
namespace FlightSimInterop
{
	internal enum Stage
	{
		Alpha,
		Beta,
		Gamma
	}
}
