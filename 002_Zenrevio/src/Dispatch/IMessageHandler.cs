/*
 * Handler contract taking a logger repository, plus a parameterless Reset.
 */
using AircraftSystems;
namespace Dispatch
{
    internal interface IMessageHandler
    {
        void Handle(ILoggerRepository repository);

        void Reset();
    }
}
