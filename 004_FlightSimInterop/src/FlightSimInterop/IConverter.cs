/*
 * Contract that turns a logger hierarchy and a name into a ScopeNode.
 */
namespace FlightSimInterop
{
    using System;

    internal interface IConverter
    {
        ScopeNode Convert(ILoggerHierarchy hierarchy, string name);
    }
}
