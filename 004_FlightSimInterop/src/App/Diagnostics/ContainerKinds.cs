using System;
namespace App.Diagnostics
{
    /// <summary>
    /// Auto (4) is a separate bit and is not part of All, which is 3.
    /// </summary>
    [Flags]
    public enum ContainerKinds
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = Objects | Arrays,
        Auto = 4
    }
}
