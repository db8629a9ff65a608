/*
 * Flags enum where Default and Itself are both 1, and WithMembers (3) is Itself | Members.
 */
using System;

namespace Annotations
{
    [Flags]
    internal enum MemberScope
    {
        Default = 1,
        Itself = 1,
        Members = 2,
        WithMembers = 3,
    }
}
