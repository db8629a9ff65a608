/*
 * Attribute lookup contract that returns either all attributes or only those of one type, with
 * inherited ones optionally included.
 */
namespace FlightSimInterop
{
    using System;
    using System.Collections.Generic;

    internal interface IAttributeProvider
    {
        IList<Attribute> GetAttributes(bool inherit);
        IList<Attribute> GetAttributes(Type attributeType, bool inherit);
    }
}
