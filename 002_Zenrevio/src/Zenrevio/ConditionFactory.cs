/*
 * Casts an object to CyvoTor.Action1Data; a value of any other type throws InvalidCastException.
 */
namespace ZenreVio
{
	internal sealed class ConditionFactory
	{
		internal static CyvoTor.Action1Data DisableDisk(object parentVersion)
		{
			return (CyvoTor.Action1Data)parentVersion;
		}
	}
}
