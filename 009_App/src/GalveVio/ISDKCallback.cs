/*
 * Callback contract the service uses to push data to the client over the duplex session.
 * UpdateDataRefValue is request-reply, so the service waits for it, while every other operation is
 * one-way.
 */
using System.Collections.Generic;
using System.ServiceModel;
using App.Serialization;
using GalveVio.Weather;

namespace GalveVio {
    [ServiceKnownType("_TbVFmMGPoSjg0wy5rWcMnTLDiBL", typeof(SDK))]
    interface ISDKCallback {

        /// <summary>
        /// Takes a dictionary keyed by int, so one call can carry a batch of value updates.
        /// </summary>
        [OperationContract]
        void UpdateDataRefValue(Dictionary<int, object> updates);

        [OperationContract(IsOneWay=true)]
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
