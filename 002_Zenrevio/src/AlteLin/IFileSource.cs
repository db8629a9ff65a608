/*
 * Chainable source that registers a next link and maps a name to a string.
 */
namespace AlteLin
{
    interface IFileSource : IChainable
    {
        void Register(IChainable next);

        string ReadName(string name);
    }
}
