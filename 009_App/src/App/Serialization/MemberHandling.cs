/*
 * Flags; IgnoreAndPopulate equals 3, and Include (0) passes every HasFlag check.
 */
using System;
namespace App.Serialization
{
    using System;

    [Flags]
    enum MemberHandling
    {
        Include = 0,
        Ignore = 1,
        Populate = 2,
        IgnoreAndPopulate = Ignore | Populate,
    }
}
