/*
 * License tiers numbered from ACADEMIC at 0, with UNKNOWN declared last as 3.
 */
namespace FlightDataBridge {
    internal enum LicenseLevel {
        ACADEMIC,
        PROFESSIONAL,
        PROFESSIONAL_PLUS,
        UNKNOWN
    }
}
