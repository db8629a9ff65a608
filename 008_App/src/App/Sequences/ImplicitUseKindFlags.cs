/*
 * Combinable usage kinds. Default is Access, Assign and fixed-signature instantiation together, so
 * it equals 7 and excludes 8.
 */
using System;
namespace App.Sequences
{
    [Flags]
    internal enum ImplicitUseKindFlags
    {
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8
    }
}
