/*
 * A value type holding three string references, each null until it is assigned.
 */
namespace AircraftSystems
{
    internal struct DeviceInfo
    {
        // ================ Fields ================ //

        public string ProductName;
        public string ProductModel;
        public string ProductSerial;

        // ================ Fields ================ //
    }
}
