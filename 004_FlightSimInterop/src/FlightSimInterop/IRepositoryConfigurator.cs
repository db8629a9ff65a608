/*
 * Contract that configures a given ILoggerRepository and can later shut down.
 */
namespace FlightSimInterop
{
    internal interface IRepositoryConfigurator
    {
        void Configure(ILoggerRepository p0);

        void Shutdown();
    }
}
