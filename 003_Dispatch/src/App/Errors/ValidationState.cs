/*
 * Three states; a default-initialized value is Initializing, which is 0.
 */
namespace App.Errors
{
    enum ValidationState
    {
        Initializing,
        Error,
        Valid
    }
}
