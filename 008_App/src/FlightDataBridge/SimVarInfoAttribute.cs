using System;

/// <summary>
/// Names the simulation variable and unit that a field of a SimConnect data struct is read as (called SimVar and
/// SimVarInfo in the builds of 008; one attribute).
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
internal class SimVarInfoAttribute : Attribute
{
    public readonly string Name;
    public readonly string Units;

    public SimVarInfoAttribute(string name, string units)
    {
        Name = name;
        Units = units;
    }
}
