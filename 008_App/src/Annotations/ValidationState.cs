/*
 * Validation states; Initializing is zero, so it is the default.
 */
namespace Annotations {
    internal enum ValidationState {
        Initializing,
        Error,
        Valid
    }
}
