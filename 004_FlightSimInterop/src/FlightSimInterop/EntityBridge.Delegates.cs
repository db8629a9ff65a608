/*
 * Declares the delegate signatures and a nested device interface used by the EntityBridge partial
 * class, which implements several panel, indicator, hardware and address interfaces. Most handlers
 * take the bridge as their first argument, so one handler can serve any bridge instance without
 * capturing it. The handlers cover hardware addresses, entity ids, XML configuration and labels.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using CyvoTor;
using BeldaLor;

namespace FlightSimInterop
{
    internal partial class EntityBridge : 
        IPanelControl, 
        IEntityIndicatorBus, 
        IHardwareController, 
        _GOm4lbDmSDr38AZcw1aGIngb0IU, 
        DriverWithAddresses
    {
        /// <summary>
        /// Lets an instance be handed to native code as a stdcall function pointer. The delegate
        /// must stay referenced from managed code while native code may call it, or the garbage
        /// collector can reclaim it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate bool NativeSwitchCallback(int session, int switchNumber, int direction);
        /// <summary>
        /// Pairs a readable label with lamp control addressed by an integer index.
        /// </summary>
        public interface IDeviceIdentity
        {
            string DeviceLabel { get; }
            void SetLamp(bool on, int index);
        }

        private delegate List<EntityBridge.IDeviceIdentity> GetDevicesHandler(EntityBridge bridge);
        private delegate void ResetHandler(EntityBridge bridge);
        private delegate void RefreshHandler(EntityBridge bridge);
        private delegate void ShutdownHandler(EntityBridge bridge);
        private delegate bool IsSwitchOnHandler(EntityBridge bridge, int switchNumber);
        /// <summary>
        /// Takes the same session, switch and direction arguments as NativeSwitchCallback, with the
        /// bridge added in front.
        /// </summary>
        private delegate bool SwitchChangeHandler(EntityBridge bridge, int session, int switchNumber, int direction);
        /// <summary>
        /// The nullable result allows a third outcome besides on and off.
        /// </summary>
        private delegate bool? GetInputStateHandler(EntityBridge bridge, HardwareAddress address);
        private delegate void SetIndicatorHandler(EntityBridge bridge, HardwareAddress address, IndicatorState state, IndicatorColor color);
        private delegate void SetOutputStateHandler(EntityBridge bridge, HardwareAddress address, bool value);
        private delegate void SetAnalogOutputHandler(EntityBridge bridge, HardwareAddress address, double value);
        private delegate IEnumerable<string> GetNamesHandler(EntityBridge bridge);
        private delegate void ConnectHandler(EntityBridge bridge);
        private delegate void DisconnectHandler(EntityBridge bridge);
        private delegate IEnumerable<HardwareAddress> GetAddressesHandler(EntityBridge bridge);
        private delegate int? GetEntityValueHandler(EntityBridge bridge, GlobalEntityId entityId);
        private delegate void SetEntityIndicatorHandler(EntityBridge bridge, GlobalEntityId entityId, IndicatorState state);
        private delegate void SetEntityBooleanHandler(EntityBridge bridge, GlobalEntityId entityId, bool value);
        private delegate void SetEntityAnalogHandler(EntityBridge bridge, GlobalEntityId entityId, double value);
        /// <summary>
        /// Unlike most handlers here, this one and GetRadioNameHandler take no bridge argument.
        /// </summary>
        private delegate XElement LoadXmlHandler(string path);
        private delegate void ApplyXmlHandler(EntityBridge bridge, XElement element);
        private delegate string GetRadioNameHandler(RadioIDEnum radio, int index);
        private delegate string[] GetLabelsHandler(EntityBridge bridge);
        private delegate void SetLabelsHandler(EntityBridge bridge, string[] labels);
    }
}
