/*
 * Lets callers ask whether an object is active and deactivate it.
 */
namespace App.Codec
{
    interface IActivatable
    {
        bool IsActive();
        void
        Deactivate();
    }
}
