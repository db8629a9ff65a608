/*
 * Minimal contract that exposes a read-only name string.
 */
namespace App.Sequences
{
    internal interface INamed
    {
        string Name { get; }
    }
}
