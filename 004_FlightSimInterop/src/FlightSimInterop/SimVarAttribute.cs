using System;

namespace FlightSimInterop
{
    /// <summary>
    /// Names the simulator variable, and its units, that a field of a SimConnect data struct is read as
    /// (the structs name it SimVar, Measure or UnitAttribute).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal sealed class SimVarAttribute : Attribute
    {
        public readonly string Name;
        public readonly string Units;

        public SimVarAttribute(string name, string units)
        {
            Name = name;
            Units = units;
        }
    }
}
