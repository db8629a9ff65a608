/*
 * Exposes one parameterless Refresh operation for the types that implement it.
 */
namespace App.Codec
{
    interface IRefreshable
    {
        void
        Refresh();
    }
}
