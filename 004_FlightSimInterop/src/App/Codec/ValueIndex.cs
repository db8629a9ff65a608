/*
 * Answers whether a given value of type TValue is present.
 */
namespace App.Codec
{
    interface ValueIndex<TKey, TValue>
    {
        bool
        Contains(
            TValue value
        );
    }
}
