/*
 * Opens a SimConnect session to the simulator and prepares all traffic that the rest of the class
 * later sends or receives over it. The connection object is kept in the shared field nextValues.
 * The method first wires the message handlers, then subscribes to a pause system event and maps
 * client event ids to simulator event names, placing three of them in a notification group. It
 * then builds numbered data definitions, ties each to a struct type, and starts periodic data
 * requests. Last, it sends one event and pairs toggle events with delegate pairs through
 * DriveContext. Any failure is logged, and queryEnabled is cleared on every exit from the try
 * block.
 */
using System;
using LockheedMartin.Prepar3D.SimConnect;
using BeldaLor;

namespace ZenreVio {
  internal sealed partial class PcitureLayout : ImageType {
    /// <summary>
    /// Runs every setup step on one SimConnect object, and the order matters. Handlers, event ids
    /// and data definitions all have to exist before the requests at the end. Their replies reach
    /// this class only later, through the handlers, when SimConnect messages are dispatched. A
    /// failure in any step stops the rest of the setup but keeps the steps already done, so
    /// nextValues can be left partly configured.
    /// </summary>
    private void FreeToolbar() {
      // This call sits outside the try. If it throws, the exception goes straight to the caller,
      // nothing is logged, and the finally that clears queryEnabled does not run.
      Core.DiskDesigner.BatchBuildStub();
      try {
        // Passes four things to the constructor: the client name string from
        // NetworkConverter.AttachTemplate(54908), and the window handle of DiskSet.instance, to
        // which SimConnect posts message 1026 whenever data waits. It also passes no Win32 event
        // handle and configuration index 0. Handlers fire only when ReceiveMessage is called on
        // this object, so that window has to react to message 1026. If no simulator answers, the
        // constructor throws, the assignment is skipped, nextValues keeps its old value, and
        // control goes to the catch.
        nextValues = new SimConnect(NetworkConverter.AttachTemplate(54908), DiskSet.instance.Handle, 1026U, null, 0U);
        // listen to connect and quit msgs
        nextValues.OnRecvVersion +=
            new SimConnect.RecvVersionEventHandler(ConnectPciture);
        // Asks the simulator for its version, with ViewEditor.parentVersion as the request id. The
        // answer is not returned here. It comes back later as a message handled by ConnectPciture.
        nextValues.RequestVersion(ViewEditor.parentVersion);
        // ConnectPciture handles the version reply and CloneStream handles the open message, so
        // these two callbacks arrive as separate messages after the constructor has returned.
        nextValues.OnRecvOpen +=
   new SimConnect.RecvOpenEventHandler(CloneStream);
        // DeployQueue handles the quit message that SimConnect sends when the simulator closes the
        // session.
        nextValues.OnRecvQuit +=
          new SimConnect.RecvQuitEventHandler(DeployQueue);
        // The same DeployQueue method also handles null messages, so it receives both quit and
        // null messages. It can only tell them apart from the message argument it is given.
        nextValues.OnRecvNull +=
    new SimConnect.RecvNullEventHandler(DeployQueue);
        // BuildBookmark receives the object ids that the simulator assigns to objects this client
        // asks it to create.
        nextValues.OnRecvAssignedObjectId +=new SimConnect.RecvAssignedObjectIdEventHandler(BuildBookmark);
        // EnableAddin receives weather observation replies for any weather requests this client
        // makes.
        nextValues.OnRecvWeatherObservation +=new SimConnect.RecvWeatherObservationEventHandler(EnableAddin);
        // This handler belongs to the filterID object, not to this class. filterID must therefore
        // already refer to an object here, because the delegate binds to that instance when this
        // line runs. Any exception raised here lands in the catch and skips everything below.
        nextValues.OnRecvCloudState +=new SimConnect.RecvCloudStateEventHandler(filterID.SortDeployment);

        // OpenStub gets every event notification. That includes the PAUSE system event subscribed
        // below and the grouped client events (PROSIM_MODULE, PAUSE_ON, PAUSE_OFF). It has to tell
        // them apart by the event id in the message.
        nextValues.OnRecvEvent +=
          new SimConnect.RecvEventEventHandler(OpenStub);
        // Many errors in the calls that follow are not thrown on the spot. A bad event name, datum
        // or units string is reported later as a SimConnect exception message, and RegisterOutline
        // handles those. Such errors bypass the catch at the end of this method.
        nextValues.OnRecvException +=
          new SimConnect.RecvExceptionEventHandler(RegisterOutline);


        // Subscribes SIM_EVENTS.PAUSE to a system event named by the string for 54971. This id is
        // only subscribed, not mapped like the ids below, and its notifications reach OpenStub.
        nextValues.SubscribeToSystemEvent(SIM_EVENTS.PAUSE, NetworkConverter.AttachTemplate(54971));
        // Each MapClientEventToSimEvent call links one SIM_EVENTS value to the simulator event
        // named by its AttachTemplate string. Later, TransmitClientEvent with that value fires
        // that simulator event. Each enum value is mapped once in this list. Mapping a value
        // twice, or giving an unknown name, is reported through RegisterOutline rather than
        // thrown.
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.PAUSE_ON, NetworkConverter.AttachTemplate(54982));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.PAUSE_OFF, NetworkConverter.AttachTemplate(54999));
        // The radio frequency events come in active/standby pairs for NAV1, NAV2, COM1 and COM2.
        // Each enum value gets its own name string.
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETNAV1ACTIVE, NetworkConverter.AttachTemplate(55018));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETNAV1STANDBY, NetworkConverter.AttachTemplate(55047));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETNAV2ACTIVE, NetworkConverter.AttachTemplate(55074));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETNAV2STANDBY, NetworkConverter.AttachTemplate(55103));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETCOM1ACTIVE, NetworkConverter.AttachTemplate(55130));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETCOM1STANDBY, NetworkConverter.AttachTemplate(55157));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETCOM2ACTIVE, NetworkConverter.AttachTemplate(55194));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETCOM2STANDBY, NetworkConverter.AttachTemplate(55223));
        // The transponder and ADF set events follow. They are sent with a data value that carries
        // the setting, as transmitted events carry one 32-bit data word.
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETXPDR, NetworkConverter.AttachTemplate(55262));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETADF1, NetworkConverter.AttachTemplate(55281));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETADF2, NetworkConverter.AttachTemplate(55314));
        // SELECT_1 and SELECT_2 get their own ids. These ids are the values other code passes to
        // TransmitClientEvent.
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SELECT_1, NetworkConverter.AttachTemplate(55349));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SELECT_2, NetworkConverter.AttachTemplate(55366));
        // The pushback and pitot heat set events are mapped here with their own ids.
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETPUSHBACK, NetworkConverter.AttachTemplate(55383));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETPITOTHEAT, NetworkConverter.AttachTemplate(55414));
        // Four slew ids are mapped in a row: SLEW_SET and the three SETSLEW axes.
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SLEW_SET, NetworkConverter.AttachTemplate(55443));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETSLEW_FWD, NetworkConverter.AttachTemplate(55460));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETSLEW_SIDE, NetworkConverter.AttachTemplate(55499));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETSLEW_ALT, NetworkConverter.AttachTemplate(55544));
        // The zulu date and time ids and the local clock ids are mapped next. Each one carries a
        // single value in its data word when transmitted.
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETZULU_DAY, NetworkConverter.AttachTemplate(55579));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETZULU_HOURS, NetworkConverter.AttachTemplate(55604));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETZULU_MINUTES, NetworkConverter.AttachTemplate(55633));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETZULU_YEAR, NetworkConverter.AttachTemplate(55666));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETCLOCK_HOURS, NetworkConverter.AttachTemplate(55693));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SETCLOCK_MINUTES, NetworkConverter.AttachTemplate(55724));
        // STROBES_SET and LANDING_LIGHTS_SET come first. The TOGGLE_*_LIGHTS ids that follow are
        // the ones several of which get DriveContext pairings at the end of the method.
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.STROBES_SET, NetworkConverter.AttachTemplate(55759));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.LANDING_LIGHTS_SET, NetworkConverter.AttachTemplate(55782));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.TOGGLE_TAXI_LIGHTS, NetworkConverter.AttachTemplate(55819));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.TOGGLE_LOGO_LIGHTS, NetworkConverter.AttachTemplate(55856));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.TOGGLE_WING_LIGHTS, NetworkConverter.AttachTemplate(55893));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.TOGGLE_NAV_LIGHTS, NetworkConverter.AttachTemplate(55930));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.TOGGLE_RECOG_LIGHTS, NetworkConverter.AttachTemplate(55965));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.TOGGLE_CABIN_LIGHTS, NetworkConverter.AttachTemplate(56016));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.TOGGLE_BEACON_LIGHTS, NetworkConverter.AttachTemplate(56055));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.TOGGLE_STROBE_LIGHTS, NetworkConverter.AttachTemplate(56096));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.TOGGLE_PANEL_LIGHTS, NetworkConverter.AttachTemplate(56125));
        // RELOAD, the two fuel valve toggles and the avionics master set event are mapped with
        // their own name strings.
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.RELOAD, NetworkConverter.AttachTemplate(56164));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.TOGGLE_FUEL_VALVE1, NetworkConverter.AttachTemplate(56195));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.TOGGLE_FUEL_VALVE2, NetworkConverter.AttachTemplate(56240));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.KEY_AVIONICS_MASTER_SET, NetworkConverter.AttachTemplate(56285));
        // There are three sim rate ids: one to set the rate and one each to step it up or down.
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SIM_RATE, NetworkConverter.AttachTemplate(56324));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SIM_RATE_INCR, NetworkConverter.AttachTemplate(56341));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.SIM_RATE_DECR, NetworkConverter.AttachTemplate(56368));
        // The COM transmit select and receive-all ids are mapped here.
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.COM1_TRANSMIT_SELECT, NetworkConverter.AttachTemplate(56395));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.COM2_TRANSMIT_SELECT, NetworkConverter.AttachTemplate(56436));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.COM_RECEIVE_ALL_SET, NetworkConverter.AttachTemplate(56477));
        // The PROSIM_* ids are mapped like the others, each to its own name string.
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.PROSIM_LL_FIXED_LEFT, NetworkConverter.AttachTemplate(56516));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.PROSIM_LL_FIXED_RIGHT, NetworkConverter.AttachTemplate(56557));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.PROSIM_LL_RETRACT_LEFT, NetworkConverter.AttachTemplate(56600));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.PROSIM_LL_RETRACT_RIGHT, NetworkConverter.AttachTemplate(56645));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.PROSIM_RWY_TURN_LEFT, NetworkConverter.AttachTemplate(56692));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.PROSIM_RWY_TURN_RIGHT, NetworkConverter.AttachTemplate(56733));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.PROSIM_WHEEL_WELL_LIGHTS, NetworkConverter.AttachTemplate(56776));
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.PROSIM_WING_LIGHTS, NetworkConverter.AttachTemplate(56825));
        // PROSIM_MODULE is mapped last, before it is grouped below and transmitted near the end.
        // The mapping has to exist before either use, or the simulator would not know which event
        // the id stands for.
        nextValues.MapClientEventToSimEvent(SIM_EVENTS.PROSIM_MODULE, NetworkConverter.AttachTemplate(56862));
        // set up group 1
        nextValues.AddClientEventToNotificationGroup(PcitureLayout.Event_Groups.Group1, PcitureLayout.SIM_EVENTS.PROSIM_MODULE, false);
        // In SimConnect, a client is notified of a mapped client event only if that event is in
        // one of its notification groups. Together with PROSIM_MODULE, added just above, these
        // pause ids are the only mapped events put in Group1. The false argument leaves them
        // unmasked, so the events still pass on to the simulator and to other clients after this
        // one is notified.
        nextValues.AddClientEventToNotificationGroup(PcitureLayout.Event_Groups.Group1, PcitureLayout.SIM_EVENTS.PAUSE_ON, false);
        // Without this entry, PAUSE_OFF would be mapped but never reported to OpenStub.
        nextValues.AddClientEventToNotificationGroup(PcitureLayout.Event_Groups.Group1, PcitureLayout.SIM_EVENTS.PAUSE_OFF, false);
        // define InputDataStruct simobject data structure
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(56889), NetworkConverter.AttachTemplate(56916), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        // Each AddToDataDefinition call adds one field to the end of a definition. It passes the
        // datum name and units strings, the wire type, an epsilon of 0 and an unused datum id.
        // SimConnect returns the values in the order added. The struct later registered for the
        // definition must declare matching fields in the same order. Entries that share a units
        // number, such as 56954 here and above, pass the same units string.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(56925), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(56969), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        // Entries 57000 and 57038 share units 57029. Inserting or removing a line anywhere in this
        // run shifts every later field in the registered struct.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57000), NetworkConverter.AttachTemplate(57029), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57038), NetworkConverter.AttachTemplate(57029), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57063), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57102), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57139), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57192), NetworkConverter.AttachTemplate(57219), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57230), NetworkConverter.AttachTemplate(57219), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        // Units number 21276 comes from a different range than its neighbours, but it is handled
        // exactly like the other units arguments.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57267), NetworkConverter.AttachTemplate(21276), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        // The datum 57294 is read here with units 57325. The TCAS definition below reads it again
        // with units 57219, and each definition gets its own conversion.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57294), NetworkConverter.AttachTemplate(57325), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57332), NetworkConverter.AttachTemplate(57347), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57360), NetworkConverter.AttachTemplate(57389), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57420), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57451), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57480), NetworkConverter.AttachTemplate(57519), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57534), NetworkConverter.AttachTemplate(57519), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57577), NetworkConverter.AttachTemplate(57610), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57623), NetworkConverter.AttachTemplate(57660), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57683), NetworkConverter.AttachTemplate(57716), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57739), NetworkConverter.AttachTemplate(57716), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57772), NetworkConverter.AttachTemplate(57716), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57805), NetworkConverter.AttachTemplate(57844), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57891), NetworkConverter.AttachTemplate(57844), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57930), NetworkConverter.AttachTemplate(57844), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(57969), NetworkConverter.AttachTemplate(58018), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58055), NetworkConverter.AttachTemplate(58018), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58104), NetworkConverter.AttachTemplate(58018), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58153), NetworkConverter.AttachTemplate(58174), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58189), NetworkConverter.AttachTemplate(58202), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58217), NetworkConverter.AttachTemplate(58202), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58262), NetworkConverter.AttachTemplate(57219), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        // A FLOAT64 entry maps to a double field in the struct, and an INT32 entry maps to an int
        // field. This line and the run that follows switch to INT32, so the matching struct fields
        // must switch type at the same positions.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(29712), NetworkConverter.AttachTemplate(24372), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58305), NetworkConverter.AttachTemplate(58326), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58339), NetworkConverter.AttachTemplate(58326), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58374), NetworkConverter.AttachTemplate(24372), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58393), NetworkConverter.AttachTemplate(58326), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58412), NetworkConverter.AttachTemplate(58326), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58445), NetworkConverter.AttachTemplate(58482), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58515), NetworkConverter.AttachTemplate(58482), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58556), NetworkConverter.AttachTemplate(58482), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58595), NetworkConverter.AttachTemplate(58626), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58643), NetworkConverter.AttachTemplate(58174), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58684), NetworkConverter.AttachTemplate(58482), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58759), NetworkConverter.AttachTemplate(58482), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        // The INT32 entries using units 56916 match the type of the first field of this
        // definition, which used the same units string.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58834), NetworkConverter.AttachTemplate(56916), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58883), NetworkConverter.AttachTemplate(56916), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58932), NetworkConverter.AttachTemplate(57519), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(58991), NetworkConverter.AttachTemplate(57519), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(59050), NetworkConverter.AttachTemplate(58174), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(59077), NetworkConverter.AttachTemplate(58174), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(59104), NetworkConverter.AttachTemplate(58174), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(59131), NetworkConverter.AttachTemplate(58174), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(59158), NetworkConverter.AttachTemplate(59207), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(59238), NetworkConverter.AttachTemplate(59207), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(59287), NetworkConverter.AttachTemplate(59328), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(59341), NetworkConverter.AttachTemplate(59328), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(59382), NetworkConverter.AttachTemplate(59419), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(59426), NetworkConverter.AttachTemplate(59419), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(59463), NetworkConverter.AttachTemplate(57519), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(59522), NetworkConverter.AttachTemplate(57519), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(59581), NetworkConverter.AttachTemplate(59618), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(59651), NetworkConverter.AttachTemplate(59618), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(59688), NetworkConverter.AttachTemplate(59713), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        // The datums 59718, 59802 and 59847 are defined again in the same order for
        // fuelControlStruct below.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(59718), NetworkConverter.AttachTemplate(59769), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(59802), NetworkConverter.AttachTemplate(59769), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(59847), NetworkConverter.AttachTemplate(59769), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(59900), NetworkConverter.AttachTemplate(59957), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(59972), NetworkConverter.AttachTemplate(59957), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(60023), NetworkConverter.AttachTemplate(59957), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        // The datums 60082, 60138 and 60179 reappear in flightControlsStruct with the same units
        // and types, so both structs read them identically.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(60082), NetworkConverter.AttachTemplate(60121), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(60138), NetworkConverter.AttachTemplate(60121), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(60179), NetworkConverter.AttachTemplate(60121), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(60224), NetworkConverter.AttachTemplate(59618), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(60289), NetworkConverter.AttachTemplate(59618), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(60356), NetworkConverter.AttachTemplate(59618), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(60419), NetworkConverter.AttachTemplate(59618), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(60484), NetworkConverter.AttachTemplate(59328), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(60529), NetworkConverter.AttachTemplate(59328), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(60574), NetworkConverter.AttachTemplate(59328), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(60619), NetworkConverter.AttachTemplate(59328), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(60664), NetworkConverter.AttachTemplate(59328), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(60711), NetworkConverter.AttachTemplate(59328), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(60758), NetworkConverter.AttachTemplate(59328), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(60803), NetworkConverter.AttachTemplate(59328), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(60848), NetworkConverter.AttachTemplate(59328), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(60895), NetworkConverter.AttachTemplate(59328), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(60942), NetworkConverter.AttachTemplate(60979), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        // A STRING8 entry passes null as its units, since string values take no unit conversion.
        // Each maps to a fixed eight-character string field in the struct.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(60990), null, SIMCONNECT_DATATYPE.STRING8, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61013), null, SIMCONNECT_DATATYPE.STRING8, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61036), null, SIMCONNECT_DATATYPE.STRING8, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61059), null, SIMCONNECT_DATATYPE.STRING8, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61082), NetworkConverter.AttachTemplate(56916), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61109), NetworkConverter.AttachTemplate(56916), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61136), NetworkConverter.AttachTemplate(59328), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61161), NetworkConverter.AttachTemplate(59328), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        // These three INT32 entries also pass null units, so their values arrive without any unit
        // conversion.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61186), null, SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61209), null, SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61232), null, SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61271), NetworkConverter.AttachTemplate(61290), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61317), NetworkConverter.AttachTemplate(61290), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61336), NetworkConverter.AttachTemplate(61361), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61370), NetworkConverter.AttachTemplate(61361), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61395), NetworkConverter.AttachTemplate(59328), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61414), NetworkConverter.AttachTemplate(59328), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61433), NetworkConverter.AttachTemplate(58202), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61458), NetworkConverter.AttachTemplate(58202), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61483), NetworkConverter.AttachTemplate(58202), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61508), NetworkConverter.AttachTemplate(58202), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61533), NetworkConverter.AttachTemplate(61361), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        // The datums 61562 and 61634 are also the only fields of FreezeStruct and FreezeStructAlt
        // below. That lets each be read or written on its own.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61562), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61634), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61677), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61706), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61727), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61748), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61769), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61788), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61823), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61846), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61871), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        // The datum 61896 is added here with units 61941, and added again further down with units
        // 58202. Each call makes its own field, so the struct needs a slot at both positions.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61896), NetworkConverter.AttachTemplate(61941), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61956), NetworkConverter.AttachTemplate(59618), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        // A LATLONALT entry takes no units and arrives as a SIMCONNECT_DATA_LATLONALT value: three
        // doubles packed into one field. The struct field at this position and the next must have
        // that type.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61997), null, SIMCONNECT_DATATYPE.LATLONALT, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62036), null, SIMCONNECT_DATATYPE.LATLONALT, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62075), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62118), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62161), NetworkConverter.AttachTemplate(56916), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62188), NetworkConverter.AttachTemplate(56916), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62215), NetworkConverter.AttachTemplate(59328), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62234), NetworkConverter.AttachTemplate(59328), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62253), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62284), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        // The datum 62315 with units 62354 is defined again, last but one, in
        // flightControlsStruct.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62315), NetworkConverter.AttachTemplate(62354), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        // This is the second copy of datum 61896, now with units 58202. Removing either copy
        // shifts every later field of the struct.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(61896), NetworkConverter.AttachTemplate(58202), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62373), NetworkConverter.AttachTemplate(60121), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62408), NetworkConverter.AttachTemplate(61941), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62447), NetworkConverter.AttachTemplate(60121), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62480), NetworkConverter.AttachTemplate(61941), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62527), NetworkConverter.AttachTemplate(61941), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62576), NetworkConverter.AttachTemplate(60121), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62621), NetworkConverter.AttachTemplate(60121), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62668), NetworkConverter.AttachTemplate(61941), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62703), NetworkConverter.AttachTemplate(59618), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62736), NetworkConverter.AttachTemplate(59618), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62767), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62816), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62865), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62910), NetworkConverter.AttachTemplate(59328), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62941), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62970), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(62999), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.InputDataStruct, NetworkConverter.AttachTemplate(63030), NetworkConverter.AttachTemplate(59618), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        // Binds InputDataStruct to ServerAttribute. Data received for this definition is then
        // converted into a ServerAttribute whose fields follow the order and types of every entry
        // above. Adding an entry without a matching field, or the reverse, puts values in the
        // wrong fields.
        nextValues.RegisterDataDefineStruct<ServerAttribute>(PcitureLayout.DEFINITIONS.InputDataStruct);
        // TCASDataStruct has six FLOAT64 fields. It reuses datums from the big definition in a
        // different order, with 57360 fourth and 57139 fifth. The Network struct must follow this
        // order, not the one above.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.TCASDataStruct, NetworkConverter.AttachTemplate(56925), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.TCASDataStruct, NetworkConverter.AttachTemplate(56969), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.TCASDataStruct, NetworkConverter.AttachTemplate(57000), NetworkConverter.AttachTemplate(57029), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.TCASDataStruct, NetworkConverter.AttachTemplate(57360), NetworkConverter.AttachTemplate(57389), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.TCASDataStruct, NetworkConverter.AttachTemplate(57139), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.TCASDataStruct, NetworkConverter.AttachTemplate(57294), NetworkConverter.AttachTemplate(57219), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        // Network receives the six TCAS values in the order just listed.
        nextValues.RegisterDataDefineStruct<Network>(PcitureLayout.DEFINITIONS.TCASDataStruct);
        // OBSControlStruct has two INT32 fields, both with units 58202, and is bound to
        // CommandService.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.OBSControlStruct, NetworkConverter.AttachTemplate(63053), NetworkConverter.AttachTemplate(58202), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.OBSControlStruct, NetworkConverter.AttachTemplate(63072), NetworkConverter.AttachTemplate(58202), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.RegisterDataDefineStruct<CommandService>(PcitureLayout.DEFINITIONS.OBSControlStruct);
        // PayloadControlStruct has nine FLOAT64 entries that share units 29656. MenuTable must
        // hold nine doubles in this order.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.PayloadControlStruct, NetworkConverter.AttachTemplate(63091), NetworkConverter.AttachTemplate(29656), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.PayloadControlStruct, NetworkConverter.AttachTemplate(63140), NetworkConverter.AttachTemplate(29656), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.PayloadControlStruct, NetworkConverter.AttachTemplate(63189), NetworkConverter.AttachTemplate(29656), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.PayloadControlStruct, NetworkConverter.AttachTemplate(63238), NetworkConverter.AttachTemplate(29656), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.PayloadControlStruct, NetworkConverter.AttachTemplate(63287), NetworkConverter.AttachTemplate(29656), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.PayloadControlStruct, NetworkConverter.AttachTemplate(63336), NetworkConverter.AttachTemplate(29656), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.PayloadControlStruct, NetworkConverter.AttachTemplate(63385), NetworkConverter.AttachTemplate(29656), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.PayloadControlStruct, NetworkConverter.AttachTemplate(63434), NetworkConverter.AttachTemplate(29656), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.PayloadControlStruct, NetworkConverter.AttachTemplate(63483), NetworkConverter.AttachTemplate(29656), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.RegisterDataDefineStruct<MenuTable>(PcitureLayout.DEFINITIONS.PayloadControlStruct);
        // PayloadNameStruct has nine STRING64 entries with null units. Each arrives as a fixed
        // 64-character string field of DeviceToken.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.PayloadNameStruct, NetworkConverter.AttachTemplate(63532), null, SIMCONNECT_DATATYPE.STRING64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.PayloadNameStruct, NetworkConverter.AttachTemplate(63577), null, SIMCONNECT_DATATYPE.STRING64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.PayloadNameStruct, NetworkConverter.AttachTemplate(63622), null, SIMCONNECT_DATATYPE.STRING64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.PayloadNameStruct, NetworkConverter.AttachTemplate(63667), null, SIMCONNECT_DATATYPE.STRING64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.PayloadNameStruct, NetworkConverter.AttachTemplate(63712), null, SIMCONNECT_DATATYPE.STRING64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.PayloadNameStruct, NetworkConverter.AttachTemplate(63757), null, SIMCONNECT_DATATYPE.STRING64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.PayloadNameStruct, NetworkConverter.AttachTemplate(63802), null, SIMCONNECT_DATATYPE.STRING64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.PayloadNameStruct, NetworkConverter.AttachTemplate(63847), null, SIMCONNECT_DATATYPE.STRING64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.PayloadNameStruct, NetworkConverter.AttachTemplate(63892), null, SIMCONNECT_DATATYPE.STRING64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.RegisterDataDefineStruct<DeviceToken>(PcitureLayout.DEFINITIONS.PayloadNameStruct);
        // flightControlsStruct has twelve fields. The first two are new datums, and the next three
        // repeat the big definition's 60082, 60138 and 60179 entries. Three INT32 and four FLOAT64
        // fields follow, so the field types change partway through DirectoryEventArgs.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.flightControlsStruct, NetworkConverter.AttachTemplate(63937), NetworkConverter.AttachTemplate(60121), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.flightControlsStruct, NetworkConverter.AttachTemplate(63968), NetworkConverter.AttachTemplate(60121), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.flightControlsStruct, NetworkConverter.AttachTemplate(60082), NetworkConverter.AttachTemplate(60121), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.flightControlsStruct, NetworkConverter.AttachTemplate(60138), NetworkConverter.AttachTemplate(60121), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.flightControlsStruct, NetworkConverter.AttachTemplate(60179), NetworkConverter.AttachTemplate(60121), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.flightControlsStruct, NetworkConverter.AttachTemplate(64017), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.flightControlsStruct, NetworkConverter.AttachTemplate(64058), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.flightControlsStruct, NetworkConverter.AttachTemplate(64101), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.flightControlsStruct, NetworkConverter.AttachTemplate(64144), NetworkConverter.AttachTemplate(59618), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.flightControlsStruct, NetworkConverter.AttachTemplate(64217), NetworkConverter.AttachTemplate(59618), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.flightControlsStruct, NetworkConverter.AttachTemplate(62315), NetworkConverter.AttachTemplate(62354), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.flightControlsStruct, NetworkConverter.AttachTemplate(64290), NetworkConverter.AttachTemplate(64343), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.RegisterDataDefineStruct<DirectoryEventArgs>(PcitureLayout.DEFINITIONS.flightControlsStruct);
        // throttleControlStruct holds the same two datums, with the same units, as the big
        // definition's 58684 and 58759 entries. QueueInvoker needs two double fields.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.throttleControlStruct, NetworkConverter.AttachTemplate(58684), NetworkConverter.AttachTemplate(58482), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.throttleControlStruct, NetworkConverter.AttachTemplate(58759), NetworkConverter.AttachTemplate(58482), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.RegisterDataDefineStruct<QueueInvoker>(PcitureLayout.DEFINITIONS.throttleControlStruct);
        // flapControlStruct has a single INT32 datum, so ProcessEditor holds one int field.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.flapControlStruct, NetworkConverter.AttachTemplate(64354), NetworkConverter.AttachTemplate(59328), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.RegisterDataDefineStruct<ProcessEditor>(PcitureLayout.DEFINITIONS.flapControlStruct);
        // RepositionStruct has eight entries, bound to the library type
        // SIMCONNECT_DATA_INITPOSITION. Its fields are filled in the order added: six FLOAT64
        // entries and then two INT32 entries, matching that type's six doubles followed by two
        // integer fields. The datum 57230 is read as INT32 here but as FLOAT64 in InputDataStruct.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.RepositionStruct, NetworkConverter.AttachTemplate(56925), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.RepositionStruct, NetworkConverter.AttachTemplate(56969), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.RepositionStruct, NetworkConverter.AttachTemplate(57000), NetworkConverter.AttachTemplate(57029), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.RepositionStruct, NetworkConverter.AttachTemplate(57063), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.RepositionStruct, NetworkConverter.AttachTemplate(57102), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.RepositionStruct, NetworkConverter.AttachTemplate(64391), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.RepositionStruct, NetworkConverter.AttachTemplate(56889), NetworkConverter.AttachTemplate(56916), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.RepositionStruct, NetworkConverter.AttachTemplate(57230), NetworkConverter.AttachTemplate(57219), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.RegisterDataDefineStruct<SIMCONNECT_DATA_INITPOSITION>(PcitureLayout.DEFINITIONS.RepositionStruct);
        // AttitudeStruct reuses four of the reposition datums in a different order: 57000, then
        // 64391, 57102 and 57063. ReferenceHelper must declare its four doubles in this order, not
        // the reposition order.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.AttitudeStruct, NetworkConverter.AttachTemplate(57000), NetworkConverter.AttachTemplate(57029), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.AttitudeStruct, NetworkConverter.AttachTemplate(64391), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.AttitudeStruct, NetworkConverter.AttachTemplate(57102), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.AttitudeStruct, NetworkConverter.AttachTemplate(57063), NetworkConverter.AttachTemplate(56954), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.RegisterDataDefineStruct<ReferenceHelper>(PcitureLayout.DEFINITIONS.AttitudeStruct);
        // fuelControlStruct repeats three FLOAT64 datums that share units 59769. ConditionSite
        // holds three doubles.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.fuelControlStruct, NetworkConverter.AttachTemplate(59718), NetworkConverter.AttachTemplate(59769), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.fuelControlStruct, NetworkConverter.AttachTemplate(59802), NetworkConverter.AttachTemplate(59769), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.fuelControlStruct, NetworkConverter.AttachTemplate(59847), NetworkConverter.AttachTemplate(59769), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.RegisterDataDefineStruct<ConditionSite>(PcitureLayout.DEFINITIONS.fuelControlStruct);
        // fuelModeControlStruct has two INT32 datums with units 61361, bound to PathAttribute.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.fuelModeControlStruct, NetworkConverter.AttachTemplate(64452), NetworkConverter.AttachTemplate(61361), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.fuelModeControlStruct, NetworkConverter.AttachTemplate(64501), NetworkConverter.AttachTemplate(61361), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.RegisterDataDefineStruct<PathAttribute>(PcitureLayout.DEFINITIONS.fuelModeControlStruct);
        // FreezeStruct and FreezeStructAlt each contain one INT32 datum, 61562 and 61634. These
        // match entries in the big definition but are bound to their own types, EditorLoader and
        // SymbolContext.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.FreezeStruct, NetworkConverter.AttachTemplate(61562), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.RegisterDataDefineStruct<EditorLoader>(PcitureLayout.DEFINITIONS.FreezeStruct);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.FreezeStructAlt, NetworkConverter.AttachTemplate(61634), NetworkConverter.AttachTemplate(61625), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.RegisterDataDefineStruct<SymbolContext>(PcitureLayout.DEFINITIONS.FreezeStructAlt);
        // EngineFail reads two datums as INT32 with units 59618. Other definitions use those units
        // with FLOAT64, so the type is set per entry, not per units string.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.EngineFail, NetworkConverter.AttachTemplate(64550), NetworkConverter.AttachTemplate(59618), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.EngineFail, NetworkConverter.AttachTemplate(64623), NetworkConverter.AttachTemplate(59618), SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.RegisterDataDefineStruct<DriveType>(PcitureLayout.DEFINITIONS.EngineFail);
        // CalculatedSpeedStruct has three FLOAT64 datums, two of them with units 62354. It is
        // bound to DiskSettings and polled every frame below.
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.CalculatedSpeedStruct, NetworkConverter.AttachTemplate(64696), NetworkConverter.AttachTemplate(62354), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.CalculatedSpeedStruct, NetworkConverter.AttachTemplate(64729), NetworkConverter.AttachTemplate(62354), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.AddToDataDefinition(PcitureLayout.DEFINITIONS.CalculatedSpeedStruct, NetworkConverter.AttachTemplate(64762), NetworkConverter.AttachTemplate(64793), SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        nextValues.RegisterDataDefineStruct<DiskSettings>(PcitureLayout.DEFINITIONS.CalculatedSpeedStruct);
        // Two handlers are added to the same by-type event. For every by-type reply, CheckTreeNode
        // runs first and GenerateImage second, in the order they were added. Such replies come
        // only from by-type data requests, not from the four RequestDataOnSimObject calls below.
        nextValues.OnRecvSimobjectDataBytype +=
          new SimConnect.RecvSimobjectDataBytypeEventHandler(CheckTreeNode);
        // ShowXmlFile receives the replies to the four RequestDataOnSimObject calls below. It has
        // to tell them apart by the request id in each message.
        nextValues.OnRecvSimobjectData +=
          new SimConnect.RecvSimobjectDataEventHandler(ShowXmlFile);
        // This second subscription does not replace CheckTreeNode. Both stay attached.
        nextValues.OnRecvSimobjectDataBytype +=
  new SimConnect.RecvSimobjectDataBytypeEventHandler(GenerateImage);
        // FindPlugin receives replies to system state requests.
        nextValues.OnRecvSystemState += new SimConnect.RecvSystemStateEventHandler(FindPlugin);
        // Object id 0 is the user's aircraft. With SIM_FRAME and the DEFAULT flag, the
        // InputDataStruct values are sent on every simulation frame, changed or not. Origin 0,
        // interval 0 and limit 0 mean the reports start at once, skip no periods and never stop on
        // their own. That makes REQUEST_1 the most frequent message ShowXmlFile handles.
        nextValues.RequestDataOnSimObject(DATA_REQUESTS.REQUEST_1, DEFINITIONS.InputDataStruct, 0,
          SIMCONNECT_PERIOD.SIM_FRAME, SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT, 0, 0, 0);
        // The payload weights in PayloadControlStruct are sent once per second, not every frame,
        // under WEIGHT_REQUEST.
        nextValues.RequestDataOnSimObject(DATA_REQUESTS.WEIGHT_REQUEST, DEFINITIONS.PayloadControlStruct, 0,
          SIMCONNECT_PERIOD.SECOND, SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT, 0, 0, 0);
        // The payload names are also sent once per second, under PAYLOADNAME_REQUEST.
        nextValues.RequestDataOnSimObject(DATA_REQUESTS.PAYLOADNAME_REQUEST, DEFINITIONS.PayloadNameStruct, 0,
        SIMCONNECT_PERIOD.SECOND, SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT, 0, 0, 0);
        // CalculatedSpeedStruct is polled every frame, like REQUEST_1, under
        // CALCULATED_SPEED_REQUEST.
        nextValues.RequestDataOnSimObject(DATA_REQUESTS.CALCULATED_SPEED_REQUEST, DEFINITIONS.CalculatedSpeedStruct, 0,
        SIMCONNECT_PERIOD.SIM_FRAME, SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT, 0, 0, 0);
        // Sends PROSIM_MODULE to object 0 with data value 1. The GROUPID_IS_PRIORITY flag makes
        // SimConnect read Priority.Highest as a priority, not as a group id. This works only
        // because the event was mapped above.
        nextValues.TransmitClientEvent(0U, SIM_EVENTS.PROSIM_MODULE, 1U, Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
        // close disk
        DriveContext.CloseDisk();
        // Each DriveContext pairs a toggle event id with two MenuSet delegates, both bound to
        // methods of this class. These pairings are created only after DriveContext.CloseDisk has
        // been called. The new object is not stored in any variable here.
        new DriveContext(SIM_EVENTS.TOGGLE_FUEL_VALVE1, new DriveContext.MenuSet(ReplaceVector), new DriveContext.MenuSet(RebuildDirectory));
        new DriveContext(SIM_EVENTS.TOGGLE_FUEL_VALVE2, new DriveContext.MenuSet(SortGroup), new DriveContext.MenuSet(AddPane));
        // Logo, nav, taxi and wing light toggles each get their own pair of methods.
        new DriveContext(SIM_EVENTS.TOGGLE_LOGO_LIGHTS, new DriveContext.MenuSet(AddDockingPane), new DriveContext.MenuSet(ToggleEditor));
        new DriveContext(SIM_EVENTS.TOGGLE_NAV_LIGHTS, new DriveContext.MenuSet(LoadVector), new DriveContext.MenuSet(AttachAction));
        new DriveContext(SIM_EVENTS.TOGGLE_TAXI_LIGHTS, new DriveContext.MenuSet(ShowDomain), new DriveContext.MenuSet(AttachPath));
        new DriveContext(SIM_EVENTS.TOGGLE_WING_LIGHTS, new DriveContext.MenuSet(DisconnectAction), new DriveContext.MenuSet(CleanDirectory));
        // Cabin, beacon and strobe light toggles complete the pairings. Recognition and panel
        // light toggles are mapped above but get no DriveContext here.
        new DriveContext(SIM_EVENTS.TOGGLE_CABIN_LIGHTS, new DriveContext.MenuSet(ViewPage), new DriveContext.MenuSet(LoadEditor));
        new DriveContext(SIM_EVENTS.TOGGLE_BEACON_LIGHTS, new DriveContext.MenuSet(ViewControl), new DriveContext.MenuSet(CleanDeployment));
        new DriveContext(SIM_EVENTS.TOGGLE_STROBE_LIGHTS, new DriveContext.MenuSet(InsertRegistry), new DriveContext.MenuSet(ShowConnection));
      } catch (Exception ex) {
        // Logs any exception thrown by the calls above, such as a failed connection from the
        // constructor, together with the message from AttachTemplate(64834). Registrations made
        // before the failing call stay on nextValues, and the calls after it are never made.
        Log.log(NetworkConverter.AttachTemplate(64834), ex);
        // On failure, logID is set to DirectoryToken.parentVersion. This is the only place in this
        // method that sets logID.
        logID = DirectoryToken.parentVersion;
      } finally {
        // Runs after success or after a handled failure, so queryEnabled ends up false either way.
        // It does not run if BatchBuildStub threw before the try.
        queryEnabled = false;
      }
    }
  }
}
