/*
 * Adds attaching another ILinkable and resolving a name to a string.
 */
namespace DictionaryViews
{
    internal interface ILinkableNamed : ILinkable
    {
        void Attach(ILinkable other);
        string ResolveName(string name);
    }
}
