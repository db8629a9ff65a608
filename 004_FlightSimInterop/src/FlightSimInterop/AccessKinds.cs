/*
 * Flag set of access kinds whose bits combine with bitwise OR.
 */
namespace FlightSimInterop
{
    using System;

    [Flags]
    internal enum AccessKinds
    {
        /// <summary>
        /// Default is 7, that is Access, Assign and InstantiatedWithFixedConstructorSignature
        /// together, and leaves out bit 8.
        /// </summary>
        Default = 7,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8
    }
}
