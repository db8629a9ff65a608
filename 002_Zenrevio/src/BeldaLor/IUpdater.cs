/*
 * Defines an update handshake over a sessionful duplex WCF channel. A client registers its
 * PackageEnum and release string through IUpdater, and the service can answer through
 * IUpdaterCallback with two byte arrays.
 */
using System.ServiceModel;

namespace BeldaLor
{
    public enum IndicatorColor
    {
        YELLOW,
	    BLUE,
	    GREEN,
	    RED,
	    WARNING_RED,
	    WARNING_YELLOW,
	    WHITE
    }

    public enum PackageEnum
    {
        Zenrevio,
        EldaVo,
        ValraTro,
        BrasaTor,
        SolriRia,
        GalbeRiaAudio,
        GalbeRia320,
        GalbeRia320Display,
        GalbeRia320Audio,
        GalbeRia320CDU,
        GalbeRiaHardwareConnector,
        GalbeRia320HardwareConnector
    }

    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IUpdaterCallback))]
    public interface IUpdater
    {
        [OperationContract]
        void register(PackageEnum package, string release);
    }

    public interface IUpdaterCallback
    {
        /// <summary>
        /// Not one-way, so the service's call blocks until the client returns.
        /// </summary>
        [OperationContract]
        void update(byte[] updater, byte[] package);
    }
}
