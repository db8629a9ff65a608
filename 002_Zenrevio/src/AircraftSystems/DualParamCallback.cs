/*
 * Generic void callback taking two arguments of independently chosen types.
 */
namespace AircraftSystems
{
	internal delegate void DualParamCallback<TFirst, TSecond>(TFirst first, TSecond second);
}
