/*
 * Default and Itself share the value 1, and WithMembers (3) equals Itself | Members.
 */
using System;

namespace Annotations {
    [Flags]
    internal enum MemberScope
    {
        Default = 1,
        Itself = 1,
        Members = 2,
        WithMembers = 3,
    }
}
