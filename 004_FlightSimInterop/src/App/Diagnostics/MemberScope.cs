using System;
namespace App.Diagnostics
{
    /// <summary>
    /// Default refers to Itself before it is declared, which C# allows, so Default equals 1.
    /// </summary>
    [Flags]
    internal enum MemberScope
    {
        Default = Itself,
        Itself = 1,
        Members = 2,
        /// <summary>
        /// Equals 3, which means the item and its members.
        /// </summary>
        WithMembers = Itself | Members,
    }
}
