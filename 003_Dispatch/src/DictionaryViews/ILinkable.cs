/*
 * Declares linking to another ILinkable and returning an ILinkable.
 */
namespace DictionaryViews
{
    internal interface ILinkable
    {
        ILinkable Link(ILinkable other);
    }
}
