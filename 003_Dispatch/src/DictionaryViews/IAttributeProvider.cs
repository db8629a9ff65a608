/*
 * Declares attribute lookup, for all attributes or those of one type, with inherited ones
 * optionally included.
 */
using System;
using System.Collections.Generic;

namespace DictionaryViews
{
    internal interface IAttributeProvider
    {
        IList<Attribute> GetAttributes(bool inherit);
        IList<Attribute> GetAttributes(Type attributeType, bool inherit);
    }
}
