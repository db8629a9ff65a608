/*
 * Three member-selection modes; OptOut is zero and so the default value.
 */
namespace AircraftSystems
{
    internal enum MemberSelectionMode
    {
        OptOut,
        OptIn,
        Fields
    }
}
