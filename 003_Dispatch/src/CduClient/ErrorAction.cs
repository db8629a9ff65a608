/*
 * Picks whether an error is ignored or raised; Ignore is the default.
 */
namespace CduClient
{
    internal enum ErrorAction
    {
        Ignore,
        Error
    }
}
