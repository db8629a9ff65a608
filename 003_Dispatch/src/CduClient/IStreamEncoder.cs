/*
 * A chain link that can copy to another link and encode text to a string.
 */
namespace CduClient
{
    internal interface IStreamEncoder : IChainLink
    {
        void CopyTo(IChainLink target);

        string EncodeText(string text);
    }
}
