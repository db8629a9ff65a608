/*
 * Eight FMC text colors, White = 0 through Red = 7.
 */
namespace ZenreVio.Shared.Remoting
{
    internal enum FMCColorEnum
    {
        White,
        Amber,
        Green,
        Cyan,
        Compound,
        Yellow,
        Magenta,
        Red
    }
}
