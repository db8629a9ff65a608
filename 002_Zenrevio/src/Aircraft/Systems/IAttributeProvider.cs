/*
 * Returns attribute lists, either unfiltered or filtered by a given Type.
 */
using System;
using System.Collections.Generic;

namespace Aircraft_Systems
{
    internal interface IAttributeProvider
    {
        IList<Attribute> GetAttributes(bool p0);
        IList<Attribute> GetAttributes(Type p0, bool p1);
    }
}
