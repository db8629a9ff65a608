/*
 * Choices for handling a reference loop; Error is 0, the default.
 */
namespace App.Sequences
{
    internal enum ReferenceLoopHandling
    {
        Error,
        Ignore,
        Serialize
    }
}
