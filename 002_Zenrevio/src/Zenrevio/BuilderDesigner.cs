/*
 * Converts an object to AudioSwitch with as, yielding null on mismatch.
 */
using CyvoTor;

namespace ZenreVio
{
	internal sealed class BuilderDesigner
	{
		internal static AudioSwitch DisableDisk(object value)
		{
			return value as AudioSwitch;
		}
	}
}
