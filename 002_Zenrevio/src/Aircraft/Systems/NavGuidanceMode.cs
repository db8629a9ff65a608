/*
 * Guidance choices numbered from NONE (0) to right-hand intercept vectors (4).
 */
namespace Aircraft_Systems
{
    internal enum NavGuidanceMode
    {
        NONE,
        OWNNAV,
        VECTORS_ROUTE,
        VECTORS_INTERCEPT_LEFT,
        VECTORS_INTERCEPT_RIGHT
    }
}
