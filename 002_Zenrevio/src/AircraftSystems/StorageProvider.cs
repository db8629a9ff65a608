/*
 * Three storage backends; GENERIC_V2 is zero and so the default value.
 */
namespace AircraftSystems
{
    public enum StorageProvider
    {
        GENERIC_V2,
        AWS,
        RDOnly
    }
}
