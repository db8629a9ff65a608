/*
 * Sets up the anti-skid INOP lamp, powered from PowerOutputs[4] and bound to its press-to-test
 * entity, and, when the AntiSkidInoperative feature flag is on, an inoperative network element.
 */
using System;
using AlteLin;

internal partial class AntiSkidPanel : Element
{
	public AntiSkidPanel(Aircraft aircraft)
		: base("AntiSkid")
	{
		this.aircraft = aircraft;
		new IndicatorLamp("Anti skid INOP", "ANTI SKID INOP", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_MIP_ANTI_SKID_INOP), ElementCategory.LandingGear, aircraft.ActiveMode.PowerOutputs[4], new IndicatorLamp.IndicatorStateGetter(GetInopIndicatorState)).BindEntity(EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_ANTI_SKID_INOP_PTT), false);
		// When the flag is off, inopLight stays null, so any reader of it must handle null.
		if (AircraftOptions.FeatureFlags.AntiSkidInoperative)
		{
			inopLight = new NetworkElement("AntiSkid inoperative", null, new CyvoTor.ATA(new short[]
			{
				32
			}), "AntiSkid inoperative", "AntiSkid", "INOP", Array.Empty<FaultAction>());
		}
	}

	private Aircraft aircraft;

	public NetworkElement inopLight;
}
