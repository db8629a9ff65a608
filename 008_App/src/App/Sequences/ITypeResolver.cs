/*
 * Resolves a runtime Type to a _Ng4RcFEFAMdBH97W8daPvFipAbE through one Resolve call.
 */
using System;
namespace App.Sequences
{
    internal interface ITypeResolver
    {
        _Ng4RcFEFAMdBH97W8daPvFipAbE Resolve(Type type);
    }
}
