/*
 * Flag set in which Default is 7, the sum of Access, Assign and fixed-signature instantiation,
 * leaving out bit 8.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    using System;

    [Flags]
    internal enum ReflectionUsage
    {
        Default = 7,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8
    }
}
