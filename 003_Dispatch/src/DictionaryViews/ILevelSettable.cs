/*
 * Declares setting an integer level on an object.
 */
namespace DictionaryViews
{
    internal interface ILevelSettable
    {
        void SetLevel(int level);
    }
}
