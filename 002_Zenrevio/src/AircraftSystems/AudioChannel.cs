/*
 * Audio routing targets, with None as the zero default.
 */
namespace AircraftSystems
{
	public enum AudioChannel
	{
		None,								
		Headset,								
		Speaker,								
		VHF1,								
		VHF2,								
	}
}
