/*
 * Validation states: Initializing is 0, followed by Error and Valid.
 */
namespace App.Codec
{
    internal enum ValidationState
    {
        Initializing = 0,
        Error = 1,
        Valid = 2,
    }
}
