/*
 * Holds two const suffix strings, "s" and "u", for string composition.
 */
namespace Annotations
{
    internal struct UnitSuffixes
    {
        public const string SecondsSuffix = "s";
        public const string UnsignedSuffix = "u";
    }
}
