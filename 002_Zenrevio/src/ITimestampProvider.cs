/// <summary>
/// Contract that supplies a timestamp as a 64-bit integer.
/// </summary>
internal interface ITimestampProvider
{
	long GetTimestamp();
}
