/*
 * Boolean status checks: connection overall or per channel, support, stairs and availability.
 */
namespace AlteLin
{
    public interface IStatusSource
    {
        bool IsConnected();

        bool IsConnected(int channel);

        bool IsSupported();

        bool IsStairsConnected();

        bool IsAvailable();
    }
}
