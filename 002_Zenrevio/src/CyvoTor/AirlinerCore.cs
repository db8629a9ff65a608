/*
 * Declares enums for hardware element and port kinds, indicator states and license types, plus a
 * WCF duplex contract pair for remote hardware. IRemoteHardwareHost is the service contract. It
 * requires a session and names IRemoteHardwareClient as its callback contract, so the host can
 * call client operations back over the same channel. Most host operations are one-way; subscribe
 * and isAllowed wait for a reply.
 */
using ObdeTro;
using System.Collections.Generic;
using System.Management;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Linq;

namespace CyvoTor
{
    #region Hardware
    /// <summary>
    /// SWITCH is fixed at 0 and each later member counts up by one, so inserting a member shifts
    /// every value after it.
    /// </summary>
    public enum IOElementType : int
    {
        SWITCH = 0,
        INDICATOR,
        GAUGE,
        LCD,
        GATE,
        NUMERICAL,
        AUDIO,
        ANALOG,
        ENCODER,
        LEVER,
        // Port kinds that the drivers offer besides the element kinds above.
        CONSTANT,
        APPEND,
        ENUMERATOR,
        EVENT,
        MODULE,
        SERIAL_READ,
        GOODOKBAD,
        GOODOKBADACT,
        Bcd7Segment,
        ADIP_Altitude,
        ADIP_ArtificialHorizon
    }
    #endregion

    #region Remote hardware

    /// <summary>
    /// Values are numbered explicitly from 0 to 4, so reordering members keeps their numbers.
    /// </summary>
    public enum IndicatorState : int
    {
        OFF = 0,
        BRIGHT = 1,
        NORMAL = 2,
        BLINKING = 3,
        FASTBLINK = 4
    }

    public interface IRemoteHardwareClient
    {

        [OperationContract]
        void enableDrivers(Dictionary<string, XElement[]> config);

        [OperationContract]
        void updateConfig(string family, XElement config);

        [OperationContract]
        IEnumerable<HardwareEntry> getHardwareEntriesByFamily(string family);

        [OperationContract]
        IEnumerable<HardwareEntry> getHardwareEntries();

        [OperationContract]
        string[] buildHardwareList();

        /// <summary>
        /// Each returned entry is nullable, so it can be null as well as true or false.
        /// </summary>
        [OperationContract]
        bool?[] requestState(HardwareAddress[] addresses);

        [OperationContract]
        void reportOutput(OutputReport report);

        [OperationContract]
        HardwareAddress[] getAllIndicator();

        [OperationContract]
        string[] getAdvancedConfigData(string family);

        [OperationContract]
        void setAdvancedConfig(string family, string[] data);

    }

    /// <summary>
    /// With SessionMode.Required, WCF rejects bindings that cannot carry a session when the service
    /// is opened.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IRemoteHardwareClient))]
    public interface IRemoteHardwareHost
    {
        [OperationContract]
        bool subscribe();

        /// <summary>
        /// One-way operations must return void, and the caller gets no reply or service fault back.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void notifyHardwareChanged();

        [OperationContract(IsOneWay = true)]
        void notifyInput(HardwareAddress address, int on);

        [OperationContract(IsOneWay = true)]
        void notifyInputAnalog(HardwareAddress address, HardwareAddress addressReverse, double value);

        [OperationContract(IsOneWay = true)]
        void updateAnalogAxes(HardwareAddress[] hardwareAddress, double[] values);

        [OperationContract(IsOneWay = true)]
        void updateGlobal(List<RemoteHardwareUpdate> updates);

        [OperationContract]
        bool isAllowed();
    }
    #endregion
}
namespace CyvoTor.Lic.Core
{
    /// <summary>
    /// Numbering starts at 1, so default(LicenseType), which is 0, matches no named member.
    /// </summary>
    enum LicenseType
    {
        Product = 1,
        Subscription = 2,
        EvaluationProduct = 3
    }
}
// The ObdeTro enums and CDUFixBearing that stood here are the ones in 003_Dispatch/src/ObdeTro.
