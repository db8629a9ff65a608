/*
 * Casing styles with explicit values 0 to 3; AsIs, being zero, is the default.
 */
namespace FlightSimInterop
{
#pragma warning disable 649

#pragma warning disable 169

    internal enum NameCasing
    {
        AsIs = 0,
        CamelCase = 1,
        LowerCase = 2,
        PascalCase = 3
    }
#pragma warning restore 169

#pragma warning restore 649

}
