/*
 * Returns attribute lists, either all of them or only those of one given type, with an inherit
 * flag passed through.
 */
using System;
using System.Collections.Generic;

namespace FlightDataBridge {
    internal interface IAttributeProvider {
        IList<Attribute> GetAttributes(bool inherit);
        IList<Attribute> GetAttributesOfType(Type attributeType, bool inherit);
    }
}
