/*
 * Exposes one call that returns the available CduPage objects as an array.
 */
namespace FlightSimBridge
{
    public interface ICduPageProvider
    {
        CduPage[] getCDUPage();
    }
}
