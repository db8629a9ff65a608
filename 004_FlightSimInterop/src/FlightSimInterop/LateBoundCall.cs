/*
 * Delegate for a call that takes a params object array and returns an object.
 */
using System.Runtime.CompilerServices;
namespace FlightSimInterop
{
	internal delegate object LateBoundCall<T0>(params object[] args);
}
