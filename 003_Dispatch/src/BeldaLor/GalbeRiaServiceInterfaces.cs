/*
 * Declares WCF service contracts for panels and for updates, their duplex callback contracts, and
 * the IAudioReceiver callback used by the audio service. IPanels and IUpdater require sessions, so
 * a client's callback channel stays tied to its session, and the server calls IPanelCallback or
 * IUpdaterCallback over that channel. IAudioReceiver extends IIntercomClient, so the same channel
 * also carries intercom notifications. Most operations are one-way and return nothing to the
 * caller. Only getInitialState, getInitialStateDouble, subscribe, register and update wait for a
 * reply.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Intercom.Core;
using ObdeTro;
namespace BeldaLor
{
	[ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IPanelCallback))]
	public interface IPanels
	{
		[OperationContract]
		Dictionary<GlobalEntityId, int> getInitialState();

		[OperationContract]
		Dictionary<GlobalEntityId, double> getInitialStateDouble();

		[OperationContract(IsOneWay = true)]
		void guard();

		/// <summary>
		/// Because this call is one-way, the caller gets no confirmation that the value was applied
		/// and sees no fault raised while handling it.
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
		/// These three members have no OperationContract, so they are not part of the service and
		/// exist only on local implementations; named as the server's service (SolutionList)
		/// writes them.
		/// </summary>
		bool lightTestActive(GlobalEntityId id);

		int? consumeUpdate(GlobalEntityId id, out string driver);

		void clearUpdates(GlobalEntityId id);
	}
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
	[ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IUpdaterCallback))]
	public interface IUpdater
	{
		[OperationContract]
		void register(PackageEnum package, string release);
	}
	public interface IUpdaterCallback
	{
		/// <summary>
		/// Unlike the IPanelCallback and IAudioReceiver operations, update is request-reply, so the
		/// server's call waits until the client has finished with both byte arrays.
		/// </summary>
		[OperationContract]
		void update(byte[] updater, byte[] package);
	}
}
