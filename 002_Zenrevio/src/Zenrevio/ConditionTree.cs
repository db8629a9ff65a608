/*
 * Casts an object to CyvoTor.IOGate; a value of any other type throws InvalidCastException.
 */
namespace ZenreVio
{
	internal sealed class ConditionTree
	{
		internal static CyvoTor.IOGate DisableDisk(object parentVersion)
		{
			return (CyvoTor.IOGate)parentVersion;
		}
	}
}
