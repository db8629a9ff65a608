/*
 * Two-level enum selecting simple or full detail; Simple is zero.
 */
namespace Dispatch
{
    public enum DetailLevel
    {
        Simple,
        Full
    }
}
