/*
 * Declares a mapper that returns a MappedValue for a name within an ILogRepository.
 */
namespace FlightSimInterop
{
    internal interface IPropertyMapper
    {
        MappedValue Map(ILogRepository repository, string name);
    }
}
