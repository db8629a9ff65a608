/*
 * Callback signature receiving a DataPacket together with an unsigned value named cbData.
 */
namespace FlightSimBridge
{
    public delegate void DataReceivedDelegate(DataPacket pData, uint cbData);
}
