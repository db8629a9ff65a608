/*
 * Invitation reply codes, from Accepted (0) to DecliningPermanently (4).
 */
namespace AircraftSystems {
    internal enum InvitationResponse : int {
        Accepted = 0,
        Declined = 1,
        Postponed = 2,
        NotAvailable = 3,
        DecliningPermanently = 4,
    }
}
