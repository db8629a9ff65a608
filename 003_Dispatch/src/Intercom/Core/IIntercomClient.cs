/*
 * Intercom client contract with three one-way operations: new clients, removed client ids, and a
 * handshake with an id and a port.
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
}
