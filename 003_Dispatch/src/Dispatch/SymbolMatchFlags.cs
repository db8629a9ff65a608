/*
 * Values start at one, and HasSymbolAndMatch (3) equals HasSymbol | HasMatch.
 */
namespace Dispatch
{
    internal enum SymbolMatchFlags
    {
        HasSymbol = 1,
        HasMatch = 2,
        HasSymbolAndMatch = 3,
    }
}
