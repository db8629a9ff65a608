/*
 * Wraps a simulator connection built on FlightConnection, holding one private delegate per kind of
 * incoming data: system, object, frame and flight events, and client data. The public constructors
 * fix the simulator version and then run InitializeHandlers, while the protected one lets a
 * derived class choose the version and does not run it. The remaining methods turn enum event ids
 * into uint for the numeric Subscribe and Unsubscribe overloads, or dispatch a diagram request.
 */
using System;
using System.Threading;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace AlteLin
{
    internal partial class SimulatorConnection2 : FlightConnection
    {

        public delegate void SystemEventHandler(SimulatorConnection2 sender, SystemEventData data);
        private SystemEventHandler systemEventHandler;
        public delegate void ObjectEventHandler(SimulatorConnection2 sender, ObjectEventData data);
        private ObjectEventHandler objectEventHandler;
        public delegate void FrameEventHandler(SimulatorConnection2 sender, FrameEventData data);
        private FrameEventHandler frameEventHandler;
        public delegate void FlightEventHandler(SimulatorConnection2 sender, FlightEventData data);
        private FlightEventHandler flightEventHandler;
        public delegate void ClientDataHandler(SimulatorConnection2 sender, ClientData data);
        private ClientDataHandler clientDataHandler;

        /// <summary>
        /// Converts the raw uint through ConfigIndex.FromIndex and chains to the ConfigIndex
        /// overload, so both paths get the same version and handler setup.
        /// </summary>
        public SimulatorConnection2(string name, IntPtr windowHandle, uint messageId, WaitHandle eventHandle, uint configIndex) : this(name, windowHandle, messageId, eventHandle, ConfigIndex.FromIndex(configIndex))
        {
        }

        public SimulatorConnection2(string name, IntPtr windowHandle, uint messageId, WaitHandle eventHandle, ConfigIndex configIndex) : base(name, windowHandle, messageId, eventHandle, configIndex, SimulatorVersion.Prepar3Dv2_3)
        {
            this.InitializeHandlers();
        }

        /// <summary>
        /// Skips InitializeHandlers, leaving handler setup to the derived class.
        /// </summary>
        protected SimulatorConnection2(string name, IntPtr windowHandle, uint messageId, WaitHandle eventHandle, ConfigIndex configIndex, SimulatorVersion version) : base(name, windowHandle, messageId, eventHandle, configIndex, version)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GenerateDiagrams()
        {
            CommandDispatcher.Dispatch<SimulatorRequestId>(SimulatorRequestId.GenerateFlightAnalysisDiagrams);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Subscribe(Enum eventId)
        {
            // Convert.ToUInt32 takes the enum's underlying value, and a negative value throws
            // OverflowException.
            this.Subscribe(Convert.ToUInt32(eventId));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Unsubscribe(Enum eventId)
        {
            this.Unsubscribe(Convert.ToUInt32(eventId));
        }

    }

}
