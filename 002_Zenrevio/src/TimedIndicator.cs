/*
 * Builds an overhead switch with Normal and Alternate positions and an "OFF" lamp whose state
 * comes from GetOffState. It keeps a primary element and an alternate element after detaching both
 * from its children. It also holds a latched flag that only this class can set, and a per-instance
 * delay.
 */
using System.Windows.Forms;
using ObdeTro;
using AlteLin;

internal partial class TimedIndicator : Element
{
	private InputElement modeSwitch;

	private bool isLatched;

	private Element primaryElement;

	private Element alternateElement;

	internal bool IsLatched
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return isLatched;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private set
		{
			isLatched = value;
		}
	}

	private int delayMs = 15000;

	public TimedIndicator(Aircraft aircraft, string name, GlobalEntityEnum switchEntity, GlobalEntityEnum indicatorEntity, Element primary, Element alternate)
	{
		primaryElement = primary;
		alternateElement = alternate;
		modeSwitch = new MultiStateSwitch(name, EntityResolver.ToEntityId(switchEntity), ElementCategory.Overhead, new[]
		{
			"Normal",
			"Alternate"
		});
		// The lamp gets bus index 2 and joins the overhead warning group, and its reference is not
		// kept.
		_ = new IndicatorLamp(name + " Off", "OFF", EntityResolver.ToEntityId(indicatorEntity), ElementCategory.Overhead, aircraft.ActiveMode.Buses[2], new IndicatorLamp.IndicatorStateGetter(GetOffState), (ElementLinkBase)WarningIndicators.GetItem(ZenreVio.warningGroupEnum.OVERHEAD));
		// This adds a random offset of Next(2000) minus 1000. For example, a draw of 1500 gives
		// 15000 + 500 = 15500 ms, and a draw of 0 gives 14000 ms.
		delayMs += AircraftController.RandomGenerator.Next(2000) - 1000;
		// Both elements are already stored in fields, so they stay reachable after they are
		// detached.
		RemoveChild(primary);
		RemoveChild(alternate);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void OnRender()
	{
		ActiveElement.ScaleTo(10.0);
	}
}
