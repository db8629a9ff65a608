/*
 * Audio output targets, with None as the zero default.
 */
namespace FlightSimInterop
{
	internal enum RadioOutput
	{
		None,
		Headset,
		Speaker,
		VHF1,
		VHF2
	}
}
