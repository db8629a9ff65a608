/*
 * Chooses simple or full detail; Simple is zero, so it is the default.
 */
namespace CduClient
{
    internal enum DetailLevel
    {
        Simple,
        Full
    }
}
