/*
 * Contract with start and stop calls, input event handling, and matching by source and name.
 */
namespace FlightSimInterop
{
    internal interface ICommandHandler
    {
        void Start();

        void Handle(InputEventData inputEvent);

        void Stop();

        bool Matches(InputSource source, string name);
    }
}
