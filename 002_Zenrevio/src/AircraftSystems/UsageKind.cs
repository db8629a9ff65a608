/*
 * Bit flags that can be combined.
 */
namespace AircraftSystems
{
    using System;

    [Flags]
    internal enum UsageKind
    {
        /// <summary>
        /// Default is Access, Assign and fixed-signature instantiation combined: 1 | 2 | 4 = 7,
        /// leaving out the 8 flag.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

        Access = 1,

        Assign = 2,

        InstantiatedWithFixedConstructorSignature = 4,

        InstantiatedNoFixedConstructorSignature = 8,
    }
}
