/*
 * Duplex WCF contract. Clients push flight director, mode, EFIS, flap, brake, spoiler and panel
 * values to the service, mostly through one-way calls. The service drives clients back through
 * IMCPCallback with limits, LNAV legs, trim commands, availability flags and shutdown. The few
 * request-reply operations make the caller wait for their reply. mipPassThrough has the same
 * signature in both directions, so string lines can flow either way.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace ObdeTro
{
    /// <summary>
    /// SessionMode.Required together with CallbackContract means each client session carries the
    /// channel that IMCPCallback calls travel on, so the binding must support duplex sessions.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IMCPCallback))]
    public interface IMCP
    {
        [OperationContract(IsOneWay = true)]
        void setFD(double pitch, double bank);

        [OperationContract(IsOneWay = true)]
        void setFlightModes(NavModeEnum[] modes, string[] afdsStatus, bool[] boolData, int navSource);

        [OperationContract(IsOneWay = true)]
        void setEfis(EFIS[] efis);

        [OperationContract(IsOneWay = true)]
        void pushMinReset(int efis);

        [OperationContract(IsOneWay = true)]
        void setFlap(int flap);

        [OperationContract(IsOneWay = true)]
        void setParkingBrake(bool state);

        [OperationContract(IsOneWay = true)]
        void setSpoiler(float spoiler, bool arm);

        /// <summary>
        /// All panel values go out in one message rather than one field per call.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void setMCPData(int heading, int speed, int alt, int vs, int banklimit, int course1, int course2, bool iasWarningA, bool iasWarningB);

        [OperationContract(IsOneWay = true)]
        void pushMCPDisplayInhibit(bool[] inhibit);

        [OperationContract(IsOneWay = true)]
        void atDisconnectAck();

        [OperationContract(IsOneWay = true)]
        void atDisconnect();

        /// <summary>
        /// Unlike the one-way setters around it, guard is request-reply: the caller blocks until
        /// the byte comes back.
        /// </summary>
        [OperationContract]
        byte guard();

        [OperationContract(IsOneWay = true)]
        void setGlideAngle(float angle);

        /// <summary>
        /// The client's version goes in. The simulator the server links to comes back through an out parameter
        /// in the same reply.
        /// </summary>
        [OperationContract]
        bool subscribe(int version, out BeldaLor.SimulatorEnum simulator);

        [OperationContract]
        LNAVLeg[] LNAVLegComplete();

        [OperationContract(IsOneWay = true)]
        void mipPassThrough(string[] lines);

        [OperationContract(IsOneWay = true)]
        void altIntervention(int alt);

        /// <summary>
        /// The bool result and holdForIntercept arrive together in one reply.
        /// </summary>
        [OperationContract]
        bool requestLNAV(out bool holdForIntercept);

        [OperationContract]
        bool controlLoadingAvailable();

        /// <summary>
        /// The dictionary values are typed object, so the serializer must know the runtime type of
        /// every value sent. A value of a type it does not know fails the call.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void pushCLState(Dictionary<string, object> pitchState, Dictionary<string, object> rollState, Dictionary<string, object> rudderState);

        [OperationContract(IsOneWay = true)]
        void pushCLAxes(double elevatorTrim, double elevator, double aileronTrim, double aileron);

        /// <summary>
        /// This call returns void, but the caller still waits for lat, lon and trueCourse, which
        /// come back only as out parameters.
        /// </summary>
        [OperationContract]
        void getILSData(int nav, out double lat, out double lon, out double trueCourse);

        [OperationContract(IsOneWay = true)]
        void togaPressed();
    }

    /// <summary>
    /// It has no ServiceContract of its own; IMCP names it as its CallbackContract. Every operation
    /// is one-way, so the service's calls into a client return without waiting for it.
    /// </summary>
    public interface IMCPCallback
    {
        [OperationContract(IsOneWay = true)]
        void setDefaultBaro(bool inch);

        /// <summary>
        /// v2 is nullable, so null is a valid value on the wire alongside the two float arrays.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void setMCPLimits(float[] maxN1, float[] speedLimits, int? v2, double throttleLimit);

        [OperationContract(IsOneWay = true)]
        void setGASpeed(int speed);

        [OperationContract(IsOneWay = true)]
        void setMapShift(double bearing, double distance);

        [OperationContract(IsOneWay = true)]
        void updateLNAVLeg(LNAVLeg[] leg, bool LNAVGroundActivationOK);

        [OperationContract(IsOneWay = true)]
        void setBacklight(bool status, bool lightTest, bool mcpPower);

        /// <summary>
        /// It has the same signature as IMCP.mipPassThrough, giving the string lines a path in the
        /// opposite direction.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void mipPassThrough(string[] lines);

        [OperationContract(IsOneWay = true)]
        void pushVNAVOP(VNAVOP VNAVOp);

        [OperationContract(IsOneWay = true)]
        void pushEFISLink(int mode);

        [OperationContract(IsOneWay = true)]
        void setCMDAvailable(bool cmdA, bool cmdB);

        [OperationContract(IsOneWay = true)]
        void setFDAvailable(bool fd1, bool fd2);

        [OperationContract(IsOneWay = true)]
        void setATAvailable(bool available);

        [OperationContract(IsOneWay = true)]
        void apDisconnect();

        [OperationContract(IsOneWay = true)]
        void enterClimbPhase();

        [OperationContract(IsOneWay = true)]
        void disengageLNAV();

        [OperationContract(IsOneWay = true)]
        void disengageVNAV();

        [OperationContract(IsOneWay = true)]
        void shutdown();

        [OperationContract(IsOneWay = true)]
        void setAileronTrim(int direction);

        [OperationContract(IsOneWay = true)]
        void setAileronTrimValue(double value);

        [OperationContract(IsOneWay = true)]
        void setElevatorTrim(int direction);

        [OperationContract(IsOneWay = true)]
        void setRudderTrim(int direction);

        [OperationContract(IsOneWay = true)]
        void setRudderTrimValue(double value);

        /// <summary>
        /// This is the same dictionary type that IAircraftDataSource.getConfig returns.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void pushConfig(Dictionary<CockpitSetupItemsEnum, int> config);

        [OperationContract(IsOneWay = true)]
        void pushIAN(IANData data);

        [OperationContract(IsOneWay = true)]
        void setControlLoadingPower(bool power);

        [OperationContract(IsOneWay = true)]
        void controlLoadingReset();

        [OperationContract(IsOneWay = true)]
        void triggerRTO();

        /// <summary>
        /// Either axis may be null independently of the other; sendRudderInput follows the same
        /// pattern for yaw.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void sendYokeInput(double? pitch, double? roll);

        [OperationContract(IsOneWay = true)]
        void sendRudderInput(double? yaw);

        [OperationContract(IsOneWay = true)]
        void sendTQFlags(bool[] flags);

        [OperationContract(IsOneWay = true)]
        void disableTQ(bool disable);
    }
}
