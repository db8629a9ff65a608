/*
 * Numbers six set-combining operations from 0 to 5, starting with Replace.
 */
namespace AircraftSystems
{
    public enum SetOperation
    {
        Replace = 0,
        Intersect = 1,
        Union = 2,
        Xor = 3,
        Exclude = 4,
        Complement = 5
    }
}
