/// <summary>
/// Pin capabilities as single bits from 0x1 to 0x200, with pinRestricted as 0.
/// </summary>
internal enum PinCapability
{
	pinRestricted = 0x0,
	pinNotAvailable = 0x1,
	digitalInput = 0x2,
	digitalOutput = 0x4,
	analogInput = 0x8,
	analogOutput = 0x10,
	triggeredInput = 0x20,
	digitalCounter = 0x40,
	invertPin = 0x80,
	PWMoutput = 0x100,
	MF_AnalogInput = 0x200
}
