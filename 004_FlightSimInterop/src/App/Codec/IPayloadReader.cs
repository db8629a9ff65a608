/*
 * Reads a value of any requested type T0 from a PayloadSource.
 */
namespace App.Codec
{
    internal interface IPayloadReader
    {
        T0 Read<T0>(PayloadSource source);
    }
}
