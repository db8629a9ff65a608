/*
 * Possible answers to an offer, implicitly numbered 0 to 4.
 */
namespace Dispatch
{
    internal enum OfferResponse
    {
        Accepted,
        Declined,
        Postponed,
        NotAvailable,
        DecliningPermanently
    }
}
