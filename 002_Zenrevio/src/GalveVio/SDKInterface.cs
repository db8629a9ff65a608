/*
 * Defines an internal, sessionful duplex WCF contract for an SDK client. The client subscribes,
 * reads, registers and writes data refs, arms and resets failures, triggers TCAS, windshear and
 * attitude scenarios, and manages weather and AI traffic. The service reports back through
 * ISDKCallback with data ref updates, failures, weather observations and AI traffic changes. Both
 * interfaces get extra known types from a static method on CustomAttributeTypes, named by the
 * ServiceKnownType string.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ServiceModel;
using GalveVio.Weather;

namespace GalveVio
{
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(ISDKCallback))]
    [ServiceKnownType("_MizoOs6HzE7XqAxdo0UHPa3kI6I", typeof(CustomAttributeTypes))]
    internal interface ISDK
    {
        [OperationContract]
        void Subscribe();
        /// <summary>
        /// WCF needs unique operation names, so this overload is exposed as SubscribeV2 while the
        /// parameterless one keeps Subscribe.
        /// </summary>
        [OperationContract(Name = "SubscribeV2")]
        void Subscribe(int version);
        [OperationContract]
        object ReadDataRef(string name);
        [OperationContract]
        bool RegisterDataRef(string name, int channel, int interval);

        /// <summary>
        /// Addresses the value by an int channel, the same handle type RegisterDataRef takes,
        /// rather than by name.
        /// </summary>
        [OperationContract]
        bool WriteDataRef(int channel, object value);

        [OperationContract]
        DataRefDescription[] getAllDescriptions();

        [OperationContract]
        int createArmedFailure(string[] failure, FailureCondition failureCondition);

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
    

       /// <summary>
       /// requestId tags the request; pushWeather in the callback carries a string id back with
       /// each Observation.
       /// </summary>
       [OperationContract]
       void subscribeWeather(string requestId, string station, bool periodic);

       [OperationContract]
       void unsubscribeWeather(string requestId);

    
       [OperationContract]
       void setWeather(GalveVio.Weather.Observation observation);

       [OperationContract]
       void setWeatherTheme(string weatherTheme);

       [OperationContract]
       void setWeatherDynamicUpdateRate(uint rate);

       /// <summary>
       /// aircraftTitle defaults to null when the caller leaves it out.
       /// </summary>
       [OperationContract]
       void createAiTraffic(RepositionData repositionData, string aircraftTitle = null);

       [OperationContract]
       void removeAiTraffic(uint id);

       [OperationContract]
       void removeAllCreatedAiTraffic();
       
       [OperationContract]
       LicensingInfo GetLicensingInfo();
    }

    [ServiceKnownType("_MizoOs6HzE7XqAxdo0UHPa3kI6I", typeof(CustomAttributeTypes))]
    internal interface ISDKCallback
    {

        /// <summary>
        /// Not one-way, unlike the other callbacks, so the service waits for the client to return
        /// each batch of updates.
        /// </summary>
        [OperationContract]
        void UpdateDataRefValue(Dictionary<int, object> updates);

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
