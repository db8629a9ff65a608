/*
 * Lists the attributes of some member, either all of them or only one type, optionally including
 * inherited ones.
 */
using System;
using System.Collections.Generic;

namespace App.Codec
{
    internal interface IAttributeProvider
    {
        IList<Attribute> GetAttributes(bool inherit);
        IList<Attribute> GetAttributes(Type attributeType, bool inherit);
    }
}
