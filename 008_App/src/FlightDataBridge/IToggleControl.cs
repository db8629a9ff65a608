/*
 * Toggle control with an attach and detach lifecycle, start and stop, and an active state.
 */
namespace FlightDataBridge {
    internal interface IToggleControl {
        void Attach(McpPanelCallback callback, FlightDataClient client);
        void Detach(ControlPanel panel);

        void Start();

        void Stop();

        bool IsActive();

        void SetActive(bool active);

        /// <summary>
        /// The nullable return lets a toggle attempt report a third outcome besides true or false.
        /// </summary>
        bool? TryToggle(bool value);
    }
}
