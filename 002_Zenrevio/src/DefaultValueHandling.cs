/*
 * Flags for default values; IgnoreAndPopulate combines both bits (1 | 2 = 3).
 */
using System;

[Flags]
public enum DefaultValueHandling
{
    Include = 0,
    Ignore = 1,
    Populate = 2,
    IgnoreAndPopulate = Ignore | Populate
}
