/*
 * Default and Itself share 1; WithMembers combines Itself and Members.
 */
using System;

namespace App.Sequences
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
