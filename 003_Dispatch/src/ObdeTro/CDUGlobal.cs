/*
 * WCF duplex contracts: clients call ICDUGlobal, the service calls back through ICDUClient on the
 * same session, and TermData carries the departure and arrival procedure lists. Two-way operations
 * block the caller until the reply arrives, and that reply also carries any out parameters.
 * One-way operations return without waiting for the operation to run, so the caller gets neither a
 * result nor a fault from them. Both sides must share these exact signatures and member names,
 * because the wire format is derived from them.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace ObdeTro
{
    /// <summary>
    /// Every operation here is one-way, so a service calling into a client never waits for it and
    /// cannot learn from the call whether the client handled it, and no operation can return data.
    /// </summary>
    public interface ICDUClient
    {
        [OperationContract(IsOneWay = true)]
        void keyChanged(string key);

        [OperationContract(IsOneWay = true)]
        void execOn(bool value);

        [OperationContract(IsOneWay = true)]
        void newWebCDU(int id);

        [OperationContract(IsOneWay = true)]
        void removeWebCDU(int id);

        [OperationContract(IsOneWay = true)]
        void sendKey(int id, CDUKey key);

        [OperationContract(IsOneWay = true)]
        void setMessage(string message);

        [OperationContract(IsOneWay = true)]
        void setPower(bool captain, bool fo);

        [OperationContract(IsOneWay = true)]
        void pushAcarsDocument(string document);

        [OperationContract(IsOneWay = true)]
        void vnavShift(FlightPhaseEnum oldMode, FlightPhaseEnum newMode);

        [OperationContract(IsOneWay = true)]
        void shutdown();

        [OperationContract(IsOneWay = true)]
        void pushValue(GlobalEntityEnum entity, int value);

        [OperationContract(IsOneWay = true)]
        void setIndicators(int cdu, bool[] indicators);

        [OperationContract(IsOneWay = true)]
        void setFMCAvailability(int cdu, bool available);
    }

    /// <summary>
    /// SessionMode.Required refuses bindings without sessions, and CallbackContract ties ICDUClient
    /// to each session, so the service can only reach a client over a duplex-capable binding.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(ICDUClient))]
    public interface ICDUGlobal
    {
        [OperationContract]
        string[] getValue(string[] key);

        [OperationContract]
        string[] getValueWithContext(string context, string[] key);

        [OperationContract]
        string push(string id, string index, string value);

        /// <summary>
        /// The bool result and commercialFeatures come back together in a single reply.
        /// </summary>
        [OperationContract]
        bool subscribe(bool preferredHost, int protocol, int role, out bool commercialFeatures);

        [OperationContract]
        byte guard();

        /// <summary>
        /// Although it returns void, this call is two-way: the caller waits until all four out
        /// values arrive.
        /// </summary>
        [OperationContract]
        void getRouteStatus(int route, out bool active, out bool mod, out bool canActivate, out string spPrefill);

        [OperationContract]
        PreflightComplete getPreflightStatus();

        /// <summary>
        /// This call is one-way, so the caller learns nothing from the call itself about whether it
        /// took effect.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void exec();

        [OperationContract]
        TermData getDepartures(bool filterRwy, bool filterSID, string icao, out bool isAct, out bool modPending);

        [OperationContract]
        TermData getArrivals(bool filterRwy, bool filterSID, string icao, out bool isAct, out bool modPending);

        [OperationContract]
        displayOption[] getRouteEntries();

        [OperationContract]
        displayOption[] getLegs(bool rteData);

        [OperationContract]
        displayOption[] getProgress();

        [OperationContract(IsOneWay = true)]
        void scratchpadChanged(int cdu, string content);

        [OperationContract(IsOneWay = true)]
        void screenChanged(int cdu, string[] content);

        [OperationContract(IsOneWay = true)]
        void deleteMessage();

        [OperationContract]
        string prepareUplinkData(string pageId);

        [OperationContract]
        void prepareAcarsVariables(string[] variables, bool overwrite);

        /// <summary>
        /// pages and unviewedMessage travel back in the same reply as the string array for the
        /// requested page.
        /// </summary>
        [OperationContract]
        string[] getUplinks(int page, out int pages, out bool unviewedMessage);

        [OperationContract]
        bool waypointIsTempo(string name);

        [OperationContract]
        bool hasSummary();

        [OperationContract]
        string[] getSummary();

        /// <summary>
        /// Both lists come back only through out parameters, and the call itself returns nothing.
        /// </summary>
        [OperationContract]
        void getNavStatus(out displayOption[] left, out displayOption[] right);

        [OperationContract]
        displayOption[] getMessages();

        [OperationContract]
        displayOption[] getFailures();

        [OperationContract]
        displayOption[] getAlternates(bool nearestAirports);

        [OperationContract(IsOneWay = true)]
        void generateNearestAirports();

        [OperationContract]
        BitePages pushBite(string id);

        [OperationContract(IsOneWay = true)]
        void reportActiveSubsystems(string[] systems);

        [OperationContract(IsOneWay = true)]
        void reportCallLight(bool captain, bool status);
    }

    /// <summary>
    /// Public fields marked DataMember are serialized under their own names, so
    /// Proceduretransitions, runways and the rest must keep their exact spelling and casing to
    /// match the peer. Renaming any of these fields changes the contract.
    /// </summary>
    [DataContract]
    public struct TermData
    {
        [DataMember]
        public displayOption[] procedures;

        [DataMember]
        public displayOption[] Proceduretransitions;

        [DataMember]
        public displayOption[] ApproachTransitions;

        [DataMember]
        public displayOption[] runways;

        [DataMember]
        public bool showRunwayExt;

        [DataMember]
        public bool showGlideslopeOption;
    }
}
