/*
 * Defines a device session that connects, reads its status as text and sends string messages, with
 * TrySend reporting the outcome as a bool.
 */
namespace AircraftSystems
{
    public interface IDeviceSession2
    {        
        void Connect();
        string ReadStatus();
        bool TrySend(string message);
    }
}
