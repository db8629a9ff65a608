/*
 * Contract pairing an encoding of text with the matching decoding.
 */
namespace FlightSimInterop
{
    internal interface ITextTransformer
    {
        string Encode(string text);
        string Decode(string text);
    }
}
