/*
 * Lists the audio channels that a sound can be routed to, with None first and therefore zero.
 */
namespace App.Pipeline
{
	internal enum AudioChannel
	{
		None,
		Headset,
		Speaker,
		VHF1,
		VHF2
	}
}
