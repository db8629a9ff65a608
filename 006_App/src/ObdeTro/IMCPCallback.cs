/*
 * Lists the messages sent to an IMCPCallback implementer, covering limits, LNAV legs, lighting,
 * availability flags, disengage events, trim, configuration, control loading and yoke, rudder and
 * TQ input. Every operation is one-way, so each method must return void, the sender doesn't wait
 * for the implementer and no implementer exception reaches it. No operation here returns data, so
 * any answer has to travel over some other call.
 */
namespace ObdeTro {
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    internal interface IMCPCallback {

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void setDefaultBaro(bool inch);

        /// <summary>
        /// v2 is nullable, so an absent value travels as null rather than as a sentinel number; the
        /// two float arrays carry whatever length the sender fills in.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void setMCPLimits(float[] maxN1, float[] speedLimits, System.Nullable<int> v2, double throttleLimit);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void setGASpeed(int speed);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void setMapShift(double bearing, double distance);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void updateLNAVLeg(LNAVLeg[] leg, bool LNAVGroundActivationOK);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void setBacklight(bool status, bool lightTest, bool mcpPower);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void mipPassThrough(string[] lines);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void pushVNAVOP(VNAVOP VNAVOp);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void pushEFISLink(int mode);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void setCMDAvailable(bool cmdA, bool cmdB);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void setFDAvailable(bool fd1, bool fd2);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void setATAvailable(bool available);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void apDisconnect();

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void enterClimbPhase();

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void disengageLNAV();

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void disengageVNAV();

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void shutdown();

        /// <summary>
        /// Aileron and rudder trim each have a direction call taking an int and a value call taking
        /// a double; elevator trim has only the direction call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void setAileronTrim(int direction);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void setAileronTrimValue(double value);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void setElevatorTrim(int direction);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void setRudderTrim(int direction);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void setRudderTrimValue(double value);

        /// <summary>
        /// Carries the same Dictionary&lt;CockpitSetupItemsEnum, int&gt; type that
        /// IAircraftDataSource.getConfig returns, so a dictionary read there can be passed here
        /// unchanged.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void pushConfig(System.Collections.Generic.Dictionary<CockpitSetupItemsEnum, int> config);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void pushIAN(IANData data);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void setControlLoadingPower(bool power);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void controlLoadingReset();

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void triggerRTO();

        /// <summary>
        /// pitch and roll are nullable separately, so one axis can be sent as null while the other
        /// carries a number; sendRudderInput treats yaw the same way.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void sendYokeInput(System.Nullable<double> pitch, System.Nullable<double> roll);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void sendRudderInput(System.Nullable<double> yaw);

        /// <summary>
        /// The contract fixes neither the array's length nor what each index stands for, so both
        /// sides have to agree on them.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void sendTQFlags(bool[] flags);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void disableTQ(bool disable);
    }
}
