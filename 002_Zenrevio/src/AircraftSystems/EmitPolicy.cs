/*
 * Three emit choices ordered by value; Default and Never both equal 0, so they compare equal and
 * cannot be told apart at run time.
 */
namespace AircraftSystems
{
    internal enum EmitPolicy
    {
        Always = 2,
        AsNecessary = 1,
        Default = 0,
        Never = 0
    }
}
