/*
 * Unit symbol strings as compile-time constants; micro is written as the ASCII letter u.
 */
namespace Dispatch
{
    struct UnitSymbols
    {
        public const string SecondSymbol = "s";
        public const string MicroSymbol = "u";
    }
}
