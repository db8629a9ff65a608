/*
 * Tests a T1 value and returns true when it matches.
 */
namespace Annotations
{
    internal interface IMatcher<T0, T1>
    {
        bool Matches(T1 p0);
    }
}
