/*
 * Flag set in which All (3) equals Objects | Arrays, and Auto is a separate bit (4).
 */
using System;

[Flags]
public enum JsonSerializeOptions
{
    None = 0,
    Objects = 1,
    Arrays = 2,
    All = 3,
    Auto = 4,
}
