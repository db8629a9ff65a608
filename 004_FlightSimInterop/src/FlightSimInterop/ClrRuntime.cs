/*
 * Runtime type that hands "Clr" to RuntimeBase and can also hold its own name, read through Name.
 */
using System.Runtime.CompilerServices;

namespace FlightSimInterop;

internal class ClrRuntime : RuntimeBase
{
	private readonly string name;

	public string Name
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return name;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ClrRuntime()
		: base("Clr")
	{
	}

	/// <summary>
	/// Chains to the parameterless constructor, so the base still receives "Clr".
	/// </summary>
	public ClrRuntime(string name)
		: this()
	{
		this.name = name;
	}
}
