/*
 * Exposes one parameterless Update operation for the types that implement it.
 */
namespace App.Codec
{
    interface IUpdatable
    {
        void
        Update();
    }
}
