/*
 * Attribute lookup contract; the second overload narrows the results by a Type, and both overloads
 * also take a bool.
 */
namespace AircraftSystems
{
    using System;
    using System.Collections.Generic;

    internal interface IAttributeProvider
    {
        IList<Attribute> GetAttributes(bool p0);
        IList<Attribute> GetAttributes(Type p0, bool p1);
    }
}
