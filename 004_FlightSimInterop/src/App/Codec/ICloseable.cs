/*
 * Public contract for anything with one parameterless Close operation.
 */
namespace App.Codec
{
    public interface ICloseable
    {
        void
        Close();
    }
}
