/*
 * Tests a single TItem for a match and returns true when it matches.
 */
namespace App.Sequences
{
    internal interface IMatcher<TSource, TItem>
    {
        bool IsMatch(TItem item);
    }
}
