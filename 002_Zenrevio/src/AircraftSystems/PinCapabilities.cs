/*
 * pinRestricted is 0 and pinNotAvailable 1, then single bits 2 through 512 run from digitalInput
 * to MF_AnalogInput.
 */
namespace AircraftSystems
{
	internal enum PinCapabilities
	{
		pinRestricted,
		pinNotAvailable,
		digitalInput,
		digitalOutput = 4,
		analogInput = 8,
		analogOutput = 16,
		triggeredInput = 32,
		digitalCounter = 64,
		invertPin = 128,
		PWMoutput = 256,
		MF_AnalogInput = 512
	}
}
