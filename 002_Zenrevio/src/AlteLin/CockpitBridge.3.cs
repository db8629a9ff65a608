/*
 * Declares part of CockpitBridge, a class that implements panel-view, device-notifier,
 * hardware-provider, XML-configuration and hardware-session interfaces. This part defines the
 * PanelKind enum and two StdCall callback delegate types that native code can call. It also
 * defines a family of delegate signatures that take the bridge as their first argument, and three
 * small nested classes. Each nested class keeps public fields and sends its single check or action
 * to a delegate that Module1.Invoke.Invoke returns for a fixed integer key. Callers must set those
 * fields before they call the method.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Linq;

using CyvoTor;

using BeldaLor;

using SharpDX.DirectInput;


namespace AlteLin
{
    class CockpitBridge : IPanelView, IDeviceNotifier, IHardwareProvider, IXmlConfigurable2, IHardwareSession
    {
        public enum PanelKind
        {
            Generic,
            RMP
        }
        /// <summary>
        /// UnmanagedFunctionPointer with StdCall lets instances of this delegate be marshaled as
        /// native stdcall function pointers. By default the bool return is marshaled as a four-byte
        /// Win32 BOOL.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate bool DeviceChangeCallback(
        int action
        );
        /// <summary>
        /// Uses the same calling convention as DeviceChangeCallback. Native code passes the
        /// session, switch number and direction as plain ints.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate bool SwitchCallback(
        int session,
        int switchNumber,
        int direction
        );
        /// <summary>
        /// These delegate types take the bridge as an explicit first argument, so a method body
        /// held elsewhere can act on a particular CockpitBridge instance. The bool? and int?
        /// returns allow a null result.
        /// </summary>
        delegate List<DeviceNode> ElementListGetter(CockpitBridge bridge);
        delegate void InitializeHandler(CockpitBridge bridge);
        delegate void ResetHandler(CockpitBridge bridge);
        delegate void StartHandler(CockpitBridge bridge);
        delegate bool IsEnabledQuery(CockpitBridge bridge, int index);
        delegate bool TryApplySwitch(CockpitBridge bridge, int session, int switchNumber, int direction);
        delegate bool? ReadHardwareState(CockpitBridge bridge, HardwareAddress address);
        delegate void IndicatorStateSetter(CockpitBridge bridge, HardwareAddress address, IndicatorState state, IndicatorColor color);
        delegate void IndicatorFlagSetter(CockpitBridge bridge, HardwareAddress address, bool value);
        delegate void IndicatorValueSetter(CockpitBridge bridge, HardwareAddress address, double value);
        delegate IEnumerable<string> ListNames(CockpitBridge bridge);
        delegate void Connect(CockpitBridge bridge);
        delegate void Disconnect(CockpitBridge bridge);
        delegate IEnumerable<HardwareAddress> AddressListProvider(CockpitBridge bridge);
        delegate int? EntityValueReader(CockpitBridge bridge, GlobalEntityId entity);
        delegate void EntityStateSetter(CockpitBridge bridge, GlobalEntityId entity, IndicatorState state);
        delegate void EntityFlagSetter(CockpitBridge bridge, GlobalEntityId entity, bool value);
        delegate void EntityValueSetter(CockpitBridge bridge, GlobalEntityId entity, double value);
        /// <summary>
        /// LoadXmlElement and GetRadioLabel are the only signatures here that take no bridge
        /// argument.
        /// </summary>
        delegate XElement LoadXmlElement(string name);
        delegate void ApplyXmlElement(CockpitBridge bridge, XElement element);
        delegate string GetRadioLabel(RadioIDEnum radio, int index);
        delegate string[] ConfigNamesProvider(CockpitBridge bridge);
        delegate void ApplyLabels(CockpitBridge bridge, string[] labels);
        /// <summary>
        /// Holds a name, an active flag and an index. A caller fills these fields and then passes
        /// DeviceNode values to Evaluate or Apply, which makes the class usable as a predicate or
        /// action over nodes.
        /// </summary>
        private sealed class PanelStateContext
        {
            public string Name;
            public bool IsActive;
            public int Index;
            /// <summary>
            /// NoInlining keeps this empty constructor as a separate call that the JIT will not
            /// fold into its callers.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public PanelStateContext()
            {
            }
            /// <summary>
            /// Gets a delegate from Module1.Invoke.Invoke with a fixed key, casts it to
            /// PanelStateQuery and calls it with this context and the node. If the lookup returns
            /// an object of another type, the cast throws InvalidCastException.
            /// </summary>
            internal bool Evaluate(DeviceNode x)
            {
                try
                {
                    return ((PanelStateQuery)Module1.Invoke.Invoke(11973))(this, x);
                }
                catch
                {
                    // A bare throw rethrows the same exception with its original stack trace, so
                    // this try/catch adds no handling of its own.
                    throw;
                }
            }
            /// <summary>
            /// Works like Evaluate, but goes through PanelStateUpdate under its own key and returns
            /// nothing.
            /// </summary>
            internal void Apply(DeviceNode x)
            {
                try
                {
                    ((PanelStateUpdate)Module1.Invoke.Invoke(11974))(this, x);
                }
                catch
                {
                    throw;
                }
            }
            private delegate bool PanelStateQuery(PanelStateContext context, DeviceNode node);
            private delegate void PanelStateUpdate(PanelStateContext context, DeviceNode node);
        }
        /// <summary>
        /// Captures one element name. Matches has a single XElement parameter, so it can serve
        /// directly as a filter, for example elements.Where(filter.Matches).
        /// </summary>
        private sealed class ElementFilter
        {
            public string ElementName;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ElementFilter()
            {
            }
            internal bool Matches(XElement x)
            {
                try
                {
                    return ((ElementFilterHandler)Module1.Invoke.Invoke(11971))(this, x);
                }
                catch
                {
                    throw;
                }
            }
            private delegate bool ElementFilterHandler(ElementFilter filter, XElement element);
        }
        /// <summary>
        /// Works like ElementFilter, except that it captures a DeviceNode instead of a name and
        /// tests XElement values against it.
        /// </summary>
        private sealed class PanelElementFilter
        {
            public CockpitBridge.DeviceNode Element;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public PanelElementFilter()
            {
            }
            internal bool MatchesPanel(XElement x)
            {
                try
                {
                    return ((PanelElementFilterHandler)Module1.Invoke.Invoke(11972))(this, x);
                }
                catch
                {
                    throw;
                }
            }
            private delegate bool PanelElementFilterHandler(PanelElementFilter filter, XElement element);
        }
        /// <summary>
        /// Minimal node contract: a readable name and a setter that takes a bool state together
        /// with an int index.
        /// </summary>
        public interface DeviceNode
        {
            string Name { get; }
            void SetIndicatorState(bool state, int index);
        }
    }
}
