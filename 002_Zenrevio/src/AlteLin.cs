/*
 * Defines two elements: a stall test push switch with Off and Pushed states, where the constructor
 * flag selects the first or second test entity and label, and a named group that holds child
 * elements.
 */
#pragma warning disable 1591

using System;
using AlteLin;

internal partial class StallTest : Element
{
	public StallTest(bool first)
	{
		// The switch is not stored in a field. State changes reach this instance only through the
		// OnStallTestSwitch handler bound here.
		new MultiStateSwitch("Stall test " + (first ? 1 : 2), EntityResolver.ToEntityId(first ? ObdeTro.GlobalEntityEnum.S_STALL_TEST_1 : ObdeTro.GlobalEntityEnum.S_STALL_TEST_2), ElementCategory._gjoBHtCn6AJ2kTUe4K57zCbzwLx, new MultiStateSwitch.StateChangedHandler(this.OnStallTestSwitch), new string[]
		{
			"Off",
			"Pushed"
		});
	}

	public bool IsActive;

	private DateTime startTime;

	private DateTime endTime;
}

internal class SystemGroup : Element
{
	public SystemGroup(string name, Element[] children) : base(name) {
		this.children = children;
	}

	internal bool IsEnabled4;

	private Element[] children;

	private DateTime lastCheck = DateTime.MinValue;
}

#pragma warning restore 1591
