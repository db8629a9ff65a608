/*
 * Four navaid kinds, with VOR first as the zero default.
 */
namespace Aircraft_Systems
{
    internal enum NavaidType
    {
        VOR,
        ADF,
        Locator,
        ILS
    }
}
