/*
 * Defines the duplex WCF contract for panels. A client subscribes, reads initial entity values as
 * int or double maps keyed by GlobalEntityId, registers for per-entity updates and sends state
 * changes. The service pushes updates, LCD text, power and shutdown through IPanelCallback. Every
 * callback there is one-way, so the service does not wait for a client to handle it.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace BeldaLor
{
  
    public interface IPanelCallback
    {
        [OperationContract(IsOneWay = true)]
        void pushUpdate(panelUpdate update);

        [OperationContract(IsOneWay = true)]
        void pushLCD(GlobalEntityId entity, string[] lcdContent);

        [OperationContract(IsOneWay = true)]
        void setPower(bool power);

        [OperationContract(IsOneWay = true)]
        void shutdown();
    }

    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IPanelCallback))]
    public interface IPanels
    {
        [OperationContract]
        Dictionary<GlobalEntityId, int> getInitialState();

        [OperationContract]
        Dictionary<GlobalEntityId, double> getInitialStateDouble();

        //Client needs to notify server of crashes: if connection is closed, the callback
        //method of the endpoint will be called!
        [OperationContract(IsOneWay = true)]
        void guard();

        /// <summary>
        /// One-way, so the caller gets no reply or fault telling whether the value was applied.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void updateState(GlobalEntityId id, int value, string driver, bool overWrite);

        [OperationContract]
        bool subscribe(bool isBrasaTor);

        [OperationContract(IsOneWay = true)]
        void subscribeForUpdates(GlobalEntityId id);

        [OperationContract(IsOneWay = true)]
        void setLightTest(GlobalEntityId id, bool on);

        /// <summary>
        /// This and the two members below lack OperationContract, so they are not in the WCF
        /// contract and only local code holding the implementation can call them.
        /// </summary>
        bool IsEntityActive(GlobalEntityId id);

        int? TryGetEntityDriver(GlobalEntityId id, out string driver);

        void UnsubscribeForUpdates(GlobalEntityId id);
    }
}
