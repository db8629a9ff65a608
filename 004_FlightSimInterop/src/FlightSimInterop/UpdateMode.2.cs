/*
 * Update either always or only on change; Always is zero and so the default.
 */
namespace FlightSimInterop
{
	internal enum UpdateMode
	{
		Always,
		OnChanged
	}
}
