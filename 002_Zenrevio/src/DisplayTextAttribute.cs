using System;
using System.Runtime.CompilerServices;

/// <summary>
/// Allowed only on fields and properties; it carries no data and only marks them.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class DisplayTextAttribute : Attribute
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public DisplayTextAttribute()
	{
	}
}
