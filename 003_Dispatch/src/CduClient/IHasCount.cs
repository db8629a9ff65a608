/*
 * Exposes a single integer Count.
 */
using Microsoft.Win32;

namespace CduClient
{
    internal interface IHasCount
    {
        int Count { get; }
    }
}
