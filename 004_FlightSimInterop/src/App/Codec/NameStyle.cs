/*
 * Naming styles; AsIs is zero and so is the default value.
 */
namespace App.Codec
{
    enum NameStyle
    {
        AsIs,
        CamelCase,
        LowerCase,
        PascalCase
    }
}
