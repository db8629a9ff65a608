/*
 * Links an AutopilotPanel to a one-byte FSUIPC offset. Attach and Run each fetch a delegate by
 * integer key from Module1.Invoke and call it, passing the panel or this instance.
 */
using Dispatch;
using WebServer;
namespace AlteLin
{


	internal class HostBridge2
	{


		private delegate void AttachHandler(AutopilotPanel p0);
		private delegate void RunHandler(HostBridge2 p0);


		public static HostBridge2 Instance;


		private AutopilotPanel _panel;


		private bool _initialized;


		private bool _active;


		private FsuipcOffset<byte> _statusField = new FsuipcOffset<byte>(InvokeBridge.Bridge, 1266);


		/// <summary>
		/// The private constructor stores itself in the static Instance, so a later construction
		/// replaces the earlier reference.
		/// </summary>
		private HostBridge2(AutopilotPanel panel)
		{
			Instance = this;
			_panel = panel;
		}


		public static void Attach(AutopilotPanel panel)
		{
			try
			{
				((AttachHandler)Module1.Invoke.Invoke(5747))(panel);
			}
			catch
			{
				throw;
			}
		}


		public void Run()
		{
			try
			{
				((RunHandler)Module1.Invoke.Invoke(5748))(this);
			}
			catch
			{
				throw;
			}
		}
	}
}
