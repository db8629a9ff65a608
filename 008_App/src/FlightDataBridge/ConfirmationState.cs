/*
 * Confirmation state: no, requested or yes, numbered 0 to 2 by declaration order.
 */
namespace FlightDataBridge {
    internal enum ConfirmationState {
        NO,

        REQUEST,

        YES
    }
}
