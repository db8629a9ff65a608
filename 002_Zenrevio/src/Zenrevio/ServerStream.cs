/*
 * Models external ground power as a supply element that adds 1000 to the supply while available.
 * Availability starts from whether the aircraft is on the ground. It can be set through the
 * SDK-bound control property or through PackageDesigner's InsertNode. Otherwise processState
 * drives it by scheduling connections and disconnections at randomised future wall-clock times. An
 * indicator registered in the constructor shows BRIGHT while power is available.
 */
using System;

using CyvoTor;
using BeldaLor;
using ObdeTro;


namespace ZenreVio
{
    sealed class ServerStream : CyvoTor.Element
    {
        [SDKBinding("groundservice.groundpower", "Electric ground service connection")]
        public bool control
        {
            get { return available; }
            set {
                // Connecting still requires aircraft.SplitPage to hold, with checkLightState
                // cleared first; disconnecting takes effect at once.
                if (value) {
                    checkLightState = false;
                    PrintCondition();
                }
                else {
                    available = false;
                }
            }
        }
        PathTree aircraft;
        internal CyvoTor.ISwitch groundCall;
        public ServerStream(PathTree ownerAircraft)
            : base(NetworkConverter.AttachTemplate(84804))
        {
            SDKBindingAttribute.registerHost(null, this);
            aircraft = ownerAircraft;
            groundCall = new Switch(NetworkConverter.AttachTemplate(84827), (GlobalEntityEnum)296, BeldaLor.Domain.Misc,
                NetworkConverter.AttachTemplate(20761),
                NetworkConverter.AttachTemplate(20768));
            available = ownerAircraft.onGround;
            new Indicator(NetworkConverter.AttachTemplate(84850), NetworkConverter.AttachTemplate(84885), (GlobalEntityEnum)95, BeldaLor.Domain.Electric, this, InsertPath);
        }
        internal bool available { get; set; }
        System.DateTime
            connectEvent,
            disconnectEvent;
        internal bool checkLightState;

        public override void processSupply()
        {
            if (!available)
                return;

            incSupply(1000.0);
            incSuppliers();
        }

        public override void processState()
        {
            if (groundCall.getState() == 1 && aircraft.SplitPage(checkLightState))
            {
                // Both event times start at DateTime.MinValue, the default, which marks nothing as
                // scheduled; a call while a connection is already scheduled or power is already
                // available is ignored.
                if (connectEvent == System.DateTime.MinValue && !available) {
                    // The delay is Next(50) plus 10 seconds, for example 30 s when Next returns
                    // 20.
                    connectEvent = System.DateTime.Now.AddSeconds(PathTree.parentVersion.Next(50) + 10);
                }
            }

            if (connectEvent != System.DateTime.MinValue && connectEvent.CompareTo(System.DateTime.Now) < 0) {
                connectEvent = System.DateTime.MinValue;
                // At the due time the connection is still refused if SplitPage no longer holds.
                if (aircraft.SplitPage(checkLightState))
                    available = true;
            }

            // While the call switch stays at 1, an established connection is followed by a
            // disconnect scheduled Next(20) plus 10 seconds later.
            if (groundCall.getState() == 1
            && disconnectEvent == System.DateTime.MinValue
            && available)
                disconnectEvent = System.DateTime.Now.AddSeconds(PathTree.parentVersion.Next(20) + 10);

            // Vital to check for not on ground when connected to ground power, this is unrealistic
            if (!aircraft.SplitPage(checkLightState) && disconnectEvent == System.DateTime.MinValue && available)
                disconnectEvent = System.DateTime.Now.AddSeconds(PathTree.parentVersion.Next(5) + 2);

            // A due disconnect clears availability whatever its cause, and the timer is then free
            // for a new schedule.
            if (disconnectEvent != System.DateTime.MinValue && disconnectEvent.CompareTo(System.DateTime.Now) < 0)
            {
                disconnectEvent = System.DateTime.MinValue;
                available = false;
            }
        }

        public override double getMaxPressure() { return 115.0; }

        public void PrintCondition()
        {
            if (aircraft.SplitPage(checkLightState))
                available = true;
        }

        CyvoTor.IndicatorState InsertPath()
        {
            if (available)
                return CyvoTor.IndicatorState.BRIGHT;
            else
                return CyvoTor.IndicatorState.OFF;
        }
    }
}
