/*
 * Creates the throttle gear horn cutout push switch, with states Off and Pushed, whose changes go
 * to ApplyPosition. The three bool fields, and releaseTime, which starts at DateTime.MinValue, are
 * the element's remaining state.
 */
using AlteLin;
using ObdeTro;
using System;
using System.Runtime.CompilerServices;

internal partial class GearHornCutoutSwitch : Element
{
	public GearHornCutoutSwitch()
	{
		this.CutoutSwitch = new MultiStateSwitch("Gear horn cutout", EntityResolver.ToEntityId(GlobalEntityEnum.S_THROTTLE_GEAR_WARNING_CUTOUT), ElementCategory.Throttle, new MultiStateSwitch.StateChangedHandler(this.ApplyPosition), new string[]
		{
			"Off",
			"Pushed"
		});
	}

	public MultiStateSwitch CutoutSwitch
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.cutoutSwitch;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			this.cutoutSwitch = value;
		}
	}

	private bool isPushed;

	private bool wasPushed;

	private bool isLatched;

	private MultiStateSwitch cutoutSwitch;

	private DateTime releaseTime = DateTime.MinValue;
}
