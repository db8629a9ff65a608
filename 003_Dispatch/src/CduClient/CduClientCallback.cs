/*
 * Receives duplex service callbacks about web CDUs and forwards each one, by its integer id, to
 * the shared CduHost.CduRegistry to add a CDU, remove it, or pass it a pressed key.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using ObdeTro;

namespace CduClient
{
	[CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Reentrant, UseSynchronizationContext = false)]
	internal partial class CduClientCallback : ICDUClient
	{
		private List<MenuPanel> devices;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void newWebCDU(int id)
		{
			CduHost.CduRegistry.AddWebCdu(id);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void removeWebCDU(int id)
		{
			CduHost.CduRegistry.RemoveWebCdu(id);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void sendKey(int id, CDUKey key)
		{
			CduHost.CduRegistry.SendKey(id, key);
		}

		public CduClientCallback(List<MenuPanel> devices)
		{
			this.devices = devices;
		}
	}
}
