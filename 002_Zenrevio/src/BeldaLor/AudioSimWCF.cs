/*
 * Defines a sessionful duplex WCF audio contract. Clients call IAudioProvider to subscribe
 * intercom endpoints and to fetch audio descriptions or content. The service pushes audio, radio,
 * intercom, volume, mute and shutdown changes back through IAudioReceiver. Sessions are required,
 * so the binding must support them.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Intercom.Core;

namespace BeldaLor
{
    public enum FilterTypeEnum
    {
        Voice,
        Data,
        Both
    }

    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IAudioReceiver))]

    public interface IAudioProvider : IBaseAudioProvider
    {
        [OperationContract(IsOneWay = true)]
        void guard();

        /// <summary>
        /// Request-reply, unlike guard: the caller blocks until the list of ints comes back.
        /// </summary>
        [OperationContract]        
        List<int> subscribe(List<IntercomDescription> endpoints);

        [OperationContract]
        AudioData getAudio(string name);

        [OperationContract]
        AudioData[] getAudioDescription();

        [OperationContract]
        byte[] getAudioContent(string name, int type, int offset, int count);

        /// <summary>
        /// Has no OperationContract, so WCF leaves it out of the contract and remote clients cannot
        /// call it.
        /// </summary>
        void SetAudioFlags(string name, bool state, bool flag);
    }

    public interface IAudioReceiver : IIntercomClient
    {
        [OperationContract(IsOneWay = true)]
        void notifyAudio(string audio, bool state, bool killFlag);

        [OperationContract(IsOneWay = true)]
        void setRadio(params BeaconDescriptor[] descriptor);

        [OperationContract(IsOneWay = true)]
        void setIntercom(IntercomStateDescriptor descriptor);

        [OperationContract(IsOneWay = true)]

        void setMasterVolume(bool captain, double volume);

        [OperationContract(IsOneWay = true)]

        void setMute(bool mute);

        [OperationContract(IsOneWay = true)]
        void shutdown();
    }
}
