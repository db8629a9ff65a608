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
    /// Callback contract for IMCP; every call is one-way. Nullable parameters such as v2 and the
    /// yoke and rudder inputs can arrive as null, so handlers must accept a missing value.
    /// </summary>
    internal interface IMCPCallback
    {
        [OperationContract(IsOneWay=true)]
        void setDefaultBaro(bool inch);
        [OperationContract(IsOneWay=true)]
        void setMCPLimits(float[] maxN1, float[] speedLimits, int? v2, double throttleLimit);
        [OperationContract(IsOneWay=true)]
        void setGASpeed(int speed);
        [OperationContract(IsOneWay=true)]
        void setMapShift(double bearing, double distance);
        [OperationContract(IsOneWay=true)]
        void updateLNAVLeg(LNAVLeg[] leg, bool LNAVGroundActivationOK);
        [OperationContract(IsOneWay=true)]
        void setBacklight(bool status, bool lightTest, bool mcpPower);
        [OperationContract(IsOneWay=true)]
        void mipPassThrough(string[] lines);
        [OperationContract(IsOneWay=true)]
        void pushVNAVOP(VNAVOP VNAVOp);
        [OperationContract(IsOneWay=true)]
        void pushEFISLink(int mode);
        [OperationContract(IsOneWay=true)]
        void setCMDAvailable(bool cmdA, bool cmdB);
        [OperationContract(IsOneWay=true)]
        void setFDAvailable(bool fd1, bool fd2);
        [OperationContract(IsOneWay=true)]
        void setATAvailable(bool available);
        [OperationContract(IsOneWay=true)]
        void apDisconnect();
        [OperationContract(IsOneWay=true)]
        void enterClimbPhase();
        [OperationContract(IsOneWay=true)]
        void disengageLNAV();
        [OperationContract(IsOneWay=true)]
        void disengageVNAV();
        [OperationContract(IsOneWay=true)]
        void shutdown();
        [OperationContract(IsOneWay=true)]
        void setAileronTrim(int direction);
        [OperationContract(IsOneWay=true)]
        void setAileronTrimValue(double value);
        [OperationContract(IsOneWay=true)]
        void setElevatorTrim(int direction);
        [OperationContract(IsOneWay=true)]
        void setRudderTrim(int direction);
        [OperationContract(IsOneWay=true)]
        void setRudderTrimValue(double value);
        [OperationContract(IsOneWay=true)]
        void pushConfig(Dictionary<CockpitSetupItemsEnum, int> config);
        [OperationContract(IsOneWay=true)]
        void pushIAN(IANData data);
        [OperationContract(IsOneWay=true)]
        void setControlLoadingPower(bool power);
        [OperationContract(IsOneWay=true)]
        void controlLoadingReset();
        [OperationContract(IsOneWay=true)]
        void triggerRTO();
        [OperationContract(IsOneWay=true)]
        void sendYokeInput(double? pitch, double? roll);
        [OperationContract(IsOneWay=true)]
        void sendRudderInput(double? yaw);
        [OperationContract(IsOneWay=true)]
        void sendTQFlags(bool[] flags);
        [OperationContract(IsOneWay=true)]
        void disableTQ(bool disable);
    }

    /// <summary>
    /// Not every call here is one-way: subscribe, LNAVLegComplete, requestLNAV,
    /// controlLoadingAvailable and getILSData wait for a reply, so they block the panel until the
    /// service answers.
    /// </summary>
    [ServiceContract(SessionMode=SessionMode.Required, CallbackContract=typeof(IMCPCallback))]
    internal interface IMCP
    {
        [OperationContract(IsOneWay=true)]
        void setFD(double pitch, double bank);
        [OperationContract(IsOneWay=true)]
        void setFlightModes(NavModeEnum[] modes, string[] afdsStatus, bool[] boolData, int navSource);
        [OperationContract(IsOneWay=true)]
        void setEfis(EFIS[] efis);
        [OperationContract(IsOneWay=true)]
        void pushMinReset(int efis);
        [OperationContract(IsOneWay=true)]
        void setFlap(int flap);
        [OperationContract(IsOneWay=true)]
        void setParkingBrake(bool state);
        [OperationContract(IsOneWay=true)]
        void setSpoiler(float spoiler, bool arm);
        [OperationContract(IsOneWay=true)]
        void setMCPData(int heading, int speed, int alt, int vs, int banklimit, int course1, int course2, bool iasWarningA, bool iasWarningB);
        [OperationContract(IsOneWay=true)]
        void pushMCPDisplayInhibit(bool[] inhibit);
        [OperationContract(IsOneWay=true)]
        void atDisconnectAck();
        [OperationContract(IsOneWay=true)]
        void atDisconnect();
        [OperationContract]
        byte guard();
        [OperationContract(IsOneWay=true)]
        void setGlideAngle(float angle);
        /// <summary>
        /// subscribe hands back an ISimulatorSession through an out parameter, so that type must be
        /// serializable by the contract.
        /// </summary>
        [OperationContract]
        bool subscribe(int version, out ISimulatorSession simulator);
        [OperationContract]
        LNAVLeg[] LNAVLegComplete();
        [OperationContract(IsOneWay=true)]
        void mipPassThrough(string[] lines);
        [OperationContract(IsOneWay=true)]
        void altIntervention(int alt);
        [OperationContract]
        bool requestLNAV(out bool holdForIntercept);
        [OperationContract]
        bool controlLoadingAvailable();
        /// <summary>
        /// Values typed as object in these dictionaries serialize only if their runtime types are
        /// known to the serializer.
        /// </summary>
        [OperationContract(IsOneWay=true)]
        void pushCLState(Dictionary<string, object> pitchState, Dictionary<string, object> rollState, Dictionary<string, object> rudderState);
        [OperationContract(IsOneWay=true)]
        void pushCLAxes(double elevatorTrim, double elevator, double aileronTrim, double aileron);
        [OperationContract]
        void getILSData(int nav, out double lat, out double lon, out double trueCourse);
        [OperationContract(IsOneWay=true)]
        void togaPressed();
    }
}
