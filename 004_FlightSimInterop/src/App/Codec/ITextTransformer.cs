/*
 * A text transformer with an Initialize step and paired Encode and Decode string methods.
 */
namespace App.Codec
{
    interface ITextTransformer
    {
        void
        Initialize();
        string
        Encode(
            string text
        );
        string
        Decode(
            string text
        );
    }
}
