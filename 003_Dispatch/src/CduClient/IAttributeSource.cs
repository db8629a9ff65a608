/*
 * Returns attributes as lists, either all of them or filtered by type, each with an inherit flag.
 */
using System;
using System.Collections.Generic;

namespace CduClient
{
    internal interface IAttributeSource
    {
        IList<Attribute> GetAttributes(bool inherit);

        IList<Attribute> GetAttributes(Type attributeType, bool inherit);
    }
}
