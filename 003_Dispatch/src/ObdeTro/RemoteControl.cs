/*
 * Duplex WCF contract in which pushValue, with the same signature on both sides, carries integer
 * values keyed by ObdeTro.RemoteControlEnum in either direction. That qualified name does not
 * refer to the ObdeTro.b737 enum.
 */
using System.ServiceModel;

namespace ObdeTro
{
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IRemotecontrolCallback))]
    public interface IRemoteControl
    {
        [OperationContract(IsOneWay = true)]
        void guard();

        [OperationContract(IsOneWay = true)]
        void pushValue(ObdeTro.RemoteControlEnum id, int value);

        [OperationContract]
        bool subscribe();
    }

    public interface IRemotecontrolCallback
    {

        [OperationContract(IsOneWay = true)]
        void pushValue(ObdeTro.RemoteControlEnum id, int value);

    }
}
