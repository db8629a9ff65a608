/// <summary>
/// CPU architecture targets, with AnyCpu as the default value 0.
/// </summary>
internal enum PlatformTarget
{
	AnyCpu,
	X86,
	X64,
	Arm,
	Arm64
}
