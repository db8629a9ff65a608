/*
 * Two ways to treat default constructors; the second also permits non-public ones.
 */
namespace App.Sequences
{
    internal enum ConstructorHandling
    {
        Default,
        AllowNonPublicDefaultConstructor
    }
}
