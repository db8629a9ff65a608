/*
 * Three aircraft states, with ColdAndDark as zero and the default.
 */
using CduClient;


#nullable disable
namespace CduClient;

internal enum AircraftState
{
	ColdAndDark,
	Ready,
	ApuStarted
}
