/*
 * Defines a duplex WCF contract. Clients call ISDK operations over a required session, and the
 * service calls back through ISDKCallback on the same channel. Data references are registered by
 * name with an int channel and an interval, then written by channel number. Updates arrive as
 * dictionaries keyed by int.
 */
using CduClient;
using GalveVio.Weather;
using ObdeTro;
using System.Collections.Generic;
using System.ServiceModel;

namespace GalveVio
{
    /// <summary>
    /// GetKnownTypes on KnownTypeProvider supplies the concrete types allowed wherever object
    /// appears, such as ReadDataRef's result, WriteDataRef's value and the callback's update
    /// values.
    /// </summary>
    [ServiceKnownType("GetKnownTypes", typeof(App.Naming.KnownTypeProvider))]
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(ISDKCallback))]
    interface ISDK
    {
        [OperationContract()]
        void Subscribe();

        /// <summary>
        /// A distinct operation name lets this overload coexist with the parameterless Subscribe in
        /// one contract.
        /// </summary>
        [OperationContract(Name = "SubscribeV2")]
        void Subscribe(int version);

        [OperationContract()]
        object ReadDataRef(string name);

        [OperationContract()]
        bool RegisterDataRef(string name, int channel, int interval);

        [OperationContract()]
        bool WriteDataRef(int channel, object value);

        [OperationContract()]
        DataRefDescription[] getAllDescriptions();

        [OperationContract]
        int createArmedFailure(string[] failure, FailureCondition failureCondition);

        /// <summary>
        /// This call is one-way, so the caller returns without waiting for completion and receives
        /// no reply or fault.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void resetArmedFailure(int p);

        [OperationContract()]
        bool createTCASConflict(int distance, int verticalSeparation, int bearing);

        [OperationContract()]
        bool createWindshear(bool earlyDetection, int passingAltitude);

        [OperationContract()]
        bool setUnusualAttitude(float pitch, float roll);

        [OperationContract()]
        void clearWindshear();

        [OperationContract()]
        bool windshearArmed();

        [OperationContract()]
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

    [ServiceKnownType("GetKnownTypes", typeof(App.Naming.KnownTypeProvider))]
    interface ISDKCallback
    {
        /// <summary>
        /// Unlike the other callbacks this one is request-reply, so the service side waits for the
        /// client handler to finish each update.
        /// </summary>
        [OperationContract()]
        void UpdateDataRefValue(Dictionary<int, object> updates);

        /// <summary>
        /// These pushes are one-way, so failures in the client's handlers are not reported back to
        /// the service.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void PushArmedFailures(ArmedFailureData[] failure);

        [OperationContract(IsOneWay = true)]
        void pushAllFailures(Failure[] failures);

        [OperationContract(IsOneWay = true)]
        void pushWeather(string requestId, Observation observation);

        [OperationContract(IsOneWay = true)]
        void pushAiTrafficAdded(AiTrafficObject aiTrafficObject);

        [OperationContract(IsOneWay = true)]
        void pushAiTrafficRemoved(uint id);
    }
}
