/*
 * Holds a single member, RANDOM, which is 0 and the default.
 */
namespace Interop
{
	public enum GenerationMode
	{
		RANDOM
	}
}
