using System.Collections;
using System.Runtime.CompilerServices;

internal class ConfigNode
{
	internal string Value;
	internal ArrayList Children;
	internal Hashtable Attributes;

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal ConfigNode()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override string ToString()
	{
		// The constructor sets nothing, so this returns null until Value is assigned.
		return Value;
	}
}
