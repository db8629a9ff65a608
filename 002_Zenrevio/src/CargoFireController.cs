using System;
using ObdeTro;
using BeldaLor;
using AlteLin;

internal partial class CargoFireController
{
    /// <summary>
    /// Selects the fwd or aft entity ids and the "fwd"/"aft" suffix of every element name built in
    /// the constructor.
    /// </summary>
    private bool _cargoFireFwd;
    private NetworkElement _cargoFireFailure;
    internal bool ArmSwitchOn;
    /** Faults of the detection loops A and B. */
    private CargoFireLoopFault[] _bottleArmSystems;
    /// <summary>
    /// Detection loop selector; its positions are, in order, "Norm", "A" and "B".
    /// </summary>
    private MultiStateSwitch _FWDselector;
    private bool _isLatched;
    private Element _ovhdPanelCargoFire1LightOutput;
    private FireBottle2 _bottle;

    /** Initialize aft or front Cargo fire selector failure system. */
    internal CargoFireController(Aircraft aircraft, bool forward,
        Element ovhdPanelCargoFireAgentDischargeLightOutput, FireBottle2 bottle)
    {
        _bottle = bottle;
        _cargoFireFwd = forward;
        // Suffix shared by all element names and fault texts, so fwd and aft controllers register
        // distinct names.
        var activeProsimphraseToLower = forward ? "fwd" : "aft";
        var bottleArmFailure =
            forward ? GlobalEntityEnum.F_CARGO_FWD_BOTTLE_ARM_FAILURE : GlobalEntityEnum.F_CARGO_AFT_BOTTLE_ARM_FAILURE;
        var bottleDischEntity =
            forward ? GlobalEntityEnum.F_CARGO_FWD_BOTTLE_DISCH : GlobalEntityEnum.F_CARGO_AFT_BOTTLE_DISCH;
        var bottleArmedFailure =
            forward ? GlobalEntityEnum.F_CARGO_FWD_BOTTLE_ARMED_FAILURE : GlobalEntityEnum.F_CARGO_AFT_BOTTLE_ARMED_FAILURE;
        var cargoFireFailure =
            forward ? GlobalEntityEnum.F_CARGO_FWD_FIRE_FLOOR_INDICATION_FAILURE : GlobalEntityEnum.F_CARGO_AFT_FIRE_FLOOR_INDICATION_FAILURE;
        var selectorFailure =
            forward ? GlobalEntityEnum.F_CARGO_FWD_DET_SELECTOR_FAILURE : GlobalEntityEnum.F_CARGO_AFT_DET_SELECTOR_FAILURE;
        // The forward side uses the LH bottle lamp failure and the aft side the RH one, unlike the
        // other pairs, which differ only by FWD/AFT.
        var cargoLightFailure =
            forward ? GlobalEntityEnum.F_CARGO_FWD_CARGO_FIRE_BTL_LH_FAILURE : GlobalEntityEnum.F_CARGO_AFT_CARGO_FIRE_BTL_RH_FAILURE;

        _FWDselector = new MultiStateSwitch("Cargo fire " + activeProsimphraseToLower + " selector",
            EntityResolver.ToEntityId(selectorFailure), IdHelper.Misc, new[] {"Norm", "A", "B"});

        _ovhdPanelCargoFire1LightOutput = ovhdPanelCargoFireAgentDischargeLightOutput;

        // Not stored: the button reaches this controller only through the callback that keeps
        // ArmSwitchOn in step with its state.
        new PushButton(
            "Cargo fire arm " + activeProsimphraseToLower,
            EntityResolver.ToEntityId(bottleArmFailure),
            EntityResolver.ToEntityId(bottleDischEntity),
            IdHelper.Misc,
            isOn => ArmSwitchOn = isOn);

        new IndicatorLamp("Cargo fire armed " + activeProsimphraseToLower, EntityResolver.ToEntityId(bottleArmedFailure),
            IdHelper.Misc, GetArmedIndicator);
        // The extinguish lamp is also bound to the fwd or aft agent discharge light entity, so it
        // follows that entity as well as GetExtLightIndicator.
        new IndicatorLamp("Cargo fire ext light " + activeProsimphraseToLower,
                EntityResolver.ToEntityId(cargoLightFailure), IdHelper.Misc,
                GetExtLightIndicator, IndicatorColor.GREEN)
            .BindEntity(EntityResolver.ToEntityId(forward
                ? GlobalEntityEnum.F_CARGO_FWD_AGENT_DISCH_LIGHT
                : GlobalEntityEnum.F_CARGO_AFT_AGENT_DISCH_LIGHT), false);

        new IndicatorLamp("Cargo fire indicator " + activeProsimphraseToLower,
            EntityResolver.ToEntityId(cargoFireFailure), IdHelper.Misc, GetFireIndicator, IndicatorColor.RED);


        // The compartment fire fault; both loop faults receive it as their parent, so it must
        // exist before the loops are built.
        _cargoFireFailure =
            new NetworkElement($"Cargo fire {activeProsimphraseToLower}", EntityResolver.ToEntityId(GlobalEntityEnum.F_CARGO_FIRE),
                new CyvoTor.ATA(new short[] {26}),
                $"A fire in the {activeProsimphraseToLower} cargo compartement has been detected", "Cargo fire",
                activeProsimphraseToLower, Array.Empty<FaultEffect>());

        // Index 0 is loop A and index 1 is loop B.
        _bottleArmSystems = new[]
        {
            new CargoFireLoopFault(aircraft, forward, "A", _cargoFireFailure),
            new CargoFireLoopFault(aircraft, forward, "B", _cargoFireFailure)
        };
    }
}
