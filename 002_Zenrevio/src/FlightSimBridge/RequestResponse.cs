/*
 * Possible answers to a request, from Accepted (0) to DecliningPermanently (4).
 */
namespace FlightSimBridge
{
    enum RequestResponse
    {
        Accepted,
        Declined,
        Postponed,
        NotAvailable,
        DecliningPermanently,
    }
}
