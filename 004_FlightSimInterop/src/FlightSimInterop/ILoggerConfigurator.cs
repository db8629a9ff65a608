/*
 * Configure receives an ILogRepository to set up; Shutdown takes no arguments.
 */
namespace FlightSimInterop
{
    internal interface ILoggerConfigurator
    {
        void Configure(ILogRepository repository);

        void Shutdown();
    }
}
