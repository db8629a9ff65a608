/*
 * Holds one shared constant, a default capacity of 128.
 */
namespace Aviation.Simulation
{
	internal static class Limits
	{
		internal const int DefaultCapacity = 128;
	}
}
