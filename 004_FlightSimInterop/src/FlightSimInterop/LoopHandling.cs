/*
 * Three loop-handling choices: Error (0, the default), Ignore and Serialize.
 */
namespace FlightSimInterop
{
	public enum LoopHandling
	{
		Error,
		Ignore,
		Serialize
	}
}
