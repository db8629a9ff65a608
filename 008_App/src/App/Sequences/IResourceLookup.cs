/*
 * Checks for a named resource and names one per aircraft model level.
 */
namespace App.Sequences
{
    internal interface IResourceLookup
    {
        bool HasResource(string name);

        string GetResourceName(AircraftModelLevel level);
    }
}
