/*
 * Holds two single-letter unit suffix strings as constants; the struct declares no instance
 * fields.
 */
namespace AircraftSystems
{
    internal struct UnitSuffixes
    {
        // ================ Fields ================ //

        public const string SecondUnit = "s";
        public const string MicrosecondUnit = "u";

        // ================ Fields ================ //
    }
}
