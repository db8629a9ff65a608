/*
 * Three ways of handling date values, with None as the zero default.
 */
namespace App.Naming
{
    internal enum DateHandling
    {
        None = 0,
        DateTime = 1,
        DateTimeOffset = 2,
    }
}
