/*
 * Sets up a simulator connection. Every constructor passes the name, window handle, user event id,
 * wait handle and config index to ConnectionBase. The public constructors fix the SimulatorVersion
 * and call InitializeHandlers. Outgoing commands go through SessionBridge or CommandDispatcher,
 * and incoming messages go through ReceiveData, which runs the base handling and then a
 * NotificationData-typed pass. Event ids that arrive boxed as ValueType are unboxed to Guid and
 * passed to the Guid overloads.
 */
using System;

namespace AlteLin
{
    partial class SimulatorConnection : ConnectionBase
    {
        /// <summary>
        /// Constants grouped by letter; groups E and F start at 1 and have no 0 value, unlike
        /// groups A to D.
        /// </summary>
        public const uint GroupAValue2 = 2;
        public const uint GroupAValue1 = 1;
        public const uint GroupAValue0 = 0;
        public const uint GroupBValue1 = 1;
        public const uint GroupBValue0 = 0;
        public const uint GroupCValue1 = 1;
        public const uint GroupCValue0 = 0;
        public const uint GroupDValue2 = 2;
        public const uint GroupDValue1 = 1;
        public const uint GroupDValue0 = 0;
        public const uint GroupEValue15 = 15;
        public const uint GroupEValue14 = 14;
        public const uint GroupEValue13 = 13;
        public const uint GroupEValue12 = 12;
        public const uint GroupEValue11 = 11;
        public const uint GroupEValue10 = 10;
        public const uint GroupEValue9 = 9;
        public const uint GroupEValue8 = 8;
        public const uint GroupEValue7 = 7;
        public const uint GroupEValue6 = 6;
        public const uint GroupEValue5 = 5;
        public const uint GroupEValue4 = 4;
        public const uint GroupEValue3 = 3;
        public const uint GroupEValue2 = 2;
        public const uint GroupEValue1 = 1;
        public const uint GroupFValue2 = 2;
        public const uint GroupFValue1 = 1;
        
        /// <summary>
        /// One private field for each delegate type declared below, so each can hold a combined
        /// list of handlers of that type.
        /// </summary>
        private ObjectAddedEventHandler objectAdded;
        private ObjectRemovedEventHandler objectRemoved;
        private ObjectDataUpdatedEventHandler objectDataUpdated;
        private ClientEventFiredEventHandler clientEventFired;
        private SystemStateChangedEventHandler systemStateChanged;
        private FlightPlanChangedEventHandler flightPlanChanged;
        private FacilityDataReceivedEventHandler facilityDataReceived;
        private ExceptionOccurredEventHandler exceptionOccurred;
        private QuitRequestedEventHandler quitRequested;
        private EventFrameReceivedEventHandler eventFrameReceived;
        private AirportListReceivedEventHandler airportListReceived;
        private WaypointReceivedEventHandler waypointReceived;
        private SimObjectDataReceivedEventHandler simObjectDataReceived;
        private ClientDataReceivedEventHandler clientDataReceived;
        private NotificationReceivedEventHandler notificationReceived;
        private OpenAcknowledgedEventHandler openAcknowledged;
        private ClosedEventHandler closed;
        

        /// <summary>
        /// NoInlining stops the JIT from inlining this method, so it always runs as its own stack
        /// frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void DispatchCommand<TRecord>(CommandId command) where TRecord : IBinaryRecord
        {
            // The CommandId enum is cast to its uint value, and TRecord is passed through
            // unchanged as the record type argument.
            SessionBridge.DispatchCommand<TRecord>((uint)command);
        }

        /// <summary>
        /// Converts the raw uint with ConfigIndex.FromValue and chains to the ConfigIndex
        /// constructor, so handler setup runs only once, there.
        /// </summary>
        public SimulatorConnection(string name, IntPtr windowHandle, uint userEventId, System.Threading.WaitHandle eventHandle, uint configIndex)
            : this(name, windowHandle, userEventId, eventHandle, ConfigIndex.FromValue(configIndex))
        {
        }

        /// <summary>
        /// Pins the base version to one fixed SimulatorVersion value, so callers cannot choose it.
        /// </summary>
        public SimulatorConnection(string name, IntPtr windowHandle, uint userEventId, System.Threading.WaitHandle eventHandle, ConfigIndex configIndex)
            : base(name, windowHandle, userEventId, eventHandle, configIndex, SimulatorVersion.Prepar3Dv1_4)
        {
            // Only this constructor calls InitializeHandlers; a derived class that uses the
            // protected constructor below skips it.
            InitializeHandlers();
        }

        /// <summary>
        /// Lets a derived class supply its own SimulatorVersion; handler setup is then up to that
        /// class.
        /// </summary>
        protected SimulatorConnection(string name, IntPtr windowHandle, uint userEventId, System.Threading.WaitHandle eventHandle, ConfigIndex configIndex, SimulatorVersion version)
            : base(name, windowHandle, userEventId, eventHandle, configIndex, version)
        {
        }

        public override void ReceiveData<TData>(uint messageId)
        {
            // The base handling runs first, so the notification pass below sees whatever state it
            // leaves.
            base.ReceiveData<TData>(messageId);
            // A second, typed pass with NotificationData as the first type argument and the
            // caller's TData as the second.
            this.ReceiveTypedData<NotificationData, TData>(messageId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UnsubscribeFromEvent(System.ValueType eventId)
        {
            // Unboxes to Guid: a null argument throws NullReferenceException and a boxed non-Guid
            // throws InvalidCastException; otherwise the Guid overload is called.
            UnsubscribeFromEvent((System.Guid)eventId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveEvent(System.ValueType eventId)
        {
            // Unboxes the same way as UnsubscribeFromEvent, with the same exceptions, before
            // calling the Guid overload.
            RemoveEvent((System.Guid)eventId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Unblock()
        {
            // Goes through CommandDispatcher, not SessionBridge, with SynchronousUnblock as the
            // request id.
            CommandDispatcher.Dispatch<SimulatorRequestId>(SimulatorRequestId.SynchronousUnblock);
        }

        /// <summary>
        /// Each handler type receives the connection as sender plus the payload for its kind of
        /// message.
        /// </summary>
        public delegate void EventFrameReceivedEventHandler(SimulatorConnection sender, EventFrameData data);
        public delegate void SystemStateChangedEventHandler(SimulatorConnection sender, SystemStateData data);
        public delegate void FacilityDataReceivedEventHandler(SimulatorConnection sender, FacilityData data);
        public delegate void AirportListReceivedEventHandler(SimulatorConnection sender, AirportListData data);
        public delegate void QuitRequestedEventHandler(SimulatorConnection sender, QuitData data);
        public delegate void ExceptionOccurredEventHandler(SimulatorConnection sender, ExceptionData data);
        public delegate void ClientEventFiredEventHandler(SimulatorConnection sender, ClientEventData data);
        public delegate void ClientDataReceivedEventHandler(SimulatorConnection sender, ClientDataPayload data);
        public delegate void ObjectDataUpdatedEventHandler(SimulatorConnection sender, ObjectDataPayload data);
        public delegate void WaypointReceivedEventHandler(SimulatorConnection sender, WaypointData data);
        public delegate void FlightPlanChangedEventHandler(SimulatorConnection sender, FlightPlanData data);
        public delegate void ObjectAddedEventHandler(SimulatorConnection sender, ObjectAddedData data);
        public delegate void NotificationReceivedEventHandler(SimulatorConnection sender, NotificationData data);
        public delegate void ClosedEventHandler(SimulatorConnection sender, ConnectionClosedData data);
        public delegate void SimObjectDataReceivedEventHandler(SimulatorConnection sender, SimObjectPayload data);
        public delegate void ObjectRemovedEventHandler(SimulatorConnection sender, ObjectRemovedData data);
        public delegate void OpenAcknowledgedEventHandler(SimulatorConnection sender, OpenData data);
    }
}
