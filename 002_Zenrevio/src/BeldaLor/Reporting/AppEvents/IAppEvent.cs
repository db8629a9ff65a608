/*
 * Application events expose only a read-only Type string.
 */
namespace BeldaLor.Reporting.AppEvents
{
    public interface IAppEvent
    {
        string Type { get; }
    }
}
