/*
 * Defines a WCF duplex service contract for reading, registering and writing named values, arming
 * failures, injecting events, weather and traffic, and licensing. SessionMode.Required means
 * clients need a session-capable binding, and the callback contract means they must supply an
 * ISDKCallback implementation. The service pushes results back through that implementation. The
 * ServiceKnownType attribute names a method on SDK that supplies extra known types for
 * serialization.
 */
using System.ServiceModel;
using App.Serialization;
using GalveVio.Weather;

namespace GalveVio {
    [ServiceContract(CallbackContract = typeof (ISDKCallback), SessionMode = SessionMode.Required)]
    [ServiceKnownType("_TbVFmMGPoSjg0wy5rWcMnTLDiBL", typeof(SDK))]
    interface ISDK {

        [OperationContract]
        void Subscribe();

        /// <summary>
        /// WCF needs a distinct operation name for each overload, so this overload is exposed as
        /// SubscribeV2.
        /// </summary>
        [OperationContract(Name = "SubscribeV2")]
        void Subscribe(int version);

        [OperationContract]
        object ReadDataRef(string name);

        [OperationContract]
        bool RegisterDataRef(string name, int channel, int interval);

        /// <summary>
        /// Takes a channel number rather than a name, the same kind of int that RegisterDataRef
        /// receives.
        /// </summary>
        [OperationContract]
        bool WriteDataRef(int channel, object value);

        [OperationContract]
        DataRefDescription[] getAllDescriptions();

        [OperationContract]
        int createArmedFailure(string[] failure, FailureCondition failureCondition);

        /// <summary>
        /// One-way, so the caller neither waits for completion nor receives faults from this call.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void resetArmedFailure(int p);

        [OperationContract]
        bool createTCASConflict(int distance, int verticalSeparation, int bearing);

        [OperationContract]
        bool createWindshear(bool earlyDetection, int passingAltitude);

        [OperationContract]
        bool setUnusualAttitude(float pitch, float roll);

        [OperationContract]
        void clearWindshear();

        [OperationContract]
        bool windshearArmed();

        [OperationContract]
        void setSDKPriorityMode(bool priority);

        [OperationContract]
        void subscribeWeather(string requestId, string station, bool periodic);

        [OperationContract]
        void unsubscribeWeather(string requestId);

        [OperationContract]
        void setWeather(Observation observation);

        [OperationContract]
        void setWeatherTheme(string weatherTheme);

        [OperationContract]
        void setWeatherDynamicUpdateRate(uint rate);

        [OperationContract]
        void createAiTraffic(RepositionData repositionData, string aircraftTitle = null);

        [OperationContract]
        void removeAiTraffic(uint id);

        [OperationContract]
        void removeAllCreatedAiTraffic();

        [OperationContract]
        LicensingInfo GetLicensingInfo();
    }
}
