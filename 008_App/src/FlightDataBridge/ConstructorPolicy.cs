/*
 * Chooses between the default constructor rule and also allowing a non-public default constructor.
 */
namespace FlightDataBridge {
    internal enum ConstructorPolicy {
        Default,
        AllowNonPublicDefaultConstructor,
    }
}
