/*
 * Callback shape that receives a ReceivedData value together with a uint named cbData.
 */
namespace AircraftSystems
{
    public delegate void DataReceivedHandler(ReceivedData pData, uint cbData);
}
