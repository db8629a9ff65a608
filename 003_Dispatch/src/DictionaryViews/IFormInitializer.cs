/*
 * Declares a single parameterless Initialize call.
 */
namespace DictionaryViews
{
    internal interface IFormInitializer
    {
        void Initialize();
    }
}
