/*
 * Defines the one-way callbacks an intercom client receives when clients join or leave, or when a
 * handshake with an id and port begins. Also holds the intercom position and capture type enums,
 * each starting with None = 0.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace Intercom.Core
{    
    public interface IIntercomClient
    {
        [OperationContract(IsOneWay = true)]
        void NotifyNewClients(List<IntercomDescription> msg);

        [OperationContract(IsOneWay = true)]
        void NotifyRemoveClients(List<int> ids);

        [OperationContract(IsOneWay = true)]
        void BeginHandshake(int id, int port);
    }
    public enum IntercomPosition
    {
        None,
        Captain,
        FO,
        Observer,
        Instructor
    }
    
    public enum IntercomCaptureType
    {
        None,
        Boom,
        Mask,
        HandMic,
        VHF1,
        VHF2
    }      
}
