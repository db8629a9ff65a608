/*
 * Forward-only iteration shaped like IEnumerator<T>, but without Reset or Dispose.
 */
namespace App.Codec
{
    internal interface IChunkEnumerator<T0>
    {
        T0 Current { get; }
        bool MoveNext();
    }
}
