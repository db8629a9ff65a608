/*
 * Controls a device through configure, apply, start and halt calls, plus an enabled switch.
 * CheckState returns a nullable bool, so callers must handle null.
 */
namespace Annotations {
    internal interface IDeviceController {
        void Configure(DeviceConfig config, DeviceSettings settings);
        void Apply(DeviceCommand command);
        void Start();
        void Halt();
        bool IsEnabled();
        void SetEnabled(bool enabled);
        bool? CheckState(bool value);
    }
}
