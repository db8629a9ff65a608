/*
 * Defines a duplex WCF contract for a CDU client: ICDUGlobal carries the client's requests,
 * ICDUClient carries the service's pushes back to that client, and TermData is the payload
 * returned for departure and arrival selections. Because the contract requires a session and names
 * ICDUClient as its callback, a client must open it over a session-capable duplex binding and
 * supply an ICDUClient implementation when it creates the channel. No operation sets an Action, so
 * WCF builds each action from the contract's namespace and name and the method name; renaming a
 * method changes its action on the wire and the peer must change with it.
 */
namespace ObdeTro {
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    /// <summary>
    /// TermData is a struct, so each assignment or returned value is its own copy. The DataMember
    /// attributes set no Name, so each field's own name, case included, is its serialized name;
    /// Proceduretransitions and ApproachTransitions must keep their exact spelling to match the
    /// peer.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    internal struct TermData {

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public displayOption[] procedures;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public displayOption[] Proceduretransitions;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public displayOption[] ApproachTransitions;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public displayOption[] runways;

        /// <summary>
        /// A default TermData has all four arrays null and both flags false, so a reader has to
        /// allow for null arrays.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool showRunwayExt;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool showGlideslopeOption;
    }

    [System.ServiceModel.ServiceContractAttribute(SessionMode = System.ServiceModel.SessionMode.Required, CallbackContract = typeof(ICDUClient), ConfigurationName = "ObdeTro.ICDUGlobal")]
    internal interface ICDUGlobal {

        [System.ServiceModel.OperationContractAttribute()]
        string[] getValue(string[] key);
        
        [System.ServiceModel.OperationContractAttribute()]
        string[] getValueWithContext(string context, string[] key);
        
        [System.ServiceModel.OperationContractAttribute()]
        string push(string id, string index, string value);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool subscribe(bool preferredHost, int protocol, int role, out bool commercialFeatures);
        
        /// <summary>
        /// This guard waits for a byte reply, unlike the one-way guard in IRemoteControl.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        byte guard();
        
        /// <summary>
        /// Returns void yet is not one-way, so the caller blocks until the reply that carries all
        /// four out values.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void getRouteStatus(int route, out bool active, out bool mod, out bool canActivate, out string spPrefill);
        
        [System.ServiceModel.OperationContractAttribute()]
        ObdeTro.PreflightComplete getPreflightStatus();
        
        /// <summary>
        /// One-way: the caller gets neither a reply nor a fault, so whether the execute took effect
        /// has to be read back through another call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(IsOneWay = true)]
        void exec();
        
        /// <summary>
        /// getDepartures and getArrivals share one signature; besides the TermData, the reply
        /// carries isAct and modPending as out values.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        ObdeTro.TermData getDepartures(bool filterRwy, bool filterSID, string icao, out bool isAct, out bool modPending);
        
        [System.ServiceModel.OperationContractAttribute()]
        ObdeTro.TermData getArrivals(bool filterRwy, bool filterSID, string icao, out bool isAct, out bool modPending);
        
        [System.ServiceModel.OperationContractAttribute()]
        displayOption[] getRouteEntries();
        
        [System.ServiceModel.OperationContractAttribute()]
        displayOption[] getLegs(bool rteData);
        
        [System.ServiceModel.OperationContractAttribute()]
        displayOption[] getProgress();
        
        /// <summary>
        /// scratchpadChanged, screenChanged and deleteMessage are one-way, so the client reports
        /// changes without waiting on the service and never sees a failure there.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(IsOneWay = true)]
        void scratchpadChanged(int cdu, string content);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay = true)]
        void screenChanged(int cdu, string[] content);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay = true)]
        void deleteMessage();
        
        [System.ServiceModel.OperationContractAttribute()]
        string prepareUplinkData(string pageId);
        
        [System.ServiceModel.OperationContractAttribute()]
        void prepareAcarsVariables(string[] variables, bool overwrite);
        
        /// <summary>
        /// Returns one page of uplinks selected by page; pages reports how many exist, so a caller
        /// can stop once it has asked for that many.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        string[] getUplinks(int page, out int pages, out bool unviewedMessage);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool waypointIsTempo(string name);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool hasSummary();
        
        [System.ServiceModel.OperationContractAttribute()]
        string[] getSummary();
        
        [System.ServiceModel.OperationContractAttribute()]
        void getNavStatus(out displayOption[] left, out displayOption[] right);
        
        [System.ServiceModel.OperationContractAttribute()]
        displayOption[] getMessages();
        
        [System.ServiceModel.OperationContractAttribute()]
        displayOption[] getFailures();
        
        [System.ServiceModel.OperationContractAttribute()]
        displayOption[] getAlternates(bool nearestAirports);
        
        /// <summary>
        /// One-way and void, so any result it produces has to be fetched with a separate
        /// request-reply call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(IsOneWay = true)]
        void generateNearestAirports();
        
        [System.ServiceModel.OperationContractAttribute()]
        ObdeTro.BitePages pushBite(string id);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay = true)]
        void reportActiveSubsystems(string[] systems);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay = true)]
        void reportCallLight(bool captain, bool status);
    }

    /// <summary>
    /// The service calls these on the client's own implementation. Every operation is one-way, so a
    /// slow client doesn't hold up the service and no client exception is reported back.
    /// </summary>
    internal interface ICDUClient {

        [System.ServiceModel.OperationContractAttribute(IsOneWay = true)]
        void keyChanged(string key);

        [System.ServiceModel.OperationContractAttribute(IsOneWay = true)]
        void execOn(bool value);

        [System.ServiceModel.OperationContractAttribute(IsOneWay = true)]
        void newWebCDU(int id);

        [System.ServiceModel.OperationContractAttribute(IsOneWay = true)]
        void removeWebCDU(int id);

        [System.ServiceModel.OperationContractAttribute(IsOneWay = true)]
        void sendKey(int id, ObdeTro.CDUKey key);

        [System.ServiceModel.OperationContractAttribute(IsOneWay = true)]
        void setMessage(string message);

        [System.ServiceModel.OperationContractAttribute(IsOneWay = true)]
        void setPower(bool captain, bool fo);

        [System.ServiceModel.OperationContractAttribute(IsOneWay = true)]
        void pushAcarsDocument(string document);

        [System.ServiceModel.OperationContractAttribute(IsOneWay = true)]
        void vnavShift(ObdeTro.FlightPhaseEnum oldMode, ObdeTro.FlightPhaseEnum newMode);

        [System.ServiceModel.OperationContractAttribute(IsOneWay = true)]
        void shutdown();

        [System.ServiceModel.OperationContractAttribute(IsOneWay = true)]
        void pushValue(ObdeTro.GlobalEntityEnum entity, int value);

        [System.ServiceModel.OperationContractAttribute(IsOneWay = true)]
        void setIndicators(int cdu, bool[] indicators);

        [System.ServiceModel.OperationContractAttribute(IsOneWay = true)]
        void setFMCAvailability(int cdu, bool available);
    }
}
