/*
 * Declares the session-bound audio service, whose duplex callbacks go to IAudioReceiver. It
 * returns audio descriptions and serves content in slices chosen by type, offset and count.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace BeldaLor
{
	/// <summary>
	/// Base of the audio service contract; AudioService names it beside IAudioProvider.
	/// </summary>
	public interface IBaseAudioProvider
	{
	}

	[ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IAudioReceiver))]
	public interface IAudioProvider : IBaseAudioProvider
	{
		[OperationContract(IsOneWay = true)]
		void guard();

		/// <summary>
		/// Without an OperationContract, this method is not exposed by the service and can only be
		/// called directly on an implementing object.
		/// </summary>
		void ApplyAudioState(string name, bool type, bool subscribed);

		[OperationContract]
		List<int> subscribe(List<Intercom.Core.IntercomDescription> endpoints);

		[OperationContract]
		AudioData getAudio(string name);

		[OperationContract]
		AudioData[] getAudioDescription();

		[OperationContract]
		byte[] getAudioContent(string name, int type, int offset, int count);
	}
}
