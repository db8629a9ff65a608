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
    /// subscribe is the only request-reply operation; guard and pushValue are one-way and give the
    /// caller no confirmation.
    /// </summary>
    [ServiceContract(SessionMode=SessionMode.Required, CallbackContract=typeof(IRemotecontrolCallback))]
    internal interface IRemoteControl
    {
        [OperationContract(IsOneWay=true)]
        void guard();
        [OperationContract(IsOneWay=true)]
        void pushValue(RemoteControlEnum id, int value);
        [OperationContract]
        bool subscribe();
    }

    /// <summary>
    /// Mirrors IRemoteControl.pushValue so one value can travel in both directions with the same
    /// RemoteControlEnum numbering.
    /// </summary>
    internal interface IRemotecontrolCallback
    {
        [OperationContract(IsOneWay=true)]
        void pushValue(RemoteControlEnum id, int value);
    }
}
