using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace ObdeTro
{
    /// <summary>
    /// Callback contract for ICDUGlobal. Every operation is one-way, so the service never waits on
    /// a CDU client and gets no faults back from it.
    /// </summary>
    internal interface ICDUClient
    {
        [OperationContract(IsOneWay=true)]
        void keyChanged(string key);
        [OperationContract(IsOneWay=true)]
        void execOn(bool value);
        [OperationContract(IsOneWay=true)]
        void newWebCDU(int id);
        [OperationContract(IsOneWay=true)]
        void removeWebCDU(int id);
        [OperationContract(IsOneWay=true)]
        void sendKey(int id, CDUKey key);
        [OperationContract(IsOneWay=true)]
        void setMessage(string message);
        [OperationContract(IsOneWay=true)]
        void setPower(bool captain, bool fo);
        [OperationContract(IsOneWay=true)]
        void pushAcarsDocument(string document);
        [OperationContract(IsOneWay=true)]
        void vnavShift(FlightPhaseEnum oldMode, FlightPhaseEnum newMode);
        [OperationContract(IsOneWay=true)]
        void shutdown();
        [OperationContract(IsOneWay=true)]
        void pushValue(GlobalEntityEnum entity, int value);
        [OperationContract(IsOneWay=true)]
        void setIndicators(int cdu, bool[] indicators);
        [OperationContract(IsOneWay=true)]
        void setFMCAvailability(int cdu, bool available);
    }

    /// <summary>
    /// SessionMode.Required means a session-capable binding is needed, and callbacks reach only
    /// clients that stay connected in their session.
    /// </summary>
    [ServiceContract(SessionMode=SessionMode.Required, CallbackContract=typeof(ICDUClient))]
    internal interface ICDUGlobal
    {
        [OperationContract]
        string[] getValue(string[] key);
        [OperationContract]
        string[] getValueWithContext(string context, string[] key);
        [OperationContract]
        string push(string id, string index, string value);
        /// <summary>
        /// The result and commercialFeatures come back through an out parameter on a request-reply
        /// call, so the caller blocks until the service answers.
        /// </summary>
        [OperationContract]
        bool subscribe(bool preferredHost, int protocol, int role, out bool commercialFeatures);
        [OperationContract]
        byte guard();
        [OperationContract]
        void getRouteStatus(int route, out bool active, out bool mod, out bool canActivate, out string spPrefill);
        [OperationContract]
        PreflightComplete getPreflightStatus();
        /// <summary>
        /// One-way: the caller gets no result or fault. Route status must be read back afterwards,
        /// for example through getRouteStatus.
        /// </summary>
        [OperationContract(IsOneWay=true)]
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
        [OperationContract(IsOneWay=true)]
        void scratchpadChanged(int cdu, string content);
        [OperationContract(IsOneWay=true)]
        void screenChanged(int cdu, string[] content);
        [OperationContract(IsOneWay=true)]
        void deleteMessage();
        [OperationContract]
        string prepareUplinkData(string pageId);
        [OperationContract]
        void prepareAcarsVariables(string[] variables, bool overwrite);
        [OperationContract]
        string[] getUplinks(int page, out int pages, out bool unviewedMessage);
        [OperationContract]
        bool waypointIsTempo(string name);
        [OperationContract]
        bool hasSummary();
        [OperationContract]
        string[] getSummary();
        [OperationContract]
        void getNavStatus(out displayOption[] left, out displayOption[] right);
        [OperationContract]
        displayOption[] getMessages();
        [OperationContract]
        displayOption[] getFailures();
        [OperationContract]
        displayOption[] getAlternates(bool nearestAirports);
        [OperationContract(IsOneWay=true)]
        void generateNearestAirports();
        [OperationContract]
        BitePages pushBite(string id);
        [OperationContract(IsOneWay=true)]
        void reportActiveSubsystems(string[] systems);
        [OperationContract(IsOneWay=true)]
        void reportCallLight(bool captain, bool status);
    }

    /// <summary>
    /// A DataContract struct crosses the wire by value. The DataMember names, including the
    /// capitalised Proceduretransitions, form part of the serialized contract.
    /// </summary>
    [DataContract]
    internal struct TermData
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
