/*
 * Lists seven approach or landing categories with fixed values 0 through 6, so stored numbers keep
 * their meaning.
 */
namespace FlightSimInterop
{
    internal enum ApproachCategory
    {
        cat1 = 0,
        cat2 = 1,
        cat3_single = 2,
        cat3_dual = 3,
        no_autoland = 4,
        land2 = 5,
        land3 = 6,
    }
}
