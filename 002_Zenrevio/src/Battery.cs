/*
 * Models a battery element with a fixed base value of 30 and fixed geographic latitude of 24, and
 * registers a depletion annotation under its own name when constructed. Longitude is taken from
 * GetCellCount, and the standby flag and bus indicator are stored from the constructor and SetBus.
 */
using System;
using AlteLin;

internal partial class Battery : Element, IGeoCoordinates
{
    private bool standby;

    private ToggleIndicator indicator;

    /// <summary>
    /// Overloaded only when current is strictly above 200, so the starting current of 25 reads as
    /// not overloaded.
    /// </summary>
    public bool IsOverloaded => current > 200;

    public bool IsConnected => true;

    public override double GetBaseValue()
    {
        return 30.0;
    }

    private int current = 25;

    internal double efficiency = 1.0;

    public Battery(string name, bool isStandby = false)
        : base(name)
    {
        standby = isStandby;
        // Each new battery registers one annotation whose message is built from its name, for
        // example "B1 has been depleted and cannot provide any power."
        NotifyAnnotation(new NetworkElement(name, null, new CyvoTor.ATA(new short[] { 24 }), name + " has been depleted and cannot provide any power.", "Battery", name, Array.Empty<ElementCondition>()));
    }

    public double GetLatitude()
    {
        return 24.0;
    }

    public double GetLongitude()
    {
        return GetCellCount();
    }

    internal void SetBus(ToggleIndicator toggleIndicator)
    {
        indicator = toggleIndicator;
    }
}
