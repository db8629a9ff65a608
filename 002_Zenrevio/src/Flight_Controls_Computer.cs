/*
 * Models autoland mode rules and a flight control computer that derives discrete words and analog
 * commands. AutolandConfiguration, when constructed, optionally creates LAND2 and LAND3
 * annunciation elements and registers a rule set for each of those two modes in modeRules. Each
 * rule set pairs two condition checks with an action that freezes the matching annunciation.
 * FlightControlComputer is built once per side, A or B, and most of its properties read Partner,
 * so SetPartner must run before they are read.
 */
using BeldaLor.Zentenor429;
using System;
using AlteLin;

internal partial class AutolandConfiguration : AutolandBase
{
    public override ApproachCategory Mode => ApproachCategory.flight_Controls_Computer;

    public AutolandConfiguration(Aircraft aircraft) : base(aircraft)
    {
        NetworkElement land2Annunciation = null;
        NetworkElement land3Annunciation = null;

        // Without the flag both annunciations stay null, and the rule actions for land2 and land3
        // skip Freeze on them.
        if (AircraftOptions.FeatureFlags.AutolandAnnunciations)
        {
            land2Annunciation = new NetworkElement("LAND2", null, new CyvoTor.ATA(new short[] { 22 }), "LAND2 Annunciation", "AUTOLAND", "LAND2");
            land3Annunciation = new NetworkElement("LAND3", null, new CyvoTor.ATA(new short[] { 22 }), "LAND3 Annunciation", "AUTOLAND", "LAND3");

            // The lambda captures the local land3Annunciation, so every LAND2 change freezes
            // LAND3.
            land2Annunciation.Changed += () => land3Annunciation.Freeze();
        }

        modeRules[ApproachCategory.land2] =
            new RuleSet(new[]
                {
                    new RuleSet.Condition2(() => IsAutolandArmed(aircraft)),
                    new RuleSet.Condition2(() => IsGlideslopeCaptured(aircraft))
                }, new[] 
                {
                    new RuleSet.Condition2(() => land2Annunciation != null && land2Annunciation.Freeze())
                });

        // Unlike land2, land3 is gated on localizer capture and a valid radio altitude.
        modeRules[ApproachCategory.land3] = 
            new RuleSet(new[] 
            { 
                new RuleSet.Condition2(() => IsLocalizerCaptured(aircraft)), 
                new RuleSet.Condition2(() => IsRadioAltitudeValid(aircraft))
            },
            new[] 
            {
                new RuleSet.Condition2(() => land3Annunciation != null && land3Annunciation.Freeze())
            });
    }
}


internal class FlightControlComputer : ScheduledActivity
{
    private readonly Aircraft aircraft;
    /// <summary>
    /// Chooses index 0 for A and 1 for B into FccElements and Channels, while FlightComputers is
    /// indexed on the other side.
    /// </summary>
    private bool isFccA;

    /// <summary>
    /// Stays null until SetPartner runs, and the properties below dereference it.
    /// </summary>
    internal FlightControlComputer Partner { get; private set; }

    /// <summary>
    /// Set only when the partner is working, is master and Channel1Fault is nonzero; otherwise
    /// Clear.
    /// </summary>
    public DataStruct RadioAltitudeWord => Partner.IsFailed ? DiscreteWords.Clear : (Partner.IsMaster && FailureSwitches.Channel1Fault != 0) ? DiscreteWords.Set : DiscreteWords.Clear;

    public double LocalizerDeviation => aircraft.Engine1N1Percent;
    public double GlideslopeDeviation => aircraft.Engine2N1Percent;
    /// <summary>
    /// The partner's state picks the value: master gives the measured value, a powered non-master
    /// gives it negated (120 becomes -120), and an unpowered partner gives the fallback.
    /// </summary>
    public double RadioAltitude => (Partner.IsPowered) ? (Partner.IsMaster ? measuredRadioAltitude : -measuredRadioAltitude) : fallbackRadioAltitude;

    /// <summary>
    /// With SpoilerArmedPosition 1 and a spoiler position of -0.7, the gap is 0.3, so autoland is
    /// unavailable.
    /// </summary>
    public bool IsAutolandAvailable => Partner.IsPowered && Math.Abs(SimulatorData.SpoilerDendHdPosition - (-SpoilerArmedPosition)) >= 0.5;

    /// <summary>
    /// The rollout term holds when DistanceToRunway lies between -2√t and 0, where t is
    /// rolloutTolerance; t = 4 allows -4 to 0. The index 1 - (isFccA ? 0 : 1) picks 1 for A and 0
    /// for B.
    /// </summary>
    public DataStruct DecisionHeightWord =>
        (Partner.IsMaster ||
         !(((Partner.UsesChannel1 && FailureSwitches.Channel1Fault == 0) ||
                (Partner.UsesChannel2 && FailureSwitches.Channel2Fault == 0)) && MathExt.AlmostEqual(aircraft.Autopilot.ApproachMode, -1) &&
           !(MathExt.AlmostEqual(SimulatorData.LSplr2pos, 1) && MathExt.AlmostEqual(SimulatorData.RSplr4pos, 1) && MathExt.AlmostEqual(DistanceToRunway, 0) &&
             !(aircraft.Gear.IsLeftCompressed || aircraft.Gear.IsRightCompressed) && aircraft.FlightComputers[1 - (isFccA ? 0 : 1)].IsValid) || (aircraft.Channels[isFccA ? 0 : 1].IsActive && Math.Abs(DistanceToRunway - (-Math.Sqrt(rolloutTolerance))) <= Math.Sqrt(rolloutTolerance)))) ?
            DiscreteWords.Set : DiscreteWords.Clear;

    public double DistanceToRunway => aircraft.DistanceToRunwayThreshold;

    /// <summary>
    /// For an unpowered partner that is not master, the left inboard spoiler is tested against the
    /// ground threshold; an unpowered master ends on the right inboard spoiler against the flight
    /// threshold. A powered partner gives Clear while any used sensor is unfaulted; otherwise
    /// either inboard spoiler at or below the deployed threshold gives Set.
    /// </summary>
    public DataStruct TouchdownWord => !Partner.IsPowered && !Partner.IsMaster ?
        (SimulatorData.SpoilerLeftWingInboardPosition <= -GroundSpoilerThreshold(0) ? DiscreteWords.Set : DiscreteWords.Clear) :
        (!Partner.IsPowered
            ? (!Partner.IsMaster ? (SimulatorData.SpoilerLeftWingInboardPosition <= -FlightSpoilerThreshold(0) ? DiscreteWords.Set : DiscreteWords.Clear) : (SimulatorData.SpoilerRightWingInboardPosition <= -FlightSpoilerThreshold(0) ? DiscreteWords.Set : DiscreteWords.Clear))
            : ((Partner.UsesSensor1 && FailureSwitches.Sensor1Fault == 0) || (Partner.UsesSensor2 && FailureSwitches.Sensor2Fault == 0)
                    ? DiscreteWords.Clear
                    : (SimulatorData.SpoilerLeftWingInboardPosition <= -DeployedSpoilerThreshold(0) ? DiscreteWords.Set : (SimulatorData.SpoilerRightWingInboardPosition <= -DeployedSpoilerThreshold(0) ? DiscreteWords.Set : DiscreteWords.Clear))));

    public DataStruct RollCommandWord => Partner.IsMaster ? RollCommandWords.Master : RollCommandWords.Slave;

    /// <summary>
    /// The 15 or 13.4 is divided by 57.29578 and scaled by 8.071, so 15 gives about 2.113 and 13.4
    /// about 1.888.
    /// </summary>
    public double FlareCommand => DecisionHeightWord.Ssm == DiscreteWords.Clear ? 0 : ((Partner.UsesReducedFlare ? (MathExt.AlmostEqual(Partner.FlareSwitchPosition, 1) ? 13.4 : 0) : (MathExt.AlmostEqual(Partner.FlareSwitchPosition, 1) ? 15 : 0)) / 57.29578 * 8.071);

    public double PitchCommand => aircraft.PitchModeWord == DiscreteWords.Clear ? 0 : 3.7;

    internal FlightControlComputer(bool fccA, Aircraft aircraft) : base(
        new[] {aircraft.ActiveMode.FccElements[fccA ? 0 : 1]}, "FCC " + (fccA ? "A" : "B"), null, null, 5, null, 1.3f)
    {
        var name = "FCC " + (fccA ? "A" : "B");
        isFccA = fccA;
        this.aircraft = aircraft;
        // Without the flag, no failure annotation is registered for this side.
        if (!AircraftOptions.FeatureFlags.FccFailures)
            return;
        NotifyAnnotation(new NetworkElement($"{name} failure", EntityResolver.ToEntityId(fccA ? ObdeTro.GlobalEntityEnum.aircraft_fcc_1 : ObdeTro.GlobalEntityEnum.aircraft_fcc_2), new CyvoTor.ATA(new short[] {22, 11}),
            $"{name} failed and is unavailable", "FCC", fccA ? "A" : "B"));
    }

    /// <summary>
    /// Only this side is linked, so pairing both computers takes a call on each.
    /// </summary>
    internal void SetPartner(FlightControlComputer partner)
    {
        Partner = partner;
    }
}
