/*
 * Holds two one-letter string constants used as call tags.
 */
namespace App.Codec
{
    internal struct ApiCallTag
    {
        public const string Session = "s";

        public const string User = "u";
    }
}
